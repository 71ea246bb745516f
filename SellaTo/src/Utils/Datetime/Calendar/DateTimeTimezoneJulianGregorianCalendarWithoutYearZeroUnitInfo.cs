/*
 * Represents one instant, stored as a Julian second with an optional UTC offset. Its calendar
 * fields come from two breakdowns of the local second, one Julian and one Gregorian, both built
 * once in the constructor. Year, Month, Day and the larger units return the Julian value only when
 * the Gregorian value agrees at that unit, and throw InvalidOperationException otherwise. Callers
 * can therefore ask CalendarsAreMatching first for the precision they need. Hour, Minute and
 * Second come from the Julian breakdown alone. GetDefaultMagnitudeInterval joins the two
 * calendars' intervals and shifts the result back by the offset, so the stored second and the
 * returned bounds share one frame.
 */
using System;


namespace SellaTo.Utils.Datetime.Calendar {
	public struct DateTimeTimezoneJulianGregorianCalendarWithoutYearZeroUnitInfo : IDateTimeNullableTimezoneCalendarUnitInfo {
		/// <summary>
		/// Both breakdowns are made here and never rebuilt, so the offset applied now fixes every
		/// field the getters return.
		/// </summary>
		public DateTimeTimezoneJulianGregorianCalendarWithoutYearZeroUnitInfo(JulianSecond julianSecond, UtcOffset? utcOffset = null) {
			this.julianSecond = julianSecond;
			this.utcOffset = utcOffset;
			// The offset is added to the stored second before the date is split into parts.
			// A null offset counts as 0.
			internalDateTimeJulian = new DateTimeJulianCalendarWithoutYearZero((JulianSecond)((long)julianSecond + (utcOffset?.SecondsTotal ?? 0)));
			internalDateTimeGregorian = new DateTimeGregorianCalendarWithoutYearZero((JulianSecond)((long)julianSecond + (utcOffset?.SecondsTotal ?? 0)));
		}

		/// <summary>
		/// A null offset and a zero offset give the same fields. The public UtcOffset still returns
		/// null, while the interface view turns null into UtcOffset.Empty.
		/// </summary>
		private readonly UtcOffset? utcOffset;
		public readonly UtcOffset? UtcOffset { get { return utcOffset; } }
		/// <summary>
		/// Explicit interface member: callers going through IDateTimeTimezoneUnitInfo never see
		/// null and get UtcOffset.Empty instead.
		/// </summary>
		UtcOffset IDateTimeTimezoneUnitInfo.UtcOffset { get { return UtcOffset ?? SellaTo.Utils.UtcOffset.Empty; } }
		/// <summary>
		/// Must keep the constructor's null-as-zero rule, because GetDefaultMagnitudeInterval
		/// relies on it to reverse the shift exactly.
		/// </summary>
		private int UtcOffsetSecondsTotal { get { return UtcOffset?.SecondsTotal ?? 0; } }

		public CalendarPartition Calendar { get { return CalendarPartition.JulianGregorian; } }
		/// <summary>
		/// These two hold the date at the shifted local second and are the only source of every
		/// calendar field below.
		/// </summary>
		private DateTimeJulianCalendarWithoutYearZero internalDateTimeJulian;
		private DateTimeGregorianCalendarWithoutYearZero internalDateTimeGregorian;

		/// <summary>
		/// The unshifted second given to the constructor; JulianSecond and JulianDay use it rather
		/// than the local second.
		/// </summary>
		private readonly JulianSecond julianSecond;
		public readonly JulianSecond JulianSecond { get { return julianSecond; } }

		/// <summary>
		/// Uses the stored second without the offset, so near midnight this day can differ from the
		/// local Day. C# long division truncates toward zero, so a negative second is rounded
		/// toward zero, not down.
		/// </summary>
		public JulianDay JulianDay { get { return new JulianDay((long)JulianSecond / JulianSecond.SecondsPerDay); } }

		public long Year {
			get {
				// Throws rather than picking a calendar when the two breakdowns put the instant in
				// different years.
				if (internalDateTimeJulian.Year != internalDateTimeGregorian.Year) throw new InvalidOperationException("Julian and Gregorian Year are different.");
				return internalDateTimeJulian.Year;
			}
		}

		public int Month {
			get {
				// Year is checked before month, so the exception names the coarser unit that
				// differs.
				if (internalDateTimeJulian.Year != internalDateTimeGregorian.Year) throw new InvalidOperationException("Julian and Gregorian Year are different.");
				if (internalDateTimeJulian.Month != internalDateTimeGregorian.Month) throw new InvalidOperationException("Julian and Gregorian Month are different.");
				return internalDateTimeJulian.Month;
			}
		}

		public int Day {
			get {
				if (internalDateTimeJulian.Year != internalDateTimeGregorian.Year) throw new InvalidOperationException("Julian and Gregorian Year are different.");
				if (internalDateTimeJulian.Month != internalDateTimeGregorian.Month) throw new InvalidOperationException("Julian and Gregorian Month are different.");
				if (internalDateTimeJulian.Day != internalDateTimeGregorian.Day) throw new InvalidOperationException("Julian and Gregorian Day are different.");
				return internalDateTimeJulian.Day;
			}
		}

		/// <summary>
		/// Hour, Minute and Second read the Julian value with no agreement check, so they never
		/// throw here.
		/// </summary>
		public int Hour {
			get {
				return internalDateTimeJulian.Hour;
			}
		}

		public int Minute {
			get {
				return internalDateTimeJulian.Minute;
			}
		}

		public int Second {
			get {
				return internalDateTimeJulian.Second;
			}
		}

		/// <summary>
		/// Each larger unit compares only its own value, not Year. Decade can therefore succeed for
		/// an instant where Year throws.
		/// </summary>
		public long Decade {
			get {
				if (internalDateTimeJulian.Decade != internalDateTimeGregorian.Decade) throw new InvalidOperationException("Julian and Gregorian Decade are different.");
				return internalDateTimeJulian.Decade;
			}
		}

		public long Century {
			get {
				if (internalDateTimeJulian.Century != internalDateTimeGregorian.Century) throw new InvalidOperationException("Julian and Gregorian Century are different.");
				return internalDateTimeJulian.Century;
			}
		}

		public long Millennium {
			get {
				if (internalDateTimeJulian.Millennium != internalDateTimeGregorian.Millennium) throw new InvalidOperationException("Julian and Gregorian Millennium are different.");
				return internalDateTimeJulian.Millennium;
			}
		}

		public long Decamillennium {
			get {
				if (internalDateTimeJulian.Decamillennium != internalDateTimeGregorian.Decamillennium) throw new InvalidOperationException("Julian and Gregorian Decamillennium are different.");
				return internalDateTimeJulian.Decamillennium;
			}
		}

		public long Hectomillennium {
			get {
				if (internalDateTimeJulian.Hectomillennium != internalDateTimeGregorian.Hectomillennium) throw new InvalidOperationException("Julian and Gregorian Hectomillennium are different.");
				return internalDateTimeJulian.Hectomillennium;
			}
		}

		public long Megennium {
			get {
				if (internalDateTimeJulian.Megennium != internalDateTimeGregorian.Megennium) throw new InvalidOperationException("Julian and Gregorian Megennium are different.");
				return internalDateTimeJulian.Megennium;
			}
		}

		public long Decamegennium {
			get {
				if (internalDateTimeJulian.Decamegennium != internalDateTimeGregorian.Decamegennium) throw new InvalidOperationException("Julian and Gregorian Decamegennium are different.");
				return internalDateTimeJulian.Decamegennium;
			}
		}

		public long Hectomegennium {
			get {
				if (internalDateTimeJulian.Hectomegennium != internalDateTimeGregorian.Hectomegennium) throw new InvalidOperationException("Julian and Gregorian Hectomegennium are different.");
				return internalDateTimeJulian.Hectomegennium;
			}
		}

		public long Gigennium {
			get {
				if (internalDateTimeJulian.Gigennium != internalDateTimeGregorian.Gigennium) throw new InvalidOperationException("Julian and Gregorian Gigennium are different.");
				return internalDateTimeJulian.Gigennium;
			}
		}

		public long Decagigennium {
			get {
				if (internalDateTimeJulian.Decagigennium != internalDateTimeGregorian.Decagigennium) throw new InvalidOperationException("Julian and Gregorian Decagigennium are different.");
				return internalDateTimeJulian.Decagigennium;
			}
		}

		/// <summary>
		/// Tests whether both calendars agree at the given precision. Month also needs the years to
		/// agree. Any magnitude finer than Month needs year, month and day to agree.
		/// </summary>
		public bool CalendarsAreMatching(DateTimeMagnitude magnitude) {
			switch (magnitude) {
				case DateTimeMagnitude.Decagigennium:
					return internalDateTimeJulian.Decagigennium == internalDateTimeGregorian.Decagigennium;
				case DateTimeMagnitude.Gigennium:
					return internalDateTimeJulian.Gigennium == internalDateTimeGregorian.Gigennium;
				case DateTimeMagnitude.Hectomegennium:
					return internalDateTimeJulian.Hectomegennium == internalDateTimeGregorian.Hectomegennium;
				case DateTimeMagnitude.Decamegennium:
					return internalDateTimeJulian.Decamegennium == internalDateTimeGregorian.Decamegennium;
				case DateTimeMagnitude.Megennium:
					return internalDateTimeJulian.Megennium == internalDateTimeGregorian.Megennium;
				case DateTimeMagnitude.Hectomillennium:
					return internalDateTimeJulian.Hectomillennium == internalDateTimeGregorian.Hectomillennium;
				case DateTimeMagnitude.Decamillennium:
					return internalDateTimeJulian.Decamillennium == internalDateTimeGregorian.Decamillennium;
				case DateTimeMagnitude.Millennium:
					return internalDateTimeJulian.Millennium == internalDateTimeGregorian.Millennium;
				case DateTimeMagnitude.Century:
					return internalDateTimeJulian.Century == internalDateTimeGregorian.Century;
				case DateTimeMagnitude.Decade:
					return internalDateTimeJulian.Decade == internalDateTimeGregorian.Decade;
				case DateTimeMagnitude.Year:
					return internalDateTimeJulian.Year == internalDateTimeGregorian.Year;
				case DateTimeMagnitude.Month:
					return internalDateTimeJulian.Year == internalDateTimeGregorian.Year && internalDateTimeJulian.Month == internalDateTimeGregorian.Month;
				// Day, Hour, Minute, Second and any value without its own case end up here.
				default:
					return internalDateTimeJulian.Year == internalDateTimeGregorian.Year && internalDateTimeJulian.Month == internalDateTimeGregorian.Month && internalDateTimeJulian.Day == internalDateTimeGregorian.Day;
			}
		}

		/// <summary>
		/// Begin comes from the Julian interval and End from the Gregorian one, so when the
		/// calendars differ the result runs from the Julian start to the Gregorian end. With an
		/// offset of 3600, a local begin of 7200 is returned as 3600.
		/// </summary>
		public JulianSecondInterval GetDefaultMagnitudeInterval(DateTimeMagnitude magnitude) {
			JulianSecondInterval julianInterval = internalDateTimeJulian.GetDefaultMagnitudeInterval(magnitude);
			JulianSecondInterval gregorianInterval = internalDateTimeGregorian.GetDefaultMagnitudeInterval(magnitude);
			// The offset is subtracted again from both ends, which undoes the addition made in the
			// constructor.
			return new JulianSecondInterval((JulianSecond)((long)julianInterval.Begin - UtcOffsetSecondsTotal), (JulianSecond)((long)gregorianInterval.End - UtcOffsetSecondsTotal));
		}
	}
}
