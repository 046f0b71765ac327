using System.Collections.Generic;
using Common.Utilities;

namespace Common.FieldBook
{
    /// <summary>
    /// One page of the field book: its canvas area, drawing image, layers and thumbnail.
    /// </summary>
    public class Canvas
    {
        public string Id { get; }
        public Rectangle CanvasSize { get; }
        public byte[] DrawingImageData { get; }
        public Rectangle ImageSize { get; }
        public IList<Layer> Layers { get; }
        public byte[] Thumbnail { get; }

        public Canvas(string id, Rectangle canvasSize, byte[] drawingImageData, Rectangle imageSize, IList<Layer> layers, byte[] thumbnail)
        {
            Id = id;
            CanvasSize = canvasSize;
            DrawingImageData = drawingImageData;
            ImageSize = imageSize;
            Layers = layers;
            Thumbnail = thumbnail;
        }
    }
}
