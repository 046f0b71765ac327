/*
 * Maps the JSON form of a shape's drawing style onto the common DrawProperty type. The JSON models
 * each fill choice and each dash choice as an object with one member per option.
 * ToCommonDrawProperty checks those members in a fixed order, takes the first non-null one, and
 * throws ArgumentException when none is set. Stroke color, width and line cap are converted
 * directly. Arrowhead style and width have no JSON field and are always set to None and Medium.
 */
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Newtonsoft.Json;
using System;

namespace DataLoader.Entities.Json
{
    [JsonObject]
    public class DrawProperty
    {
        [JsonProperty("strokeColor")]
        public Color StrokeColor;

        [JsonProperty("lineCap")]
        public string LineCap;

        [JsonProperty("lineDashPattern")]
        public LineDashPattern LineDashPattern;

        [JsonProperty("lineWidth")]
        public double LineWidth;

        [JsonProperty("fillMode")]
        public FillMode FillMode;

        public Common.FieldBook.Shapes.Properties.DrawProperty ToCommonDrawProperty()
        {
            var strokeColor = StrokeColor.ToCommonColor();
            // The common type takes a float, so the double read from JSON is narrowed; a value
            // such as 2.5 passes unchanged.
            var lineWidth = (float)LineWidth;
            // Case-insensitive, so a name differing from a ShapeLineCap member only in case still
            // matches; a null LineCap throws ArgumentNullException and an unknown name throws
            // ArgumentException.
            var lineCap = (ShapeLineCap)Enum.Parse(typeof(ShapeLineCap), LineCap, true);
            Common.FieldBook.Shapes.Enums.FillMode fillMode = new Common.FieldBook.Shapes.Enums.FillMode();
            // Order matters: if the JSON sets more than one option, the first of None, Fill,
            // Shade, ReverseShade wins, and a null FillMode object throws NullReferenceException
            // here.
            if (FillMode.None != null)
            {
                // No fill, so FillColor and LineWidth are left as the new FillMode has them.
                fillMode.Pattern = Common.FieldBook.Shapes.Enums.FillMode.FillPattern.None;
            }
            else if (FillMode.Fill != null)
            {
                fillMode.Pattern = Common.FieldBook.Shapes.Enums.FillMode.FillPattern.Solid;
                fillMode.FillColor = FillMode.Fill.Color.ToCommonColor();
            }
            else if (FillMode.Shade != null)
            {
                // Shade maps to the inward-diagonal pattern and copies its own line width along
                // with the color.
                fillMode.Pattern = Common.FieldBook.Shapes.Enums.FillMode.FillPattern.InwardDiagonal;
                fillMode.FillColor = FillMode.Shade.Color.ToCommonColor();
                fillMode.LineWidth = FillMode.Shade.LineWidth;
            }
            else if (FillMode.ReverseShade != null)
            {
                // ReverseShade maps to horizontal stripes, again copying color and line width.
                fillMode.Pattern = Common.FieldBook.Shapes.Enums.FillMode.FillPattern.HorizontalStripe;
                fillMode.FillColor = FillMode.ReverseShade.Color.ToCommonColor();
                fillMode.LineWidth = FillMode.ReverseShade.LineWidth;
            }
            else
            {
                // Reached when the JSON fill object has no option member set at all.
                throw new ArgumentException("invalid value", nameof(fillMode));
            }

            Common.FieldBook.Shapes.Enums.LineDashPattern lineDashPattern;
            // Each option here is a string; any non-null value, whatever its content, selects that
            // option, checked in None, Dotted, Broken, DashedDotted order.
            if (LineDashPattern.None != null)
            {
                lineDashPattern = Common.FieldBook.Shapes.Enums.LineDashPattern.None;
            }
            else if (LineDashPattern.Dotted != null)
            {
                lineDashPattern = Common.FieldBook.Shapes.Enums.LineDashPattern.Dotted;
            }
            else if (LineDashPattern.Broken != null)
            {
                lineDashPattern = Common.FieldBook.Shapes.Enums.LineDashPattern.Broken;
            }
            else if (LineDashPattern.DashedDotted != null)
            {
                // The JSON name dashedDotted maps to the common DashDotted member.
                lineDashPattern = Common.FieldBook.Shapes.Enums.LineDashPattern.DashDotted;
            }
            else
            {
                throw new ArgumentException("invalid value", nameof(lineDashPattern));
            }


            return new Common.FieldBook.Shapes.Properties.DrawProperty(
                strokeColor: strokeColor,
                lineWidth: lineWidth,
                lineCap: lineCap,
                fillMode: fillMode,
                lineDashPattern: lineDashPattern,
                arrowHeadStyle: ArrowHeadStyle.None,
                arrowHeadWidth: ArrowHeadWidth.Medium
           );
        }
    }

    /// <summary>
    /// Only one member is expected to be present in the JSON; the absent ones deserialize as null,
    /// which the null checks in ToCommonDrawProperty rely on.
    /// </summary>
    [JsonObject]
    public class FillMode
    {
        [JsonProperty("none")]
        public None None;

        [JsonProperty("fill")]
        public FillParams Fill;

        [JsonProperty("shade")]
        public ShadeParams Shade;

        [JsonProperty("reverseShade")]
        public ShadeParams ReverseShade;
    }

    /// <summary>
    /// Empty marker type: its presence as an object is what selects no fill.
    /// </summary>
    [JsonObject]
    public class None { }

    [JsonObject]
    public class FillParams
    {
        [JsonProperty("color")]
        public Color Color { get; set; }
    }

    [JsonObject]
    public class ShadeParams
    {
        [JsonProperty("color")]
        public Color Color { get; set; }

        [JsonProperty("lineWidth")]
        public float LineWidth { get; set; }
    }

    [JsonObject]
    public class LineDashPattern
    {
        [JsonProperty("none")]
        public string None;

        [JsonProperty("dotted")]
        public string Dotted;

        [JsonProperty("broken")]
        public string Broken;

        [JsonProperty("dashedDotted")]
        public string DashedDotted;
    }
}
