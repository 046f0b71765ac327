/*
 * Thins a polyline with the Douglas–Peucker method: it marks the points to keep by splitting
 * recursively, then returns those points in their original order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common.Utilities
{
    public static class PointsReduction
    {
        /// <summary>
        /// Douglas–Peucker: keeps the ends and every point farther than the tolerance from the
        /// line through the points kept around it.
        /// </summary>
        public static IList<Point> DouglasPeuckerReduction(IList<Point> points, double tolerance)
        {
            // Two points or fewer are only ends, so they come back as a copy, unchanged.
            if (points.Count < 3) return points.ToList();

            var keep = new bool[points.Count];
            // Both ends are always kept; Reduce decides the points between them.
            keep[0] = keep[points.Count - 1] = true;
            Reduce(points, 0, points.Count - 1, tolerance, keep);
            return points.Where((p, i) => keep[i]).ToList();
        }

        private static void Reduce(IList<Point> points, int first, int last, double tolerance, bool[] keep)
        {
            var maxDistance = 0d;
            var farthest = 0;
            for (var i = first + 1; i < last; i++)
            {
                var distance = PerpendicularDistance(points[first], points[last], points[i]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    farthest = i;
                }
            }

            // Stops when no point in between lies farther than the tolerance. With tolerance 1,
            // the points (0,0), (1,0.5) and (2,0) drop the middle one.
            if (maxDistance <= tolerance) return;
            keep[farthest] = true;
            Reduce(points, first, farthest, tolerance, keep);
            Reduce(points, farthest, last, tolerance, keep);
        }

        private static double PerpendicularDistance(Point start, Point end, Point p)
        {
            var length = start.Distance(end);
            if (length == 0) return start.Distance(p);
            // The cross product gives twice the triangle's area; dividing it by the base length
            // gives the point's height above the line.
            var area = (end.X - start.X) * (start.Y - p.Y) - (start.X - p.X) * (end.Y - start.Y);
            return System.Math.Abs(area) / length;
        }
    }
}
