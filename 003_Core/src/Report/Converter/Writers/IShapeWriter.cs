using Common.FieldBook.Shapes;
using System;
using Word = NetOffice.WordApi;

namespace Core.Report.Converter.Writers
{
    /// <summary>
    /// Writes a field-book shape into Word and returns the created Word shape.
    /// </summary>
    interface IShapeWriter
    {
        Word.Shape Write(IShape iShape);
    }
}
