/*
 * Chooses the writer for a shape type and gives each writer the same document and coordinate
 * service, so all shapes share one mapping.
 */
using Common.FieldBook.Shapes.Enums;
using NetOffice.WordApi;
using ShapeType = Common.FieldBook.Shapes.Enums.ShapeType;

namespace Core.Report.Converter.Writers
{
    class ShapeWriterFactory : IShapeWriterFactory
    {
        private Document document;
        private Services.WordCoordinateService coordinateService;

        public ShapeWriterFactory(Document document, Services.WordCoordinateService coordinateService)
        {
            this.document = document;
            this.coordinateService = coordinateService;
        }

        public IShapeWriter CreateShapeWriter(ShapeType type)
        {
            switch (type)
            {
                case ShapeType.TextShape:
                    return new TextShapeWriter(document, coordinateService);
                case ShapeType.GroupedShape:
                    return new GroupedShapeWriter(document, coordinateService);
                // Every other type, including any value the enum doesn't name, is written as a
                // path shape; each call makes a new writer.
                default:
                    return new PathShapeWriter(document, coordinateService);
            }
        }
    }
}
