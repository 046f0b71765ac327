/*
 * Maps a picture's stored image scale and image id to Realm fields.
 */
using Realms;

namespace DataLoader.Entities.Shapes
{
    public partial class PictureShapeObject : RealmObject
    {
        [MapTo("imageScale")]
        [Preserve]
        public float Scale { get; set; }

        [MapTo("imageId")]
        [Preserve]
        public string ImageId { get; set; }
    }
}
