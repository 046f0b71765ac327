/*
 * A Realm record for one CA shape version keeps its path, stroke colour, dash pattern and fill
 * data as JSON in byte arrays, and its transform and position as JSON strings. The DrawProperty
 * getter passes the stroke, dash and fill fields through JsonDeserialize into the Json model types
 * and combines them with LineWidth and LineCap. It then converts the result to the common draw
 * property, building a new object on every read.
 */
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using DataLoader.Entities.Domain;
using DataLoader.Entities.Json;
using DataLoader.Extensions;
using Newtonsoft.Json;
using Realms;

namespace DataLoader.Entities.Shapes
{
    [Realms.Preserve(AllMembers = true)]
    public class CAShapeObject : RealmObject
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
        /// パスの情報
        ///
        /// JSON情報を文字列としてそのまま持つ
        /// </summary>
        [MapTo("pathElements")]
        public byte[]? PathElements { get; set; }

        /// <summary>
        /// 変形行列
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("transform")]
        public string? Transform { get; set; }

        /// <summary>
        /// 位置
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("position")]
        public string? Position { get; set; }

        /// <summary>
        /// 線の色
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("strokeColor")]
        public byte[]? StrokeColor { get; set; }

        /// <summary>
        /// 線の幅
        /// </summary>
        [MapTo("lineWidth")]
        public double LineWidth { get; set; }

        /// <summary>
        /// 線端の形状
        /// </summary>
        [MapTo("lineCap")]
        public string? LineCap { get; set; }

        /// <summary>
        /// 線のパターン
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("lineDashPattern")]
        public byte[]? LineDashPattern { get; set; }
        
        /// <summary>
        /// 塗りつぶしの値
        ///
        /// JSONの文字列として持つ
        /// </summary>
        [MapTo("fillMode")]
        public byte[]? FillMode { get; set; }

        internal Common.FieldBook.Shapes.Properties.DrawProperty DrawProperty
        {
            get
            {
                // global:: makes name lookup start at the root namespace, because inside this
                // class the bare name DrawProperty means this property, and both imported
                // namespaces, Json and Common Properties, also declare a DrawProperty type.
                return new global::DataLoader.Entities.Json.DrawProperty
                {
                    // The ! operators only silence nullable warnings and nothing here checks for
                    // null, so StrokeColor, LineCap, LineDashPattern and FillMode need values
                    // before DrawProperty is read.
                    StrokeColor = StrokeColor!.JsonDeserialize<Json.Color>(),
                    LineWidth = LineWidth,
                    LineCap = LineCap!,
                    LineDashPattern = LineDashPattern!.JsonDeserialize<Json.LineDashPattern>(),
                    FillMode = FillMode!.JsonDeserialize<Json.FillMode>()
                }.ToCommonDrawProperty();
            }
        }
    }
}
