/*
 * Maps the field-book arrowhead style onto Word's arrowhead style one-to-one, and passes Mixed
 * through as Word's mixed value.
 */
using NetOffice.OfficeApi.Enums;

namespace Core.Report.Extensions
{
    internal static class ArrowHeadStyle
    {
        internal static MsoArrowheadStyle ToVbaStyle(this Common.FieldBook.Shapes.Enums.ArrowHeadStyle style)
        {
            switch (style)
            {
                case Common.FieldBook.Shapes.Enums.ArrowHeadStyle.Mixed:
                    return MsoArrowheadStyle.msoArrowheadStyleMixed;
                case Common.FieldBook.Shapes.Enums.ArrowHeadStyle.None:
                    return MsoArrowheadStyle.msoArrowheadNone;
                case Common.FieldBook.Shapes.Enums.ArrowHeadStyle.Triangle:
                    return MsoArrowheadStyle.msoArrowheadTriangle;
                case Common.FieldBook.Shapes.Enums.ArrowHeadStyle.Open:
                    return MsoArrowheadStyle.msoArrowheadOpen;
                case Common.FieldBook.Shapes.Enums.ArrowHeadStyle.Stealth:
                    return MsoArrowheadStyle.msoArrowheadStealth;
                case Common.FieldBook.Shapes.Enums.ArrowHeadStyle.Diamond:
                    return MsoArrowheadStyle.msoArrowheadDiamond;
                case Common.FieldBook.Shapes.Enums.ArrowHeadStyle.Oval:
                    return MsoArrowheadStyle.msoArrowheadOval;
                // Unknown values fall back to None, which PathShapeWriter treats as "leave the
                // arrowhead alone", so a new source style draws no arrow until a case is added
                // here.
                default:
                    return MsoArrowheadStyle.msoArrowheadNone;
            }
        }
    }
}
