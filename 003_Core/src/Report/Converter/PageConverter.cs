/*
 * Lays out one report page in an open Word document. It sets the page's section to the right paper
 * size, orientation, margins and header linking. It then builds one coordinate service that maps
 * the canvas conversion area onto the section's editing area. The drawing, the legend and every
 * shape writer from the factory use that same service. Each target shape is written in turn, and a
 * failure is recorded in the returned page result instead of stopping the page.
 */
using System;
using System.Linq;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.Utilities;
using Core.Report.Converter.Writers;
using Core.Report.Exceptions;
using Core.Report.Extensions;
using Core.Report.Extensions.Vba;
using Core.Report.Models;
using Core.Report.Services;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;
using Core.Shared;
using Core.Shared.Extensions;

namespace Core.Report.Converter
{
    class PageConverter
    {
        private Document document;
        private Page page;
        private PhotoLedgers photoLedgers;

        public PageConverter(Document document, Page page, PhotoLedgers photoLedgers)
        {
            this.document = document;
            this.page = page;
            this.photoLedgers = photoLedgers;
        }

        internal PageConversionResult Convert(IProgressNotify progressNotify)
        {
            var result = new PageConversionResult();

            document.Application.Selection.GoTo(WdGoToItem.wdGoToPage, WdGoToDirection.wdGoToAbsolute, page.PageNo);

            // Finding the section by page number relies on each page having its own section, which
            // the next-page section break inserted for each page gives it.
            Section section = document.Sections[page.PageNo];
            try
            {
                section.PageSetup.PaperSize = page.PaperSize.ToVbaPaperSize();
            }
            catch(System.Runtime.InteropServices.COMException ex)
            {
                throw new InvalidPageSizeException($"接続されているプリンターでは使用できないページサイズを設定しようとしています。\nプリンタ設定を見直してください。", ex);
            }
            section.PageSetup.Orientation = page.Orientation.ToVbaOrientation();
            section.PageSetup.TopMargin = 60F;
            section.PageSetup.BottomMargin = 60F;
            HeaderFooter header = section.Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary];
            header.PageNumbers.RestartNumberingAtSection = false;
            // Unlinking the primary header from the previous section lets this section's header
            // change on its own, while page numbers keep counting on from earlier sections.
            header.LinkToPrevious = false;

            var editingArea = section.PageSetup.EditingArea();
            var conversionArea = page.Canvas.ConversionArea();
            Services.WordCoordinateService coordinateService = new Services.WordCoordinateService(editingArea, conversionArea);

            if (page.Canvas.IsValidDrawing())
            {
                var drawingWriter = new DrawingWriter(document, page.Canvas, coordinateService, new SaveImageService());
                drawingWriter.Write();
            }

            ShapeWriterFactory shapeWriterFactory = new ShapeWriterFactory(document, coordinateService);

            if (page.LegendTemplate != null)
            {
                var shape = page.LegendTemplate.Paste(document, page.PageNo);
                var pageArea = coordinateService.EditingArea;
                // Puts the legend in the bottom-right corner of the editing area: with a 500-wide
                // area and a 120-wide legend, Left becomes 380.
                shape.Left = pageArea.Size.Width - shape.Width;
                shape.Top = pageArea.Size.Height - shape.Height;
                document.UnGroup(shape.Name);
            }
            
            foreach (var shape in page.TargetShapes.OrderBy(p => p.ShapeType))
            {
                // Shapes that relate to an issue and carry photos are not written here, but they
                // still advance the progress count.
                var relatableShape = shape as IIssueRelatableShape;
                if (relatableShape == null || relatableShape.Photos == null)
                {
                    try
                    {
                        shapeWriterFactory.CreateShapeWriter(shape.ShapeType).Write(shape);
                    }
                    catch (Exception ex)
                    {
                        PutError(result, shape, page, ex);
                    }
                }

                progressNotify?.ProgressChanged(1);
            }

            return result;
        }

        private void PutError(PageConversionResult result, IShape shape, Page page, Exception ex)
        {
            // The outer exception is stored as the cause, but the message shows the innermost
            // exception's text, or "-" when that text is null.
            var innermostException = ex.MostInnerOne();
            result.AddException(ex);

            var size = page.Canvas.CanvasSize.Size;

            // The position is a fraction of the canvas size with two decimals: an origin X of 300
            // on a 1200-wide canvas gives 0.25.
            var posX = (shape.Origin.X / size.Width).ToString("F2");
            var posY = (shape.Origin.Y / size.Height).ToString("F2");

            result.AddMessage($"種別:{CommonAttribute.GetStringValue(shape.ShapeType)}, ページ:{page.PageNo}" + $", 位置:{posX} {posY}" + $", エラー:{innermostException.Message ?? "-"}");
        }
    }
}
