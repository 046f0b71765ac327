/*
 * Extension methods for path elements that shift and scale their points, flatten a path into a
 * point list, thin it by Douglas–Peucker reduction and rebuild curves, test for a single straight
 * segment, and split a path into runs. Offset and Multiply on one element build a new element
 * through the PathElement copy constructor and change its Points, and the sequence forms apply
 * them element by element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Extensions
{
    public static class PathElementExtension
    {
        public static Utilities.PathElement Offset(this Utilities.PathElement element, Utilities.Point offset)
        {
            var result = new Utilities.PathElement(element);
            // An element without a Points array comes back as the plain copy.
            if (result.Points == null) return result;
            for(var i = 0; i < result.Points.Length; i++)
            {
                result.Points[i] += offset;
            }
            return result;
        }

        public static Utilities.PathElement Multiply(this Utilities.PathElement element, float ratio)
        {
            var result = new Utilities.PathElement(element);
            if (result.Points == null) return result;
            for (var i = 0; i < result.Points.Length; i++)
            {
                result.Points[i] *= ratio;
            }
            return result;
        }

        /// <summary>
        /// Builds the list eagerly, so each element is shifted once here and not on every
        /// enumeration of the result.
        /// </summary>
        public static IEnumerable<Utilities.PathElement> Offset(this IEnumerable<Utilities.PathElement> element, Utilities.Point offset)
        {
            var result = new List<Utilities.PathElement>();
            foreach (var elem in element)
            {
                result.Add(elem.Offset(offset));
            }
            return result;
        }

        /// <summary>
        /// Each element's end point sits at Points[0] and is added first, followed by its control
        /// points unless withoutControlPoints is set; element types other than the four listed add
        /// nothing.
        /// </summary>
        public static IList<Utilities.Point> Points(this IEnumerable<Utilities.PathElement> elements, bool withoutControlPoints = false)
        {
            IList<Utilities.Point> result = new List<Utilities.Point>();
            foreach (var elem in elements)
            {
                switch (elem.Type)
                {
                    case Utilities.PathElement.PathType.Move:
                        result.Add(elem.Points[0]);
                        break;
                    case Utilities.PathElement.PathType.Line:
                        result.Add(elem.Points[0]);
                        break;
                    case Utilities.PathElement.PathType.QuadraticCurve:
                        result.Add(elem.Points[0]);
                        if(!withoutControlPoints) result.Add(elem.Points[1]);
                        break;
                    case Utilities.PathElement.PathType.BezierCurve:
                        result.Add(elem.Points[0]);
                        if (!withoutControlPoints)
                        {
                            result.Add(elem.Points[1]);
                            result.Add(elem.Points[2]);
                        }
                        break;
                }
            }

            return result;
        }

        public static IEnumerable<Utilities.PathElement> Copy(this IEnumerable<Utilities.PathElement> elements) => elements.Select(p => new Utilities.PathElement(p));

        /// <summary>
        /// Keeps only end points, drops those within tolerance of the simplified polyline, then
        /// rebuilds curves; with fewer than five surviving points ToCubicBezier falls back to lines
        /// and quadratic curves.
        /// </summary>
        public static Utilities.PathElement[] ThinOut(this IEnumerable<Utilities.PathElement> elements, double tolerance) => Extensions.Points.ToCubicBezier(Utilities.PointsReduction.DouglasPeuckerReduction(elements.Points(true), tolerance));

        public static bool IsStraightLine(this IEnumerable<Utilities.PathElement> elements)
        {
            // True only for a two-element path holding one Move and one Line, in either order.
            if (elements.Count() != 2)
                return false;

            var list = elements.Select(el => el.Type);
            return list.Contains(Utilities.PathElement.PathType.Move) && list.Contains(Utilities.PathElement.PathType.Line);
        }

        /// <summary>
        /// 指定のパスタイプの値で折れ線の単位で分割する
        /// </summary>
        public static IList<IList<Utilities.PathElement>> SplitPerPathType(this IEnumerable<Utilities.PathElement> pathElements, Utilities.PathElement.PathType pathType)
        {
            var results = new List<IList<Utilities.PathElement>>();
            var tmp = new List<Utilities.PathElement>();
            // A group closes when the next element has pathType or no element follows; with Move,
            // [Move, Line, Line, Move, Line] splits into [Move, Line, Line] and [Move, Line].
            foreach (var elem in pathElements.Select((e, i) => (e, i)))
            {
                var (p, i) = elem;
                tmp.Add(p);
                var next = pathElements.ElementAtOrDefault(i + 1);
                if (next == null || next.Type == pathType)
                {
                    // Copies tmp because the same buffer is cleared and reused for the next group.
                    results.Add(new List<Utilities.PathElement>(tmp));
                    tmp.Clear();
                }
            }

            return results;
        }
    }
}
