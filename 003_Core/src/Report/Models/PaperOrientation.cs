/*
 * Page orientation choice, with portrait as the zero default.
 */
namespace Core.Report.Models
{
    public enum PaperOrientation
    {
        Portrait = 0,
        Landscape = 1,
    }
}
