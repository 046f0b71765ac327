/*
 * Dash patterns for stroked lines, valued zero upward in declaration order.
 */
namespace Common.FieldBook.Shapes.Enums
{
    public enum LineDashPattern
    {
        None,
        Dotted,
        Broken,
        DashDotted,
    }
}
