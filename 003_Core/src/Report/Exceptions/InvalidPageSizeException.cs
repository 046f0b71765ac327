using System;

namespace Core.Report.Exceptions
{
    /// <summary>
    /// Thrown when Word refuses the paper size of a page.
    /// </summary>
    public class InvalidPageSizeException : Exception
    {
        public InvalidPageSizeException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
