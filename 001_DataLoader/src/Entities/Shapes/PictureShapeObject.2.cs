using Realms;

namespace DataLoader.Entities.Shapes
{
    /// <summary>
    /// MapTo fixes the stored field names, so renaming a property keeps the schema, while changing
    /// a MapTo value does not.
    /// </summary>
    public class PictureShapeObject : RealmObject
    {
        [MapTo("versionId")]
        [Preserve]
        public string VersionId { get; set; }

        [MapTo("shapeId")]
        [Preserve]
        public string ShapeId { get; set; }

        [MapTo("imageScale")]
        [Preserve]
        public float Scale { get; set; }

        [MapTo("imageId")]
        [Preserve]
        public string ImageId { get; set; }

        [MapTo("transform")]
        [Preserve]
        public string Transform { get; set; }

        [MapTo("position")]
        [Preserve]
        public string Position { get; set; }
    }
}
