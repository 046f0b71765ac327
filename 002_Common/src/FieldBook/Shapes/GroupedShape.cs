using System.Collections.Generic;
using Common.Extensions;
using Common.FieldBook.Shapes.Enums;
using Common.Utilities;

namespace Common.FieldBook.Shapes
{
    /// <summary>
    /// Shapes written as one group; its box is the union of theirs.
    /// </summary>
    public class GroupedShape : IShape
    {
        public string Id { get; }
        public IReadOnlyCollection<IShape> Shapes { get; }
        public Point Origin => Shapes.Origin();
        public Size Size => Shapes.Size();
        public ShapeType ShapeType => ShapeType.GroupedShape;

        public GroupedShape(string groupId, IReadOnlyCollection<IShape> shapes)
        {
            Id = groupId;
            Shapes = shapes;
        }
    }
}
