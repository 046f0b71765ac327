namespace Common.Utilities
{
    /// <summary>
    /// An area given by its top-left corner and its size.
    /// </summary>
    public class Rectangle
    {
        public Point Origin { get; }
        public Size Size { get; }

        public Rectangle(Point origin, Size size)
        {
            Origin = origin;
            Size = size;
        }

        public Rectangle(float x, float y, float width, float height) : this(new Point(x, y), new Size(width, height))
        {
        }
    }
}
