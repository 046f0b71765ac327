/*
 * Builds survey files from anonymous page, layer and domain objects with the SurveyFile helpers,
 * loads them through DataLoader, and checks the canvases, shapes and photos that come out. Other
 * tests call the decoders directly: path records shifted by a position, brace and bracket strings
 * flattened to numbers, pages ordered along their prevId chain, and draw properties read from JSON
 * by whichever key is set. Every expected value is worked out from the inputs, so changing an
 * input means changing the matching assertion.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.Utilities;
using DataLoader.Entities;
using DataLoader.Utilities;
using DataLoadException;
using Newtonsoft.Json;
using Xunit;
using static Common.Utilities.PathElement.PathType;
using static Tests.SurveyFile;

namespace Tests
{
    public class DataLoaderTests
    {
        /// <summary>
        /// A page links to the page before it through property.prevId. Its thumbnail id is "th"
        /// plus the page id, and the second pair of canvasSize gives the 800 × 600 size.
        /// </summary>
        private static object Page(string id, string prevId, string imageId, params object[] layers) => new
        {
            id,
            option = Json(new { canvasSize = new[] { new[] { 0f, 0f }, new[] { 800f, 600f } } }),
            drawingImageId = imageId,
            imageSize = new { x = 10, y = 20, width = 400, height = 300 },
            layers,
            property = new { id = "p" + id, thumbnailId = "th" + id, prevId },
        };

        /// <summary>
        /// Setting deletedAt marks the domain as deleted; the load test expects its shapes to be
        /// left out.
        /// </summary>
        private static object Domain(string id, object[] shapes, object photoLocation = null, string deletedAt = null) =>
            new { domainId = id, type = "issueDomain", deletedAt, photoLocationObject = photoLocation, drawingObjects = shapes };

        /// <summary>
        /// One photo location, number 3. Its only issue holds photo 12 from camera A and has no
        /// inspection, so the loaded issue's Inspection is null.
        /// </summary>
        private static readonly object Photos = new
        {
            number = 3,
            issues = new[]
            {
                new
                {
                    id = "issue1",
                    area = new { name = "1F", variant = "area" },
                    room = new { name = "101", variant = "room" },
                    part = new { name = "壁", variant = "part" },
                    damages = new[] { new { name = "ひび割れ", variant = "damage" } },
                    photoNumbers = new[] { new { id = "ph12", number = 12, cameraName = "A", kind = new { name = "全景", variant = "fullView" } } },
                },
            },
        };

        [Fact]
        public void LoadReadsTheDrawnPagesInChainOrder()
        {
            var line = Path(R("m1", 0, 0), R("a1", 30, 30));
            var layer = new
            {
                id = "L1", name = "図面", isActive = true, isHidden = false,
                domains = new[]
                {
                    Domain("d1", new[]
                    {
                        Shape("ca", "PenShape", new { caShapeObject = CaShape("ca", Path(R("m1", 0, 0), R("a1", 10, 0), R("m1", 0, 5), R("a1", 10, 5)), "{100, 200}") }),
                        Shape("tx", "TextShape", new { textShapeObject = Text("tx", "A", "{{10, 20}, {40, 8}}") }),
                        Shape("ll", "leaderLine", new { leaderLineObject = new { lineObject = CaShape("llLine", line, "{50, 60}"), textShapeObject = Text("llText", "B", "{{10, 20}, {40, 8}}") } }),
                        Shape("dm", "DimensionShape", new { caShapeObject = CaShape("dm", Path(R("m1", 0, 0), R("a1", 0, 10), R("a1", 50, 10), R("a1", 50, 0)), "{0, 0}", lineWidth: 1.5) }),
                        new { shapeId = "noVersion", type = "LineShape" },
                    }, Photos),
                    Domain("d2", new[] { Shape("gone", "LineShape", new { caShapeObject = CaShape("gone", line, "{0, 0}") }) }, deletedAt: "2024-01-01T00:00:00+09:00"),
                    Domain("d3", new[] { Shape("ph", "LineShape", new { caShapeObject = CaShape("ph", line, "{1, 1}") }) }, Photos),
                },
            };
            // Each blob ends with the id's length and last character, so the byte comparisons can
            // tell the blobs apart.
            var media = new[] { "imgA", "imgC", "thA", "thB", "thC" }.ToDictionary(id => id, id => new byte[] { 1, 2, (byte)id.Length, (byte)id[^1] });
            // The chain is A → B → C, although the array lists C before B. Page B has no drawing
            // image.
            var zip = Write(NewFolder(), new[] { Page("A", null, "imgA", layer), Page("C", "B", "imgC"), Page("B", "A", null) }, media);

            var canvases = new DataLoader.DataLoader().Load(zip);

            // B is left out. C stays even though it has no layers.
            Assert.Equal(new[] { "A", "C" }, canvases.Select(c => c.Id));
            var page = canvases[0];
            Assert.Equal(media["imgA"], page.DrawingImageData);
            Assert.Equal(media["thA"], page.Thumbnail);
            Assert.Equal((800f, 600f), (page.CanvasSize.Size.Width, page.CanvasSize.Size.Height));
            Assert.Equal(new Point(10, 20), page.ImageSize.Origin);
            // Domain d2 is deleted, so "gone" is missing. The single-move line in d3 is not
            // grouped and takes the index prefix "0:".
            var shapes = page.Layers.Single().Shapes;
            // A stored shape without a current version is left out.
            Assert.Equal(new[] { "ca", "tx", "ll", "dm", "0:ph" }, shapes.Select(s => s.Id));

            // Each move starts a shape of its own; the position is added to every point.
            var ca = ((GroupedShape)shapes[0]).Shapes.Cast<Shape>().ToList();
            Assert.Equal(new[] { "0:ca", "1:ca" }, ca.Select(s => s.Id));
            // The second move's points (0, 5) and (10, 5), plus the position (100, 200), give
            // (100, 205) and (110, 205).
            Assert.Equal(new[] { new Point(100, 205), new Point(110, 205) }, ca[1].PathElements.Select(e => e.Points[0]));
            Assert.All(ca, s => Assert.Equal(ShapeType.PenShape, s.ShapeType));
            Assert.Equal(LineDashPattern.None, ca[0].DrawProperty.LineDashPattern);

            var text = (TextShape)shapes[1];
            Assert.Equal(("A", new Point(-30, -24)), (text.Text, text.Origin));

            // The leader line: a white outline behind the arrow, grouped, and its text moved to the arrow.
            var leader = ((GroupedShape)shapes[2]).Shapes.ToList();
            var arrow = ((GroupedShape)leader[0]).Shapes.Cast<Shape>().ToList();
            Assert.Equal((255, 10f), (arrow[0].DrawProperty.StrokeColor.Green, arrow[0].DrawProperty.LineWidth));
            Assert.Equal((ArrowHeadStyle.Open, ArrowHeadWidth.Wide), (arrow[1].DrawProperty.EndArrowheadStyle, arrow[1].DrawProperty.EndArrowheadWidth));
            Assert.Equal(ShapeType.leaderLine, arrow[1].ShapeType);
            // Both parts of the arrow carry photo 12 from the domain's photo location.
            Assert.All(arrow, s => Assert.Equal(12, s.Photos.Single().PhotoNumber));
            // The leader text has the same bounds as the plain text. Its origin (-30, -24) is
            // moved by the line's position (50, 60) to (20, 36).
            Assert.Equal(new Point(20, 36), ((TextShape)leader[1]).Origin);

            // The dimension line and a filled circle of radius 2 × line width at each joint.
            var dimension = ((GroupedShape)shapes[3]).Shapes.Cast<Shape>().ToList();
            // The path (0, 0) → (0, 10) → (50, 10) → (50, 0) has joints at (0, 10) and (50, 10). A
            // line width of 1.5 gives a radius of 3.
            Assert.Equal(new[] { ShapeType.DimensionShape, ShapeType.CircleShape, ShapeType.CircleShape }, dimension.Select(s => s.ShapeType));
            // The first circle's bounds start at (0 − 3, 10 − 3).
            Assert.Equal(new Point(-3, 7), dimension[1].Origin);
            // The second circle's path starts at its centre (50, 10), plus the radius on x.
            Assert.Equal(new Point(53, 10), dimension[2].PathElements[0].Points[0]);
            Assert.Equal(FillMode.FillPattern.Solid, dimension[2].DrawProperty.FillMode.Pattern);

            var photo = ((Shape)shapes[4]).Photos.Single();
            // PhotoLocationNumber 3 comes from the location's number, not from the photo's own
            // number.
            Assert.Equal((12, "A", 3, "1F", PhotoKindEnum.fullView), (photo.PhotoNumber, photo.CameraName, photo.PhotoLocationNumber, photo.Issue.Area.Value, photo.Kind.Kind));
            Assert.Equal("ひび割れ", photo.Issue.Damages.Single().Value);
            Assert.Null(photo.Issue.Inspection);
        }

        [Theory]
        [InlineData("")]
        [InlineData("survey.txt")]
        public void LoadRefusesAPathThatIsNoSurveyFile(string path)
        {
            // An empty path and a path with another extension must both be refused with
            // InvalidFilePathException.
            Assert.Throws<InvalidFilePathException>(() => new DataLoader.DataLoader().Load(path));
        }

        [Fact]
        public void PathRecordsDecodeByTag()
        {
            var bytes = Path(R("m1", 1, 2), R("a1", 3, 4), R("a2", 5, 6, 7, 8), R("a3", 1, 1, 2, 2, 3, 3), R("c1"), R("zz"));

            // The offset (10, 0) is added to each decoded point.
            var elements = PathElementsDecoder.Decode(bytes, new Point(10, 0));

            // c1 closes the path, and the unknown tag zz also decodes to Complete.
            Assert.Equal(new[] { Move, Line, QuadraticCurve, BezierCurve, Complete, Complete }, elements.Select(e => e.Type));
            // a2 holds 5, 6, 7, 8, which are the points (5, 6) and (7, 8) shifted by (10, 0).
            Assert.Equal(new[] { new Point(15, 6), new Point(17, 8) }, elements[2].Points);
            Assert.Equal(3, elements[3].Points.Length);
            Assert.Empty(elements[5].Points);
        }

        [Fact]
        public void BraceStringsFlattenToNumbers()
        {
            // The numbers have a decimal point whatever the machine's culture.
            var culture = CultureInfo.CurrentCulture;
            // German culture writes decimals with a comma, so parsing with the current culture
            // would misread 1.5.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(new[] { 1.5, -2, 3, 4 }, NSDecoder.DecodeBounds("{{1.5, -2}, {3, 4}}"));
                Assert.Equal(new double[] { 1, 0, 0, 1, 5, 6 }, NSDecoder.DecodeTransform("[1, 0, 0, 1, 5, 6]"));
            }
            finally
            {
                // The culture is restored in finally, so a failing assertion does not leave the
                // thread's culture changed for later tests.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void APageBehindABrokenLinkIsDropped()
        {
            CanvasObject Canvas(string id, string prev) => new CanvasObject { Id = id, Property = new CanvasPropertyObject { PrevId = prev } };
            // X points to a page that does not exist, and N has no Property at all.
            var pages = new[] { Canvas("C", "B"), Canvas("X", "missing"), Canvas("B", "A"), Canvas("A", null), new CanvasObject { Id = "N" } };

            // X is dropped, while N, which has no property, is kept after the chain.
            Assert.Equal(new[] { "A", "B", "C", "N" }, DataLoader.CanvasObjectsExtension.Sort(pages).Select(p => p.Id));
        }

        [Theory]
        [InlineData("{\"none\":{}}", "{\"none\":\"\"}", FillMode.FillPattern.None, LineDashPattern.None)]
        [InlineData("{\"fill\":{\"color\":{\"red\":1,\"alpha\":0.5}}}", "{\"dotted\":\"\"}", FillMode.FillPattern.Solid, LineDashPattern.Dotted)]
        [InlineData("{\"shade\":{\"color\":{\"red\":1},\"lineWidth\":3}}", "{\"broken\":\"\"}", FillMode.FillPattern.InwardDiagonal, LineDashPattern.Broken)]
        [InlineData("{\"reverseShade\":{\"color\":{\"red\":1},\"lineWidth\":3}}", "{\"dashedDotted\":\"\"}", FillMode.FillPattern.HorizontalStripe, LineDashPattern.DashDotted)]
        public void DrawPropertyJsonTakesItsSetKey(string fill, string dash, FillMode.FillPattern pattern, LineDashPattern dashPattern)
        {
            // Red 0.5 of the stroke is expected as byte 127, since 0.5 × 255 = 127.5. Red 1 in a
            // fill colour becomes 255.
            var json = $"{{\"strokeColor\":{{\"red\":0.5,\"alpha\":1}},\"lineCap\":\"Square\",\"lineWidth\":2,\"fillMode\":{fill},\"lineDashPattern\":{dash}}}";

            var property = JsonConvert.DeserializeObject<DataLoader.Entities.Json.DrawProperty>(json).ToCommonDrawProperty();

            Assert.Equal((pattern, dashPattern, ShapeLineCap.Square, (byte)127), (property.FillMode.Pattern, property.LineDashPattern, property.LineCap, property.StrokeColor.Red));
            Assert.Equal(pattern == FillMode.FillPattern.None ? null : (byte?)255, property.FillMode.FillColor?.Red);
            // The comparison relies on InwardDiagonal and HorizontalStripe coming after None and
            // Solid in the enum. Only the two shade keys carry lineWidth 3.
            Assert.Equal(pattern >= FillMode.FillPattern.InwardDiagonal ? 3f : 0f, property.FillMode.LineWidth);
        }

        [Fact]
        public void DrawPropertyJsonWithoutASetKeyIsRefused()
        {
            // fillMode is an empty object, so no key names a pattern.
            var json = "{\"strokeColor\":{},\"lineCap\":\"round\",\"fillMode\":{},\"lineDashPattern\":{\"none\":\"\"}}";

            Assert.Throws<ArgumentException>(() => JsonConvert.DeserializeObject<DataLoader.Entities.Json.DrawProperty>(json).ToCommonDrawProperty());
        }
    }
}
