/*
 * Maps the report page orientation to Word's orientation enum.
 */
using System;
using NetOffice.WordApi.Enums;

namespace Core.Report.Models
{
    public static class PaperOrientationExtension
    {
        public static WdOrientation ToVbaOrientation(this PaperOrientation p)
        {
            switch (p)
            {
                case PaperOrientation.Portrait:
                    return WdOrientation.wdOrientPortrait;
                case PaperOrientation.Landscape:
                    return WdOrientation.wdOrientLandscape;
                default:
                    // Any value other than Portrait or Landscape throws instead of falling back to
                    // a default.
                    throw new Exception("実装漏れ");
            }
        }
    }
}
