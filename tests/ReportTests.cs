/*
 * Builds two pages of shapes on canvases and writes them into a copy of a Word template with
 * FieldBookConverter. It then reopens the saved document to check page setup, the background
 * picture, and the Word shape each source shape became. Progress records the reported counts, Png
 * makes encoded bitmaps, and CopyTemplate copies a template from the WordTemplate folder next to
 * the test binaries. The expected coordinates use the same ratio and offsets that map the image
 * area onto the editing area.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Common.FieldBook;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Core.Report;
using Core.Report.Models;
using Core.Report.Services;
using Core.Shared;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi.Enums;
using Xunit;
using static Common.Utilities.PathElement.PathType;
using static Tests.CommonTests;
using Point = Common.Utilities.Point;
using Rectangle = Common.Utilities.Rectangle;
using Word = NetOffice.WordApi;

namespace Tests
{
    public class ReportTests
    {
        internal class Progress : IProgressNotify
        {
            /// <summary>
            /// Total takes the count announced at the start, and Done sums the increments.
            /// </summary>
            public int Total, Done;
            public void ProgressWillStart(int totalCount) => Total = totalCount;
            public void ProgressChanged(int value) => Done += value;
        }

        internal static byte[] Png(int width, int height, ImageFormat format = null)
        {
            using var bitmap = new Bitmap(width, height);
            using var stream = new MemoryStream();
            // A null format gives PNG; the photo ledger tests pass Jpeg.
            bitmap.Save(stream, format ?? ImageFormat.Png);
            return stream.ToArray();
        }

        internal static string CopyTemplate(string name, string folder)
        {
            // The copy is always named "out" plus the template's extension, and File.Copy refuses
            // to overwrite, so each call needs its own folder.
            var path = System.IO.Path.Combine(folder, "out" + System.IO.Path.GetExtension(name));
            File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "WordTemplate", name), path);
            return path;
        }

        /// <summary>
        /// An 800 × 600 canvas whose 40 × 30 image is placed at (100, 50) and shown at 400 × 300.
        /// </summary>
        private static Canvas Canvas(string id, params Layer[] layers) =>
            new Canvas(id, new Rectangle(0, 0, 800, 600), Png(40, 30), new Rectangle(100, 50, 400, 300), layers, null);

        [Fact]
        public void ConvertWritesEachPageIntoItsSection()
        {
            var folder = SurveyFile.NewFolder();
            var line = MakeShape(ShapeType.LineShape, E(Move, (100, 50)), E(Line, (300, 250)));
            line.DrawProperty.EndArrowheadStyle = ArrowHeadStyle.Triangle;
            line.DrawProperty.EndArrowheadWidth = ArrowHeadWidth.Wide;
            var pen = MakeShape(ShapeType.PenShape, E(Move, (100, 100)), E(Line, (125, 100)), E(Line, (150, 100)), E(Line, (150, 150)), E(Line, (150, 200)));
            var filled = new Shape("poly", new[] { E(Move, (120, 60)), E(Line, (200, 60)), E(Line, (200, 120)), E(Complete) },
                Pen(new FillMode { Pattern = FillMode.FillPattern.Solid, FillColor = new Common.Utilities.Color(0, 255, 0, 0.25f) }, LineDashPattern.Broken), new Point(120, 60), ShapeType.AngleLimitedLineShape, null);
            var text = new TextShape("text", "注記", new Point(200, 100), new Common.Utilities.Size(80, 20), new Common.Utilities.AffineMatrix(new double[] { 1, 0, 0, 1, 0, 0 }),
                new TextProperty(TextFont.serif, new Common.Utilities.Color(0, 0, 255, 1), 12, false, TextAlignment.left));
            var group = new GroupedShape("group", new List<IShape> { MakeShape(ShapeType.LineShape, E(Move, (110, 60)), E(Line, (120, 70))), MakeShape(ShapeType.LineShape, E(Move, (130, 60)), E(Line, (140, 70))) });
            // Typed as TextShape but built as a plain Shape, so its conversion fails.
            var notText = new Shape("bad", new[] { E(Move, (200, 150)), E(Line, (210, 160)) }, Pen(), new Point(200, 150), ShapeType.TextShape, null);

            var legendPath = CopyTemplate("sample.doc", SurveyFile.NewFolder());
            var legendApp = new Word.Application();
            // The legend document gets two lines grouped into the shape that page 2's
            // CopyPasteTemplate names Group 3.
            using (var legendDoc = legendApp.Documents.Open(legendPath))
            {
                legendDoc.Shapes.AddLine(0, 0, 10, 0);
                legendDoc.Shapes.AddLine(0, 5, 10, 5);
                legendDoc.Shapes.Range(new object[] { "Line 1", "Line 2" }).Group();
                legendDoc.Save();
            }

            var pages = new[]
            {
                new Page(Canvas("A", new Layer("L1", "図面", new List<IShape> { line, pen, filled, text, group }, true, false)), new[] { "L1" }, 1, PaperSize.A4, PaperOrientation.Portrait),
                new Page(Canvas("B", new Layer("L2", "注記", new List<IShape> { notText, MakeShape(ShapeType.LineShape, E(Move, (100, 50)), E(Line, (500, 350))) }, true, false),
                        new Layer("L3", "非表示", new List<IShape> { MakeShape(ShapeType.CircleShape, E(Move, (1, 1)), E(Line, (2, 2))) }, false, true)),
                    new[] { "L2" }, 2, PaperSize.A3, PaperOrientation.Landscape, new CopyPasteTemplate(legendPath, "Group 3")),
            };
            var wordPath = CopyTemplate("sample.doc", folder);
            var progress = new Progress();

            var result = new FieldBookConverter().Convert2Word(wordPath, new ReportSource(pages), new PhotoLedgers(), progress);

            // Page A draws five shapes and page B draws two from layer L2. L3 is not selected, so
            // the total is 5 + 2 = 7.
            Assert.Equal((7, 7), (progress.Total, progress.Done));
            Assert.Equal(ConversionResult.ResultClass.Error, result.Result);
            // The position is the origin divided by the canvas size: 200 / 800 and 150 / 600 both
            // give 0.25.
            Assert.Equal("種別:テキスト, ページ:2, 位置:0.25 0.25, エラー:shapeがTextShapeではありませんでした。", result.Message);

            var saved = new Word.Application().Documents.Open(wordPath);
            var a4 = saved.Sections[1].PageSetup;
            var a3 = saved.Sections[2].PageSetup;
            // A4 portrait, in points, with a top margin of 60.
            Assert.Equal((595.3f, 841.9f, 60f), (a4.PageWidth, a4.PageHeight, a4.TopMargin));
            Assert.Equal((WdPaperSize.wdPaperA3, WdOrientation.wdOrientLandscape, 1190.6f, 841.9f), (a3.PaperSize, a3.Orientation, a3.PageWidth, a3.PageHeight));

            // The image area maps onto the editing area with one ratio that keeps the aspect.
            var ratio = Math.Min((a4.PageWidth - a4.LeftMargin - a4.RightMargin) / 400, (a4.PageHeight - 120) / 300);
            // The image's corner (100, 50) lands at the left margin, 60 points down. The 120 taken
            // off the height covers the space above and below.
            float X(float x) => (x - 100) * ratio + a4.LeftMargin;
            float Y(float y) => (y - 50) * ratio + 60;
            var picture = saved.InlineShapes.Single(p => p.Section == 1);
            // The picture is shown at the scaled size but keeps its 40 × 30 pixels.
            Assert.Equal((400 * ratio, 300 * ratio), (picture.Width, picture.Height));
            using (var image = Image.FromStream(new MemoryStream(picture.Data)))
                Assert.Equal((40, 30), (image.Width, image.Height));

            var shapes = saved.Shapes.Where(p => p.Section == 1).ToDictionary(p => p.Type);
            Assert.Equal(new[] { "Freeform", "Line", "Polyline", "TextBox", "Group" }, saved.Shapes.Where(p => p.Section == 1).Select(p => p.Type));
            var wordLine = shapes["Line"];
            Assert.Equal(new[] { X(100), Y(50), X(300), Y(250) }, wordLine.Nodes.SelectMany(n => n.Coordinates));
            // Word packs (10, 20, 30) as red + green × 256 + blue × 65536 = 1971210, and the width
            // 2 is scaled by the ratio.
            Assert.Equal((30 * 65536 + 20 * 256 + 10, 2 * ratio, MsoArrowheadStyle.msoArrowheadTriangle, MsoArrowheadWidth.msoArrowheadWide),
                (wordLine.Line.ForeColor.RGB, wordLine.Line.Weight, wordLine.Line.EndArrowheadStyle, wordLine.Line.EndArrowheadWidth));

            // The freehand path was thinned: the point on the straight run is gone.
            var freeform = shapes["Freeform"];
            // Of (100, 100), (125, 100), (150, 100), (150, 150) and (150, 200), the two points on
            // straight runs go. That leaves Move, Line, curve, Line, which is four nodes.
            Assert.Equal(new[] { X(100), Y(100) }, freeform.Nodes[0].Coordinates);
            Assert.Equal(MsoSegmentType.msoSegmentCurve, freeform.Nodes[2].Segment);
            Assert.Equal(4, freeform.Nodes.Count);

            var polygon = shapes["Polyline"];
            // Closed: the outline ends where it starts.
            Assert.Equal(new[] { X(120), Y(60) }, polygon.Nodes.First().Coordinates);
            Assert.Equal(polygon.Nodes.First().Coordinates, polygon.Nodes.Last().Coordinates);
            // Broken maps to msoLineDash, and green 255 packs to 65280. Alpha 0.25 becomes
            // transparency 0.75, and Solid sets no pattern.
            Assert.Equal((MsoLineDashStyle.msoLineDash, 255 * 256, 0.75f, (MsoPatternType?)null), (polygon.Line.DashStyle, polygon.Fill.ForeColor.RGB, polygon.Fill.Transparency, polygon.Fill.Pattern));

            var box = shapes["TextBox"];
            Assert.Equal((X(200), Y(100), 80 * ratio, 20 * ratio), (box.Left, box.Top, box.Width, box.Height));
            var textRange = box.TextFrame.TextRange;
            // The serif font maps to ＭＳ 明朝, and 12 points are scaled by the ratio. Blue 255 packs
            // to 255 × 65536.
            Assert.Equal(("注記", "ＭＳ 明朝", 12 * ratio, (WdColor)(255 * 65536), WdParagraphAlignment.wdAlignParagraphLeft),
                (textRange.Text, textRange.Font.Name, textRange.Font.Size, textRange.Font.Color, textRange.Paragraphs.Alignment));

            // The group is kept as one Word group holding its two lines.
            Assert.Equal(new[] { "Line", "Line" }, shapes["Group"].GroupItems.Select(p => p.Type));

            // Page 2: the good line and the two legend lines ungrouped; nothing from the layer left out.
            Assert.Equal(new[] { "Line", "Line", "Line" }, saved.Shapes.Where(p => p.Section == 2).Select(p => p.Type));
            // The legend's members end at the bottom right of the editing area (10 × 5 points).
            var legend = saved.Shapes.Where(p => p.Section == 2).Take(2);
            var (width, height) = (a3.PageWidth - a3.LeftMargin - a3.RightMargin, a3.PageHeight - 120);
            // Each legend line is 10 wide and the lines are 5 apart. The pair is shifted so that
            // its bottom-right corner meets the bottom-right corner of the editing area.
            Assert.Equal(new[] { width - 10, height - 5, width, height - 5, width - 10, height, width, height }, legend.SelectMany(p => p.Nodes.SelectMany(n => n.Coordinates)));
        }
    }
}
