/*
 * Defines the Realm-stored record for a domain: its identifiers, lock flag, timestamps, optional
 * photo location and a list of stored shapes. ToIShapes turns that list into common shape objects
 * and hands every shape one shared DomainOption carrying the photos from the photo location. The
 * DomainType enum and the option interface are declared alongside.
 */
using Common.FieldBook.Issues;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;

// DataLoaderは外部のShapeのインターフェースを扱う側なので、Common/Shapes/Generalディレクトリは参照禁止
namespace DataLoader.Entities.Domain
{
    /// <summary>
    /// Member names are lower camel case; the Type property below is stored as a plain string, not
    /// as this enum.
    /// </summary>
    public enum DomainType
    {
        issueDomain,
        pictureDomain,
        textDomain,
    }

    [Preserve(AllMembers = true)]
    public class DomainObject : RealmObject
    {
        [MapTo("domainId")]
        [Preserve]
        public string DomainId { get; set; }

        [MapTo("type")]
        [Preserve]
        public string Type { get; set; }

        [MapTo("layerId")]
        [Preserve]
        public string LayerId { get; set; }

        [MapTo("groupId")]
        [Preserve]
        public string GroupId { get; set; }

        [MapTo("isLocked")]
        [Preserve]
        public bool IsLocked { get; set; }

        [MapTo("photoLocationObject")]
        [Preserve]
        public PhotoLocationObject PhotoLocationObject { get; set; }

        [MapTo("updatedAt")]
        [Preserve]
        public DateTimeOffset UpdatedAt { get; set; }

        [MapTo("deletedAt")]
        [Preserve]
        public DateTimeOffset? DeletedAt { get; set; }

        /// <summary>
        /// Getter-only because Realm supplies and manages this list itself; shapes are added to it
        /// rather than the list being replaced.
        /// </summary>
        [MapTo("drawingObjects")]
        [Preserve]
        public IList<ShapeObject> DrawingObjects { get; }

        public IList<Common.FieldBook.Shapes.IShape> ToIShapes()
        {
            
            // Built once and shared by every converted shape; when PhotoLocationObject is null,
            // Photos is null rather than an empty collection.
            var option = new DomainOption(PhotoLocationObject?.ToPhotos());
            // A stored shape without a current version is skipped. ToList builds the result now, so
            // callers never iterate the live Realm list.
            return DrawingObjects.Where(shape => shape.CurrentShapeObject != null).Select(shape => shape.ToIShape(option)).ToList();
        }
    }

    /// <summary>
    /// Shapes read photos through this interface; ToIShapes always passes the concrete
    /// DomainOption.
    /// </summary>
    public interface IDomainOption
    {
        public IReadOnlyCollection<Photo> Photos { get; }
    }

    public class DomainOption : IDomainOption
    {
        public IReadOnlyCollection<Photo> Photos { get; }

        /// <summary>
        /// Stores the collection as given, so a null argument is kept as null.
        /// </summary>
        public DomainOption(IReadOnlyCollection<Photo> photos)
        {
            Photos = photos;
        }
    }
}
