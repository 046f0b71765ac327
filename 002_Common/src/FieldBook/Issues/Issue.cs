/*
 * Holds one finding as read-only values set at construction: the numbered photo location, and
 * classed values for the inspection, area, room, part and the damages found.
 */
using System.Collections.Generic;
using Common.Utilities;

namespace Common.FieldBook.Issues
{
    /// <summary>
    /// An inspection finding at a photo location, with where it is and what was found.
    /// </summary>
    public class Issue
    {
        public string Id { get; }
        public int PhotoLocationNumber { get; }
        public ClassifiableValue Inspection { get; }
        public ClassifiableValue Area { get; }
        public ClassifiableValue Room { get; }
        public ClassifiableValue Parts { get; }
        /// <summary>
        /// Several damages may be recorded for one location; the constructor keeps the collection
        /// it is given.
        /// </summary>
        public IReadOnlyCollection<ClassifiableValue> Damages { get; }

        public Issue(string id, int photoLocationNumber, ClassifiableValue inspection, ClassifiableValue area, ClassifiableValue room, ClassifiableValue parts, IReadOnlyCollection<ClassifiableValue> damages)
        {
            Id = id;
            PhotoLocationNumber = photoLocationNumber;
            Inspection = inspection;
            Area = area;
            Room = room;
            Parts = parts;
            Damages = damages;
        }
    }
}
