using System;

namespace Common.Utilities
{
    /// <summary>
    /// A 2D affine transform of six numbers a, b, c, d, tx, ty.
    /// </summary>
    public class AffineMatrix
    {
        private readonly double[] values;

        public AffineMatrix(double[] values)
        {
            this.values = values;
        }

        public Angle Rotation => new Angle(Math.Atan2(values[1], values[0]));

        public Point Translation => new Point(values[4], values[5]);

        public struct Angle
        {
            public double Radians { get; }
            public float Degrees => (float)(Radians * 180 / Math.PI);

            public Angle(double radians)
            {
                Radians = radians;
            }
        }
    }
}
