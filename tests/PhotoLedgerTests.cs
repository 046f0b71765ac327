/*
 * Builds photos and camera folders of encoded images and fills the full-view photo ledger from
 * them. It then checks matching, ordering, table layout, picture scaling, and the template's state
 * after a failure. Two smaller tests check which ledger a photo belongs to and how its comment and
 * title are put together. The Word results are read back through NetOffice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Common.FieldBook.Issues;
using Common.Utilities;
using Core.PhotoLedger;
using Core.PhotoLedger.Extensions;
using Core.Shared;
using Core.Shared.Extensions;
using Xunit;
using static Tests.ReportTests;
using Word = NetOffice.WordApi;

namespace Tests
{
    public class PhotoLedgerTests
    {
        private static ClassifiableValue V(string value) => new ClassifiableValue("c", value);

        /// <summary>
        /// The id is "location-number". A null inspection gives an issue without one, and kind
        /// defaults to "current".
        /// </summary>
        private static Photo MakePhoto(int location, int number, string camera, string inspection = null, string kind = "current", params string[] damages) =>
            new Photo($"{location}-{number}", number, camera,
                new Issue("i", location, inspection == null ? null : V(inspection), V("1F"), V("101"), V("壁"), damages.Select(V).ToList()),
                new ClassifiableValue(kind, kind));

        /// <summary>
        /// Writes each image as JPEG data into a fresh folder under the given file name.
        /// </summary>
        private static string Folder(params (string Name, int Width, int Height)[] images)
        {
            var folder = SurveyFile.NewFolder();
            foreach (var (name, width, height) in images)
                File.WriteAllBytes(Path.Combine(folder, name), Png(width, height, ImageFormat.Jpeg));
            return folder;
        }

        [Fact]
        public void ConvertFillsOneTitledCommentedPictureBlockPerMatchedPhoto()
        {
            var photos = new[]
            {
                MakePhoto(2, 12, "A", damages: "ひび割れ"),
                MakePhoto(1, 30, "B"),
                MakePhoto(1, 5, "A", "損傷", "fullView"),
                MakePhoto(1, 7, "A", "損傷"),
                MakePhoto(2, 99, "A"),
                MakePhoto(2, 13, "A"),
            };
            var cameraA = Folder(("IMG_0012.jpg", 1100, 400), ("IMG_0013.jpg", 1100, 800), ("IMG_0005.jpg", 100, 80), ("IMG_0007.jpg", 10, 10));
            var cameras = new[] { new PhotoLedgerSource.Camera("A", cameraA), new PhotoLedgerSource.Camera("B", Folder(("IMG_0030.jpg", 20, 20))) };
            var source = new PhotoLedgerSource();

            var notFound = source.SetPhotos(cameras, photos, PhotoLedgerType.FullViewLedgerType);

            // Camera A's folder has no file for photo 99.
            Assert.Equal(new[] { 99 }, notFound.Select(p => p.PhotoNumber));
            // Photo 7's inspection names another ledger, so it is not listed, although its file
            // exists. Photo 5 stays because its kind is fullView. Location 1 comes before location
            // 2.
            Assert.Equal(new[] { 5, 30, 12, 13 }, source.Photos.Select(p => p.PhotoNumber));

            var wordPath = CopyTemplate("写真台帳.doc", SurveyFile.NewFolder());
            var progress = new Progress();
            var result = new PhotoLedgerConverter(new PhotoImageService(), new Option { imageDpi = 144 }).Convert(wordPath, source, progress);

            Assert.Equal(ConversionResult.ResultClass.Success, result.Result);
            // There is one progress step per listed photo.
            Assert.Equal((4, 4), (progress.Total, progress.Done));
            var table = new Word.Application().Documents.Open(wordPath).Sections[1].Range.Tables[1];
            // Each photo takes two rows. Its title is in rows 1, 3, 5 or 7 with the picture beside
            // it, and its comment is in the row below.
            Assert.Equal(8, table.Rows.Count);
            // The titles are numbered in ledger order with two digits.
            Assert.Equal(new[] { "全景-01", "全景-02", "全景-03", "全景-04" }, new[] { 1, 3, 5, 7 }.Select(r => table.Cell(r, 1).Range.Text));
            // Row 6 belongs to photo 12, the only photo with a damage. Area and room are joined by
            // a full-width space, then blank lines come before the part and before the damage.
            Assert.Equal($"1F　101{Environment.NewLine}{Environment.NewLine}壁{Environment.NewLine}{Environment.NewLine}ひび割れ", table.Cell(6, 1).Range.Text);

            // The picture cell is 275 × 200 points, 550 × 400 pixels at 144 dpi: the large photo is
            // scaled into it with its aspect kept (also when it fills the cell exactly), the small
            // one is inserted as it is.
            (int, int) Picture(int row)
            {
                using var image = Image.FromStream(new MemoryStream(table.Cell(row, 2).Range.InlineShapes[1].Data));
                return (image.Width, image.Height);
            }
            // 1100 × 400 scales by min(550 / 1100, 400 / 400) = 0.5, and 1100 × 800 scales by
            // min(0.5, 400 / 800) = 0.5.
            Assert.Equal(new[] { (100, 80), (20, 20), (550, 200), (550, 400) }, new[] { 1, 3, 5, 7 }.Select(Picture));

            // A photo file gone missing fails the ledger and leaves the copied template as it was.
            File.Delete(Path.Combine(cameraA, "IMG_0005.jpg"));
            var failedPath = CopyTemplate("写真台帳.doc", SurveyFile.NewFolder());
            // The bytes are read before the call, so the comparison is against the copy as it was
            // made.
            var template = File.ReadAllBytes(failedPath);
            Assert.Throws<FileNotFoundException>(() => new PhotoLedgerConverter(new PhotoImageService(), new Option { imageDpi = 144 }).Convert(failedPath, source));
            Assert.Equal(template, File.ReadAllBytes(failedPath));
        }

        [Fact]
        public void APhotoGoesToTheFullViewLedgerUnlessItsInspectionNamesAnother()
        {
            var photos = new[] { MakePhoto(1, 1, "A", "損傷"), MakePhoto(1, 2, "A", "点検"), MakePhoto(1, 3, "A"), MakePhoto(1, 4, "A", "損傷", "fullView") };

            // Photo 4 has the inspection 損傷 but its kind is fullView, which puts it in the
            // full-view ledger.
            Assert.Equal(new[] { "損傷", "点検", "全景", "全景" }, photos.Select(p => p.PhotoLedgerType().Name));
            // The full-view ledger comes first (3, 4), then 損傷 (1), then 点検 (2).
            Assert.Equal(new[] { 3, 4, 1, 2 }, photos.OrderByLedgerType().Select(p => p.PhotoNumber));
        }

        [Fact]
        public void CommentsLeaveOutBlankPartsAndTitlesNumberTheLedger()
        {
            var photo = new Photo("p", 1, "A", new Issue("i", 1, V("損傷"), null, V("101"), null, new[] { V("ひび割れ"), V(""), V("剥離") }), null) { SequenceNumber = 123 };

            // Area and part are null and one damage is blank. Only the room and the two other
            // damages remain, and the damages are joined by single line breaks.
            Assert.Equal($"101{Environment.NewLine}{Environment.NewLine}ひび割れ{Environment.NewLine}剥離", photo.MakeComment());
            // The title is the ledger name, a dash, and SequenceNumber.
            Assert.Equal("損傷-123", photo.MakePhotoTitle());
            // A photo with no issue gives an empty comment.
            Assert.Equal(string.Empty, new Photo("q", 1, "A", null, null).MakeComment());
        }
    }
}
