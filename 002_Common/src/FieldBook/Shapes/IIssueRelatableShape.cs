/*
 * Shapes implementing this expose their linked photos as a read-only collection.
 */
using System.Collections.Generic;

namespace Common.FieldBook.Shapes
{ 
    public interface IIssueRelatableShape
    {
        IReadOnlyCollection<FieldBook.Issues.Photo> Photos { get; }
    }
}
