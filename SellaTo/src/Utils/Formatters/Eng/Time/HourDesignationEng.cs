/*
 * Four hour designation styles, combining upper or lower case with dots.
 */
namespace SellaTo.Utils.Formatters.Eng.Time
{
    public enum HourDesignationEng
    {
        PlainUppercase,

        DottedUppercase,
        
        PlainLowercase,
        
        DottedLowercase,
    }
}
