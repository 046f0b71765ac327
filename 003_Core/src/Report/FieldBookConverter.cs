/*
 * Public entry point that announces the total number of target shapes to the progress listener and
 * then runs the report conversion. Each target shape, written or skipped, later reports one step.
 */
using System;
using Core.Report.Converter;
using Core.Report.Extensions.Vba;
using Core.Report.Models;
using NetOffice.WordApi;
using Core.Shared;

namespace Core.Report
{
    public class FieldBookConverter : IFieldBookConverter
    {
        public ConversionResult Convert2Word(string wordPath, ReportSource reportSource, PhotoLedgers photoLedgers, IProgressNotify progressNotify = null)
        {
            progressNotify?.ProgressWillStart(reportSource.TargetShapesCount);
            
            return new ReportConverter().Convert(wordPath, reportSource, photoLedgers, progressNotify);
        }
    }
}
