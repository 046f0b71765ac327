namespace Common.Utilities
{
    public static class PathElementsCreator
    {
        /// <summary>
        /// A closed circle of four cubic curves, starting at its rightmost point.
        /// </summary>
        public static PathElement[] CreateCircle(Point center, float radius)
        {
            // Distance of the control points from their curve ends for a quarter circle.
            var k = radius * 0.5522848f;
            var (x, y) = (center.X, center.Y);
            return new[]
            {
                new PathElement(PathElement.PathType.Move, new Point(x + radius, y)),
                new PathElement(PathElement.PathType.BezierCurve, new Point(x, y + radius), new Point(x + radius, y + k), new Point(x + k, y + radius)),
                new PathElement(PathElement.PathType.BezierCurve, new Point(x - radius, y), new Point(x - k, y + radius), new Point(x - radius, y + k)),
                new PathElement(PathElement.PathType.BezierCurve, new Point(x, y - radius), new Point(x - radius, y - k), new Point(x - k, y - radius)),
                new PathElement(PathElement.PathType.BezierCurve, new Point(x + radius, y), new Point(x + k, y - radius), new Point(x + radius, y - k)),
                new PathElement(PathElement.PathType.Complete),
            };
        }
    }
}
