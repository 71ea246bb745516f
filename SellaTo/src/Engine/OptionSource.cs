/*
 * The level whose options apply: application, knowledge base, or a single event.
 */
namespace SellaTo.Engine
{
    public enum OptionSource
    {
        Application,
        Knowledgebase,
        Event
    }
}
