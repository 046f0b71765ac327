/*
 * Builds the caption text for an issue from up to three blocks: the area and room joined by a
 * full-width space, then the parts, then each non-empty damage on its own line. A blank line
 * separates the blocks that are present. Empty blocks are left out. The trailing line breaks are
 * trimmed.
 */
using Common.FieldBook.Issues;
using System;
using System.Linq;
using System.Text;

using static Core.Shared.Extensions.ClassifiableValueExtension;

namespace Core.PhotoLedger.Extensions
{
    static class IssueExtension
    {
        public static string MakeCurrentComment(this Issue issue)
        {
            var builder = new StringBuilder();

            string[] values = new string[] { issue.Area.ValueText(), issue.Room.ValueText() }
                .Where((p) => !p.IsNullOrEmpty()).ToArray();
            var position = string.Join("　", values);
            if (position.Any())
            {
                builder.AppendLine(position);
                builder.AppendLine();
            }

            var parts = issue.Parts.ValueText();
            if (parts.Any())
            {
                builder.AppendLine(parts);
                builder.AppendLine();
            }

            var damages = string.Join(Environment.NewLine,
                issue.Damages.Select(p=>p.ValueText()).Where((p) => !p.IsNullOrEmpty()) );
            if (damages.Any())
                builder.AppendLine(damages);

            // The trim removes the blank line left after the last block: with only parts "X", the
            // builder holds "X", newline, newline, and the result is "X".
            return builder.ToString().TrimEnd('\r', '\n');
        }
    }
}
