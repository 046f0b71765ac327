/*
 * Turns the stored fields of a text shape into a text shape. The font and alignment strings are
 * parsed as enum names, and the color bytes are JSON-decoded into RGBA doubles. The transform and
 * bounds strings are decoded into numbers for the affine matrix, position and size.
 */
using System;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;
using DataLoader.Extensions;
using DataLoader.Utilities;
using Realms;

namespace DataLoader.Entities.Shapes
{
    public partial class TextShapeObject : RealmObject
    {
        [MapTo("text")]
        public string Text { get; set; }
        
        [MapTo("bounds")]
        public string Bounds { get; set; }
        
        [MapTo("font")]
        public string Font { get; set; }
        
        [MapTo("size")]
        public double Size { get; set; }
        
        [MapTo("weight")]
        public double Weight { get; set; }
        
        [MapTo("color")]
        public byte[] Color { get; set; }
        
        [MapTo("alignment")]
        public string Alignment { get; set; }

        TextProperty TextProperty
        {
            get
            {
                // Enum.Parse throws unless Font is a case-sensitive member name or a number;
                // Alignment below follows the same rule.
                var textFont = (Common.FieldBook.Shapes.Enums.TextFont) Enum.Parse(typeof(Common.FieldBook.Shapes.Enums.TextFont), Font);
                var color = Color.JsonDeserialize<Entities.Json.Color>().ToCommonColor();
                var textAlignment = (TextAlignment) Enum.Parse(typeof(TextAlignment), Alignment);
                // The boolean argument is true for any nonzero Weight.
                return new TextProperty(textFont, color, (float) Size, Weight != default, textAlignment);
            }
        }

        public TextShape ToShape()
        {
            var transform = new AffineMatrix(NSDecoder.DecodeTransform(Transform));
            var bounds = NSDecoder.DecodeBounds(Bounds);
            // Bounds are read as x, y, width, height. Position is the negated origin minus half
            // the size: bounds (4, 6, 20, 10) give (-4, -6) - (10, 5) = (-14, -11).
            var position = new Point(bounds[0], bounds[1]) * -1 - new Point(bounds[2], bounds[3]) / 2;
            var size = new Size(bounds[2], bounds[3]);

            return new TextShape(ShapeId, Text, position, size, transform, TextProperty);
        }
    }
}
