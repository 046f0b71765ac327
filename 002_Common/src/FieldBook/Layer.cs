/*
 * Groups the shapes of one canvas layer under an id and a name, with flags for whether the layer
 * is active and whether it is hidden.
 */
using System.Collections.Generic;
using Common.FieldBook.Shapes;

namespace Common.FieldBook
{
    public class Layer
    {
        public string Id { get; }
        public string Name { get; }
        public IList<IShape> Shapes { get; }
        public bool IsActive { get; }
        public bool IsHidden { get; }

        public Layer(string id, string name, IList<IShape> shapes, bool isActive, bool isHidden)
        {
            Id = id;
            Name = name;
            Shapes = shapes;
            IsActive = isActive;
            IsHidden = isHidden;
        }
    }
}
