// Plain stand-in for Word (a host program that can't run here), reached as NetOffice.WordApi.
// Documents live in memory; Save writes them as indented JSON to their path.
using System;
using System.Collections.Generic;
using System.Linq;
using NetOffice.WordApi.Enums;
using Newtonsoft.Json;

namespace NetOffice.WordApi
{
    public class Application : IDisposable
    {
        public WdAlertLevel DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; }
        public Documents Documents { get; }
        public Selection Selection { get; }

        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection();
        }

        public void Quit()
        {
        }

        public void Dispose()
        {
        }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>Opens a document this stand-in saved, or the RTF of a template.</summary>
        public Document Open(string fileName)
        {
            var document = Document.Read(fileName, application);
            document.Select();
            return document;
        }
    }

    /// <summary>
    /// The cursor: a document, the section it stands in, and what was selected last.
    /// </summary>
    public class Selection
    {
        internal Document Document;
        internal int SectionIndex = 1;
        private object selected;
        private string clipboard;

        internal void Select(Document document, object target)
        {
            Document = document;
            selected = target;
        }

        /// <summary>Goes to page n, which here is section n (or the last one).</summary>
        public void GoTo(WdGoToItem what, WdGoToDirection which, int count) => SectionIndex = Math.Min(count, Document.Sections.Count);

        public void Collapse()
        {
        }

        public void EndKey()
        {
        }

        /// <summary>A section break starts a new section after this one, with its page setup.</summary>
        public void InsertBreak(WdBreakType type)
        {
            var section = Document.Sections[SectionIndex];
            Document.Sections.Insert(SectionIndex, new Section { PageSetup = Clone(section.PageSetup) });
            SectionIndex++;
        }

        public void Copy() => clipboard = JsonConvert.SerializeObject(selected is Table table ? table.Rows : selected);

        /// <summary>
        /// Pasting copied table rows adds them to the selected table; pasting shapes adds them to
        /// this section under new names.
        /// </summary>
        public void Paste()
        {
            if (selected is Table table)
            {
                table.Rows.AddRange(JsonConvert.DeserializeObject<List<Row>>(clipboard));
                return;
            }

            foreach (var shape in JsonConvert.DeserializeObject<List<Shape>>(clipboard, Document.JsonSettings))
                Document.Shapes.Add(shape, SectionIndex);
        }

        internal static T Clone<T>(T value) => JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, Document.JsonSettings), Document.JsonSettings);
    }

    /// <summary>A collection counted from 1, as Word's are.</summary>
    public class Items<T> : List<T>
    {
        public new T this[int index] => base[index - 1];
    }
}
