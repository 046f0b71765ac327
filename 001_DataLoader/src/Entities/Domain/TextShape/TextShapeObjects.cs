using Realms;

namespace DataLoader.Entities.Domain.TextShape
{
    /// <summary>
    /// Stored parts of a text shape that the conversion does not read.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BalloonObject : RealmObject
    {
    }

    [Preserve(AllMembers = true)]
    public class DrawPropertyObject : RealmObject
    {
    }

    [Preserve(AllMembers = true)]
    public class TextBlockObject : RealmObject
    {
    }
}
