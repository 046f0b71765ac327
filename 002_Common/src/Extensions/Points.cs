/*
 * Turns a point list into a smoothed path of PathElements whose curves join at midpoints between
 * neighbouring points. ToCubicBezier handles five or more points and otherwise delegates to
 * ToQuadraticBezier, which draws plain lines for fewer than three points.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Extensions
{
    internal static class Points
    {
        public static Utilities.PathElement[] ToQuadraticBezier(this IList<Utilities.Point> points)
        {
            var result = new List<Utilities.PathElement>();
            // Null or empty input gives an empty path.
            if (points == null || points.Count == 0) return result.ToArray();
            result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.Move, points[0]));
            if (3 > points.Count)
            {
                for (var i = 1; i < points.Count; i++)
                    result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.Line, points[i]));

                return result.ToArray();
            }

            // For A, B, C, D this gives Move A, Line to mid(A,B), a curve through control B to
            // mid(B,C), a curve through control C to mid(C,D), then Line D.
            result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.Line, points[1].Middle(points[0])));
            for (var i = 2; i < points.Count; i++)
            {
                var control = points[i - 1];
                var end = points[i];
                var tail = control.Middle(end);
                result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.QuadraticCurve, tail, control));
            }

            result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.Line, points.Last()));
            return result.ToArray();
        }

        public static Utilities.PathElement[] ToCubicBezier(this IList<Utilities.Point> points)
        {
            if (points.Count < 5) return ToQuadraticBezier(points);

            var result = new List<Utilities.PathElement>();
            result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.Move, points[0]));
            // The first chunk starts at the first point, where the first curve begins.
            var chunk = new List<Utilities.Point> { points[0] };
            for (var i = 1; i < points.Count; i++)
            {
                chunk.Add(points[i]);
                if (chunk.Count == 5)
                {
                    // The fourth point is replaced by the midpoint of the second control and the
                    // next point, and that next point becomes the first control of the next curve,
                    // so consecutive curves meet with aligned tangents.
                    chunk[3] = chunk[2].Middle(chunk[4]);
                    result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.BezierCurve, chunk[3], chunk[1], chunk[2]));
                    chunk = new List<Utilities.Point> { chunk[3], chunk[4] };
                }
            }

            // Points left after the last full chunk, including the end of the last curve, are
            // emitted as lines; five points give Move, one curve, then lines to mid(P2,P4) and P4.
            foreach (var p in chunk)
            {
                result.Add(new Utilities.PathElement(Utilities.PathElement.PathType.Line, p));
            }

            return result.ToArray();
        }
    }
}
