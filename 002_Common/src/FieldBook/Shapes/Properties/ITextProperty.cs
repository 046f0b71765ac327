/*
 * Text styling for shapes: font, size, emphasis flags, color and alignment; TextAlignment values
 * follow declaration order from zero.
 */
namespace Common.FieldBook.Shapes.Properties
{
    public interface ITextProperty
    {
        Enums.TextFont FontType { get; }
        float FontSize { get; }
        bool IsBold { get; }
        bool IsItalic { get; }
        Utilities.Color TextColor { get; }
        TextAlignment Alignment { get; }
    }

    public enum TextAlignment
    {
        center,
        justified,
        left,
        natural,
        right,
    }
}
