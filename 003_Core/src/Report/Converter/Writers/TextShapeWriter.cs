/*
 * Draws a text shape as a Word text box with no border and no fill, at the converted origin and
 * size. It then sets the text, font, colour, weight and alignment, and an exact line spacing equal
 * to the font size. Rotation is applied only when IsDoc returns false and the angle is not zero.
 * In that case Word is made visible while the box is built and hidden again afterwards.
 */
using System;
using System.Linq;
using Common.FieldBook.Shapes;
using Core.Report.Extensions;
using Core.Report.Extensions.Vba;
using Core.Report.Services;
using NetOffice.WordApi;
using Shape = NetOffice.WordApi.Shape;
using Range = NetOffice.WordApi.Range;
using NetOffice.WordApi.Enums;

namespace Core.Report.Converter.Writers
{
    class TextShapeWriter : IShapeWriter
    {
        private readonly Document document;
        private readonly WordCoordinateService coordinateService;

        public TextShapeWriter(Document document, WordCoordinateService coordinateService)
        {
            this.document = document;
            this.coordinateService = coordinateService;
        }

        public Shape Write(IShape iShape)
        {
            if (!(iShape is TextShape shape)) throw new TextShapeConvertException("shapeがTextShapeではありませんでした。");

            if (!document.IsDoc() && shape.Transform.Rotation.Radians != 0)
            {
                document.Application.Visible = true;
            }

            // The position is the shape's origin moved by its transform translation, then
            // converted into Word coordinates.
            var origin = coordinateService.Convert(shape.Origin + shape.Transform.Translation);
            var size = coordinateService.Convert(shape.Size);

            Shape textShape = document.Shapes.AddTextbox(NetOffice.OfficeApi.Enums.MsoTextOrientation.msoTextOrientationHorizontal, origin.X, origin.Y, size.Width, size.Height);

            TextFrame textFrame = textShape.TextFrame;
            Range textRange = textFrame.TextRange;

            textRange.Text = shape.Text;
            var textProperty = shape.TextProperty;
            var fontSize = coordinateService.ConvertToWordFontSize(textProperty.FontSize);
            // When the text is exactly one of these four single letters, the font grows by 1.35
            // and the box moves right and up in proportion. For example, a size of 10 becomes
            // 13.5, which moves the box 0.945 right and 2.025 up.
            if (new string[] { "T", "Y", "N", "K" }.Contains(shape.Text))
            {
                fontSize = fontSize * 1.35F;
                textShape.Left = textShape.Left + fontSize * 0.07f;
                textShape.Top = textShape.Top - fontSize * 0.15f;
            }
            textRange.Font.Name = textProperty.FontType.FontName();
            textRange.Font.Size = fontSize;

            textShape.Line.Visible = NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
            textRange.Font.Color = (WdColor)textProperty.TextColor.ToVbaColor();
            textRange.Font.Bold = textProperty.IsBold ? 1 : 0;

            textShape.Fill.Visible = NetOffice.OfficeApi.Enums.MsoTriState.msoFalse;
            // Zero inner margins put the text right at the edges of the box.
            textFrame.MarginBottom = 0;
            textFrame.MarginLeft = 0;
            textFrame.MarginRight = 0;
            textFrame.MarginTop = 0;
            textFrame.TextRange.Paragraphs.Alignment = shape.TextProperty.Alignment.ToWdParagraphAlignment();

            ParagraphFormat paragraphFormat = textRange.ParagraphFormat;
            paragraphFormat.DisableLineHeightGrid = (int)NetOffice.OfficeApi.Enums.MsoTriState.msoTrue;
            // Exact spacing set to the font size makes each line as tall as the font, and with
            // grid snapping off the document grid can't change it.
            paragraphFormat.LineSpacingRule = WdLineSpacing.wdLineSpaceExactly;
            paragraphFormat.LineSpacing = fontSize;

            if (!document.IsDoc() && shape.Transform.Rotation.Radians != 0)
            {
                textShape.Rotation = shape.Transform.Rotation.Degrees;
                document.Application.Visible = false;
            }

            return textShape;
        }
    }

    class TextShapeConvertException : Exception
    {
        public TextShapeConvertException(string message) : base(message)
        {
        }
    }
}
