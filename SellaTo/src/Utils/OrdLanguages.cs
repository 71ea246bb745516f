/*
 * Lists the supported languages; English is the default value.
 */
namespace SellaTo.Utils
{
    public enum OrdLanguages
    {
        English,

        German,
    }
}
