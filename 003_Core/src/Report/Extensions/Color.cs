/*
 * Packs an RGB colour into Word's integer form; e.g. red 255, green 128, blue 0 gives 0 + 32768 +
 * 255 = 33023.
 */
using System.Diagnostics.CodeAnalysis;

namespace Core.Report.Extensions
{
    internal static class Color
    {
        public static int ToVbaColor(this Common.Utilities.Color color)
        {
            // Wordは青緑赤の順で色情報を保持しているため
            return color.Blue * 65536 + color.Green * 256 + color.Red;
        }
    }
}
