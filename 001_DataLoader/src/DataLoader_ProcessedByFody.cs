/*
 * Holds two internal string constants naming tool versions, and is excluded from code-coverage
 * measurement.
 */
namespace DataLoader
{
    using System.Diagnostics.CodeAnalysis;
    #region PackageData
    [ExcludeFromCodeCoverage]
    internal class DataLoader_ProcessedByFody
    {
      internal const string FodyVersion = "6.3.0.0";
      internal const string Realm = "10.1.1.0";
    }
    #endregion
}
