using System.Linq;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Tells the import screen the layout of a file from its first line, by what the layout's
    /// reader can read.
    /// </summary>
    public static class FileFormatDector
    {
        public static FileFormat GetFormat(string line)
        {
            // FENRIZAFormat2 reads a line that one of its delimiters splits into 24 columns or
            // more; its header row is such a line too.
            if (new[] { '|', ',', '\t' }.Any(d => line.Split(d).Length >= 24))
                return FileFormat.Standard2;

            // FloridaDLFormat2025 reads the first 165 characters of a line.
            if (line.Length >= 165)
                return FileFormat.FloridaDriverlicenseIdList2025;

            return FileFormat.None;
        }
    }
}
