/*
 * Realm-mapped classes for stored canvases, canvas properties, current shapes and areas; MapTo
 * binds each property to its stored field name. CanvasObject.ToCanvas builds a Canvas from a
 * record: it reads the canvas size from the JSON bytes in Option and fetches the drawing and
 * thumbnail images through the supplied callback. It also converts each layer, passing the domain
 * filter on to it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Realms;
using Common.FieldBook;
using Common.Utilities;
using DataLoader.Entities.Domain;
using DataLoader.Extensions;
using Json = DataLoader.Entities.Json;

namespace DataLoader.Entities
{
    public class CanvasObject: RealmObject
    {
        [MapTo("id")]
        public string Id { get; set; }
        [MapTo("option")]
        public byte[] Option { get; set; }
        [MapTo("drawingImageId")]
        public string DrawingImageId { get; set; }
        [MapTo("imageSize")]
        public Rect ImageSize { get; set; }
        /// <summary>
        /// Realm list properties are get-only; Realm supplies the list.
        /// </summary>
        [MapTo("layers")]
        public IList<LayerObject> Layers { get; }
        [MapTo("property")]
        public CanvasPropertyObject Property { get; set; }

        /// <summary>
        /// Property must be set, since its ThumbnailId is read, and the fetch callback is called
        /// with both image ids. The canvas size is a pair of pairs, flattened in order into the
        /// Rectangle arguments: [[0,0],[1024,768]] gives Rectangle(0, 0, 1024, 768).
        /// </summary>
        public Canvas ToCanvas(Func<DomainObject, bool> filterDomains, Func<string, byte[]> fetchImageById)
        {
            var canvasSize = Option.JsonDeserialize<Json.Option>().CanvasSize;
            var canvasRect = new Rectangle(
                canvasSize[0][0],
                canvasSize[0][1],
                canvasSize[1][0],
                canvasSize[1][1]
            );

            var drawingImage = fetchImageById(DrawingImageId);
            var thumbnailImage = fetchImageById(Property.ThumbnailId);

            var layers = Layers.Select(layer => layer.ToLayer(filterDomains)).ToList();

            return new Canvas(Id, canvasRect, drawingImage, ImageSize.ToRectangle(), layers, thumbnailImage);
        }
    }

    public class CanvasPropertyObject: RealmObject
    {
        [MapTo("id")]
        public string Id { get; set; }
        [MapTo("scale")]
        public float Scale { get; set; }
        [MapTo("offsetX")]
        public float OffsetX { get; set; }
        [MapTo("offsetY")]
        public float OffsetY { get; set; }
        [MapTo("thumbnailId")]
        public string ThumbnailId { get; set; }
        /// <summary>
        /// Holds the Id of the preceding canvas; the loader's Sort follows it to order canvases,
        /// with null marking the first.
        /// </summary>
        [MapTo("prevId")]
        public string PrevId { get; set; }
    }

    public class CurrentShapeObject: RealmObject
    {
        [MapTo("shapeId")]
        public string ShapeId { get; set; }
        [MapTo("versionId")]
        public string VersionId { get; set; }
        [MapTo("shape")]
        public ShapeVersionObject Shape { get; set; }
    }

    public class AreaObject: RealmObject, IGeneralIssue
    {
        [MapTo("id")]
        public string Id { get; set; }
        [MapTo("versionId")]
        public string VersionId { get; set; }
        [MapTo("name")]
        public string Name { get; set; }
        [MapTo("variant")]
        public string Variant { get; set; }
    }
}
