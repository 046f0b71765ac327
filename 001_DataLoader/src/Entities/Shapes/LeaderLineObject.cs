using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using DataLoader.Entities.Domain;
using Realms;

namespace DataLoader.Entities.Shapes
{
    [Realms.Preserve(AllMembers = true)]
    public partial class LeaderLineObject : RealmObject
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
        /// 線の一つ目のポイント
        /// 
        /// JSON文字列
        /// </summary>
        [MapTo("firstElement")]
        public byte[] FirstElement { get; set; }

        /// <summary>
        /// コネクター１つ目の点
        /// </summary>
        [MapTo("firstPoint")]
        public byte[] FirstPoint { get; set; }

        /// <summary>
        /// 線の二つ目のポイント
        /// 
        /// JSON文字列
        /// </summary>
        [MapTo("secondElement")]
        public byte[] SecondElement { get; set; }

        /// <summary>
        /// コネクター２つ目の点
        /// </summary>
        [MapTo("secondPoint")]
        public byte[] SecondPoint { get; set; }

        /// <summary>
        /// 線と色
        /// 
        /// JSON文字列
        /// </summary>
        [MapTo("drawProperty")]
        public byte[] DrawProperty { get; set; }

        /// <summary>
        /// Persisted under the column name "text". Renaming the C# property leaves stored data
        /// intact, but changing this MapTo name changes the Realm schema and needs a migration.
        /// </summary>
        [MapTo("text")]
        public byte[] Text { get; set; }

        /// <summary>
        /// 文字のハレーションとか
        /// </summary>
        [MapTo("textAttribute")]
        public string? TextAttribute { get; set; }

        /// <summary>
        /// Same rule as Text: "textConnectorProperty" is the stored schema key, so it must stay
        /// stable for existing databases to keep loading.
        /// </summary>
        [MapTo("textConnectorProperty")]
        public byte[] TextConnectorProperty {  get; set; }

        /// <summary>
        /// Transform
        /// </summary>
        [MapTo("transform")]
        public byte[] Transform { get; set; }

        /// <summary>
        /// Position
        /// </summary>
        [MapTo("position")]
        public byte[] Position { get; set; }
    }
}
