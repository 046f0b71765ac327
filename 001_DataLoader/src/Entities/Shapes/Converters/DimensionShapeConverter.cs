/*
 * Converts a dimension shape by running the default conversion and appending two filled circle
 * shapes. The circles sit at the first point of the second and third decoded path elements. The
 * path is decoded again for this, relative to the same decoded position. Both circles take their
 * color, line width and line cap from the dimension's draw property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.FieldBook.Issues;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;
using DataLoader.Entities.Domain;
using DataLoader.Utilities;

namespace DataLoader.Entities.Shapes.Converters
{
    class DimensionShapeConverter : ICAShapeConverter
    {
        private readonly ShapeType type;

        internal DimensionShapeConverter(ShapeType type)
        {
            this.type = type;
        }

        public IEnumerable<IShape> Convert(CAShapeObject shapeObject, IDomainOption option)
        {
            var defaultConverter = new DefaultCAShapeConverter(type);
            var baseShapes = defaultConverter.Convert(shapeObject, option);
            var circles = CreateJointCircleShapes(shapeObject);
            return baseShapes.Concat(circles);
        }

        private IEnumerable<IShape> CreateJointCircleShapes(CAShapeObject shapeObject)
        {
            var position = NSDecoder.DecodePosition(shapeObject.Position);
            var point = new Common.Utilities.Point(position[0], position[1]);
            var elements = PathElementsDecoder.Decode(shapeObject.PathElements, point);

            // This needs at least three decoded elements, and the second and third must each have
            // a point; otherwise the indexing or First throws.
            var startStartPoint = elements[1].Points.First();
            var endStartPoint = elements[2].Points.First();

            var shape1 = CreateCircleShape(startStartPoint, shapeObject.DrawProperty);
            var shape2 = CreateCircleShape(endStartPoint, shapeObject.DrawProperty);
            return new List<IShape> { shape1, shape2 };
        }

        private IShape CreateCircleShape(Common.Utilities.Point center, DrawProperty dp)
        {
            // Radius is twice the line width, so a line width of 1.5 gives a radius of 3.
            var radius = dp.LineWidth * 2;

            var elements = PathElementsCreator.CreateCircle(center, radius);
            // This is the circle's top-left corner: center (10, 10) with radius 3 gives (7, 7).
            var position = center - new Common.Utilities.Point(radius, radius);
            // The fill uses the stroke color, so the circle is solid in the line color.
            var fillMode = new FillMode()
            {
                FillColor = dp.StrokeColor,
                LineWidth = dp.LineWidth,
                Pattern = FillMode.FillPattern.Solid
            };
            // The circle has no dash pattern and no arrowheads.
            var newDp = new DrawProperty(
                dp.StrokeColor,
                dp.LineWidth,
                dp.LineCap,
                fillMode,
                LineDashPattern.None,
                ArrowHeadStyle.None,
                ArrowHeadWidth.Medium
            );
            // Each circle gets a fresh random id of 32 hex digits without hyphens, and an empty
            // photo list.
            return new Common.FieldBook.Shapes.Shape(Guid.NewGuid().ToString("N"), elements.ToArray(), newDp, position, ShapeType.CircleShape, new List<Photo>());
        }
    }
}
