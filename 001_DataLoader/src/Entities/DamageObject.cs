/*
 * Defines a Realm-stored record whose id, versionId, name and variant properties use the
 * lower-case stored names given by MapTo, plus an extension turning any IGeneralIssue into a
 * ClassifiableValue.
 */
using Common.Utilities;
using Realms;

namespace DataLoader.Entities
{
    [Preserve(AllMembers = true)]
    public class DamageObject : RealmObject, IGeneralIssue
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

    internal static class IGeneralIssueExtension
    {
        /// <summary>
        /// Passes Variant first and Name second; a null issue returns null instead of throwing, so
        /// it can be called on an unset reference.
        /// </summary>
        internal static ClassifiableValue? ToClassifiableValue(this IGeneralIssue? issue) 
        {
            if (issue == null) 
            {
                return null;
            }

            return new ClassifiableValue(issue.Variant, issue.Name);
        }
    }
}
