/*
 * Holds the font, size, weight, color and alignment of a text shape, all set at construction.
 */
using Common.FieldBook.Shapes.Enums;
using Common.Utilities;

namespace Common.FieldBook.Shapes.Properties
{
    public class TextProperty : ITextProperty
    {
        public TextFont FontType { get; }
        public float FontSize { get; }
        public bool IsBold { get; }
        public bool IsItalic { get; }
        public Color TextColor { get; }
        public TextAlignment Alignment { get; }

        /// <summary>
        /// The constructor takes the color before the size, which is not the order of the
        /// properties, so positional calls must follow this order.
        /// </summary>
        public TextProperty(TextFont fontType, Color textColor, float fontSize, bool isBold, TextAlignment alignment)
        {
            FontType = fontType;
            TextColor = textColor;
            FontSize = fontSize;
            IsBold = isBold;
            Alignment = alignment;
        }
    }
}
