/*
 * A WPF control that edits a LocalTime through up to three DigitBox template parts for hour,
 * minute and second, with a label after each box that shows either a colon or a unit term. Time is
 * the single source of truth: its coerce callback trims it to the Accuracy level, its change
 * callback pushes the parts into the boxes and raises TimeChanged, and each box's ValueChanged
 * handler rebuilds Time from that box plus the other current parts. Accuracy and ShowUnits decide
 * which boxes and labels are visible. Every template part is optional, so each use of one is
 * null-checked, and parts are only wired up in OnApplyTemplate.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using SellaTo.Utils;

namespace AlraVia.Ctrls
{
	/// <summary>
	/// <![CDATA[Represents a WPF control that lets the user select a time using three-period digit inputs (hour, minute, second).]]>
	/// </summary>
	[TemplatePart(Name = "PART_HourDigitBox", Type = typeof(DigitBox))]
	[TemplatePart(Name = "PART_MinuteDigitBox", Type = typeof(DigitBox))]
	[TemplatePart(Name = "PART_SecondDigitBox", Type = typeof(DigitBox))]
	[TemplatePart(Name = "PART_HourLabel", Type = typeof(Label))]
	[TemplatePart(Name = "PART_MinuteLabel", Type = typeof(Label))]
	[TemplatePart(Name = "PART_SecondLabel", Type = typeof(Label))]
	public class DigitTimePicker : Control
	{
		#region constructor

		/// <summary>
		/// Initializes the <see cref="DigitTimePicker"/> class.
		/// </summary>
		static DigitTimePicker()
		{
			// Points the default style key at this type so the control takes its template from the
			// theme style for DigitTimePicker; without a template the part fields stay null and
			// only the properties work.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(DigitTimePicker), new FrameworkPropertyMetadata(typeof(DigitTimePicker)));
		}

		#endregion

		#region routed events

		/// <summary>
		/// <![CDATA[Identifies the TimeChanged routed event.]]>
		/// </summary>
		public static readonly RoutedEvent TimeChangedEvent = EventManager.RegisterRoutedEvent
			("TimeChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<LocalTime>), typeof(DigitBox));

		/// <summary>
		/// Occurs when the selected time changes.
		/// </summary>
		[Category("Behavior")]
		public event RoutedPropertyChangedEventHandler<LocalTime> TimeChanged
		{
			// Handlers are kept by the routed event system rather than a delegate field, so they
			// run when OnTimeChanged raises TimeChangedEvent from this element.
			add
			{
				AddHandler(TimeChangedEvent, value);
			}

			remove
			{
				RemoveHandler(TimeChangedEvent, value);
			}
		}

		/// <summary>
		/// Identifies the AccuracyChanged routed event.
		/// </summary>
		public static readonly RoutedEvent AccuracyChangedEvent = EventManager.RegisterRoutedEvent
			("AccuracyChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<DigitTimePickerAccuracy>), typeof(DigitBox));

		/// <summary>
		/// Occurs when the accuracy of the time picker changes.
		/// </summary>
		[Category("Behavior")]
		public event RoutedPropertyChangedEventHandler<DigitTimePickerAccuracy> AccuracyChanged
		{
			add
			{
				AddHandler(AccuracyChangedEvent, value);
			}
			remove
			{
				RemoveHandler(AccuracyChangedEvent, value);
			}
		}

		#endregion

		#region dependency properties

		/// <summary>
		/// <![CDATA[Identifies the InnerPaddingLeft dependency property.]]>
		/// </summary>
		public static readonly DependencyProperty InnerPaddingLeftProperty = DependencyProperty.Register("InnerPaddingLeft",
			typeof(int), typeof(DigitTimePicker), new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.AffectsParentMeasure,
				new PropertyChangedCallback(OnInnerPaddingLeftPropertyChanged), new CoerceValueCallback(OnInnerPaddingLeftPropertyCoerceValue)));

		/// <summary>
		/// Gets or sets the padding between the input boxes and the left side of the unit labels or colons.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("Specifies the padding between the input boxes and the left side of the unit labels or colons.")]
		public int InnerPaddingLeft
		{
			get
			{
				return (int)GetValue(InnerPaddingLeftProperty);
			}

			set
			{
				SetValue(InnerPaddingLeftProperty, value);
			}
		}

		/// <summary>
		/// Applies the new left padding to each label's left margin while keeping that label's
		/// current right margin; top and bottom are forced to 0. The value arrives already coerced
		/// to be non-negative. Labels not yet resolved from the template are skipped, and
		/// OnApplyTemplate sets their margins later.
		/// </summary>
		private static void OnInnerPaddingLeftPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			if (control.hourLabel != null) control.hourLabel.Margin = new Thickness((int)e.NewValue, 0, control.hourLabel.Margin.Right, 0);
			if (control.minuteLabel != null) control.minuteLabel.Margin = new Thickness((int)e.NewValue, 0, control.minuteLabel.Margin.Right, 0);
			// The second label's right margin is kept at 0, here and in OnApplyTemplate.
			if (control.secondLabel != null) control.secondLabel.Margin = new Thickness((int)e.NewValue, 0, 0, 0);
		}

		/// <summary>
		/// Clamps negative padding to 0: -3 becomes 0, while 5 stays 5.
		/// </summary>
		private static object OnInnerPaddingLeftPropertyCoerceValue(DependencyObject d, object baseValue)
		{
			int value = Convert.ToInt32(baseValue);
			if (value < 0)
				value = 0;
			return value;
		}

		/// <summary>
		/// <![CDATA[Identifies the InnerPaddingRight dependency property.]]>
		/// </summary>
		public static readonly DependencyProperty InnerPaddingRightProperty = DependencyProperty.Register("InnerPaddingRight",
			typeof(int), typeof(DigitTimePicker), new FrameworkPropertyMetadata(1, FrameworkPropertyMetadataOptions.AffectsParentMeasure,
				new PropertyChangedCallback(OnInnerPaddingRightPropertyChanged), new CoerceValueCallback(OnInnerPaddingRightPropertyCoerceValue)));

		/// <summary>
		/// Gets or sets the padding between the input boxes and the right side of the unit labels or colons.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("Specifies the padding between the input boxes and the right side of the unit labels or colons.")]
		public int InnerPaddingRight
		{
			get
			{
				return (int)GetValue(InnerPaddingRightProperty);
			}

			set
			{
				SetValue(InnerPaddingRightProperty, value);
			}
		}

		/// <summary>
		/// Same as the left-padding callback but for the right margin; the second label is not
		/// touched because its right margin stays 0.
		/// </summary>
		private static void OnInnerPaddingRightPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			if (control.hourLabel != null) control.hourLabel.Margin = new Thickness(control.hourLabel.Margin.Left, 0, (int)e.NewValue, 0);
			if (control.minuteLabel != null) control.minuteLabel.Margin = new Thickness(control.minuteLabel.Margin.Left, 0, (int)e.NewValue, 0);
		}

		/// <summary>
		/// Same clamp as for left padding: any value below 0 becomes 0.
		/// </summary>
		private static object OnInnerPaddingRightPropertyCoerceValue(DependencyObject d, object baseValue)
		{
			int value = Convert.ToInt32(baseValue);
			if (value < 0)
				value = 0;
			return value;
		}

		/// <summary>
		/// <![CDATA[Identifies the Time dependency property.]]>
		/// </summary>
		public static readonly DependencyProperty TimeProperty = DependencyProperty.Register("Time",
			typeof(LocalTime), typeof(DigitTimePicker), new FrameworkPropertyMetadata(new LocalTime(), new PropertyChangedCallback(OnTimePropertyChanged), new CoerceValueCallback(OnTimePropertyCoerceValue)));

		/// <summary>
		/// Gets or sets the time.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("Gets or sets the time.")]
		public LocalTime Time
		{
			get
			{
				return (LocalTime)GetValue(TimeProperty);
			}

			set
			{
				SetValue(TimeProperty, value);
			}
		}

		/// <summary>
		/// Because coercion runs before this callback, e.NewValue is already trimmed to the current
		/// Accuracy, so the boxes receive only the parts that Accuracy keeps. TimeChanged is raised
		/// after the boxes are updated.
		/// </summary>
		private static void OnTimePropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			if (control.hourDigitBox != null) control.hourDigitBox.Value = ((LocalTime)e.NewValue).Hour;
			if (control.minuteDigitBox != null) control.minuteDigitBox.Value = ((LocalTime)e.NewValue).Minute;
			if (control.secondDigitBox != null) control.secondDigitBox.Value = ((LocalTime)e.NewValue).Second;
			control.OnTimeChanged((LocalTime)e.OldValue, (LocalTime)e.NewValue);
		}

		/// <summary>
		/// Every assigned time passes through here and is trimmed to the current Accuracy. For
		/// example, 14:35:20 with Minute accuracy is rebuilt from hour 14 and minute 35 alone, so
		/// the input's seconds are dropped.
		/// </summary>
		private static object OnTimePropertyCoerceValue(DependencyObject d, object baseValue)
		{
			DigitTimePicker control = d as DigitTimePicker;
			return AdjustTimeToAccuracy((LocalTime)baseValue, control.Accuracy);


		}

		/// <summary>
		/// Raises the <see cref="TimeChanged"/> routed event.
		/// </summary>
		/// <param name="oldValue">The old value of the <see cref="Time"/> property.</param>
		/// <param name="newValue">The new value of the <see cref="Time"/> property.</param>
		protected virtual void OnTimeChanged(LocalTime oldValue, LocalTime newValue)
		{
			// Both old and new values are coerced times; the event bubbles from this control up
			// the element tree.
			RoutedPropertyChangedEventArgs<LocalTime> args = new RoutedPropertyChangedEventArgs<LocalTime>(oldValue, newValue);
			args.RoutedEvent = DigitTimePicker.TimeChangedEvent;
			RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the Accuracy dependency property.
		/// </summary>
		public static readonly DependencyProperty AccuracyProperty = DependencyProperty.Register("Accuracy",
			typeof(DigitTimePickerAccuracy), typeof(DigitTimePicker), new FrameworkPropertyMetadata(DigitTimePickerAccuracy.Second, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
				new PropertyChangedCallback(OnAccuracyPropertyChanged)));

		/// <summary>
		/// Gets or sets the accuracy of this control.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("Gets or sets the accuracy of this control.")]
		public DigitTimePickerAccuracy Accuracy
		{
			get
			{
				return (DigitTimePickerAccuracy)GetValue(AccuracyProperty);
			}

			set
			{
				SetValue(AccuracyProperty, value);
			}
		}

		/// <summary>
		/// Order matters: visibility is updated first, then Time is reassigned so the coerce
		/// callback trims it under the new Accuracy, and only then is AccuracyChanged raised.
		/// Handlers of that event therefore already see a time that fits the new accuracy, e.g.
		/// 14:35:20 reduced to a time built from hour 14 alone when switching to Hour.
		/// </summary>
		private static void OnAccuracyPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			control.UpdateChildrenVisibility((DigitTimePickerAccuracy)e.NewValue);
			control.Time = AdjustTimeToAccuracy(control.Time, control.Accuracy);
			control.OnAccuracyChanged((DigitTimePickerAccuracy)e.OldValue, (DigitTimePickerAccuracy)e.NewValue);
		}

		/// <summary>
		/// Raises the <see cref="AccuracyChanged"/> routed event.
		/// </summary>
		/// <param name="oldValue">The old value of the <see cref="Accuracy"/> property.</param>
		/// <param name="newValue">The new value of the <see cref="Accuracy"/> property.</param>
		protected virtual void OnAccuracyChanged(DigitTimePickerAccuracy oldValue, DigitTimePickerAccuracy newValue)
		{
			RoutedPropertyChangedEventArgs<DigitTimePickerAccuracy> args = new RoutedPropertyChangedEventArgs<DigitTimePickerAccuracy>(oldValue, newValue);
			args.RoutedEvent = DigitTimePicker.AccuracyChangedEvent;
			RaiseEvent(args);
		}

		/// <summary>
		/// Identifies the ShowUnits dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowUnitsProperty = DependencyProperty.Register("ShowUnits",
			typeof(bool), typeof(DigitTimePicker), new FrameworkPropertyMetadata(false,
				FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
				new PropertyChangedCallback(OnShowUnitsPropertyChanged)));

		/// <summary>
		/// Gets or sets a value indicating if this control should show unit names or colons to delimit the hour, minute and second parts.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("Indicates whether to show unit names or colons.")]
		public bool ShowUnits
		{
			get
			{
				return (bool)GetValue(ShowUnitsProperty);
			}

			set
			{
				SetValue(ShowUnitsProperty, value);
			}
		}

		/// <summary>
		/// Refreshes label contents only; UpdateChildrenVisibility is not called here, so hour and
		/// minute label visibility keeps the state set at the last Accuracy change or template
		/// application.
		/// </summary>
		private static void OnShowUnitsPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			control.UpdateUnitLabels();
		}

		/// <summary>
		/// <![CDATA[Identifies the HourUnitTerm dependency property.]]>
		/// </summary>
		public static readonly DependencyProperty HourUnitTermProperty = DependencyProperty.Register("HourUnitTerm",
			typeof(string), typeof(DigitTimePicker), new FrameworkPropertyMetadata("h", FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
				new PropertyChangedCallback(OnHourUnitTermPropertyChanged)));

		/// <summary>
		/// Gets or sets the unit term of hours that should be displayed when <see cref="ShowUnits"/> is <c>true</c>.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("The term used for the hour unit.")]
		public string HourUnitTerm
		{
			get
			{
				return (string)GetValue(HourUnitTermProperty);
			}

			set
			{
				SetValue(HourUnitTermProperty, value);
			}
		}

		/// <summary>
		/// Any unit term change rewrites all three labels; the new term shows only while ShowUnits
		/// is true.
		/// </summary>
		private static void OnHourUnitTermPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			control.UpdateUnitLabels();
		}

		/// <summary>
		/// <![CDATA[Identifies the MinuteUnitTerm dependency property.]]>
		/// </summary>
		public static readonly DependencyProperty MinuteUnitTermProperty = DependencyProperty.Register("MinuteUnitTerm",
			typeof(string), typeof(DigitTimePicker), new FrameworkPropertyMetadata("m", FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
				new PropertyChangedCallback(OnMinuteUnitTermPropertyChanged)));

		/// <summary>
		/// Gets or sets the unit term of minutes that should be displayed when <see cref="ShowUnits"/> is <c>true</c>.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("The term used for the hour unit.")]
		public string MinuteUnitTerm
		{
			get
			{
				return (string)GetValue(MinuteUnitTermProperty);
			}

			set
			{
				SetValue(MinuteUnitTermProperty, value);
			}
		}

		private static void OnMinuteUnitTermPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			control.UpdateUnitLabels();
		}

		/// <summary>
		/// <![CDATA[Identifies the SecondUnitTerm dependency property.]]>
		/// </summary>
		public static readonly DependencyProperty SecondUnitTermProperty = DependencyProperty.Register("SecondUnitTerm",
			typeof(string), typeof(DigitTimePicker), new FrameworkPropertyMetadata("s", FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsRender,
				new PropertyChangedCallback(OnSecondUnitTermPropertyChanged)));

		/// <summary>
		/// Gets or sets the unit term of seconds that should be displayed when <see cref="ShowUnits"/> is <c>true</c>.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[Bindable(true)]
		[Description("The term used for the second unit.")]
		public string SecondUnitTerm
		{
			get
			{
				return (string)GetValue(SecondUnitTermProperty);
			}

			set
			{
				SetValue(SecondUnitTermProperty, value);
			}
		}

		private static void OnSecondUnitTermPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
			DigitTimePicker control = source as DigitTimePicker;
			control.UpdateUnitLabels();
		}

		#endregion

		#region base class overrides

		/// <summary>
		/// Resolves the template parts, seeds each box from the current Time and only then
		/// subscribes to its ValueChanged, so the seeding is not handled as a user edit. Missing
		/// parts are skipped. Label margins are set here from both padding properties because the
		/// padding callbacks cannot reach labels that did not exist yet.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			this.hourDigitBox = this.GetTemplateChild("PART_HourDigitBox") as DigitBox;
			if (this.hourDigitBox != null)
			{
				this.hourDigitBox.Value = this.Time.Hour;
				this.hourDigitBox.ValueChanged += new RoutedPropertyChangedEventHandler<long>(this.hourDigitBox_ValueChanged);
			}

			this.minuteDigitBox = this.GetTemplateChild("PART_MinuteDigitBox") as DigitBox;
			if (this.minuteDigitBox != null)
			{
				this.minuteDigitBox.Value = this.Time.Minute;
				this.minuteDigitBox.ValueChanged += new RoutedPropertyChangedEventHandler<long>(this.minuteDigitBox_ValueChanged);
			}

			this.secondDigitBox = this.GetTemplateChild("PART_SecondDigitBox") as DigitBox;
			if (this.secondDigitBox != null)
			{
				this.secondDigitBox.Value = this.Time.Second;
				this.secondDigitBox.ValueChanged += new RoutedPropertyChangedEventHandler<long>(this.secondDigitBox_ValueChanged);
			}

			this.hourLabel = this.GetTemplateChild("PART_HourLabel") as Label;
			if (this.hourLabel != null)
				this.hourLabel.Margin = new Thickness(this.InnerPaddingLeft, 0, this.InnerPaddingRight, 0);

			this.minuteLabel = this.GetTemplateChild("PART_MinuteLabel") as Label;
			if (this.minuteLabel != null)
				this.minuteLabel.Margin = new Thickness(this.InnerPaddingLeft, 0, this.InnerPaddingRight, 0);

			this.secondLabel = this.GetTemplateChild("PART_SecondLabel") as Label;
			if (this.secondLabel != null)
				this.secondLabel.Margin = new Thickness(this.InnerPaddingLeft, 0, 0, 0);

			// Visibility and label content are refreshed last, because each reads several part
			// fields together and all of them are resolved by now.
			UpdateChildrenVisibility(this.Accuracy);
			UpdateUnitLabels();
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Updates the visibility of the children controls to coincide with the specified accuracy option.
		/// </summary>
		/// <param name="accuracy">The accuracy to base visibility updates on.</param>
		protected virtual void UpdateChildrenVisibility(DigitTimePickerAccuracy accuracy)
		{
			// The hour box is never hidden. A label shows as a colon only when another box follows
			// it; the label after the last visible box appears only as a unit term when ShowUnits
			// is true. E.g. Minute accuracy with colons gives hour box, colon, minute box and
			// nothing after it. The hour label is handled inside this minute box check, so without
			// a minute box part its visibility is not set here.
			if (this.minuteDigitBox != null)
			{
				if (this.hourLabel != null)
				{
					switch (accuracy)
					{
					case (DigitTimePickerAccuracy.Hour):
					{
						// At Hour accuracy the hour label is the last one, so it appears only as a
						// unit term, never as a trailing colon.
						if (this.ShowUnits) this.hourLabel.Visibility = Visibility.Visible;
						else this.hourLabel.Visibility = Visibility.Collapsed;
						break;
					}

					case (DigitTimePickerAccuracy.Minute):
					{
						this.hourLabel.Visibility = Visibility.Visible;
						break;
					}

					case (DigitTimePickerAccuracy.Second):
					{
						this.hourLabel.Visibility = Visibility.Visible;
						break;
					}

					// Enum values outside the three cases leave visibility unchanged, here and in
					// the switches below.
					default:
						break;
					}

				}

				// The minute box is collapsed for Hour and visible for Minute and Second.
				switch (accuracy)
				{
				case (DigitTimePickerAccuracy.Hour):
				{
					this.minuteDigitBox.Visibility = Visibility.Collapsed;
					break;
				}

				case (DigitTimePickerAccuracy.Minute):
				{
					this.minuteDigitBox.Visibility = Visibility.Visible;
					break;
				}

				case (DigitTimePickerAccuracy.Second):
				{
					this.minuteDigitBox.Visibility = Visibility.Visible;
					break;
				}

				default:
					break;
				}
			}

			if (this.minuteLabel != null)
			{
				// The minute label is hidden for Hour, trailing for Minute (so unit term only) and
				// a separator for Second.
				switch (accuracy)
				{
				case (DigitTimePickerAccuracy.Hour):
				{
					this.minuteLabel.Visibility = Visibility.Collapsed;
					break;
				}

				case (DigitTimePickerAccuracy.Minute):
				{
					if (this.ShowUnits) this.minuteLabel.Visibility = Visibility.Visible;
					else this.minuteLabel.Visibility = Visibility.Collapsed;
					break;
				}

				case (DigitTimePickerAccuracy.Second):
				{
					this.minuteLabel.Visibility = Visibility.Visible;
					break;
				}

				default:
					break;
				}

			}

			if (this.secondDigitBox != null)
			{
				// The second box is visible only at Second accuracy.
				switch (accuracy)
				{
				case (DigitTimePickerAccuracy.Hour):
				{
					this.secondDigitBox.Visibility = Visibility.Collapsed;
					break;
				}

				case (DigitTimePickerAccuracy.Minute):
				{
					this.secondDigitBox.Visibility = Visibility.Collapsed;
					break;
				}

				case (DigitTimePickerAccuracy.Second):
				{
					this.secondDigitBox.Visibility = Visibility.Visible;
					break;
				}

				default:
					break;
				}
			}

			if (this.secondLabel != null)
			{
				// When visible, the second label is always last, so it appears only as a unit
				// term.
				switch (accuracy)
				{
				case (DigitTimePickerAccuracy.Hour):
				{
					this.secondLabel.Visibility = Visibility.Collapsed;
					break;
				}

				case (DigitTimePickerAccuracy.Minute):
				{
					this.secondLabel.Visibility = Visibility.Collapsed;
					break;
				}

				case (DigitTimePickerAccuracy.Second):
				{
					if (this.ShowUnits) this.secondLabel.Visibility = Visibility.Visible;
					else this.secondLabel.Visibility = Visibility.Collapsed;
					break;
				}

				default:
					break;
				}
			}
		}

		/// <summary>
		/// Updates the hour, minute and second unit terms based on the values of <see cref="HourUnitTerm"/>, <see cref="MinuteUnitTerm"/> or <see cref="SecondUnitTerm"/>
		/// dependency properties or updates to colon characters if <see cref="ShowUnits"/> is <c>false</c>.
		/// </summary>
		protected virtual void UpdateUnitLabels()
		{
			if (this.hourLabel != null)
			{
				if (this.ShowUnits) this.hourLabel.Content = this.HourUnitTerm;
				else this.hourLabel.Content = ":";
			}

			if (this.minuteLabel != null)
			{
				if (this.ShowUnits) this.minuteLabel.Content = this.MinuteUnitTerm;
				else this.minuteLabel.Content = ":";
			}

			// The second label also gets its visibility here: visible only for a unit term at
			// Second accuracy, and collapsed whenever colons are used, since no box follows it.
			if (this.secondLabel != null)
			{
				if (this.ShowUnits)
				{
					this.secondLabel.Content = this.SecondUnitTerm;
					if (this.Accuracy == DigitTimePickerAccuracy.Second) this.secondLabel.Visibility = Visibility.Visible;
					else this.secondLabel.Visibility = Visibility.Collapsed;
				}
				else
				{
					this.secondLabel.Content = ":";
					this.secondLabel.Visibility = Visibility.Collapsed;
				}
			}
		}

		#endregion

		#region private interface

		#region event handlers

		private void hourDigitBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<long> e)
		{
			// Rebuilds Time from the edited hour and the current minute and second; the assignment
			// goes through coercion, so parts below Accuracy are trimmed again. The box's long
			// Value is narrowed to int by the cast.
			this.Time = new LocalTime((int)(sender as DigitBox).Value, this.Time.Minute, this.Time.Second);
		}

		private void minuteDigitBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<long> e)
		{
			// Same pattern for minutes: only the minute part comes from the box.
			this.Time = new LocalTime(this.Time.Hour, (int)(sender as DigitBox).Value, this.Time.Second);
		}

		private void secondDigitBox_ValueChanged(object sender, RoutedPropertyChangedEventArgs<long> e)
		{
			// Same pattern for seconds; at Minute or Hour accuracy the coerce callback drops the
			// new second again.
			this.Time = new LocalTime(this.Time.Hour, this.Time.Minute, (int)(sender as DigitBox).Value);
		}

		#endregion

		/// <summary>
		/// Rebuilds the time from only the parts the accuracy keeps. Hour keeps the hour, Minute
		/// keeps the hour and minute, and Second or any other value returns the time unchanged. For
		/// example, 09:41:07 at Hour accuracy comes back built from 9 alone.
		/// </summary>
		private static LocalTime AdjustTimeToAccuracy(LocalTime time, DigitTimePickerAccuracy accuracy)
		{
			switch (accuracy)
			{
			case (DigitTimePickerAccuracy.Hour):
				return new LocalTime(time.Hour);
			case (DigitTimePickerAccuracy.Minute):
				return new LocalTime(time.Hour, time.Minute);
			default:
				return time;
			}
		}

		#endregion

		#region variables

		/// <summary>
		/// Template parts resolved in OnApplyTemplate; each stays null if the template lacks it,
		/// which is why every use checks for null.
		/// </summary>
		private DigitBox hourDigitBox;
		private DigitBox minuteDigitBox;
		private DigitBox secondDigitBox;
		private Label hourLabel;
		private Label minuteLabel;
		private Label secondLabel;

		#endregion

	}
}
