/*
 * Enumerates how often update checks run; Never is the default value.
 */
namespace SellaTo.UpdateNotification
{
    public enum UpdateChecksFrequency
    {
        Never,

        Weekly,

        Daily
    }
}
