/*
 * Realm-stored photo-kind record with id, versionId, name and variant; PhotoNumberObject links to
 * it and converts it through ToClassifiableValue.
 */
using Realms;

namespace DataLoader.Entities
{
    [Preserve(AllMembers = true)]
    public class PhotoKindObject : RealmObject, IGeneralIssue
    {
        [MapTo("id")]
        public string Id { get; set; }
        
        [MapTo("versionId")]
        public string VersionId { get; set; }

        [MapTo("name")]
        public string Name { get; set; }
        
        [MapTo("variant")]
        public string Variant { get; set; }
    }
}
