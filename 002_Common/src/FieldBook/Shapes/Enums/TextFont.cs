/*
 * Font families with bold variants, valued zero upward in declaration order.
 */
namespace Common.FieldBook.Shapes.Enums
{
    public enum TextFont
    {
        serif,
        sansSerif,
        serifBold,
        sansSerifBold,
    }
}
