using System;
using System.Globalization;
using System.Linq;

namespace DataLoader.Utilities
{
    class NSDecoder
    {
        public static double[] DecodePosition(string positionStr)
        {
            return ToDoubleArray(positionStr, "{", "}", ',');
        }

        public static double[] DecodeTransform(string transformStr)
        {
            return ToDoubleArray(transformStr, "[", "]", ',');
        }

        public static double[] DecodeBounds(string boundsStr)
        {
            return ToDoubleArray(boundsStr, "{", "}", ',');
        }

        /// <summary>
        /// All bracket characters are removed before splitting, so nesting is flattened: "{{1, 2},
        /// {3, 4}}" becomes "1, 2, 3, 4" and then [1, 2, 3, 4]. A piece that is not a number makes
        /// double.Parse throw.
        /// </summary>
        private static double[] ToDoubleArray(string encoded, string leftBrace, string rightBrace, char delimiter)
        {
            return encoded
                .Replace(leftBrace, string.Empty)
                .Replace(rightBrace, string.Empty)
                .Split(delimiter)
                .Select(p => double.Parse(p.Trim(), CultureInfo.InvariantCulture))
                .ToArray();
        }
    }
}
