/*
 * Copies one named shape from a template Word document into a destination document at a given
 * page. The template is opened lazily on the first Paste and closed on Dispose.
 */
using System;
using System.Linq;
using NetOffice.OfficeApi;
using NetOffice.WordApi;
using NetOffice.WordApi.Enums;

namespace Core.Report.Services
{
    public class CopyPasteTemplate : IDisposable
    {
        Document sourceDoc;

        private readonly string wordPath;
        private readonly string copyShapeName;

        public CopyPasteTemplate(string wordPath, string copyShapeName)
        {
            this.wordPath = wordPath;
            this.copyShapeName = copyShapeName;
        }

        internal Shape Paste(Document destDocument, int currentPage)
        {
            if (sourceDoc == null)
            {
                // Opened through the destination's application, so the copy and paste below run in
                // one Word instance; the handler below reacts when this document's wrapper is
                // disposed.
                sourceDoc = destDocument.Application.Documents.Open(wordPath);
                sourceDoc.OnDispose += SourceDoc_OnDispose;
            }

            var app = destDocument.Application;

            // The copy goes through the shared selection and clipboard, so the steps must run in
            // this order: select the source shape, copy, select the destination, move to the
            // absolute page number, then paste.
            sourceDoc.Shapes[copyShapeName].Select();
            app.Selection.Copy();
            destDocument.Select();
            app.Selection.GoTo(WdGoToItem.wdGoToPage,
                WdGoToDirection.wdGoToAbsolute,
                currentPage);
            app.Selection.Paste();
            // The pasted shape is taken to be the last entry of the destination's Shapes
            // collection.
            return destDocument.Shapes[destDocument.Shapes.Count];
        }


        /// <summary>
        /// Unsubscribes itself before calling Dispose.
        /// </summary>
        private void SourceDoc_OnDispose(NetOffice.OnDisposeEventArgs eventArgs)
        {
            sourceDoc.OnDispose -= SourceDoc_OnDispose;
            Dispose();
        }

        public void Dispose()
        {
            if (sourceDoc?.IsDisposed == true) return;
            // Closes the template without saving changes; if the template was never opened,
            // sourceDoc is null and nothing happens.
            sourceDoc?.Close(false);
        }
    }
}
