/*
 * Names the kinds of inspection, valued zero upward in declaration order.
 */
using Common.Utilities;

namespace Common.FieldBook.Issues
{
    public enum InspectionKind
    {
        damage,
        drawingCollation,
        core,
        custom,
        undefined,
    }
}
