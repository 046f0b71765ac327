/*
 * Maps Landscape to one kanji and every other orientation to another.
 */
using Core.Report.Models;

namespace Gui.Extensions
{
	static class PaperOrientationExtensions
	{
		public static string JapaneseDescription(this PaperOrientation orientation)
		{
			return orientation == PaperOrientation.Landscape ? "横" : "縦";
		}
	}
}
