/*
 * Base for a date held at a given magnitude, exposed as minimum, maximum and mean Julian seconds.
 */
namespace SellaTo.Utils.Datetime.Calendar {
	public abstract class QualifiedDateTime {
		public abstract SellaTo.Utils.DateTimeMagnitude Magnitude { get; }
		public abstract JulianSecond MinJulianSecond { get; }
		public abstract JulianSecond MaxJulianSecond { get; }
		public abstract JulianSecond MeanJulianSecond { get; }
	}
}
