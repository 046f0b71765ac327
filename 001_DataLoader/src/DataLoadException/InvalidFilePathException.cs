/*
 * Thrown by DataLoader.Load when the given path is null or empty, or does not end in .ttlg or
 * .zip.
 */
using System;
using System.Runtime.Serialization;

namespace DataLoadException
{
    [Serializable]
    public class InvalidFilePathException: Exception
    {
        public InvalidFilePathException() { }
        public InvalidFilePathException(string message) : base(message) { }
        public InvalidFilePathException(string message, Exception inner) : base(message, inner) { }
        protected InvalidFilePathException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
