// Stand-in for CrystalDecisions.CrystalReports.Engine.ReportDocument of the Crystal Reports
// runtime. The report layout (.rpt) cannot be read here; the export is a plain PDF (50 lines a page)
// that lists the report name and the rows of the data source.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        string _fileName;
        DataTable _data;

        public void Load(string filename)
        {
            if (!File.Exists(filename))
                throw new FileNotFoundException("Report file not found", filename);
            _fileName = filename;
        }

        public void SetDataSource(DataTable dataTable)
        {
            _data = dataTable;
        }

        public Stream ExportToStream(ExportFormatType formatType)
        {
            if (_fileName == null)
                throw new InvalidOperationException("Load a report before exporting it.");
            var lines = new List<string> { Path.GetFileNameWithoutExtension(_fileName) };
            if (_data != null)
            {
                lines.Add(string.Join(" | ", _data.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in _data.Rows)
                    lines.Add(string.Join(" | ", row.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));
            }
            return new MemoryStream(Pdf(lines));
        }

        // A PDF 1.4 file: catalog, page tree, one page per 50 lines in Helvetica 9pt.
        static byte[] Pdf(List<string> lines)
        {
            var pages = new List<List<string>>();
            for (int i = 0; i < lines.Count; i += 50)
                pages.Add(lines.Skip(i).Take(50).ToList());
            var objects = new List<string>();
            int firstPage = 4;
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (firstPage + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 9 Tf 11 TL 36 756 Td\n");
                foreach (string line in page)
                    content.Append("(" + Escape(line) + ") '\n");
                content.Append("ET");
                int contentId = objects.Count + 2;
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + contentId + " 0 R >>");
                objects.Add("<< /Length " + Encoding.ASCII.GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(Encoding.ASCII.GetByteCount(pdf.ToString()));
                pdf.Append((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
            }
            int xref = Encoding.ASCII.GetByteCount(pdf.ToString());
            pdf.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10") + " 00000 n \n");
            pdf.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if (c == '(' || c == ')' || c == '\\') sb.Append('\\').Append(c);
                else sb.Append(c < 32 || c > 126 ? '?' : c);
            }
            return sb.ToString();
        }
    }
}
