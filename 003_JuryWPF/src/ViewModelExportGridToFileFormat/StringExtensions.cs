/*
 * Flattens text onto one line: each helper trims the input with NullSafeTrim, then replaces HTML
 * "<br />" tags and platform newlines, with ", " in one helper and with nothing in the other.
 */
using Jury.Domain.Entities;

namespace ViewModelExportGridToFileFormat
{
    public static class StringExtensions
    {
        public static string ReplaceLineBreaksWithComma(this string inString)
        {
            return Jury.Domain.Entities.StringExtensions.NullSafeTrim(inString).Replace("<br />", ", ").Replace(System.Environment.NewLine, ", ");
        }
        public static string RemoveLineBreaks(this string inString)
        {
            return Jury.Domain.Entities.StringExtensions.NullSafeTrim(inString).Replace("<br />", "").Replace(System.Environment.NewLine, "");
        }

    }
}
