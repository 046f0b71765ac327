/*
 * Realm-stored room record with id, versionId, name and variant properties, each kept under the
 * lower-case stored name given by MapTo.
 */
using Realms;

namespace DataLoader.Entities
{
    [Preserve(AllMembers = true)]
    public class RoomObject : RealmObject, IGeneralIssue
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
