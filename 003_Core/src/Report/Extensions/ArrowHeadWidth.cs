/*
 * Converts the field-book arrowhead width to Word's arrowhead width; PathShapeWriter sets it only
 * when an end arrowhead style is present.
 */
using NetOffice.OfficeApi.Enums;

namespace Core.Report.Extensions
{
    internal static class ArrowHeadWidth
    {
        /// <summary>
        /// Any unlisted value ends at the medium width below.
        /// </summary>
        internal static MsoArrowheadWidth ToVbaWidth(this Common.FieldBook.Shapes.Enums.ArrowHeadWidth width)
        {
            switch (width)
            {
                // Mixed is passed through as Word's mixed marker rather than resolved to a
                // concrete width.
                case Common.FieldBook.Shapes.Enums.ArrowHeadWidth.Mixed:
                    return MsoArrowheadWidth.msoArrowheadWidthMixed;
                case Common.FieldBook.Shapes.Enums.ArrowHeadWidth.Narrow:
                    return MsoArrowheadWidth.msoArrowheadNarrow;
                case Common.FieldBook.Shapes.Enums.ArrowHeadWidth.Medium:
                    return MsoArrowheadWidth.msoArrowheadWidthMedium;
                case Common.FieldBook.Shapes.Enums.ArrowHeadWidth.Wide:
                    return MsoArrowheadWidth.msoArrowheadWide;
            }

            return MsoArrowheadWidth.msoArrowheadWidthMedium;
        }
    }
}
