/*
 * Stroke, fill and arrowhead settings used to draw a shape; only the two end-arrowhead properties
 * are settable, and the rest are read-only.
 */
using Common.FieldBook.Shapes.Properties;

namespace Common.FieldBook.Shapes.Properties
{
    public interface IShapeDrawProperty
    {
        Utilities.Color StrokeColor { get; }
        float LineWidth { get; }
        Enums.ShapeLineCap LineCap { get; }
        Enums.FillMode FillMode { get; }
        Enums.LineDashPattern LineDashPattern { get; }
        Enums.ArrowHeadStyle EndArrowheadStyle { get; set; }
        Enums.ArrowHeadWidth EndArrowheadWidth { get; set; }
    }
}
