/*
 * Chooses the source area for coordinate conversion: the image size when drawing image data
 * exists, otherwise the canvas size. IsValidDrawing uses the same null test, so the two always
 * agree.
 */
using Common.FieldBook;
using Common.Utilities;

namespace Core.Report.Extensions
{
    internal static class CanvasExtension
    {
        public static Rectangle ConversionArea(this Canvas canvas)
        {
            return canvas.DrawingImageData == null ? canvas.CanvasSize : canvas.ImageSize;
        }
        
        public static bool IsValidDrawing(this Canvas canvas) => canvas.DrawingImageData != null;
    }
}
