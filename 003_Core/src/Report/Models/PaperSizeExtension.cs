/*
 * Maps the report paper size to Word's paper size. Only A3 and A4 are supported, and any other
 * value throws an ArgumentException naming paperSize.
 */
using System;
using NetOffice.WordApi.Enums;

namespace Core.Report.Models
{
    public static class PaperSizeExtension
    {
        public static WdPaperSize ToVbaPaperSize(this PaperSize paperSize)
        {
            switch (paperSize)
            {
                case PaperSize.A3:
                    return WdPaperSize.wdPaperA3;
                case PaperSize.A4:
                    return WdPaperSize.wdPaperA4;
            }

            throw new ArgumentException("unexpected Paramerter", nameof(paperSize));
        }
    }
}
