/*
 * Returns the page area inside the margins: the origin is at the left and top margins, and the
 * size is the page size minus both margins on each axis. For example, a 595-point page with
 * 72-point side margins gives a width of 451.
 */
using Common.Utilities;

using Word = NetOffice.WordApi;

namespace Core.Report.Extensions.Vba
{
    internal static class PageSetupExtension
    {
        public static Rectangle EditingArea(this Word.PageSetup pageSetup)
        {
            var origin = new Point(pageSetup.LeftMargin, pageSetup.TopMargin);
            var size = new Size(
                pageSetup.PageWidth - pageSetup.LeftMargin - pageSetup.RightMargin,
                pageSetup.PageHeight - pageSetup.TopMargin - pageSetup.BottomMargin);
            return new Rectangle(origin, size);
        }
    }
}
