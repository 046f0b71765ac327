using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using DataLoader.Entities.Domain.TextShape;
using DataLoader.Entities.Json;
using DataLoader.Extensions;
using Newtonsoft.Json;
using Realms;
using System.Collections.Generic;

namespace DataLoader.Entities.Shapes
{
    [Realms.Preserve(AllMembers = true)]
    public partial class TextShapeObject : RealmObject
    {
        /// <summary>
        /// ID of ShapeVersion
        /// </summary>
        [MapTo("versionId")]
        public string? VersionId { get; set; }

        /// <summary>
        /// Id of Shape
        /// </summary>
        [MapTo("shapeId")]
        public string? ShapeId { get; set; }

        /// <summary>
        /// 変形行列
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("transform")]
        public string Transform { get; set; }

        /// <summary>
        /// フキダシ
        /// 
        /// ShapeVersionObject に持たせたいが、マイグレーションがうまく動かないので調整
        /// </summary>
        [MapTo("balloon")]
        public BalloonObject? Balloon {  get; set; } 

        /// <summary>
        /// 線と色
        /// 
        /// ShapeVersionObject に持たせたいが、マイグレーションがうまく動かないので調整
        /// </summary>
        [MapTo("drawProperty")]
        public DrawPropertyObject? DrawProperty { get; set; } 

        /// <summary>
        /// 文字ブロック
        /// 
        /// ShapeVersionObject に持たせたいが、マイグレーションがうまく動かないので調整
        /// </summary>
        [MapTo("textBlocks")]
        public IList<TextBlockObject> TextBlocks { get; }
    }
}
