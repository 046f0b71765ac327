/*
 * Realm-stored photo number record that carries a number and camera name, links to a
 * PhotoKindObject, and builds a Photo tied to a given Issue.
 */
using Common.FieldBook.Issues;
using Realms;

namespace DataLoader.Entities
{
    [Preserve(AllMembers = true)]
    public class PhotoNumberObject : RealmObject
    {
        [MapTo("compoundKey")]
        public string CompoundKey { get; set; }

        [MapTo("versionId")]
        public string VersionId { get; set; }

        [MapTo("id")]
        public string Id { get; set; }

        [MapTo("number")]
        public int Number { get; set; }

        [MapTo("cameraName")]
        public string CameraName { get; set; }

        [MapTo("kind")]
        public PhotoKindObject Kind { get; set; }

        /// <summary>
        /// Copies Id, Number and CameraName; an unset Kind gives a null classification, because the
        /// extension method returns null for a null issue.
        /// </summary>
        public Photo ToPhoto(Issue issue)
        {
            return new Photo(this.Id, this.Number, this.CameraName, issue, this.Kind.ToClassifiableValue());
        }
    }
}
