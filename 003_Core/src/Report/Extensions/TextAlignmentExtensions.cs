/*
 * Translates a shape's text alignment into Word paragraph alignment.
 */
using Common.FieldBook.Shapes.Properties;
using NetOffice.WordApi.Enums;

namespace Core.Report.Extensions
{
    internal static class TextAlignmentExtensions
    {
        public static WdParagraphAlignment ToWdParagraphAlignment(this TextAlignment alignment)
        {
            // Left, center and right map directly, and justified maps to Word's full
            // justification.
            switch (alignment)
            {
                case TextAlignment.left:
                    return WdParagraphAlignment.wdAlignParagraphLeft;

                case TextAlignment.center:
                    return WdParagraphAlignment.wdAlignParagraphCenter;

                case TextAlignment.right:
                    return WdParagraphAlignment.wdAlignParagraphRight;

                case TextAlignment.justified:
                    return WdParagraphAlignment.wdAlignParagraphJustify;

                // Values outside the listed ones (natural) become left-aligned.
                default:
                    return WdParagraphAlignment.wdAlignParagraphLeft;
            }
        }
    }
}
