/*
 * Flattens path elements into the point array taken by Word's polyline call. Each anchor is kept
 * as a run of three points, so that a following curve can replace the trailing two with its
 * control points.
 */
using System.Collections.Generic;
using Common.Utilities;

namespace Core.Report.Extensions
{
    internal static class PathElementsExtension
    {
        public static float[,] ToSafeArrayOfPoints(this IEnumerable<PathElement> elements)
        {
            // parse
            IList<Point> points = new List<Point>();
            var isClosing = false;

            foreach (var element in elements)
            {
                // Each segment is laid out as anchor, control, control, anchor. A Move or Line
                // pushes its point three times; a curve drops the two trailing copies of the
                // previous anchor, adds its controls, then pushes its end point three times. A
                // curve or Complete therefore needs a Move or Line somewhere before it.
                switch (element.Type)
                {
                    case PathElement.PathType.Move:
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        break;

                    case PathElement.PathType.Line:
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        break;

                    // Points[0] is the end point and Points[1] the single control, which fills
                    // both control slots; e.g. Move (0,0) then a quadratic to (10,0) with control
                    // (5,5) gives (0,0), (5,5), (5,5), (10,0) ×3.
                    case PathElement.PathType.QuadraticCurve:
                        points.RemoveAt(points.Count - 1);
                        points.RemoveAt(points.Count - 1);
                        points.Add(element.Points[1]);
                        points.Add(element.Points[1]);
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        break;

                    // Same layout with two controls: Points[1] and Points[2] fill the two control
                    // slots, and Points[0] is the end point.
                    case PathElement.PathType.BezierCurve:
                        points.RemoveAt(points.Count - 1);
                        points.RemoveAt(points.Count - 1);
                        points.Add(element.Points[1]);
                        points.Add(element.Points[2]);
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        points.Add(element.Points[0]);
                        break;

                    case PathElement.PathType.Complete:
                        // Closing repeats the very first point.
                        points.Add(points[0]);
                        isClosing = true;
                        break;
                }
            }
            
            // VBAのポリラインは最後が Line で閉じられている必要があるため
            // Close が無い場合には，最後の要素の位置で補う
            if (!isClosing)
                points.Add(points[points.Count - 3]);

            // Example: Move (0,0) then Line (10,0) with no Complete gives (0,0)×3 and (10,0)×3,
            // then appends points[3], which is (10,0), for seven rows in total.
            return points.To2DimArray();
        }
    }
}
