/*
 * Re-encodes image bytes in any format GDI+ can read into a PNG file at the given path.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Core.Report.Services
{
    internal class SaveImageService : ISaveImageService
    {
        public void SaveAsPng(string filePath, byte[] bytes)
        {
            // The stream stays open until the image is saved, which Image.FromStream requires.
            using (var ms = new MemoryStream(bytes))
            using (var image = Image.FromStream(ms))
                image.Save(filePath, ImageFormat.Png);
        }
    }
}
