// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, LocalReport, ReportDataSource,
// ReportParameter) of the ReportViewer control. The local report definition (.rdlc) is read for its
// data set and parameter names only; Render("PDF") writes a plain PDF that lists the report name, the
// parameters set and the rows of the first data source, not the report's layout.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer
    {
        public LocalReport LocalReport { get; } = new LocalReport();
    }

    public class LocalReport
    {
        private readonly Dictionary<string, string[]> _parameters = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        public string ReportPath { get; set; }
        public bool EnableExternalImages { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        private XDocument Definition()
        {
            if (ReportPath == null || !File.Exists(ReportPath))
            {
                throw new FileNotFoundException("The report definition was not found.", ReportPath);
            }
            return XDocument.Load(ReportPath);
        }

        private IEnumerable<string> Names(string element)
        {
            return Definition().Descendants().Where(e => e.Name.LocalName == element)
                .Select(e => (string)e.Attribute("Name")).Where(n => n != null).ToList();
        }

        public IList<string> GetDataSourceNames() => Names("DataSet").ToList();

        public IList<ReportParameterInfo> GetParameters() => Names("ReportParameter").Select(n => new ReportParameterInfo(n)).ToList();

        public void SetParameters(ReportParameter parameter)
        {
            if (!Names("ReportParameter").Contains(parameter.Name, StringComparer.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The report has no parameter " + parameter.Name + ".");
            }
            _parameters[parameter.Name] = parameter.Values.ToArray();
        }

        public byte[] Render(string format)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only PDF is rendered here, not " + format + ".");
            }
            Definition();
            var lines = new List<string> { Path.GetFileNameWithoutExtension(ReportPath) };
            lines.AddRange(_parameters.Select(p => p.Key + ": " + string.Join(", ", p.Value)));
            var table = DataSources.Select(d => d.Value).OfType<DataTable>().FirstOrDefault();
            if (table != null)
            {
                lines.Add(string.Join(" | ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                {
                    lines.Add(string.Join(" | ", row.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
                }
            }
            return Pdf.Write(lines);
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string[] values)
        {
            Name = name;
            Values = new List<string>(values ?? new string[0]);
        }

        public string Name { get; set; }
        public List<string> Values { get; }
    }

    public class ReportParameterInfo
    {
        public ReportParameterInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>A PDF 1.4 file of text lines: one page per 50 lines, Helvetica 9pt.</summary>
    internal static class Pdf
    {
        public static byte[] Write(List<string> lines)
        {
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
}
