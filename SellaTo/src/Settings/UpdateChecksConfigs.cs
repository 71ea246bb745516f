using SellaTo.UpdateNotification;

namespace SellaTo.Settings
{
    /// <summary>
    /// Diese Klasse ist seit 27.03.2018 nicht mehr mutable, jede Änderung der Einstellungen muss durch einen neuen Eintrag in der Datenbank getätigt werden.
    /// </summary>
    public sealed class UpdateChecksConfigs
    {
        public UpdateChecksConfigs(
            UpdateChecksFrequency updateChecksFrequency)
        {
            UpdateChecksFrequency = updateChecksFrequency;
        }

        /// <summary>
        /// Update checks are off by default.
        /// </summary>
        public static UpdateChecksConfigs Default = new UpdateChecksConfigs(UpdateChecksFrequency.Never);

        public UpdateChecksFrequency UpdateChecksFrequency { get; }

    }
}
