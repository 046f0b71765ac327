/*
 * Extension methods give the bounding box of a set of shapes: Origin is the smallest origin X and
 * Y, and Size spans from there to the farthest right and bottom edges.
 */
using Common.FieldBook.Shapes;
using Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Extensions
{
    public static class IShapes
    {
        public static Point Origin(this IEnumerable<IShape> shapes) => new Point(shapes.Min(p => p.Origin.X), shapes.Min(p => p.Origin.Y));

        public static Size Size(this IEnumerable<IShape> shapes)
        {
            var origin = IShapes.Origin(shapes);
            // Any shape edge beats float.MinValue; an empty sequence already throws in the Min
            // calls of Origin.
            var maxX = float.MinValue;
            var maxY = float.MinValue;
            foreach (var shape in shapes)
            {
                maxX = Math.Max(maxX, shape.Origin.X + shape.Size.Width);
                maxY = Math.Max(maxY, shape.Origin.Y + shape.Size.Height);
            }

            var max = new Point(maxX, maxY);
            return new Size(max.X - origin.X, max.Y - origin.Y);
        }
    }
}
