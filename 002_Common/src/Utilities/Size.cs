/*
 * Stores width and height as floats; the double constructor narrows its arguments to float.
 */
namespace Common.Utilities
{
    public struct Size
    {
        public float Width { get; set; }
        public float Height { get; set; }

        public Size(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public Size(double width, double height) : this((float)width, (float)height)
        {
        }

        /// <summary>
        /// Scales both sides: a 10 by 4 size times 1.5 gives 15 by 6.
        /// </summary>
        public static Size operator *(Size s, float ratio) => new Size(s.Width * ratio, s.Height * ratio);
    }
}
