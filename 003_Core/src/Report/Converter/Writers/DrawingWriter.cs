/*
 * Places the canvas drawing into the Word document as a picture. The image data is written to a
 * temporary PNG and inserted as an inline picture that is saved with the document rather than
 * linked. The picture is then sized by converting the canvas image size through the shared
 * coordinate service.
 */
using System.IO;
using Common.FieldBook;
using Core.Report.Extensions.Vba;
using Core.Report.Services;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi;
using Core.Shared;

namespace Core.Report.Converter.Writers
{
    class DrawingWriter : IDrawingWriter
    {
        private readonly Document document;
        private readonly WordCoordinateService coordinateService;
        private readonly ISaveImageService saveImageService;
        private readonly Canvas canvas;

        public DrawingWriter(Document document, Canvas canvas, WordCoordinateService coordinateService, ISaveImageService saveImageService)
        {
            this.document = document;
            this.coordinateService = coordinateService;
            this.saveImageService = saveImageService;
            this.canvas = canvas;
        }

        public bool Write()
        {
            var tempImageFilePath = Path.GetTempFileName();
            //描画イメージを一次保存
            saveImageService.SaveAsPng(tempImageFilePath, canvas.DrawingImageData);

            //一次保存したものを取得して貼りつける。
            InlineShape drawingImage = document.InlineShapes.AddPicture(tempImageFilePath, MsoTriState.msoFalse, MsoTriState.msoTrue);
            // The picture is saved with the document, so the temp file is no longer needed.
            File.Delete(tempImageFilePath);
            // Turns off snapping to the document grid, so the grid does not set the height of the
            // picture's line.
            drawingImage.Range.ParagraphFormat.DisableLineHeightGrid = (int)MsoTriState.msoTrue;
            var size = coordinateService.Convert(canvas.ImageSize.Size);
            drawingImage.Width = size.Width;
            drawingImage.Height = size.Height;
            // Always reports success; failures come out as exceptions instead.
            return true;
        }
    }
}
