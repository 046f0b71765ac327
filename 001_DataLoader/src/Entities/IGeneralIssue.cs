/*
 * Internal read-only contract exposing an issue's id, version id, name and variant strings.
 */
namespace DataLoader.Entities
{
    internal interface IGeneralIssue
    {
        public string Id { get; }
        public string VersionId { get; }
        public string Name { get; }
        public string Variant { get; }
    }
}
