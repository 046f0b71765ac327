/*
 * Describes one report page: the source canvas, the IDs of the layers to export, the page number,
 * paper settings and an optional legend template.
 */
using System.Collections.Generic;
using System.Linq;
using Common.FieldBook;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Core.Report.Services;

namespace Core.Report.Models
{
    public class Page
    {
        public Page(Canvas canvas, IEnumerable<string> selectedLayerIds, int pageNo,
            PaperSize paperSize, PaperOrientation orientation, CopyPasteTemplate legendTemplate = null)
        {
            Canvas = canvas;
            ConvertLayerIds = selectedLayerIds;
            PageNo = pageNo;
            PaperSize = paperSize;
            Orientation = orientation;
            LegendTemplate = legendTemplate;
        }

        public Canvas Canvas { get; }

        /// <summary>帳票に書き出すべきレイヤーのID</summary>
        public IEnumerable<string> ConvertLayerIds { get; }

        public int PageNo { get; }
        
        public PaperSize PaperSize { get; }
        
        public PaperOrientation Orientation { get; }

        /// <summary>
        /// Unlike the other members this is a public mutable field, and it is null when no template
        /// was passed.
        /// </summary>
        public CopyPasteTemplate LegendTemplate;

        /// <summary>
        /// Re-evaluated on each access and kept in canvas layer order; layers whose Id is not in
        /// ConvertLayerIds are skipped.
        /// </summary>
        internal IEnumerable<Layer> TargetLayers => Canvas.Layers.Where(p => ConvertLayerIds.Contains(p.Id));

        /// <summary>
        /// Flattens the chosen layers' shapes and drops picture shapes, so only drawable shapes
        /// count as targets, including in ReportSource.TargetShapesCount.
        /// </summary>
        internal IEnumerable<IShape> TargetShapes => TargetLayers.SelectMany(p => p.Shapes).Where(p => p.ShapeType != ShapeType.PictureShape);
    }
}
