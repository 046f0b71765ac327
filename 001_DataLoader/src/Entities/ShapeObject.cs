/*
 * Realm-stored shape records are turned into domain IShape values here. ShapeObject.ToIShape
 * parses the stored Type string into a ShapeType, asks the current shape data for its shapes, and
 * returns a single result directly or wraps all results in a GroupedShape keyed by ShapeId.
 * ShapeVersionObject.ToShapes checks the leader line first, then the CA shape, then the text
 * shape, so only the first one found is converted.
 */
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using DataLoader.Entities.Domain;
using DataLoader.Entities.Shapes.Converters;
using DataLoader.Extensions;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataLoader.Entities
{
    [Realms.Preserve(AllMembers = true)]
    public class ShapeObject : RealmObject
    {
        /// <summary>
        /// Id of CAShape
        /// </summary>
        [MapTo("shapeId")]
        public string ShapeId { get; set; }

        /// <summary>
        /// Shape type, such as text, picture, or CA shape.
        /// </summary>
        [MapTo("type")]
        public string Type { get; set; }

        /// <summary>
        /// DeletedAt time
        /// </summary>
        [MapTo("deletedAt")]
        public DateTimeOffset? DeletedAt { get; set; }

        /// <summary>
        /// CurrentShapeObject
        /// 
        /// ただし、CurrentShapeObject はないことがある。
        /// </summary>
        [MapTo("currentShapeObject")]
        public CurrentShapeObject? CurrentShapeObject { get; set; }

        public IShape ToIShape(IDomainOption option)
        {
            // The parse ignores case, so stored strings that differ only in letter case map to the
            // same member; a string that matches no member makes Enum.Parse throw.
            ShapeType enumValue = (ShapeType)System.Enum.Parse(typeof(ShapeType), Type, true);
            // Requires CurrentShapeObject to be set; DomainObject skips shapes without one.
            IEnumerable<IShape> iShapes = CurrentShapeObject.Shape.ToShapes(enumValue, option);
            // Exactly one shape is returned unwrapped, while zero or several fall to the grouped
            // branch, for example the two shapes of a leader line.
            if(iShapes.Count() == 1)
            {
                return iShapes.First();
            }
            else
            {
                // An empty sequence still produces a GroupedShape, one with no children.
                return new GroupedShape(
                    ShapeId,
                    new List<IShape>(iShapes).AsReadOnly());
            }
        }
    }

    [Realms.Preserve(AllMembers = true)]
    public class ShapeVersionObject : RealmObject
    {
        /// <summary>
        /// Id of ShapeVersion
        /// </summary>
        [MapTo("versionId")]
        public string VersionId { get; set; }

        /// <summary>
        /// Id of Shape
        /// </summary>
        [MapTo("shapeId")]
        public string ShapeId { get; set; }

        /// <summary>
        /// LayerId
        /// </summary>
        [MapTo("layerId")]
        public string LayerId { get; set; }

        /// <summary>
        /// Operation
        /// </summary>
        [MapTo("operation")]
        public string Operation { get; set; }

        /// <summary>
        /// Update time
        /// </summary>
        [MapTo("updatedAt")]
        public DateTimeOffset? UpdatedAt { get; set; }

        /// <summary>
        /// CA Shape
        /// </summary>
        [MapTo("caShapeObject")]
        public Entities.Shapes.CAShapeObject? CaShape { get; set; }

        /// <summary>
        /// Picture Shape
        /// </summary>
        [MapTo("pictureShapeObject")]
        public Entities.Shapes.PictureShapeObject? PictureShape { get; set; }

        /// <summary>
        /// Text Shape
        /// </summary>
        [MapTo("textShapeObject")]
        public Entities.Shapes.TextShapeObject? TextShape { get; set; }

        /// <summary>
        /// LeaderLine
        /// </summary>
        [MapTo("leaderLineObject")]
        public Entities.Shapes.LeaderLineObject? LeaderLine {  get; set; }

        public IEnumerable<IShape> ToShapes(ShapeType type, IDomainOption option)
        {
            // Because this is checked first, a version with both a leader line and a CA shape
            // converts as a leader line.
            if(LeaderLine != null)
            {
                (IShape topShape, TextShape bottomTextShape) = LeaderLine!.ToShape(option);
                return new List<IShape>() { topShape, bottomTextShape };
            }
            else if(CaShape != null)
            {
                // GetConverter picks a converter by the ShapeType parsed in ToIShape, so the
                // stored Type string decides how CaShape is read.
                CAShapeConverterFactory factory = new CAShapeConverterFactory();
                return factory.GetConverter(type).Convert(CaShape, option);
            }
            else if(TextShape != null)
            {
                // This is a one-element list, so ToIShape returns this text shape itself rather
                // than a group.
                return new List<IShape>() {TextShape!.ToShape() };
            }
            else
            {
                // This is reached when no leader line, CA shape or text shape is set, for example
                // when only PictureShape is set, and it makes ToIShape return an empty
                // GroupedShape.
                return new List<IShape>();
            }
        }
    }
}
