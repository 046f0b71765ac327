/*
 * Internal contract turning one stored CAShapeObject, with the domain's photo options, into zero
 * or more common shapes.
 */
using Common.FieldBook.Shapes;
using DataLoader.Entities.Domain;
using System.Collections.Generic;

namespace DataLoader.Entities.Shapes.Converters
{
    internal interface ICAShapeConverter
    {
        IEnumerable<IShape> Convert(CAShapeObject shapeObject, IDomainOption option);
    }
}
