/*
 * Lists the shape kinds, each carrying a StringValue attribute with its Japanese display label;
 * values follow declaration order from zero, so inserting a member shifts every later value.
 */
using Common.Utilities;

namespace Common.FieldBook.Shapes.Enums
{
    public enum ShapeType
    {

        [StringValue("スタンプ")]
        IconShape,
        [StringValue("フリーハンド")]
        PenShape,
        [StringValue("四角")]
        SquareShape,
        [StringValue("丸")]
        CircleShape,
        [StringValue("寸法線")]
        DimensionShape,
        /// <summary>
        /// This label is the brace character itself rather than a word.
        /// </summary>
        [StringValue("{")]
        CurlyBracketShape,
        [StringValue("直線")]
        LineShape,
        [StringValue("ポリゴン")]
        AngleLimitedLineShape,
        [StringValue("写真")]
        PictureShape,
        [StringValue("引出線")]
        leaderLine,
        [StringValue("テキスト")]
        TextShape,
        [StringValue("グループ")]
        GroupedShape
    }
}
