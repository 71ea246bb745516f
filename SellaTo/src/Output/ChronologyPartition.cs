using System;
using SellaTo.Utils;

namespace SellaTo.Output {
  /// <summary>
  /// Defines a critical subtask of <see cref="Chronology"/> which consists on deciding how to
  /// disambiguate the environment ontology precedents so that chronologies
  /// can be produced for a variety of partitions.
  /// </summary>
  public interface IChronologyPartition {
    /// <summary>
    /// Given an <see cref="VagueLocalJulianSecondInterval"/> instance, returns a standard vague date range with the
    /// specified accuracy.
    /// </summary>
    /// <param name="value">Instance of <see cref="VagueLocalJulianSecondInterval"/> to transform into a standard <see cref="DateTime"/> range
    /// in this chronology partition.</param>
    /// <param name="dateRangeAccuracy">A <see cref="DateTimeMagnitude"/> indicating the accuracy of the resulting date range.
    /// For example, if equal to <see cref="DateTimeMagnitude.Year"/> then this method will return a <see cref="VagueLocalJulianSecondInterval"/> instance
    /// representing a full year within which the events occurred.</param>
    /// <returns>An <see cref="VagueLocalJulianSecondInterval"/> instance standing for the correct time interval that
    /// represents the standard date range under this chronology partition. Null if cannot be resolved.
    /// </returns>
    VagueLocalJulianSecondInterval GetStandardVagueDateRange(VagueLocalJulianSecondInterval value, DateTimeMagnitude dateRangeAccuracy);

    /// <summary>
    /// Determines whether the specified <see cref="VagueLocalJulianSecondInterval"/> comprises or is comprised by
    /// the specified <paramref name="partition"/> in the environment ontology.
    /// </summary>
    /// <param name="period">the given <see cref="VagueLocalJulianSecondInterval"/>.</param>
    /// <param name="partition">the partition for which to evaluate membership
    /// of the given <see cref="VagueLocalJulianSecondInterval"/>.</param>
    /// <returns>
    /// <value>true</value> if the specified <see cref="VagueLocalJulianSecondInterval"/> comprises or is comprised
    /// by the specified <paramref name="partition"/> in the environment ontology.
    /// <value>false</value> otherwise.
    /// </returns>
    bool IsDirectlyAssignedTo(VagueLocalJulianSecondInterval period, VagueLocalJulianSecondInterval partition);
  }

  /// <summary>
  /// Represents a <see cref="IChronologyPartition"/> which does not
  /// make use of the environment ontology.
  /// This results in a chronology with rather flat categorizations with respect
  /// <see cref="DateTime"/> ocurrences.
  /// </summary>
  public class StandardChronologyPartition : IChronologyPartition {
    /// <summary>
    /// Given an <see cref="VagueLocalJulianSecondInterval"/> instance, returns a standard vague date range with the
    /// specified accuracy.
    /// </summary>
    /// <param name="value">Instance of <see cref="VagueLocalJulianSecondInterval"/> to transform into a standard <see cref="DateTime"/> range
    /// in this chronology partition.</param>
    /// <param name="dateRangeAccuracy">A <see cref="DateTimeMagnitude"/> indicating the accuracy of the resulting date range.
    /// For example, if equal to <see cref="DateTimeMagnitude.Year"/> then this method will return a <see cref="VagueLocalJulianSecondInterval"/> instance
    /// representing a full year within which the events occurred.</param>
    /// <returns>
    /// An <see cref="VagueLocalJulianSecondInterval" /> instance standing for the correct time interval that
    /// represents the standard date range under this chronology partition.
    /// Null if cannot be resolved.
    /// </returns>
    public VagueLocalJulianSecondInterval GetStandardVagueDateRange(VagueLocalJulianSecondInterval value, DateTimeMagnitude dateRangeAccuracy) {
      // The standard partition does no rounding. A value is only accepted at exactly the requested
      // accuracy, and any other magnitude gives null. Chronology passes the date's own magnitude,
      // so in practice the date comes back unchanged.
      if (value.Magnitude != dateRangeAccuracy)
        return null;

      return value;
    }

    /// <summary>
    /// Determines whether the specified <see cref="VagueLocalJulianSecondInterval" /> comprises or is comprised by
    /// the specified <paramref name="partition" /> in the environment ontology.
    /// </summary>
    /// <param name="period">the given <see cref="VagueLocalJulianSecondInterval" />.</param>
    /// <param name="partition">the partition for which to evaluate membership
    /// of the given <see cref="VagueLocalJulianSecondInterval" />.</param>
    /// <returns>
    /// <value>true</value> if the specified <see cref="VagueLocalJulianSecondInterval" /> comprises or is comprised
    /// by the specified <paramref name="partition" /> in the environment ontology.
    /// <value>false</value> otherwise.
    /// </returns>
    public bool IsDirectlyAssignedTo(VagueLocalJulianSecondInterval period, VagueLocalJulianSecondInterval partition) {
      // Assignment is plain equality, so each row gets only events whose interval equals the row's
      // period.
      return period.Equals(partition);
    }
  }
}
