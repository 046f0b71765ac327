/*
 * Fills a Word template with one title, comment and picture block per numbered photo, then saves
 * the file in place. Convert opens the file in a hidden Word instance and duplicates the template
 * table so there is one block per photo. WriteContents then writes each photo into its rows, and
 * AddPicture inserts a picture sized to the cell. Progress is reported once with the photo count,
 * then once per photo.
 */
using Common.FieldBook.Issues;
using Core.PhotoLedger.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

using Word = NetOffice.WordApi;
using System.IO;
using Core.Shared;
using Common.Utilities;

using static Core.Shared.Extensions.PhotoExtensionShared;

namespace Core.PhotoLedger
{
    public class PhotoLedgerConverter : IPhotoLedgerConverter
    {
        readonly IPhotoImageService imgService;
        /// <summary>
        /// Supplies the dpi that AddPicture uses to turn cell sizes in points into pixel sizes.
        /// </summary>
        Option option;

        public PhotoLedgerConverter(IPhotoImageService imgService, Option option)
        {
            this.imgService = imgService;
            this.option = option;
        }

        /// <summary>
        /// Opens the template, fills it and saves it in place; on failure the document is closed
        /// unsaved and Word quits before rethrowing.
        /// </summary>
        public Core.Shared.ConversionResult Convert(string wordPath, PhotoLedgerSource source, IProgressNotify progressNotify = null)
        {
            var conversionResult = new Core.Shared.ConversionResult();
           
            // Alerts and screen updates are turned off so that the many table edits run without
            // prompts or redraws.
            var application = new Word.Application();
            application.DisplayAlerts = NetOffice.WordApi.Enums.WdAlertLevel.wdAlertsNone;
            application.Visible = false;
            application.ScreenUpdating = false;
            
            try
            {
                using (var document = application.Documents.Open(wordPath))
                {
                    try
                    {
                        // Photos without a sequence number are dropped because MakePhotoTitle
                        // reads SequenceNumber.Value. The rest are placed in ledger order.
                        var photos = source.Photos
                            .Where((i) => i.SequenceNumber != null)
                            .OrderBy((i) => i.SequenceNumber).ToList();
                        var performance = new Performance();
                        performance.Restart();
                        progressNotify?.ProgressWillStart(photos.Count);

                        // The first table of the first section is the template for one photo
                        // block.
                        var table = document.Sections[1].Range.Tables[1];
                        // Copies the template table and pastes it once per extra photo.
                        // WriteContents addresses every row through this one table object, so the
                        // pasted copies are expected to extend it by two rows per photo. With zero
                        // photos, the count is -1 and the loop does not run.
                        AppendRows(photos.Count - 1, table, application);
                        WriteContents(photos,  table, progressNotify);
                        // An empty page result is recorded so the conversion result still holds
                        // one page entry.
                        var pageResult = new PageConversionResult();
                        conversionResult.AddPageConversionResult(pageResult);
                        conversionResult.ExecutionTime = performance.Stop();
                        document.Save();
                    }
                    catch (Exception)
                    {
                        document.Close(false);
                        throw;
                    }
                }
                // On success, Word is made visible and left running rather than quit.
                application.Visible = true;
                application.ScreenUpdating = true;
            }
            catch (Exception)
            {
                // Word is quit only on failure; by this point the inner handler has already closed
                // the document unsaved when the error came from filling it.
                application.Quit();
                application.Dispose();
                throw;
            }

            return conversionResult;
        }
        
        void AppendRows(int rowCount, Word.Table table, Word.Application wordApplication)
        {
            table.Select();

            wordApplication.Selection.Copy();
            wordApplication.Selection.Collapse();

            for(int i = 0; i<rowCount;i++)
                wordApplication.Selection.Paste();
        }

        void WriteContents(IReadOnlyList<Photo> photos, Word.Table table, IProgressNotify progressNotify)
        {
            for (int i = 0; i < photos.Count; i++)
            {
                var photo = photos[i];
                // Each photo uses two rows: photo i takes rows 1+2i and 2+2i of column 1 (for
                // example, i = 2 gives rows 5 and 6), and its picture goes in column 2 of the
                // title row.
                var titleCell = table.Cell(1 + i * 2, 1);
                var commentCell = table.Cell(2 + i * 2, 1);
                var pictureCell = table.Cell(1 + i * 2, 2);

                titleCell.Range.Text = photo.MakePhotoTitle();
                commentCell.Range.Text = photo.MakeComment();
                AddPicture(photo, pictureCell);

                progressNotify?.ProgressChanged(1);
            }
        }

        void AddPicture(Photo photo, Word.Cell photoCell)
        {
            // A random name avoids clashes in the temp folder. The source extension is kept on the
            // copy.
            var tempFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(photo.Path));

            // Cell sizes are in points (1/72 inch), so a 144-point cell at 96 dpi becomes 192
            // pixels.
            var width = photoCell.Width * option.imageDpi / 72;
            var height = photoCell.Height * option.imageDpi / 72;
            var resized = imgService.Resize(photo.Path, tempFilePath, width, height, ResizingCondition.AspectFixed);

            // The temp file is deleted only after it has been inserted. When no resize happened,
            // no temp file was written, so the original path is inserted.
            if (resized)
            {
                photoCell.Range.InlineShapes.AddPicture(tempFilePath);
                imgService.Delete(tempFilePath);
            } else {
                photoCell.Range.InlineShapes.AddPicture(photo.Path);
            }
        }
    }
}
