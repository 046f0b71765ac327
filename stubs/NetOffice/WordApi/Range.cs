// Plain stand-in for Word's ranges, pictures and tables (Word can't run here): it keeps what is
// set on them.
using System.Collections.Generic;
using System.IO;
using NetOffice.OfficeApi.Enums;
using NetOffice.WordApi.Enums;
using Newtonsoft.Json;

namespace NetOffice.WordApi
{
    public class Range
    {
        public string Text { get; set; }
        public Font Font { get; set; } = new Font();
        public Paragraphs Paragraphs { get; set; } = new Paragraphs();
        public ParagraphFormat ParagraphFormat { get; set; } = new ParagraphFormat();
        public Items<Table> Tables { get; set; } = new Items<Table>();
        public InlineShapes InlineShapes { get; set; } = new InlineShapes();
    }

    public class Font
    {
        public string Name { get; set; }
        public float Size { get; set; }
        public WdColor Color { get; set; }
        public int Bold { get; set; }
    }

    public class Paragraphs
    {
        public WdParagraphAlignment Alignment { get; set; }
    }

    public class ParagraphFormat
    {
        public int DisableLineHeightGrid { get; set; }
        public WdLineSpacing LineSpacingRule { get; set; }
        public float LineSpacing { get; set; }
    }

    /// <summary>
    /// Pictures in the text. Word embeds the image, so its bytes are kept.
    /// </summary>
    public class InlineShapes : Items<InlineShape>
    {
        internal Document Document;

        public InlineShape AddPicture(string fileName, MsoTriState linkToFile = MsoTriState.msoFalse, MsoTriState saveWithDocument = MsoTriState.msoTrue)
        {
            // A picture of the document's body goes in the section of the cursor; one in a cell has none.
            var picture = new InlineShape { Section = Document?.CursorSection ?? 0, Data = File.ReadAllBytes(fileName) };
            Add(picture);
            return picture;
        }
    }

    public class InlineShape
    {
        public int Section { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public byte[] Data { get; set; }
        public Range Range { get; set; } = new Range();
    }

    public class Table
    {
        internal Document Document;

        public List<Row> Rows { get; set; } = new List<Row>();

        public Cell Cell(int row, int column) => Rows[row - 1].Cells[column - 1];

        public void Select() => Document.Application.Selection.Select(Document, this);
    }

    public class Row
    {
        public List<Cell> Cells { get; set; } = new List<Cell>();
    }

    public class Cell
    {
        public float Width { get; set; }
        public float Height { get; set; }
        public Range Range { get; set; } = new Range();
    }
}
