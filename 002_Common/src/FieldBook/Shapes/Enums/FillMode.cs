/*
 * Describes how a shape is filled: a pattern, its color and a line width.
 */
using Common.Utilities;

namespace Common.FieldBook.Shapes.Enums
{
    public class FillMode
    {
        public enum FillPattern
        {
            None,
            Solid,
            InwardDiagonal,
            HorizontalStripe,
        }

        public FillPattern Pattern { get; set; }
        public Color FillColor { get; set; }
        public float LineWidth { get; set; }
        /// <summary>
        /// The opacity comes from the fill color.
        /// </summary>
        public float Alpha => FillColor.Alpha;
    }
}
