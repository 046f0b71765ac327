using System;
using System.Collections.Generic;
using System.Linq;

namespace Core
{
    /// <summary>
    /// Helpers used across Core's namespaces.
    /// </summary>
    internal static class Extensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        /// <summary>The innermost exception of the chain.</summary>
        public static Exception MostInnerOne(this Exception exception)
        {
            while (exception.InnerException != null)
                exception = exception.InnerException;
            return exception;
        }

        /// <summary>The first exception of each stack trace.</summary>
        public static IEnumerable<Exception> DistinctByStackTrace(this IEnumerable<Exception> exceptions) =>
            exceptions.GroupBy(p => p?.StackTrace).Select(p => p.First());
    }
}
