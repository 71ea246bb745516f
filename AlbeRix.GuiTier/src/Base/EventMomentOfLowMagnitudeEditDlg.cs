using System;
using SellaTo.Utils;
using AlbeRix.GuiTier.UserCtrls;

namespace AlbeRix.GuiTier.Base
{
    /// <summary>
    /// Edits a moment with a MomentOfLowMagnitudeEditPanel; the single-panel twin of
    /// EventPeriodOfLowMagnitudeEditDlg.
    /// </summary>
    public class EventMomentOfLowMagnitudeEditDlg : EventMomentEditDlg
    {
        public EventMomentOfLowMagnitudeEditDlg(VagueLocalJulianSecond defaultValue)
            : this(new MomentOfLowMagnitudeEditPanel(), defaultValue)
        {
        }

        /// <summary>
        /// ValueChanged is hooked before the first value is set, so Apply follows that value. The
        /// panel rejects a null value.
        /// </summary>
        private EventMomentOfLowMagnitudeEditDlg(MomentOfLowMagnitudeEditPanel panel, VagueLocalJulianSecond defaultValue)
            : base(panel, panel)
        {
            panel.ValueChanged += (sender, e) => this.UpdateOkBtn();
            panel.Value = defaultValue;
        }
    }
}
