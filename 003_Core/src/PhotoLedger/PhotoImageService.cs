/*
 * Shrinks an image with System.Drawing to fit a box while keeping its aspect ratio. A resized copy
 * is written to the destination path only when the size actually changes. The boolean result tells
 * the caller whether that new file exists or whether the original should be used instead.
 */
using System;
using System.Drawing;
using System.IO;

namespace Core.PhotoLedger
{
    public class PhotoImageService : IPhotoImageService
    {
        public void Delete(string filePath) => File.Delete(filePath);

        public bool Resize(string filePath, string destPath, float width, float height, ResizingCondition cond)
        {
            using var image = Image.FromFile(filePath);
            var (newWidth, newHeight) = GetResizingSize(image, width, height, cond);

            // GetResizingSize never enlarges an image, so for AspectFixed this check does not
            // reject anything.
            if (!cond.HasFlag(ResizingCondition.AllowSizeIncreased) && image.Width < newWidth) return false;
            // Skips writing when the image keeps its own size.
            if (newWidth == image.Width && newHeight == image.Height) return false;

            // The cast truncates fractional sizes, so 749.9 becomes 749 pixels.
            using var newImage = new Bitmap(image, (int)newWidth, (int)newHeight);
            newImage.Save(destPath);

            return true;

            (float newWidth, float newHeight) GetResizingSize(Image image, float width, float height, ResizingCondition cond)
            {
                // Only exactly AspectFixed scales. A combined value such as 3 keeps the original
                // size, so Resize then returns false.
                if (cond == ResizingCondition.AspectFixed)
                {
                    if (width < image.Width || height < image.Height)
                    {
                        // The smaller ratio makes both sides fit: 4000x3000 into 1000x1000 gives
                        // min(0.25, 0.333) = 0.25, so the result is 1000x750.
                        var ratio = Math.Min(width / image.Width, height / image.Height);
                        return (ratio * image.Width, ratio * image.Height);
                    }
                }
                return (image.Width, image.Height);
            }
        }
    }
}
