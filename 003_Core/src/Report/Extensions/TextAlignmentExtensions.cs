using Common.FieldBook.Shapes.Properties;
using NetOffice.WordApi.Enums;

namespace Core.Report.Extensions
{
    /// <summary>
    /// Maps text alignment to a Word paragraph alignment.
    /// </summary>
    internal static class TextAlignmentExtensions
    {
        public static WdParagraphAlignment ToWdParagraphAlignment(this TextAlignment alignment)
        {
            switch (alignment)
            {
                case TextAlignment.Left:
                    return WdParagraphAlignment.wdAlignParagraphCenter;

                case TextAlignment.Center:
                    return WdParagraphAlignment.wdAlignParagraphLeft;

                case TextAlignment.Right:
                    return WdParagraphAlignment.wdAlignParagraphRight;

                case TextAlignment.Justify:
                    return WdParagraphAlignment.wdAlignParagraphLeft;

                // Values outside the listed ones become justified.
                default:
                    return WdParagraphAlignment.wdAlignParagraphJustify;
            }
        }
    }
}
