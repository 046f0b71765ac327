/*
 * Maps a fill mode's pattern to a Word pattern type, returning null when no pattern should be
 * applied.
 */
using System.Diagnostics.CodeAnalysis;
using Common.FieldBook.Shapes.Enums;
using NetOffice.OfficeApi.Enums;

namespace Core.Report.Extensions
{
    public static class FillMode
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0066")]
        public static MsoPatternType? ToVbaFillPattern(this Common.FieldBook.Shapes.Enums.FillMode fillMode)
        {
            // Solid returns null like None because a solid fill needs only a colour. Unlisted
            // patterns also return null, so they draw solid or unfilled depending on the fill
            // colour.
            switch (fillMode.Pattern)
            {
                case Common.FieldBook.Shapes.Enums.FillMode.FillPattern.None:
                    return null;
                case Common.FieldBook.Shapes.Enums.FillMode.FillPattern.Solid:
                    return null;
                case Common.FieldBook.Shapes.Enums.FillMode.FillPattern.InwardDiagonal:
                    // 右上がりの斜線
                    return MsoPatternType.msoPatternWideUpwardDiagonal;
                case Common.FieldBook.Shapes.Enums.FillMode.FillPattern.HorizontalStripe:
                    // 横縞
                    return MsoPatternType.msoPatternHorizontal;
            }

            return null;
        }
    }
}
