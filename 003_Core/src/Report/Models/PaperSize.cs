/*
 * Paper size choice, limited to A3 and A4.
 */
namespace Core.Report.Models
{
    public enum PaperSize
    {
        A3 = 0,
        A4 = 1
    }
}
