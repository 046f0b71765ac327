using System;
using System.Reflection;

namespace Common.Utilities
{
    public static class CommonAttribute
    {
        /// <summary>
        /// The StringValue of an enum member, or its name when it has none.
        /// </summary>
        public static string GetStringValue(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<StringValueAttribute>()?.Value ?? value.ToString();
        }
    }
}
