/*
 * Picks a font name for a text font style. Serif styles share one fixed name and sans-serif styles
 * another, so the bold variants carry no weight information here; any other value returns an empty
 * string.
 */
using System.Diagnostics.CodeAnalysis;
using Common.FieldBook.Shapes.Enums;

namespace Core.Report.Extensions
{
    internal static class TextFontExtension
    {
        public static string FontName(this TextFont textFont)
        {
            switch (textFont)
            {
                case TextFont.serif:
                case TextFont.serifBold:
                    return "ＭＳ 明朝";
                case TextFont.sansSerif:
                case TextFont.sansSerifBold:
                    return "ＭＳ ゴシック";
                default:
                    return string.Empty;
            }
        }
    }
}
