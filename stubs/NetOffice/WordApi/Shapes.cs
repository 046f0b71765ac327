// Plain stand-in for Word's floating shapes (Word can't run here): lines, polylines, freeforms,
// text boxes and groups, each anchored in the section of the cursor, with what is set on them.
using System;
using System.Collections.Generic;
using System.Linq;
using NetOffice.OfficeApi.Enums;
using Newtonsoft.Json;

namespace NetOffice.WordApi
{
    public class Shapes : Items<Shape>
    {
        internal Document Document;

        public Shape this[string name] => this.First(p => p.Name == name);

        public Shape AddLine(float beginX, float beginY, float endX, float endY) =>
            Add(Shape.Through("Line", new[] { Node.Line(beginX, beginY), Node.Line(endX, endY) }));

        public Shape AddPolyline(float[,] safeArrayOfPoints) =>
            Add(Shape.Through("Polyline", Enumerable.Range(0, safeArrayOfPoints.GetLength(0)).Select(i => Node.Line(safeArrayOfPoints[i, 0], safeArrayOfPoints[i, 1]))));

        /// <summary>
        /// The orientation argument is ignored, so the text box carries no text direction, unlike
        /// Word, which sets it from this argument.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation orientation, float left, float top, float width, float height) =>
            Add(new Shape { Type = "TextBox", Left = left, Top = top, Width = width, Height = height, TextFrame = new TextFrame() });

        public FreeformBuilder BuildFreeform(MsoEditingType editingType, float x1, float y1) => new FreeformBuilder(this, editingType, x1, y1);

        /// <summary>
        /// Each entry is cast to a name string, so a numeric index throws here, unlike Word, whose
        /// Shapes.Range also takes indexes.
        /// </summary>
        public ShapeRange Range(object[] names) => new ShapeRange(Document, names.Select(p => this[(string)p]));

        /// <summary>Adds a shape under a new name, in the given section or the cursor's.</summary>
        internal Shape Add(Shape shape, int? section = null)
        {
            shape.Section = section ?? Document.CursorSection;
            shape.Name = $"{shape.Type} {++Document.ShapeCount}";
            shape.Attach(Document);
            base.Add(shape);
            return shape;
        }

        internal void Attach(Document document)
        {
            Document = document;
            ForEach(p => p.Attach(document));
        }
    }

    public class Shape
    {
        internal Document Document;

        public string Type { get; set; }
        public string Name { get; set; }
        public int Section { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public float Rotation { get; set; }
        public List<Node> Nodes { get; set; }
        public LineFormat Line { get; set; } = new LineFormat();
        public FillFormat Fill { get; set; } = new FillFormat();
        public TextFrame TextFrame { get; set; }
        public List<Shape> GroupItems { get; set; }

        /// <summary>A shape through the nodes, its box around their points.</summary>
        internal static Shape Through(string type, IEnumerable<Node> nodes)
        {
            var list = nodes.ToList();
            var xs = list.SelectMany(p => p.Coordinates.Where((c, i) => i % 2 == 0)).ToList();
            var ys = list.SelectMany(p => p.Coordinates.Where((c, i) => i % 2 == 1)).ToList();
            return new Shape { Type = type, Nodes = list, Left = xs.Min(), Top = ys.Min(), Width = xs.Max() - xs.Min(), Height = ys.Max() - ys.Min() };
        }

        internal void Attach(Document document)
        {
            Document = document;
            GroupItems?.ForEach(p => p.Attach(document));
        }

        public void Select() => Document.Application.Selection.Select(Document, new List<Shape> { this });

        /// <summary>Puts the members of a group back in its place, moved as far as the group was.</summary>
        public ShapeRange Ungroup()
        {
            if (GroupItems == null) throw new InvalidOperationException($"{Name} is not a group.");
            Document.Shapes.Remove(this);
            // Members are only moved: they are neither scaled to a resized group nor turned by its
            // Rotation, unlike Word, which keeps their look when a group is ungrouped.
            var (dx, dy) = (Left - GroupItems.Min(p => p.Left), Top - GroupItems.Min(p => p.Top));
            foreach (var item in GroupItems)
            {
                item.Section = Section;
                item.Left += dx;
                item.Top += dy;
                item.Nodes?.ForEach(n => n.Coordinates = n.Coordinates.Select((c, i) => c + (i % 2 == 0 ? dx : dy)).ToArray());
            }
            Document.Shapes.AddRange(GroupItems);
            return new ShapeRange(Document, GroupItems);
        }
    }

    public class ShapeRange : Items<Shape>
    {
        private readonly Document document;

        internal ShapeRange(Document document, IEnumerable<Shape> shapes)
        {
            this.document = document;
            AddRange(shapes);
        }

        public void Select() => document.Application.Selection.Select(document, new List<Shape>(this));

        /// <summary>Makes one group shape of these, spanning their boxes.</summary>
        public Shape Group()
        {
            ForEach(p => document.Shapes.Remove(p));
            var (left, top) = (this.Min(p => p.Left), this.Min(p => p.Top));
            var group = new Shape
            {
                Type = "Group",
                GroupItems = new List<Shape>(this),
                Left = left,
                Top = top,
                Width = this.Max(p => p.Left + p.Width) - left,
                Height = this.Max(p => p.Top + p.Height) - top,
            };
            return document.Shapes.Add(group, this[1].Section);
        }
    }

    /// <summary>
    /// One node of a path: the segment that ends in it, and its coordinates (x, y pairs: for a
    /// curve the two control points, then the end).
    /// </summary>
    public class Node
    {
        public MsoSegmentType Segment { get; set; }
        public MsoEditingType Editing { get; set; }
        public float[] Coordinates { get; set; }

        internal static Node Line(float x, float y) => new Node { Coordinates = new[] { x, y } };
    }

    public class FreeformBuilder
    {
        private readonly Shapes shapes;
        private readonly List<Node> nodes = new List<Node>();

        internal FreeformBuilder(Shapes shapes, MsoEditingType editingType, float x1, float y1)
        {
            this.shapes = shapes;
            nodes.Add(new Node { Editing = editingType, Coordinates = new[] { x1, y1 } });
        }

        public void AddNodes(MsoSegmentType segmentType, MsoEditingType editingType, params float[] coordinates) =>
            nodes.Add(new Node { Segment = segmentType, Editing = editingType, Coordinates = coordinates });

        /// <summary>
        /// The anchor is ignored, and the shape always goes in the cursor's section, unlike Word,
        /// which anchors it to the given range.
        /// </summary>
        public Shape ConvertToShape(object anchor = null) => shapes.Add(Shape.Through("Freeform", nodes));
    }

    public class LineFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; set; } = new ColorFormat();
        public float Transparency { get; set; }
        public float Weight { get; set; } = 0.75f;
        public MsoLineDashStyle DashStyle { get; set; } = MsoLineDashStyle.msoLineSolid;
        public MsoArrowheadStyle EndArrowheadStyle { get; set; } = MsoArrowheadStyle.msoArrowheadNone;
        public MsoArrowheadWidth EndArrowheadWidth { get; set; } = MsoArrowheadWidth.msoArrowheadWidthMedium;
    }

    public class FillFormat
    {
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public ColorFormat ForeColor { get; set; } = new ColorFormat();
        public float Transparency { get; set; }
        public MsoPatternType? Pattern { get; set; }

        public void Patterned(MsoPatternType pattern) => Pattern = pattern;
    }

    public class ColorFormat
    {
        public int RGB { get; set; }
    }

    public class TextFrame
    {
        public Range TextRange { get; set; } = new Range();
        public float MarginLeft { get; set; }
        public float MarginRight { get; set; }
        public float MarginTop { get; set; }
        public float MarginBottom { get; set; }
    }
}
