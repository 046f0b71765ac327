/*
 * Bundles how a path is stroked and filled: color, width, cap, dash pattern, fill and the
 * arrowhead at the line's end.
 */
using Common.FieldBook.Shapes.Enums;
using Common.Utilities;

namespace Common.FieldBook.Shapes.Properties
{
    public class DrawProperty : IShapeDrawProperty
    {
        public Color StrokeColor { get; }
        /// <summary>
        /// This is the stroke width; FillMode carries a separate line width of its own.
        /// </summary>
        public float LineWidth { get; }
        public ShapeLineCap LineCap { get; }
        public FillMode FillMode { get; }
        public LineDashPattern LineDashPattern { get; }
        /// <summary>
        /// Unlike the other values, the end arrowhead's style and width can be changed after
        /// construction.
        /// </summary>
        public ArrowHeadStyle EndArrowheadStyle { get; set; }
        public ArrowHeadWidth EndArrowheadWidth { get; set; }

        public DrawProperty(Color strokeColor, float lineWidth, ShapeLineCap lineCap, FillMode fillMode, LineDashPattern lineDashPattern, ArrowHeadStyle arrowHeadStyle, ArrowHeadWidth arrowHeadWidth)
        {
            StrokeColor = strokeColor;
            LineWidth = lineWidth;
            LineCap = lineCap;
            FillMode = fillMode;
            LineDashPattern = lineDashPattern;
            EndArrowheadStyle = arrowHeadStyle;
            EndArrowheadWidth = arrowHeadWidth;
        }
    }
}
