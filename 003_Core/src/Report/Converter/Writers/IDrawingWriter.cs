using System;

namespace Core.Report.Converter.Writers
{
    /// <summary>
    /// Single-method contract for a writer that reports whether writing succeeded.
    /// </summary>
    interface IDrawingWriter
    {
        bool Write();
    }
}
