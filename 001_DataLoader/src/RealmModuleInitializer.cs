/*
 * Registers the loader's Realm model types as the default schema when the module loads. The
 * ModuleInitializer attribute makes the runtime call Initialize before other code in the assembly
 * runs, so a Realm opened without an explicit schema already knows these classes.
 */
using Realms;

namespace DataLoader
{
    internal class RealmModuleInitializer
    {
        /// <summary>
        /// Preserve keeps this method from being removed by linker trimming, since nothing calls it
        /// directly.
        /// </summary>
        [Preserve]
        [System.Runtime.CompilerServices.ModuleInitializer]
        public static void Initialize()
        {
            // A model class left out of this list is not in the default schema, so a new Realm
            // model class must be added here too; referenced types such as ShapeObject and
            // PhotoLocationObject must be listed so DomainObject's relationships resolve.
            Realms.Schema.RealmSchema.AddDefaultTypes(new[] { typeof(global::DataLoader.Entities.CanvasObject),
             typeof(global::DataLoader.Entities.CanvasPropertyObject),
             typeof(global::DataLoader.Entities.CurrentShapeObject),
             typeof(global::DataLoader.Entities.AreaObject),
             typeof(global::DataLoader.Entities.DamageObject),
             typeof(global::DataLoader.Entities.InspectionObject),
             typeof(global::DataLoader.Entities.PartObject),
             typeof(global::DataLoader.Entities.PhotoKindObject),
             typeof(global::DataLoader.Entities.PhotoNumberObject),
             typeof(global::DataLoader.Entities.RoomObject),
             typeof(global::DataLoader.Entities.IssueObject),
             typeof(global::DataLoader.Entities.PhotoLocationObject),
             typeof(global::DataLoader.Entities.LayerObject),
             typeof(global::DataLoader.Entities.Rect),
             typeof(global::DataLoader.Entities.ShapeObject),
             typeof(global::DataLoader.Entities.ShapeVersionObject),
             typeof(global::DataLoader.Entities.Shapes.CAShapeObject),
             typeof(global::DataLoader.Entities.Shapes.LeaderLineObject),
             typeof(global::DataLoader.Entities.Shapes.PictureShapeObject),
             typeof(global::DataLoader.Entities.Shapes.TextShapeObject),
             typeof(global::DataLoader.Entities.Domain.DomainObject),
           });
        }
    }
}
