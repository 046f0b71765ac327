namespace Common.Utilities
{
    /// <summary>
    /// A value with the class (variant) it belongs to.
    /// </summary>
    public class ClassifiableValue
    {
        public string Class { get; }
        public string Value { get; }

        public ClassifiableValue(string @class, string value)
        {
            Class = @class;
            Value = value;
        }
    }
}
