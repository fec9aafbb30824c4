// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, LocalReport, ReportDataSource,
// ReportParameter) of the ReportViewer control. The local report definition (.rdlc) is read for its
// data set and parameter names only; Render("PDF") writes a plain PDF that lists the report name, the
// parameters set and the rows of the first data source, not the report's layout.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// Stored but read by nothing here; in ReportViewer it decides whether a report that uses
        /// external images may load them.
        /// </summary>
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
            // Only the first data source whose value is a DataTable reaches the output, chosen by
            // position and not by name; ReportViewer binds each data source to the data set of the
            // same name.
            return Pdf.Write(lines, DataSources.Select(d => d.Value).OfType<DataTable>().FirstOrDefault());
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
}
