/*
 * Opens a Word file in a hidden Word instance with alerts and screen updating off. For each page
 * of the source, it inserts a next-page section break after that page, hands the page to
 * PageConverter and collects the page's result. On success the document is saved, and Word is made
 * visible and left running. On any failure Word is quit and disposed before the exception is
 * rethrown.
 */
using System;
using Core.Report.Extensions.Vba;
using Core.Report.Models;
using NetOffice.WordApi;
using Core.Shared;
using Common.Utilities;
using Core.Report.Exceptions;
using Core.Report.Services;
using Core.Shared.Extensions;
using NetOffice.WordApi.Enums;

namespace Core.Report.Converter
{
	class ReportConverter
	{
		internal ConversionResult Convert(string wordPath, ReportSource reportSource, PhotoLedgers photoLedgers, IProgressNotify progressNotify)
		{
			ConversionResult conversionResult = new ConversionResult();

			Application application = new Application();
			application.DisplayAlerts = WdAlertLevel.wdAlertsNone;
			application.Visible = false;
			application.ScreenUpdating = false;
			try
			{
				using (Document document = application.Documents.Open(wordPath))
				{
					try
					{
						Performance performance = new Performance();
						performance.Restart();
						foreach (var page in reportSource.Pages)
						{
							application.Selection.GoTo(WdGoToItem.wdGoToPage, WdGoToDirection.wdGoToAbsolute, page.PageNo);
							application.Selection.Collapse();
							application.Selection.EndKey();
							application.Selection.InsertBreak(WdBreakType.wdSectionBreakNextPage);
							PageConversionResult result = new PageConverter(document, page, photoLedgers).Convert(progressNotify);
							conversionResult.AddPageConversionResult(result);

							// Discards the undo history built up while converting this page.
							document.UndoClear();
						}
						// The timing covers only the page loop, not opening or saving the file.
						conversionResult.ExecutionTime = performance.Stop();
						document.Save();
					}
					catch (Exception)
					{
						// On failure the document is closed unsaved before the error is passed up.
						document.Close(false);
						throw;
					}
				}
				application.Visible = true;
				application.ScreenUpdating = true;
			}
			catch (Exception)
			{
				application.Quit();
				application.Dispose();
				throw;
			}

			return conversionResult;
		}
	}
}
