/*
 * Builds a Word freeform shape from a sequence of path elements. The first element's first point
 * starts the builder. Each later element adds a line or curve node ending at its points[0], and a
 * Complete element draws a line back to that start point. The shape is anchored when an anchor is
 * given. An optional correction handles a second node that lies on or too close to the start
 * point.
 */
using Common.Utilities;
using NetOffice.OfficeApi.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Report.Extensions.Vba
{
    internal static class Shapes
    {
        public static NetOffice.WordApi.Shape AddFreeform(this NetOffice.WordApi.Shapes shapes, IEnumerable<PathElement> pathElements, bool correctPointsForDoc = false, object anchor = null)
        {
            // An empty sequence throws here, because at least one element is needed for the start
            // point.
            var firstPoint = pathElements.First().Points[0];
            var builder = shapes.BuildFreeform(MsoEditingType.msoEditingAuto, firstPoint.X, firstPoint.Y);
            
            var isSecondPoint = true;
            foreach (var element in pathElements.Skip(1))
            {
                var points = element.Points;

                // The correction applies only when it is requested and the element is treated as
                // the second one. An element identical to the start point is skipped. A point
                // closer than 0.75 is replaced with firstPoint.LinePoint(points[0], 0.75).
                bool correctPoint()
                {
                    if (correctPointsForDoc && isSecondPoint)
                    {
                        if (firstPoint == points[0]) return false;
                        if (firstPoint.Distance(points[0]) < 0.75)
                            points[0] = firstPoint.LinePoint(points[0], 0.75);
                    }
                    return true;
                }

                switch (element.Type)
                {
                    case PathElement.PathType.Line:
                        // The continue skips the isSecondPoint reset below, so after a skipped
                        // coincident element the next element is again checked as the second one.
                        if (!correctPoint()) continue;
                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, points[0].X, points[0].Y);
                        break;
                    case PathElement.PathType.BezierCurve:
                        if (!correctPoint()) continue;
                        // For curves, points[1] and points[2] are the two control points and
                        // points[0] is the end point, matching the node order that AddNodes
                        // expects.
                        builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, points[1].X, points[1].Y, points[2].X, points[2].Y, points[0].X, points[0].Y);
                        break;
                    case PathElement.PathType.QuadraticCurve:
                        if (!correctPoint()) continue;
                        // A quadratic curve is written as a cubic one whose two control points
                        // both sit at its control point, the second point.
                        builder.AddNodes(MsoSegmentType.msoSegmentCurve, MsoEditingType.msoEditingCorner, points[1].X, points[1].Y, points[1].X, points[1].Y, points[0].X, points[0].Y);
                        break;
                    // Complete closes the figure with a line to the start point and never goes
                    // through the correction.
                    case PathElement.PathType.Complete:
                        builder.AddNodes(MsoSegmentType.msoSegmentLine, MsoEditingType.msoEditingAuto, firstPoint.X, firstPoint.Y);
                        break;
                }
                isSecondPoint = false;
            }
            return anchor == null ? builder.ConvertToShape() : builder.ConvertToShape(anchor);
        }
    }
}
