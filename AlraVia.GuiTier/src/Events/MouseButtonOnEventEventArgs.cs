/*
 * Extends WPF mouse button event data with the EventId of the event that received the click. Each
 * of the two constructors matches a base constructor, one with a stylus device and one without.
 * Both reject a null eventId.
 */
using SellaTo.Info.TypedKeys;
using System;
using System.Windows.Input;

namespace AlraVia.GuiTier.Events
{
    public class MouseButtonOnEventEventArgs : MouseButtonEventArgs
    {
        public MouseButtonOnEventEventArgs(EventId eventId,
                 MouseDevice mouse,
                 Int32 timestamp,
                 MouseButton button)
            : base(mouse, timestamp, button)
        {
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            this.EventId = eventId;
        }

        public MouseButtonOnEventEventArgs(EventId eventId,
                 MouseDevice mouse,
                 Int32 timestamp,
                 MouseButton button,
                 StylusDevice stylusDevice)
            : base(mouse, timestamp, button, stylusDevice)
        {
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            this.EventId = eventId;
        }

        /// <summary>
        /// The property is read-only and set once in a constructor, so handlers can read it without
        /// a null check.
        /// </summary>
        public EventId EventId { get; }
    }
}
