/*
 * Gives the value text of a classifiable value, or an empty string when it is missing.
 */
using Common.Utilities;

namespace Core.Shared.Extensions
{
    static class ClassifiableValueExtension
    {
        public static string ValueText(this ClassifiableValue cv)
        {
            return cv?.Value ?? string.Empty;
        }
    }
}
