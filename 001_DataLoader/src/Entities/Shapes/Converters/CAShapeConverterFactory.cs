/*
 * Picks a shape converter by type: dimension shapes get the converter that also adds circle
 * shapes, and every other type gets the default converter.
 */
using Common.FieldBook.Shapes.Enums;

namespace DataLoader.Entities.Shapes.Converters
{
    class CAShapeConverterFactory
    {
        internal ICAShapeConverter GetConverter(ShapeType type)
        {
            return type == ShapeType.DimensionShape ? new DimensionShapeConverter(type) : new DefaultCAShapeConverter(type);
        }
    }
}
