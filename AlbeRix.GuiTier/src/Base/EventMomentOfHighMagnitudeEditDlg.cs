using System;
using SellaTo.Utils;
using AlbeRix.GuiTier.UserCtrls;

namespace AlbeRix.GuiTier.Base
{
    /// <summary>
    /// Edits a moment with a MomentOfHighMagnitudeEditPanel; the single-panel twin of
    /// EventPeriodOfHighMagnitudeEditDlg.
    /// </summary>
    public class EventMomentOfHighMagnitudeEditDlg : EventMomentEditDlg
    {
        public EventMomentOfHighMagnitudeEditDlg(VagueLocalJulianSecond defaultValue)
            : this(new MomentOfHighMagnitudeEditPanel(), defaultValue)
        {
        }

        /// <summary>
        /// ValueChanged is hooked before the first value is set, so Apply follows that value. The
        /// panel rejects a null value.
        /// </summary>
        private EventMomentOfHighMagnitudeEditDlg(MomentOfHighMagnitudeEditPanel panel, VagueLocalJulianSecond defaultValue)
            : base(panel, panel)
        {
            panel.ValueChanged += (sender, e) => this.UpdateOkBtn();
            panel.Value = defaultValue;
        }
    }
}
