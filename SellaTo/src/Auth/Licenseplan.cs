/*
 * Plans in ascending order. Comparisons rely on this order, and the integer values appear in slot
 * names.
 */
namespace SellaTo.Auth
{
    public enum Licenseplan
    {
        Basic,
        Standard,
        Premium,
    }
}
