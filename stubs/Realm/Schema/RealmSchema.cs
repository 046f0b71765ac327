// Stand-in for Realm (not served here): the classes of the default schema.
using System;
using System.Collections.Generic;

namespace Realms.Schema
{
    public static class RealmSchema
    {
        internal static readonly HashSet<Type> DefaultTypes = new HashSet<Type>();

        public static void AddDefaultTypes(IEnumerable<Type> types) => DefaultTypes.UnionWith(types);
    }
}
