// Stand-in for CrystalDecisions.CrystalReports.Engine.ReportDocument of the Crystal Reports
// runtime. The report layout (.rpt) cannot be read here; the export is a plain PDF (50 lines a page)
// that lists the report name and the rows of the data source.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
            return new MemoryStream(Pdf.Write(lines, _data));
        }

        public void Close()
        {
            _fileName = null;
            _data = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
