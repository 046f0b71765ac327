// Plain stand-in for Word's RTF import: reads only the page size, the margins and the tables
// (rows with their height and cell widths) of a template.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace NetOffice.WordApi
{
    internal static class Rtf
    {
        private static float Points(string rtf, string word, float otherwise)
        {
            var match = Regex.Match(rtf, $@"\\{word}(-?\d+)");
            return match.Success ? int.Parse(match.Groups[1].Value) / 20f : otherwise;
        }

        internal static Document Read(string rtf)
        {
            var document = new Document();
            var section = document.Sections[1];
            var setup = section.PageSetup;
            setup.PageWidth = Points(rtf, "paperw", 612);
            setup.PageHeight = Points(rtf, "paperh", 792);
            setup.LeftMargin = Points(rtf, "margl", 90);
            setup.RightMargin = Points(rtf, "margr", 90);
            setup.TopMargin = Points(rtf, "margt", 72);
            setup.BottomMargin = Points(rtf, "margb", 72);

            Table table = null;
            var end = 0;
            foreach (Match row in Regex.Matches(rtf, @"\\trowd(.*?)\\row(?![a-z])", RegexOptions.Singleline))
            {
                // A paragraph outside the rows ends the table.
                if (table == null || Regex.IsMatch(rtf.Substring(end, row.Index - end), @"\\par(?![a-z])"))
                    section.Range.Tables.Add(table = new Table());
                end = row.Index + row.Length;

                // RTF's \trrh gives an at-least height when positive and an exact one when
                // negative, but the absolute value drops that difference, unlike Word, which keeps
                // the height rule.
                var height = Math.Abs(Points(row.Value, "trrh", 0));
                var edges = Regex.Matches(row.Value, @"\\cellx(\d+)").Select(m => int.Parse(m.Groups[1].Value) / 20f).ToList();
                table.Rows.Add(new Row
                {
                    Cells = edges.Select((edge, i) => new Cell { Width = edge - (i == 0 ? 0 : edges[i - 1]), Height = height }).ToList(),
                });
            }
            return document;
        }
    }
}
