/*
 * Arrowhead widths numbered one to three, with Mixed set to minus two.
 */
namespace Common.FieldBook.Shapes.Enums
{
    public enum ArrowHeadWidth
    {
        Mixed = -2,
        Narrow = 1,
        Medium = 2,
        Wide = 3,
    }
}
