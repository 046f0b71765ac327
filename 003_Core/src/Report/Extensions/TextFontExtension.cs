using System.Diagnostics.CodeAnalysis;
using Common.FieldBook.Shapes.Enums;

namespace Core.Report.Extensions
{
    /// <summary>
    /// Bold and regular variants share a font name; any other value returns an empty name.
    /// </summary>
    internal static class TextFontExtension
    {
        public static string FontName(this TextFont textFont)
        {
            switch (textFont)
            {
                case TextFont.Ming:
                case TextFont.MingBold:
                    return "ＭＳ 明朝";
                case TextFont.Gothic:
                case TextFont.GothicBold:
                    return "ＭＳ ゴシック";
                default:
                    return string.Empty;
            }
        }
    }
}
