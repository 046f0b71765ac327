/*
 * Shared shape contract: identifier, type, and bounding origin and size.
 */
using Common.Utilities;

namespace Common.FieldBook.Shapes
{
    public interface IShape
    {
        string Id { get; }
        Point Origin { get; }
        Size Size { get; }
        Enums.ShapeType ShapeType { get; }
    }
}
