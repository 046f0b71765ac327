/*
 * Line cap styles, valued zero to two in declaration order.
 */
namespace Common.FieldBook.Shapes.Enums
{
    public enum ShapeLineCap
    {
        Butt,
        Round,
        Square,
    }
}
