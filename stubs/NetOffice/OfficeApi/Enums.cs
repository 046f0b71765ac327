// Stand-in for NetOffice's Office enums (not served here): the members Core uses, with Office's values.
namespace NetOffice.OfficeApi.Enums
{
    /// <summary>
    /// Each enum here has only a few of Office's members, each given an explicit value.
    /// </summary>
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }

    public enum MsoArrowheadStyle { msoArrowheadStyleMixed = -2, msoArrowheadNone = 1, msoArrowheadTriangle = 2, msoArrowheadOpen = 3, msoArrowheadStealth = 4, msoArrowheadDiamond = 5, msoArrowheadOval = 6 }

    public enum MsoArrowheadWidth { msoArrowheadWidthMixed = -2, msoArrowheadNarrow = 1, msoArrowheadWidthMedium = 2, msoArrowheadWide = 3 }

    public enum MsoLineDashStyle { msoLineSolid = 1, msoLineSquareDot = 2, msoLineDash = 4, msoLineDashDot = 5 }

    public enum MsoPatternType { msoPatternWideUpwardDiagonal = 28, msoPatternHorizontal = 49 }

    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }

    public enum MsoEditingType { msoEditingAuto = 0, msoEditingCorner = 1 }

    public enum MsoSegmentType { msoSegmentLine = 0, msoSegmentCurve = 1 }
}
