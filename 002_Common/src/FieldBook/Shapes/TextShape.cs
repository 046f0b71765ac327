/*
 * Places a text at an origin with a size and an affine transform, styled by its TextProperty.
 */
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;

namespace Common.FieldBook.Shapes
{
    public class TextShape : IShape
    {
        public string Id { get; }
        public string Text { get; }
        /// <summary>
        /// This is the only value that can change after construction, through Move.
        /// </summary>
        public Point Origin { get; private set; }
        public Size Size { get; }
        /// <summary>
        /// The transform is kept apart from Origin, and Move changes neither it nor Size.
        /// </summary>
        public AffineMatrix Transform { get; }
        public TextProperty TextProperty { get; }
        public ShapeType ShapeType => ShapeType.TextShape;

        public TextShape(string id, string text, Point origin, Size size, AffineMatrix transform, TextProperty textProperty)
        {
            Id = id;
            Text = text;
            Origin = origin;
            Size = size;
            Transform = transform;
            TextProperty = textProperty;
        }

        /// <summary>
        /// Shifts the text by the offset.
        /// </summary>
        public void Move(Point offset) => Origin += offset;
    }
}
