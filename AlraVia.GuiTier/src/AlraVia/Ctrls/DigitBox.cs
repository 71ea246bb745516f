using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace AlraVia.Ctrls
{
	/// <summary>
	/// A text box that holds a non-negative whole number; the parts of <see cref="DigitTimePicker"/>.
	/// </summary>
	public class DigitBox : TextBox
	{
		/// <summary>
		/// Identifies the ValueChanged routed event.
		/// </summary>
		public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent
			("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<long>), typeof(DigitBox));

		/// <summary>
		/// Occurs when the value changes.
		/// </summary>
		[Category("Behavior")]
		public event RoutedPropertyChangedEventHandler<long> ValueChanged
		{
			add
			{
				AddHandler(ValueChangedEvent, value);
			}
			remove
			{
				RemoveHandler(ValueChangedEvent, value);
			}
		}

		/// <summary>
		/// Identifies the Maximum dependency property.
		/// </summary>
		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum",
			typeof(long), typeof(DigitBox), new FrameworkPropertyMetadata(long.MaxValue));

		/// <summary>
		/// Gets or sets the highest value the box accepts.
		/// </summary>
		[Category("Behavior")]
		public long Maximum
		{
			get
			{
				return (long)GetValue(MaximumProperty);
			}
			set
			{
				SetValue(MaximumProperty, value);
			}
		}

		/// <summary>
		/// Identifies the Value dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
			typeof(long), typeof(DigitBox), new FrameworkPropertyMetadata(0L, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
				new PropertyChangedCallback(OnValuePropertyChanged), new CoerceValueCallback(OnValuePropertyCoerceValue)));

		/// <summary>
		/// Gets or sets the value; it is kept between 0 and <see cref="Maximum"/>.
		/// </summary>
		[Category("Behavior")]
		public long Value
		{
			get
			{
				return (long)GetValue(ValueProperty);
			}
			set
			{
				SetValue(ValueProperty, value);
			}
		}

		public DigitBox()
		{
			Text = "0";
		}

		private static object OnValuePropertyCoerceValue(DependencyObject d, object baseValue)
		{
			return Math.Max(0L, Math.Min((long)baseValue, ((DigitBox)d).Maximum));
		}

		private static void OnValuePropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitBox control = (DigitBox)source;
			control.ShowValue();
			control.RaiseEvent(new RoutedPropertyChangedEventArgs<long>((long)e.OldValue, (long)e.NewValue, ValueChangedEvent));
		}

		/// <summary>
		/// Takes typed digits as the new value; other text is replaced by the current value.
		/// </summary>
		protected override void OnTextChanged(TextChangedEventArgs e)
		{
			base.OnTextChanged(e);

			if (long.TryParse(Text, System.Globalization.NumberStyles.None, null, out long typed))
			{
				Value = typed;
				if (Value != typed)
					ShowValue();
			}
			else if (Text.Length > 0)
			{
				ShowValue();
			}
		}

		protected override void OnLostFocus(RoutedEventArgs e)
		{
			base.OnLostFocus(e);
			ShowValue();
		}

		private void ShowValue()
		{
			string text = Value.ToString();
			if (Text != text)
			{
				Text = text;
				CaretIndex = text.Length;
			}
		}
	}
}
