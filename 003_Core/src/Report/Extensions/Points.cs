/*
 * Converts points to an N×2 float array, with X in column 0 and Y in column 1, for Word's
 * point-array calls.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Utilities;

namespace Core.Report.Extensions
{
    internal static class Points
    {
        public static float[,] To2DimArray(this IEnumerable<Point> points)
        {
            // Null or empty input gives null rather than an empty array. The sequence is counted
            // and then enumerated, so it must yield the same items each time.
            if (points == null || points.Count() == 0)
                return null;

            var result = new float[points.Count(), 2];

            var i = 0;
            foreach (var point in points)
            {
                result[i, 0] = point.X;
                result[i, 1] = point.Y;
                i++;
            }

            return result;
        }
    }
}
