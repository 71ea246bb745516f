/*
 * Implemented by types that can hand out an ISolteniaKbQueries instance.
 */
namespace SellaTo.LogicTier
{
    public interface ISolteniaKbQueryable
    {
        ISolteniaKbQueries GetSolteniaKbQueries();
    }
}
