/*
 * Converts a stored shape object into one shape per subpath. The object's position is decoded to a
 * point, its path elements are decoded relative to that point, and they are split at each move
 * element. Each piece becomes a shape that shares the object's draw property, position, converter
 * type and the option's photos.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Common.FieldBook.Issues;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;
using DataLoader.Entities.Domain;
using DataLoader.Utilities;

namespace DataLoader.Entities.Shapes.Converters
{
    class DefaultCAShapeConverter : ICAShapeConverter
    {
        private readonly ShapeType type;

        public DefaultCAShapeConverter(ShapeType type)
        {
            this.type = type;
        }

        public IEnumerable<IShape> Convert(CAShapeObject shapeObject, IDomainOption option)
        {
            var id = shapeObject.ShapeId;
            var drawProperty = shapeObject.DrawProperty;
            var position = NSDecoder.DecodePosition(shapeObject.Position);
            var point = new Common.Utilities.Point(position[0], position[1]);
            var photos = option.Photos;
            // Each id is the piece's zero-based index, a colon and the object's id, so a path with
            // two subpaths on object abc yields 0:abc and 1:abc.
            Shape MakeShape(IList<PathElement> pathElements, int index, string identifier) =>
                new Shape($"{index}:{identifier}", pathElements.ToArray(), drawProperty, point, type, photos);

            var shapes = new List<IShape>();
            foreach (var (elements, index) in PathElementsDecoder.Decode(shapeObject.PathElements, point).SplitPerPathType(PathElement.PathType.Move)
                .Select((e, i) => (e, i)))
            {
                shapes.Add(MakeShape(elements, index, id));
            }

            return shapes;
        }
    }
}
