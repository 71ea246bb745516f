/*
 * PDF page formats: A4 paper or US letter paper.
 */
namespace SellaTo.Output.Pdf
{
    public enum PageSize
    {
        a4paper,

        letterpaper,
    }
}
