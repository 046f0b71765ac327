/*
 * Scales and shifts canvas coordinates into a Word editing area with one uniform ratio, so shapes,
 * line widths and font sizes keep their proportions.
 */
using System;
using System.Linq;
using Common.Extensions;
using Common.Utilities;

namespace Core.Report.Services
{
    internal class WordCoordinateService
    {
        /// <summary>
        /// 座標変換先のエリア
        /// </summary>
        public Rectangle EditingArea { get; }

        /// <summary>
        /// 座標変換元のエリア
        /// </summary>
        public Rectangle ConversionArea { get; }

        public WordCoordinateService(Rectangle editingArea, Rectangle conversionArea)
        {
            EditingArea = editingArea;
            ConversionArea = conversionArea;
        }

        /// <summary>
        /// The smaller axis ratio fits the whole source area inside the target; e.g. a 500×700
        /// target and a 1000×1000 source give min(0.5, 0.7) = 0.5.
        /// </summary>
        public float Ratio => Math.Min(EditingArea.Size.Width / ConversionArea.Size.Width,
            EditingArea.Size.Height / ConversionArea.Size.Height);

        /// <summary>
        /// Example with ratio 0.5, source origin (100,100) and target origin (72,72): point
        /// (300,200) becomes (200,100)×0.5 + (72,72) = (172,122).
        /// </summary>
        public Point Convert(Point p) => (p - ConversionArea.Origin) * Ratio + EditingArea.Origin;

        public Size Convert(Size s) => s * Ratio;
        public PathElement Convert(PathElement pe) => pe.Offset(ConversionArea.Origin * -1f).Multiply(Ratio).Offset(EditingArea.Origin);

        public float ConvertLineWidth(float lineWidth) => Ratio * lineWidth;

        /// <summary>文字サイズをWord用に変換する</summary>
        public float ConvertToWordFontSize(float size)
        {
            // Results are clamped to the range 1 to 1638; e.g. size 4000 at ratio 0.5 gives 2000,
            // which is cut to 1638.
            var MIN_SIZE = 1;
            var MAX_SIZE = 1638;
            var wordSize = Ratio * size;
            return Math.Max(Math.Min(MAX_SIZE, wordSize), MIN_SIZE);
        }
    }
}
