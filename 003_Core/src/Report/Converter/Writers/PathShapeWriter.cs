/*
 * Turns a field-book path shape into a Word drawing shape on the given document. Write checks the
 * input type and thins pen strokes. AddShape then builds the geometry, after which the outline is
 * styled and, for closed areas, the fill. Every coordinate and line width passes through the
 * shared WordCoordinateService, so geometry and stroke weight are scaled by the same ratio.
 * Failures surface as PathShapeConvertException rather than as a null result.
 */
using System;
using System.Linq;
using Common.Extensions;
using Common.FieldBook.Shapes;
using Common.FieldBook.Shapes.Enums;
using Common.FieldBook.Shapes.Properties;
using Common.Utilities;
using Core.Report.Extensions;
using Core.Report.Extensions.Vba;
using Core.Report.Services;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi;
using Shape = NetOffice.WordApi.Shape;

namespace Core.Report.Converter.Writers
{
    internal class PathShapeWriter : IShapeWriter
    {
        private readonly Document document;
        private WordCoordinateService coordinateService;

        public PathShapeWriter(Document document, WordCoordinateService coordinateService)
        {
            this.document = document;
            this.coordinateService = coordinateService;
        }

        public Shape Write(IShape iShape)
        {
            // Only the concrete Shape type carries the path, type and draw properties used below,
            // so any other IShape stops the conversion here.
            if (!(iShape is Common.FieldBook.Shapes.Shape shape)) throw new PathShapeConvertException("iShapeがShape型ではありませんでした。");

            // 手書きの線は要素を間引く
            if (shape.ShapeType == ShapeType.PenShape)
                shape.ReducePathElements(0.1);

            var wordShape = AddShape(shape);
            if (wordShape == null) throw new PathShapeConvertException("shapeの追加に失敗しました。");

            // Outline styling applies to every shape, but fill is applied only when HasArea is
            // set, so open paths get no fill changes.
            ApplyDrawProperty(wordShape, shape.DrawProperty);
            if (shape.HasArea)
                ApplyFillProperty(wordShape, shape.DrawProperty);

            return wordShape;
        }

        private Shape AddShape(Common.FieldBook.Shapes.Shape shape)
        {
            // Line shapes always become a two-point Word line and angle-limited lines become a
            // polyline. Every other type becomes a straight line when IsStraightLine holds, and a
            // freeform otherwise.
            switch (shape.ShapeType)
            {
                case ShapeType.LineShape:
                    return AddLineShape(shape);
                case ShapeType.AngleLimitedLineShape:
                    // Path elements are mapped into Word coordinates first, then flattened into
                    // the N×2 point array that AddPolyline takes.
                    var arrayOfPoints = shape.PathElements
                        .Select(p => coordinateService.Convert(p))
                        .ToSafeArrayOfPoints();
                    return document.Shapes.AddPolyline(arrayOfPoints);
            }

            if (shape.IsStraightLine)
                return AddLineShape(shape);

            var elements = shape.PathElements.Select(p => coordinateService.Convert(p));
            return document.Shapes.AddFreeform(elements, true, null);
        }

        private Shape AddLineShape(Common.FieldBook.Shapes.Shape shape)
        {
            // Only the first and last points are used, so intermediate points are dropped; e.g. a
            // path through (0,0), (5,3), (10,0) becomes a line from (0,0) to (10,0) before
            // scaling.
            var points = shape.PathElements.Points(true);
            var startPoint = coordinateService.Convert(points.First());
            var endPoint = coordinateService.Convert(points.Last());
            return document.Shapes.AddLine(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y);
        }

        private void ApplyDrawProperty(Shape wordShape, IShapeDrawProperty drawProperty)
        {
            wordShape.Line.ForeColor.RGB = drawProperty.StrokeColor.ToVbaColor();
            // Alpha is opacity and Word stores transparency, so the value is inverted: Alpha 1
            // gives Transparency 0.
            wordShape.Line.Transparency = 1 - drawProperty.StrokeColor.Alpha;
            wordShape.Line.DashStyle = drawProperty.LineDashPattern.ToVbaLineDashStyle();
            // Scaled by the same Ratio as the geometry, so a stroke of 2 units on a canvas drawn
            // at ratio 0.5 becomes 1 unit wide.
            wordShape.Line.Weight = coordinateService.ConvertLineWidth(drawProperty.LineWidth);

            var endStyle = drawProperty.EndArrowheadStyle.ToVbaStyle();
            // A None style leaves the end arrowhead and its width untouched; unlisted source
            // styles also map to None, so they are skipped too.
            if (endStyle != MsoArrowheadStyle.msoArrowheadNone)
            {
                wordShape.Line.EndArrowheadStyle = endStyle;
                wordShape.Line.EndArrowheadWidth = drawProperty.EndArrowheadWidth.ToVbaWidth();
            }
        }

        private static void ApplyFillProperty(Shape wordShape, IShapeDrawProperty drawProperty)
        {
            // Null means no pattern (None, Solid or an unlisted mode), so only patterned modes
            // call Patterned; the colour below is set in either case.
            var fillPattern = drawProperty.FillMode.ToVbaFillPattern();
            if (fillPattern != null) wordShape.Fill.Patterned(fillPattern.GetValueOrDefault());

            // Without a fill colour the fill is hidden entirely, even if a pattern was applied
            // above.
            if (drawProperty.FillMode.FillColor != null)
            {
                wordShape.Fill.ForeColor.RGB = drawProperty.FillMode.FillColor.ToVbaColor();
                wordShape.Fill.Transparency = 1 - drawProperty.FillMode.Alpha;
            }
            else
            {
                wordShape.Fill.Visible = MsoTriState.msoFalse;
            }
        }
    }
}
