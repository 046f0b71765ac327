using Common.FieldBook.Shapes.Enums;
using System;

namespace Core.Report.Converter.Writers
{
    /// <summary>
    /// Picks the shape writer that handles a given shape type.
    /// </summary>
    interface IShapeWriterFactory
    {
        IShapeWriter CreateShapeWriter(ShapeType type);
    }
}
