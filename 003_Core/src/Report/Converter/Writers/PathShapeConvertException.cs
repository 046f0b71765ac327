/*
 * Signals that PathShapeWriter could not turn a field-book shape into a Word shape.
 */
using System;

namespace Core.Report.Converter.Writers
{
    internal class PathShapeConvertException : Exception
    {
        public PathShapeConvertException(string message) : base(message)
        {
        }
    }
}
