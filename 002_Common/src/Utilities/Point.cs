/*
 * A float 2D point with vector arithmetic, value equality, midpoint and distance; Middle and
 * LinePoint are built from the operators, and the double constructor narrows both coordinates to
 * float.
 */
using System;

namespace Common.Utilities
{
    /// <summary>
    /// A point in canvas or page coordinates; compared by value.
    /// </summary>
    public struct Point : IEquatable<Point>
    {
        public float X { get; set; }
        public float Y { get; set; }

        public Point(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// The casts drop any precision beyond float before the values are stored.
        /// </summary>
        public Point(double x, double y) : this((float)x, (float)y)
        {
        }

        public static Point operator +(Point a, Point b) => new Point(a.X + b.X, a.Y + b.Y);
        public static Point operator -(Point a, Point b) => new Point(a.X - b.X, a.Y - b.Y);
        public static Point operator *(Point p, float ratio) => new Point(p.X * ratio, p.Y * ratio);
        public static Point operator /(Point p, float divisor) => new Point(p.X / divisor, p.Y / divisor);
        public static bool operator ==(Point a, Point b) => a.Equals(b);
        public static bool operator !=(Point a, Point b) => !a.Equals(b);

        /// <summary>
        /// Coordinates are compared exactly, so points reached by different arithmetic can differ
        /// by rounding and not be equal; GetHashCode combines the same two fields.
        /// </summary>
        public bool Equals(Point other) => X == other.X && Y == other.Y;
        public override bool Equals(object obj) => obj is Point other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(X, Y);

        /// <summary>
        /// For example, (0, 0) and (4, 2) give (2, 1).
        /// </summary>
        public Point Middle(Point other) => (this + other) / 2;

        /// <summary>
        /// Euclidean distance: from (0, 0) to (3, 4) it is 5.
        /// </summary>
        public double Distance(Point other) => Math.Sqrt(Math.Pow(other.X - X, 2) + Math.Pow(other.Y - Y, 2));

        /// <summary>
        /// The point at the given distance from this one on the line towards the other point.
        /// </summary>
        public Point LinePoint(Point towards, double distance) => this + (towards - this) * (float)(distance / Distance(towards));
    }
}
