/*
 * Checks the rules the Word report applies below the page level. These are coordinate mapping and
 * font size limits, the point arrays built for polylines, and the mapping of fill, dash, arrowhead
 * and alignment styles to Word's enums. It also checks ungrouping and how page results combine
 * into one conversion result.
 */
using System;
using System.Linq;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;
using Core.Report.Extensions;
using Core.Report.Extensions.Vba;
using Core.Report.Services;
using Core.Shared;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi.Enums;
using Xunit;
using static Common.Utilities.PathElement.PathType;
using static Tests.CommonTests;
using Enums = Common.FieldBook.Shapes.Enums;

namespace Tests
{
    public class ReportRuleTests
    {
        [Fact]
        public void CoordinatesMapWithOneRatioAndFontSizesStayInWordsRange()
        {
            var service = new WordCoordinateService(new Rectangle(10, 20, 200, 100), new Rectangle(50, 0, 1000, 400));

            // min(200 / 1000, 100 / 400) = min(0.2, 0.25) keeps the aspect ratio.
            Assert.Equal(0.2f, service.Ratio);
            // (550 − 50) × 0.2 + 10 = 110, and (200 − 0) × 0.2 + 20 = 60.
            Assert.Equal(new Point(110, 60), service.Convert(new Point(550, 200)));
            Assert.Equal(new[] { new Point(10, 20), new Point(20, 40) }, service.Convert(E(BezierCurve, (50, 0), (100, 100))).Points);
            // Font sizes scale by 0.2 and are clamped, so 0.2 rises to 1 and 2000 falls to 1638.
            Assert.Equal((1f, 2f, 1638f), (service.ConvertToWordFontSize(1), service.ConvertToWordFontSize(10), service.ConvertToWordFontSize(10000)));
        }

        [Fact]
        public void PolylineArraysHoldThreeEntriesAVertexAndCurvesTheirControls()
        {
            // The array starts with the first vertex, and each segment then adds two controls and
            // its vertex. A line repeats the previous vertex as both controls, and a quadratic
            // repeats its one control. A Bézier uses its two controls, which are stored after its
            // end point, and Complete goes back to the start.
            var closed = new[] { E(Move, (0, 0)), E(Line, (1, 0)), E(QuadraticCurve, (2, 2), (2, 0)), E(BezierCurve, (3, 3), (4, 4), (5, 5)), E(Complete) }.ToSafeArrayOfPoints();
            var open = new[] { E(Move, (0, 0)), E(Line, (1, 0)) }.ToSafeArrayOfPoints();

            float[] Xs(float[,] array) => Enumerable.Range(0, array.GetLength(0)).Select(i => array[i, 0]).ToArray();
            // Only column 0 is read. The closed path has 1 + 4 × 3 = 13 entries.
            Assert.Equal(new float[] { 0, 0, 0, 1, 2, 2, 2, 4, 5, 3, 3, 3, 0 }, Xs(closed));
            // An open path ends on its last vertex once more.
            Assert.Equal(new float[] { 0, 0, 0, 1, 1, 1, 1 }, Xs(open));
        }

        [Fact]
        public void StylesMapToWordsStyles()
        {
            // Solid has no pattern, so the fill stays plain.
            Assert.Null(new Enums.FillMode { Pattern = Enums.FillMode.FillPattern.Solid }.ToVbaFillPattern());
            Assert.Equal((MsoPatternType.msoPatternWideUpwardDiagonal, MsoPatternType.msoPatternHorizontal),
                (new Enums.FillMode { Pattern = Enums.FillMode.FillPattern.InwardDiagonal }.ToVbaFillPattern(), new Enums.FillMode { Pattern = Enums.FillMode.FillPattern.HorizontalStripe }.ToVbaFillPattern()));
            Assert.Equal(new[] { MsoLineDashStyle.msoLineSolid, MsoLineDashStyle.msoLineSquareDot, MsoLineDashStyle.msoLineDash, MsoLineDashStyle.msoLineDashDot },
                Enum.GetValues<Enums.LineDashPattern>().Select(p => p.ToVbaLineDashStyle()));
            Assert.Equal((MsoArrowheadStyle.msoArrowheadNone, MsoArrowheadStyle.msoArrowheadOpen), (Enums.ArrowHeadStyle.None.ToVbaStyle(), Enums.ArrowHeadStyle.Open.ToVbaStyle()));
            Assert.Equal((MsoArrowheadWidth.msoArrowheadNarrow, MsoArrowheadWidth.msoArrowheadWide), (Enums.ArrowHeadWidth.Narrow.ToVbaWidth(), Enums.ArrowHeadWidth.Wide.ToVbaWidth()));
            // natural falls back to left.
            Assert.Equal(new[] { WdParagraphAlignment.wdAlignParagraphLeft, WdParagraphAlignment.wdAlignParagraphCenter, WdParagraphAlignment.wdAlignParagraphRight, WdParagraphAlignment.wdAlignParagraphJustify, WdParagraphAlignment.wdAlignParagraphLeft },
                new[] { TextAlignment.left, TextAlignment.center, TextAlignment.right, TextAlignment.justified, TextAlignment.natural }.Select(p => p.ToWdParagraphAlignment()));
        }

        [Fact]
        public void UnGroupUngroupsWhenCalled()
        {
            var document = new NetOffice.WordApi.Application().Documents.Open(ReportTests.CopyTemplate("sample.doc", SurveyFile.NewFolder()));
            document.Shapes.AddLine(0, 0, 10, 0);
            document.Shapes.AddLine(0, 5, 10, 5);
            var group = document.Shapes.Range(new object[] { "Line 1", "Line 2" }).Group();

            document.UnGroup(group);

            // After UnGroup the document holds the two lines instead of the group.
            Assert.Equal(new[] { "Line", "Line" }, document.Shapes.Select(p => p.Type));
        }

        [Fact]
        public void OneFailingPageMakesTheResultAnErrorWithItsMessages()
        {
            // The exception is thrown so that it carries a stack trace; the same instance is then
            // added twice.
            Exception Thrown() { try { throw new InvalidOperationException("x"); } catch (Exception ex) { return ex; } }
            var failed = new PageConversionResult();
            failed.AddMessage("種別:直線");
            var same = Thrown();
            failed.AddException(same);
            failed.AddException(same);
            var result = new ConversionResult();
            result.AddPageConversionResult(new PageConversionResult());
            // An empty page result counts as success.
            Assert.Equal(ConversionResult.ResultClass.Success, result.Result);

            result.AddPageConversionResult(failed);

            Assert.Equal((ConversionResult.ResultClass.Error, "種別:直線"), (result.Result, result.Message));
            // The duplicate instance is counted once.
            Assert.Single(result.EachExceptions);
        }
    }
}
