/*
 * Turns stored canvas records into Canvas values and skips records without a drawing image id.
 * Each record converts itself through ToCanvas, which is handed two callbacks: FilterDomain, to
 * drop domain objects, and FetchImageById, which loads image bytes from the media directory given
 * to the constructor.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Common.FieldBook;
using DataLoader.Entities;
using DataLoader.Entities.Domain;

namespace DataLoader
{
    public class DataConverter
    {
        private string _mediaDirPath;

        public DataConverter(string mediaDirPath)
        {
            _mediaDirPath = mediaDirPath;
        }

        public Canvas[] Convert(IEnumerable<CanvasObject> canvasObjects)
        {
            return canvasObjects
                .Where(canvas => canvas.DrawingImageId != null)
                .Select(canvasObject => canvasObject.ToCanvas(FilterDomain, FetchImageById))
                .ToArray();
        }

        private bool FilterDomain(DomainObject domainObject)
        {
            // A domain object is dropped once it has a deletion time or its type is
            // "pictureDomain".
            return !domainObject.DeletedAt.HasValue && domainObject.Type != "pictureDomain";
        }

        private byte[] FetchImageById(string imageId)
        {
            if (_mediaDirPath == null) throw new ArgumentNullException("画像ディレクトリが指定されていません");

            // Matches any file whose name ends with the id just before an extension, and reads the
            // first match.
            var mediaFilePaths = Directory.GetFiles(_mediaDirPath, $"*{imageId}.*");
            if (mediaFilePaths.Length == 0) throw new FileNotFoundException($"{imageId}の画像ファイルが{_mediaDirPath}に存在しません");

            var image = File.ReadAllBytes(mediaFilePaths[0]);
            // An empty file yields null rather than an empty array.
            return image.Length > 0 ? image : null;
        }
    }
}
