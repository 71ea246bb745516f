/*
 * Declares the accuracy levels DigitTimePicker uses, and a RangeBase control that only points its
 * default style key at its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace AlraVia.Ctrls
{
	public enum DigitTimePickerAccuracy { Hour, Minute, Second }


	public class EasyTimePicker : RangeBase
	{
        static EasyTimePicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(EasyTimePicker), new FrameworkPropertyMetadata(typeof(EasyTimePicker)));
        }
    }
}
