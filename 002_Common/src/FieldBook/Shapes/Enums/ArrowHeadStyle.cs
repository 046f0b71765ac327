/*
 * Arrowhead styles with explicit values; Mixed and None take negative numbers.
 */
namespace Common.FieldBook.Shapes.Enums
{
    public enum ArrowHeadStyle
    {
        Mixed = -2,
        None = -1,
        Triangle = 0,
        Open = 1,
        Stealth = 2,
        Diamond = 3,
        Oval = 4,
    }
}
