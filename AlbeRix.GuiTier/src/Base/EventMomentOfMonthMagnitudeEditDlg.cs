using System;
using SellaTo.Utils;
using AlbeRix.GuiTier.UserCtrls;

namespace AlbeRix.GuiTier.Base
{
    /// <summary>
    /// Edits a moment with a MomentOfMonthMagnitudeEditPanel; the single-panel twin of
    /// EventPeriodOfMonthMagnitudeEditDlg.
    /// </summary>
    public class EventMomentOfMonthMagnitudeEditDlg : EventMomentEditDlg
    {
        public EventMomentOfMonthMagnitudeEditDlg(VagueLocalJulianSecond defaultValue)
            : this(new MomentOfMonthMagnitudeEditPanel(), defaultValue)
        {
        }

        /// <summary>
        /// ValueChanged is hooked before the first value is set, so Apply follows that value. The
        /// panel rejects a null value.
        /// </summary>
        private EventMomentOfMonthMagnitudeEditDlg(MomentOfMonthMagnitudeEditPanel panel, VagueLocalJulianSecond defaultValue)
            : base(panel, panel)
        {
            panel.ValueChanged += (sender, e) => this.UpdateOkBtn();
            panel.Value = defaultValue;
        }
    }
}
