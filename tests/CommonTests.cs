/*
 * Shared builders for path elements, pens and shapes, also pulled into the report tests by a
 * static import. The tests check how a path splits at each move, how points are thinned and
 * smoothed into curves, and how a group's bounds are formed. Each thinning test passes a tolerance
 * of 0.1 and then reads back the element types and points.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Extensions;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;
using Xunit;
using static Common.Utilities.PathElement.PathType;

namespace Tests
{
    public class CommonTests
    {
        internal static PathElement E(PathElement.PathType type, params (float X, float Y)[] points) =>
            new PathElement(type, points.Select(p => new Point(p.X, p.Y)).ToArray());

        /// <summary>
        /// A null fill becomes a new FillMode. Every pen has colour (10, 20, 30), width 2 and a
        /// round cap; only the fill and the dash pattern can be changed.
        /// </summary>
        internal static DrawProperty Pen(FillMode fill = null, LineDashPattern dash = LineDashPattern.None) =>
            new DrawProperty(new Color(10, 20, 30, 1f), 2f, ShapeLineCap.Round, fill ?? new FillMode(), dash, ArrowHeadStyle.None, ArrowHeadWidth.Medium);

        /// <summary>
        /// The origin is the first point of the first element, so at least one element with a point
        /// is needed.
        /// </summary>
        internal static Shape MakeShape(ShapeType type, params PathElement[] elements) =>
            new Shape(type.ToString(), elements, Pen(), elements[0].Points[0], type, null);

        [Fact]
        public void SplitPerMoveStartsAGroupAtEachMove()
        {
            var path = new[] { E(Move, (0, 0)), E(Line, (1, 1)), E(Move, (5, 5)), E(Line, (6, 6)), E(Complete) };

            var groups = path.SplitPerPathType(Move);

            // The trailing Complete stays in the second group, which is Move, Line, Complete.
            Assert.Equal(new[] { 2, 3 }, groups.Select(g => g.Count));
            Assert.Equal(new Point(5, 5), groups[1][0].Points[0]);
        }

        [Fact]
        public void ThinningDropsPointsOnALineAndSmoothsTheRest()
        {
            // (1, 0) and (2, 0.01) lie within 0.1 of the segment from (0, 0) to (4, 0), so they
            // are dropped.
            var shape = MakeShape(ShapeType.PenShape, E(Move, (0, 0)), E(Line, (1, 0)), E(Line, (2, 0.01f)), E(Line, (4, 0)), E(Line, (4, 4)));

            shape.ReducePathElements(0.1);

            // (0,0), (4,0), (4,4) remain: a line to the first midpoint, a quadratic curve around
            // the corner, then a line to the end.
            Assert.Equal(new[] { Move, Line, QuadraticCurve, Line }, shape.PathElements.Select(p => p.Type));
            // (4, 2) is the midpoint of (4, 0)–(4, 4) and is the curve's end point; (4, 0) is its
            // control.
            Assert.Equal(new[] { new Point(4, 2), new Point(4, 0) }, shape.PathElements[2].Points);
            Assert.Equal(new Point(4, 4), shape.PathElements[3].Points[0]);
        }

        [Fact]
        public void FiveOrMorePointsBecomeCubicCurvesJoinedAtMidpoints()
        {
            // Each inner point is 1 away from the line through its neighbours, far above 0.1, so
            // no point is dropped.
            var shape = MakeShape(ShapeType.PenShape, E(Move, (0, 0)), E(Line, (1, 1)), E(Line, (2, 0)), E(Line, (3, 1)), E(Line, (4, 0)), E(Line, (5, 1)));

            shape.ReducePathElements(0.1);

            // The first curve starts at the first point: it ends between the third and fifth points,
            // with the second and third as controls (end point first).
            Assert.Equal(new[] { Move, BezierCurve, Line, Line, Line }, shape.PathElements.Select(p => p.Type));
            // (3, 0) is the midpoint of (2, 0) and (4, 0).
            Assert.Equal(new[] { new Point(3, 0), new Point(1, 1), new Point(2, 0) }, shape.PathElements[1].Points);
        }

        [Fact]
        public void AGroupSpansTheUnionOfItsShapes()
        {
            var group = new GroupedShape("g", new List<IShape>
            {
                MakeShape(ShapeType.LineShape, E(Move, (0, 0)), E(Line, (10, 10))),
                MakeShape(ShapeType.LineShape, E(Move, (5, 5)), E(Line, (15, 15))),
            });

            Assert.Equal(new Point(0, 0), group.Origin);
            // The bounds run from (0, 0) to (15, 15), which gives 15 × 15.
            Assert.Equal((15f, 15f), (group.Size.Width, group.Size.Height));
        }
    }
}
