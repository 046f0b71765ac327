using Common.FieldBook.Shapes.Properties;
using DataLoader.Entities.Json;
using DataLoader.Extensions;
using Newtonsoft.Json;
using Realms;

namespace DataLoader.Entities.Shapes
{
    [Realms.Preserve(AllMembers = true)]
    public partial class PictureShapeObject : RealmObject
    {
        /// <summary>
        /// ID of ShapeVersion
        /// </summary>
        [MapTo("versionId")]
        public string VersionId { get; set; }

        /// <summary>
        /// Id of Shape
        /// </summary>
        [MapTo("shapeId")]
        public string ShapeId { get; set; }

        /// <summary>
        /// 変形行列
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("transform")]
        public string Transform { get; set; }

        /// <summary>
        /// 位置
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("position")]
        public string Position { get; set; }

        /// <summary>
        /// 幅
        /// </summary>
        [MapTo("width")]
        public double Width { get; set; }

        /// <summary>
        /// 高さ
        /// </summary>
        [MapTo("height")]
        public double Height { get; set; }

        /// <summary>
        /// 画像形式
        /// </summary>
        [MapTo("imageExtension")]
        public string ImageExtension { get; set; }

        /// <summary>
        /// 画像のデータ
        /// </summary>
        [MapTo("imageData")]
        public byte[] ImageData { get; set; }
    }
}
