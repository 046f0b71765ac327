// Stand-in for Realm (not served here): the base class and attributes of stored classes.
using System;

namespace Realms
{
    public abstract class RealmObject
    {
    }

    /// <summary>The name a property is stored under.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public class MapToAttribute : Attribute
    {
        public string Mapping { get; }

        public MapToAttribute(string mapping)
        {
            Mapping = mapping;
        }
    }

    /// <summary>Keeps members from the linker; nothing to do here.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }
}
