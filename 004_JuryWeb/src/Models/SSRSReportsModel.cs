/*
 * Renders a stored report definition to PDF with the local report viewer. GetReportDocument writes
 * the fetched definition to a temporary file and binds the fetched data table to the report's
 * first data source. It then sets matching parameters through GetReportParameter and renders. Both
 * public methods return that PDF, as bytes or wrapped in a memory stream.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.ServiceAgent;
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Report = Jury.Domain.Entities.Report;
using ReportParameter = Jury.Domain.Entities.ReportParameter;

namespace Jury.Web.Models
{
	public class SSRSReportsModel : IReportModel
	{
		/// <summary>
		/// Throws when the report file or its data is empty; the temp file it writes is removed
		/// afterwards.
		/// </summary>
		private byte[] GetReportDocument(Report query)
		{
			byte[] reportbytes;
			reportbytes = ServiceLocator.ReportRunnerService.GetReportFile(query);
			if (reportbytes == null || reportbytes.Length == 0)
			{
				throw new Exception(string.Format("Cannot find report file ReportId: {0}", query.Id));
			}
			string tempname = Path.GetTempFileName();
			// The empty temp file is deleted and its name reused with the report's extension.
			File.Delete(tempname);
			string filetouse = tempname + "." + query.GetReportExtension();
			if (File.Exists(filetouse))
			{
				File.Delete(filetouse);
			}
			try
			{
			File.WriteAllBytes(filetouse, reportbytes);
			byte[] datatable = ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(query);
			if (datatable == null || datatable.Length == 0)
			{
				throw new Exception(string.Format("Cannot get report data ReportId: {0}", query.Id));
			}
			DataTable dt = null;
			dt = DataTableConverter.ConvertByteArrayToDataTable(datatable);
			ReportViewer reportViewer = new ReportViewer();
			reportViewer.LocalReport.ReportPath = filetouse;
			reportViewer.LocalReport.EnableExternalImages = true;
			// Only the first declared data source receives the table.
			string dataSourceName = reportViewer.LocalReport.GetDataSourceNames().FirstOrDefault();
			ReportDataSource rds = new ReportDataSource(dataSourceName, dt);
			reportViewer.LocalReport.DataSources.Add(rds);
			// Query parameters that the report does not declare are skipped, because only matching
			// names are set.
			var reportParameters = reportViewer.LocalReport.GetParameters().Select(x => x.Name);
			var reportParameterList = query.ReportParameters.Where(x => reportParameters.Contains(x.Parameter)).ToList();
			foreach(ReportParameter qp in reportParameterList)
			{
				reportViewer.LocalReport.SetParameters(GetReportParameter(qp));
			}
			var exportBytes = reportViewer.LocalReport.Render("PDF");
			return exportBytes;
			}
			finally
			{
				if (File.Exists(filetouse))
				{
					File.Delete(filetouse);
				}
			}
		}
		private Microsoft.Reporting.WinForms.ReportParameter GetReportParameter(ReportParameter qp)
		{
			string[] pvalue = new string[] { qp.ParamValue };
			// Image parameters pass their base64 text instead of ParamValue.
			if (qp.IsImage)
			{
				pvalue[0] = qp.ImageBase64;
			}
			else
			{
				if (qp.AllSelect != null)
				{
					// When AllSelect is present and ParamValue is "ALL" or contains ".id" after
					// its first character, the value becomes every AllSelect entry except
					// ParamValue and blanks. Example: ParamValue "ALL" with AllSelect ["ALL", "A",
					// "B", ""] gives ["A", "B"].
					if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(qp.ParamValue, ".id", CompareOptions.IgnoreCase) > 0 ||
						qp.ParamValue == "ALL")
					{
						//Because of report indexing of the select list on the front-end, need to remove the ALL item becuase it will
						//not exist in the database to do a clause.
						pvalue = qp.AllSelect.Where(x => x != pvalue[0] && !string.IsNullOrWhiteSpace(x)).ToArray();
					}
				}
			}
			return new Microsoft.Reporting.WinForms.ReportParameter(qp.Parameter, pvalue);
		}
		public Stream GetReportStream(Report query)
		{
			return new MemoryStream(GetReportDocument(query));
		}
		public byte[] GetReportBytes(Report query)
		{
			return GetReportDocument(query);
		}
	}
}
