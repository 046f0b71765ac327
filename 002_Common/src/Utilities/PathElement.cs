namespace Common.Utilities
{
    /// <summary>
    /// One step of a path. The end point comes first in Points, control points after it.
    /// </summary>
    public class PathElement
    {
        public enum PathType
        {
            Move,
            Line,
            QuadraticCurve,
            BezierCurve,
            Complete,
        }

        public PathType Type { get; }
        public Point[] Points { get; }

        public PathElement(PathType type, params Point[] points)
        {
            Type = type;
            Points = points;
        }

        public PathElement(PathElement element) : this(element.Type, (Point[])element.Points?.Clone())
        {
        }
    }
}
