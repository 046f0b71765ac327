/*
 * Contract for writing raw image bytes to a file as PNG.
 */
namespace Core.Report.Services
{
    interface ISaveImageService
    {
        void SaveAsPng(string filePath, byte[] bytes);
    }
}
