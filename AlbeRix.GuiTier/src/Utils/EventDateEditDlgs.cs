/*
 * Runs a chain of modal dialogs that lets the user set an event date as a scope, then a magnitude,
 * then a value. AskForEventDate drives the chain: the scope dialog opens first, then the magnitude
 * dialog, then an editor chosen by scope and magnitude. A No result from the magnitude or value
 * step goes back one step, and Cancel at any step ends the chain with (Cancel, null). Begin and
 * end Julian seconds, calendars and UTC offsets carry over between passes. The magnitude dialog is
 * a WPF window owned through the WinForms owner's handle, while the other dialogs are WinForms
 * dialogs.
 */
using SellaTo.LogicTier;
using SellaTo.Utils;
using SellaTo.Utils.Datetime;
using SellaTo.Utils.Datetime.Calendar;
using AlbeRix.GuiTier.Base;
using AlraVia.GuiTier.Events;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace AlbeRix.GuiTier.Utils
{
    public static class EventDateEditDlgs
    {
        /// <summary>
        /// Returns (OK, interval) when the chain completes, (OK, null) when the user picks
        /// UnknownDate, and (Cancel, null) when a dialog is cancelled; OK can also come with null
        /// when the editor's value could not form an interval.
        /// </summary>
        public static (DialogResult, VagueLocalJulianSecondInterval) AskForEventDate(IWin32Window owner, VagueLocalJulianSecondInterval defaultDate, SellaTo.Auth.Licenseplan licenseplan)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            // Without a default, both ends start at 1 January 2000 Gregorian with null UTC
            // offsets, the scope starts at UnknownDate and the magnitude at Year.
            var defaultBeginJd = defaultDate?.Begin.JulianSecond ?? new DateTimeGregorianCalendarWithoutYearZero(2000, 1, 1).JulianSecond;
            var defaultEndJd = defaultDate?.End.JulianSecond ?? new DateTimeGregorianCalendarWithoutYearZero(2000, 1, 1).JulianSecond;
            var defaultBeginCalendar = defaultDate?.Begin.Calendar ?? CalendarPartition.Gregorian;
            var defaultEndCalendar = defaultDate?.End.Calendar ?? CalendarPartition.Gregorian;
            var defaultBeginUtcOffsets = defaultDate?.Begin.UtcOffsets;
            var defaultEndUtcOffsets = defaultDate?.End.UtcOffsets;
            // Nullable because AskForEventScope returns null on cancel; .Value is read only while
            // a non-null scope is held.
            DateTimeScope? scope = defaultDate?.Scope ?? DateTimeScope.UnknownDate;
            // Only the begin magnitude is read, since the rebuilt interval below gives both ends
            // the same magnitude.
            var magnitude = defaultDate?.Begin.Magnitude ?? DateTimeMagnitude.Year;

            VagueLocalJulianSecondInterval res = defaultDate;
            DialogResult dateValueDlgRes;
            DialogResult mgntDlgRes;
            // Repeats only when the magnitude dialog answered No, reopening the scope dialog
            // preset to the last chosen scope.
            do
            {
                scope = AskForEventScope(owner, scope.Value);
                if (scope == null)
                {
                    return (DialogResult.Cancel, null);
                }
                else if (scope == DateTimeScope.UnknownDate)
                {
                    return (DialogResult.OK, null);
                }

                // Repeats while the value editor answers No, reopening the magnitude dialog preset
                // to the last chosen magnitude.
                do
                {
                    (mgntDlgRes, magnitude) = AskForEventMagnitude(owner.Handle, magnitude, licenseplan);
                    if (mgntDlgRes == DialogResult.Cancel)
                    {
                        return (DialogResult.Cancel, null);
                    }
                    else if (mgntDlgRes == DialogResult.No)
                    {
                        // Leaves the inner loop with mgntDlgRes still No, so the outer condition
                        // reopens the scope dialog.
                        break;
                    }

                    // Rebuilt on each pass so the newly chosen magnitude applies to both ends
                    // while the remembered instants, calendars and offsets stay; for example,
                    // stepping back from the day editor and choosing Month opens the month editor
                    // on the same instants.
                    res = new VagueLocalJulianSecondInterval(
                        new VagueLocalJulianSecond(defaultBeginJd, new DateTimePartitionUnit(magnitude, defaultBeginCalendar, defaultBeginUtcOffsets)),
                        new VagueLocalJulianSecond(defaultEndJd, new DateTimePartitionUnit(magnitude, defaultEndCalendar, defaultEndUtcOffsets))
                    );

                    (dateValueDlgRes, res) = AskForEventDateValue(owner, scope.Value, res);
                    if (dateValueDlgRes == DialogResult.Cancel)
                    {
                        return (DialogResult.Cancel, null);
                    }

                    // A null result leaves the remembered values unchanged, so the next pass
                    // starts from the earlier ones.
                    if (res != null)
                    {
                        defaultBeginJd = res.Begin.JulianSecond;
                        defaultBeginCalendar = res.Begin.Calendar;
                        defaultBeginUtcOffsets = res.Begin.UtcOffsets;
                        defaultEndJd = res.End.JulianSecond;
                        defaultEndCalendar = res.End.Calendar;
                        defaultEndUtcOffsets = res.End.UtcOffsets;
                    }
                } while (dateValueDlgRes == DialogResult.No); // End of the magnitude loop
            } while (mgntDlgRes == DialogResult.No); // End of the scope loop

            // Reached only when the magnitude step gave OK and the value step gave neither Cancel
            // nor No.
            return (DialogResult.OK, res);
        }

        /// <summary>
        /// Only Yes counts as a choice; any other result, OK included, becomes null, which the
        /// caller treats as cancel.
        /// </summary>
        private static DateTimeScope? AskForEventScope(IWin32Window owner, DateTimeScope defaultScope)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            using (var dlg = new EventDateScopeDlg(defaultScope))
            {
                if (dlg.ShowDialog(owner) != DialogResult.Yes)
                {
                    return null;
                }

                return dlg.Scope;
            }
        }

        /// <summary>
        /// Maps the WPF dialog's nullable bool: true with a magnitude gives OK, true without one
        /// gives No (step back), and false or null gives Cancel. On No and Cancel the passed
        /// default comes back, so the caller's magnitude stays unchanged.
        /// </summary>
        private static (DialogResult, DateTimeMagnitude) AskForEventMagnitude(IntPtr handle, DateTimeMagnitude defaultMagnitude, SellaTo.Auth.Licenseplan licenseplan)
        {
            var wpfDlg = new EventDateMagnitudeDlg(defaultMagnitude, licenseplan);
            // Setting the Win32 owner through WindowInteropHelper ties the WPF window to the
            // WinForms owner, so it stays above that window while shown modally.
            new WindowInteropHelper(wpfDlg).Owner = handle;

            if (wpfDlg.ShowDialog() == true)
            {
                if (!wpfDlg.Magnitude.HasValue)
                {
                    return (DialogResult.No, defaultMagnitude);
                }

                return (DialogResult.OK, wpfDlg.Magnitude.Value);
            }
            else
            {
                return (DialogResult.Cancel, defaultMagnitude);
            }
        }

        /// <summary>
        /// The begin magnitude selects the editor: Year and coarser use the high editor, Month the
        /// month editor, and Day and finer the low editor.
        /// </summary>
        private static (DialogResult, VagueLocalJulianSecondInterval) AskForEventDateValue(IWin32Window owner, DateTimeScope evtScope, VagueLocalJulianSecondInterval defaultDate)
        {
            // The caller must pass a built interval and a Moment or Period scope; UnknownDate is
            // handled before this method is reached.
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }
            else if (defaultDate == null)
            {
                throw new ArgumentNullException("defaultDate");
            }
            else if (evtScope == DateTimeScope.UnknownDate)
            {
                throw new NotSupportedException("A scope value of UnknownDate is not supported.");
            }

            VagueLocalJulianSecondInterval res = defaultDate;
            // Only the begin magnitude selects the editor, for both moments and periods.
            var mgnt = defaultDate.Begin.Magnitude;

            // Moment
            if (evtScope == DateTimeScope.Moment)
            {
                if (mgnt >= DateTimeMagnitude.Year)
                {
                    // Moment editors get only the begin instant, and their value is used for both
                    // ends, so the interval has zero length.
                    using (var hd = new EventMomentOfHighMagnitudeEditDlg(res.Begin))
                    {
                        var dlgRes = hd.ShowDialog(owner);
                        if (dlgRes == DialogResult.Cancel) return (dlgRes, null);
                        // An ArgumentException from building the interval is absorbed: the dialog
                        // result is still returned, paired with a null interval.
                        try
                        {
                            res = new VagueLocalJulianSecondInterval(hd.Value, hd.Value);
                        }
                        catch (ArgumentException)
                        {
                            // Don't panique.
                            res = null;
                        }
                        return (dlgRes, res);
                    }
                }
                else if (mgnt == DateTimeMagnitude.Month)
                {
                    using (var mom = new EventMomentOfMonthMagnitudeEditDlg(res.Begin))
                    {
                        var dlgRes = mom.ShowDialog(owner);
                        if (dlgRes == DialogResult.Cancel) return (dlgRes, null);
                        try
                        {
                            res = new VagueLocalJulianSecondInterval(mom.Value, mom.Value);
                        }
                        catch (ArgumentException)
                        {
                            // Don't panique.
                            res = null;
                        }
                        return (dlgRes, res);
                    }
                }

                // Reached for Day and finer magnitudes.
                using (var low = new EventMomentOfLowMagnitudeEditDlg(res.Begin))
                {
                    // Any result but Cancel, No included, is returned as is, and No sends
                    // AskForEventDate back to the magnitude dialog.
                    var dlgRes = low.ShowDialog(owner);
                    if (dlgRes == DialogResult.Cancel) return (dlgRes, null);
                    try
                    {
                        res = new VagueLocalJulianSecondInterval(low.Value, low.Value);
                    }
                    catch (ArgumentException)
                    {
                        // Don't panique.
                        res = null;
                    }
                    return (dlgRes, res);
                }
            } // End of 'if' clause

            // Period
            if (mgnt >= DateTimeMagnitude.Year)
            {
                // Period editors get the whole interval and return their own, so begin and end can
                // differ.
                using (var hd = new EventPeriodOfHighMagnitudeEditDlg(res))
                {
                    var dlgRes = hd.ShowDialog(owner);
                    if (dlgRes == DialogResult.Cancel) return (dlgRes, null);
                    try
                    {
                        // Reading Value sits inside the try, so an ArgumentException it throws
                        // yields a null interval while the dialog result is kept.
                        res = hd.Value;
                    }
                    catch (ArgumentException)
                    {
                        // Don't panique.
                        res = null;
                    }
                    return (dlgRes, res);
                }
            }
            else if (mgnt == DateTimeMagnitude.Month)
            {
                using (var mom = new EventPeriodOfMonthMagnitudeEditDlg(res))
                {
                    var dlgRes = mom.ShowDialog(owner);
                    if (dlgRes == DialogResult.Cancel) return (dlgRes, null);
                    try
                    {
                        res = mom.Value;
                    }
                    catch (ArgumentException)
                    {
                        // Don't panique.
                        res = null;
                    }
                    return (dlgRes, res);
                }
            }

            // Reached for Day and finer magnitudes.
            using (var low = new EventPeriodOfLowMagnitudeEditDlg(res))
            {
                var dlgRes = low.ShowDialog(owner);
                if (dlgRes == DialogResult.Cancel) return (dlgRes, null);
                try
                {
                    res = low.Value;
                }
                catch (ArgumentException)
                {
                    // Don't panique.
                    res = null;
                }
                return (dlgRes, res);
            }
        }
    }
}
