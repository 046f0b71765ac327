// Plain stand-in for a Word document (Word can't run here): sections with their page setup,
// shapes and pictures anchored in a section, and the tables of a template.
using System;
using System.IO;
using NetOffice.WordApi.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NetOffice.WordApi
{
    /// <summary>
    /// Keeps a document as objects that Save writes to its path as indented JSON, where Word would
    /// save a Word file; Read loads that JSON, or text starting with an RTF header.
    /// </summary>
    public class Document : IDisposable
    {
        internal static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            Converters = { new StringEnumConverter() },
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        [JsonProperty] internal int ShapeCount;

        public Items<Section> Sections { get; set; } = new Items<Section> { new Section() };
        public Shapes Shapes { get; set; } = new Shapes();
        public InlineShapes InlineShapes { get; set; } = new InlineShapes();

        [JsonIgnore] public Application Application { get; private set; }
        [JsonIgnore] public string FullName { get; private set; }
        [JsonIgnore] public bool IsDisposed { get; private set; }

        public event OnDisposeEventHandler OnDispose;

        internal static Document Read(string fileName, Application application)
        {
            var text = File.ReadAllText(fileName);
            var document = text.StartsWith(@"{\rtf") ? Rtf.Read(text) : JsonConvert.DeserializeObject<Document>(text, JsonSettings);
            document.Application = application;
            document.FullName = fileName;
            document.Shapes.Attach(document);
            document.InlineShapes.Document = document;
            foreach (var section in document.Sections)
                section.Range.Tables.ForEach(table => table.Document = document);
            return document;
        }

        /// <summary>The section of the cursor, when the cursor is in this document.</summary>
        internal int CursorSection => Application.Selection.Document == this ? Application.Selection.SectionIndex : 1;

        public void Select() => Application.Selection.Select(this, this);

        public void Save() => File.WriteAllText(FullName, JsonConvert.SerializeObject(this, JsonSettings));

        public void Close(bool saveChanges)
        {
            if (saveChanges) Save();
            Dispose();
        }

        public void UndoClear()
        {
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            OnDispose?.Invoke(new OnDisposeEventArgs());
        }
    }

    public class Section
    {
        public PageSetup PageSetup { get; set; } = new PageSetup();
        public Range Range { get; set; } = new Range();
        public HeadersFooters Headers { get; set; } = new HeadersFooters();
    }

    public class HeadersFooters
    {
        private readonly HeaderFooter primary = new HeaderFooter();

        /// <summary>
        /// Every index returns the same header, so the primary, first-page and even-page headers
        /// are one object here, while Word keeps them apart.
        /// </summary>
        public HeaderFooter this[WdHeaderFooterIndex index] => primary;
    }

    public class HeaderFooter
    {
        public bool LinkToPrevious { get; set; } = true;
        public PageNumbers PageNumbers { get; set; } = new PageNumbers();
    }

    public class PageNumbers
    {
        public bool RestartNumberingAtSection { get; set; }
    }

    /// <summary>
    /// Sizes in points. Setting the paper size or orientation sets the page width and height.
    /// </summary>
    public class PageSetup
    {
        [JsonProperty] private WdPaperSize paperSize;
        [JsonProperty] private WdOrientation orientation;

        public float PageWidth { get; set; } = 612;
        public float PageHeight { get; set; } = 792;
        public float LeftMargin { get; set; } = 90;
        public float RightMargin { get; set; } = 90;
        public float TopMargin { get; set; } = 72;
        public float BottomMargin { get; set; } = 72;

        [JsonIgnore]
        public WdPaperSize PaperSize
        {
            get => paperSize;
            set
            {
                paperSize = value;
                // Any paper size but A3 gets A4 dimensions here, while Word sets each size's own;
                // the orientation decides which side is the width.
                var (width, height) = value == WdPaperSize.wdPaperA3 ? (841.9f, 1190.6f) : (595.3f, 841.9f);
                (PageWidth, PageHeight) = orientation == WdOrientation.wdOrientLandscape ? (height, width) : (width, height);
            }
        }

        [JsonIgnore]
        public WdOrientation Orientation
        {
            get => orientation;
            set
            {
                if (value != orientation) (PageWidth, PageHeight) = (PageHeight, PageWidth);
                orientation = value;
            }
        }
    }
}
