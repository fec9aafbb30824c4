// The plain PDF the report stand-ins write (ReportViewer's Render("PDF"), Crystal Reports' ExportToStream),
// in place of the report's layout. Compiled into each of the two stand-ins, which stay apart as the
// libraries they stand in for are.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

/// <summary>A PDF 1.4 file of text lines: one page per 50 lines, Helvetica 9pt.</summary>
internal static class Pdf
{
    /// <summary>The lines, then (with a table) its column names and one line per row.</summary>
    public static byte[] Write(List<string> lines, DataTable table)
    {
        if (table != null)
        {
            lines.Add(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in table.Rows)
            {
                lines.Add(string.Join(" | ", row.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
            }
        }
        var pages = new List<List<string>>();
        for (var i = 0; i < Math.Max(lines.Count, 1); i += 50)
        {
            pages.Add(lines.Skip(i).Take(50).ToList());
        }
        var objects = new List<string>
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"
        };
        foreach (var page in pages)
        {
            var content = new StringBuilder("BT /F1 9 Tf 11 TL 36 756 Td\n");
            foreach (var line in page)
            {
                content.Append("(" + Escape(line) + ") '\n");
            }
            content.Append("ET");
            objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
            objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
        }
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (var i = 0; i < objects.Count; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
        }
        var xref = pdf.Length;
        pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
        foreach (var offset in offsets)
        {
            pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
        }
        pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
        return Encoding.ASCII.GetBytes(pdf.ToString());
    }

    // Text is ASCII only (others become '?'), so character counts are byte counts.
    private static string Escape(string text)
    {
        var sb = new StringBuilder();
        foreach (var c in text ?? "")
        {
            if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
            else sb.Append(c < 32 || c > 126 ? '?' : c);
        }
        return sb.ToString();
    }
}
