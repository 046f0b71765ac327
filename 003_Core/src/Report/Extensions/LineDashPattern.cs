/*
 * Converts the field-book line dash pattern to Word's dash style for shape outlines.
 */
using Common.FieldBook.Shapes.Enums;
using NetOffice.OfficeApi.Enums;

namespace Core.Report.Extensions
{
    public static class LineDashPattern
    {
        public static MsoLineDashStyle ToVbaLineDashStyle(this Common.FieldBook.Shapes.Enums.LineDashPattern lineDashPattern)
        {
            // None means an undashed line, so it maps to solid, as does any unlisted value; Dotted
            // uses Word's square-dot style.
            switch (lineDashPattern)
            {
                case Common.FieldBook.Shapes.Enums.LineDashPattern.None:
                    return MsoLineDashStyle.msoLineSolid;
                case Common.FieldBook.Shapes.Enums.LineDashPattern.Broken:
                    return MsoLineDashStyle.msoLineDash;
                case Common.FieldBook.Shapes.Enums.LineDashPattern.Dotted:
                    return MsoLineDashStyle.msoLineSquareDot;
                case Common.FieldBook.Shapes.Enums.LineDashPattern.DashDotted:
                    return MsoLineDashStyle.msoLineDashDot;
                default:
                    return MsoLineDashStyle.msoLineSolid;
            }
        }
    }
}
