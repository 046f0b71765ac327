/*
 * Turns a stored leader-line record into drawable shapes. The line geometry goes through the
 * leader-line converter and gets a wide, open end arrowhead. A white copy of the same path is
 * built and grouped with that arrow. The attached text shape is moved to the arrow's origin and
 * returned together with the group.
 */
using Common.Extensions;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;
using DataLoader.Entities.Shapes.Converters;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;
using DataLoader.Entities.Domain;

namespace DataLoader.Entities.Shapes
{
    public partial class LeaderLineObject : RealmObject
    {
        [MapTo("id")]
        [Preserve]
        public string Id { get; set; }

        [MapTo("lineObject")]
        [Preserve]
        public CAShapeObject LineObject { get; set; }

        [MapTo("textShapeObject")]
        [Preserve]
        public TextShapeObject TextShapeObject { get; set; }

        public (IShape LeaderLine, TextShape Text) ToShape(IDomainOption option)
        {
            var converter = new CAShapeConverterFactory().GetConverter(ShapeType.leaderLine);
            // Only the first shape the converter returns is used, and it is cast to Shape.
            var arrowShape = converter.Convert(LineObject, option).First() as Shape;
            arrowShape.DrawProperty.EndArrowheadStyle = ArrowHeadStyle.Open;
            arrowShape.DrawProperty.EndArrowheadWidth = ArrowHeadWidth.Wide;

            var lineDrawProperty = arrowShape.DrawProperty;
            // Keeps the arrow's cap, fill and dash but is opaque white, width 10, with no
            // arrowhead.
            var whiteLineDrawProperty = new DrawProperty(new Color(255, 255, 255, 1F),
                                                         10F,
                                                         lineDrawProperty.LineCap,
                                                         lineDrawProperty.FillMode,
                                                         lineDrawProperty.LineDashPattern,
                                                         ArrowHeadStyle.None,
                                                         ArrowHeadWidth.Narrow);
            // Reuses the arrow's origin, type and photos, a copy of its path elements and a new
            // id.
            var lineShape = new Shape(lineId: Guid.NewGuid().ToString("N"),
                                      elements: arrowShape.PathElements.Copy().ToArray(),
                                      drawProperty: whiteLineDrawProperty,
                                      origin: arrowShape.Origin,
                                      shapeType: arrowShape.ShapeType,
                                      photos: arrowShape.Photos);
            // The white line is listed before the arrow.
            var group = new GroupedShape(groupId: Guid.NewGuid().ToString("N"),
                                         shapes: new List<IShape>() { lineShape, arrowShape }.AsReadOnly());
            var textShape = TextShapeObject.ToShape();
            // Places the label at the arrow's origin.
            textShape.Move(arrowShape.Origin);
            return (group, textShape);
        }
    }
}
