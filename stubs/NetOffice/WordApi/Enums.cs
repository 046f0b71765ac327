// Stand-in for NetOffice's Word enums (not served here): the members Core uses, with Word's values.
namespace NetOffice.WordApi.Enums
{
    public enum WdAlertLevel { wdAlertsNone = 0 }

    public enum WdGoToItem { wdGoToPage = 1 }

    public enum WdGoToDirection { wdGoToAbsolute = 1 }

    public enum WdBreakType { wdSectionBreakNextPage = 2 }

    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1 }

    public enum WdPaperSize { wdPaperA3 = 6, wdPaperA4 = 7 }

    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }

    public enum WdColor { }

    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3 }

    public enum WdLineSpacing { wdLineSpaceExactly = 4 }
}
