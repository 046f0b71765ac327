/*
 * Gives an enum member the text that CommonAttribute.GetStringValue returns in place of its name.
 */
using System;

namespace Common.Utilities
{
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string Value { get; }

        public StringValueAttribute(string value)
        {
            Value = value;
        }
    }
}
