using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Common.FieldBook.Issues;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;

namespace Common.FieldBook.Shapes
{
    /// <summary>
    /// A drawn path. Its elements are in canvas coordinates; Origin is the shape's position.
    /// </summary>
    public class Shape : IShape, IIssueRelatableShape
    {
        public string Id { get; }
        public PathElement[] PathElements { get; private set; }
        public DrawProperty DrawProperty { get; }
        public Point Origin { get; }
        public ShapeType ShapeType { get; }
        public IReadOnlyCollection<Photo> Photos { get; }

        public Shape(string lineId, PathElement[] elements, DrawProperty drawProperty, Point origin, ShapeType shapeType, IReadOnlyCollection<Photo> photos)
        {
            Id = lineId;
            PathElements = elements;
            DrawProperty = drawProperty;
            Origin = origin;
            ShapeType = shapeType;
            Photos = photos;
        }

        /// <summary>
        /// From the origin to the farthest point of the path.
        /// </summary>
        public Size Size
        {
            get
            {
                var points = PathElements.Points();
                return new Size(points.Max(p => p.X) - Origin.X, points.Max(p => p.Y) - Origin.Y);
            }
        }

        /// <summary>
        /// A closed path encloses an area.
        /// </summary>
        public bool HasArea => PathElements.Any(p => p.Type == PathElement.PathType.Complete);

        public bool IsStraightLine => PathElements.IsStraightLine();

        public void ReducePathElements(double tolerance) => PathElements = PathElements.ThinOut(tolerance);
    }
}
