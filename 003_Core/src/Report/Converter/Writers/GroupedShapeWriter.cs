/*
 * Writes a grouped shape by writing each member through a new writer factory and then grouping the
 * resulting Word shapes by their names. The factory hands grouped members back to this writer, so
 * nested groups are built from the inside out.
 */
using System;
using System.Collections.Generic;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Core.Report.Extensions.Vba;
using Core.Report.Services;
using NetOffice.WordApi;
using Shape = NetOffice.WordApi.Shape;

namespace Core.Report.Converter.Writers
{
    class GroupedShapeWriter : IShapeWriter
    {
        private readonly Document document;
        private readonly WordCoordinateService coordinateService;

        public GroupedShapeWriter(Document document, WordCoordinateService coordinateService)
        {
            this.document = document;
            this.coordinateService = coordinateService;
        }

        public Shape Write(IShape iShape)
        {
            if (!(iShape is GroupedShape shape)) throw new GroupedShapeConvertException("shapeがGroupedShapeではありませんでした。");

            var writerFactory = new ShapeWriterFactory(document, coordinateService);

            var shapeNames = new List<string>();
            foreach (var member in shape.Shapes)
            {
                // An exception from any member ends the write of the whole group and passes to the
                // caller.
                var memberShape = writerFactory.CreateShapeWriter(member.ShapeType).Write(member);
                // Members whose writer returns null are left out of the group.
                if (memberShape != null)
                {
                    shapeNames.Add(memberShape.Name);
                }
            }

            return document.Group(shapeNames);
        }
    }

    class GroupedShapeConvertException : Exception
    {
        public GroupedShapeConvertException(string message) : base(message)
        {
        }
    }
}
