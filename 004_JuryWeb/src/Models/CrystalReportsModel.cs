/*
 * Renders a stored Crystal Reports layout to PDF. GetReportDocument writes the fetched report
 * bytes to a temporary file, loads that file and binds the fetched data table to it.
 * GetReportStream exports the document, then closes it and deletes the file. GetReportBytes copies
 * the exported stream into a byte array.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Jury.ServiceAgent;
using System;
using System.Data;
using System.IO;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.Entities;

namespace Jury.Web.Models
{
	public class CrystalReportsModel : IReportModel
	{
		private ReportDocument GetReportDocument(Report query, out string filetouse)
		{
			byte[] reportbytes;
			reportbytes = ServiceLocator.ReportRunnerService.GetReportFile(query);
			if (reportbytes == null || reportbytes.Length == 0)
			{
				throw new Exception(string.Format("Cannot find report file ReportId: {0}", query.Id));
			}
			// GetTempFileName creates an empty file, which is deleted so its name can be reused
			// with the report's extension for the engine to load.
			string tempname = Path.GetTempFileName();
			File.Delete(tempname);
			filetouse = tempname + "." + query.GetReportExtension();
			if (File.Exists(filetouse))
			{
				File.Delete(filetouse);
			}
			File.WriteAllBytes(filetouse, reportbytes);
			byte[] datatable = ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(query);
			if (datatable == null || datatable.Length == 0)
			{
				// The report file was already written at this point, so it is removed before
				// throwing.
				File.Delete(filetouse);
				throw new Exception(string.Format("Cannot get report data ReportId: {0}", query.Id));
			}
			DataTable dt = null;
			dt = DataTableConverter.ConvertByteArrayToDataTable(datatable);
			ReportDocument report = new ReportDocument();
			report.Load(filetouse);
			report.SetDataSource(dt);
			return report;
		}
		public Stream GetReportStream(Report query)
		{
			string filetouse;
			ReportDocument report = GetReportDocument(query, out filetouse);
			try
			{
				return report.ExportToStream(ExportFormatType.PortableDocFormat);
			}
			finally
			{
				// This runs after the export and also when the export throws, so the document is
				// released and the temp file removed either way.
				report.Close();
				report.Dispose();
				File.Delete(filetouse);
			}
		}
		public byte[] GetReportBytes(Report query)
		{
			return ReadFully(GetReportStream(query));
		}
		public byte[] ReadFully(Stream input)
		{
			var buffer = new byte[16 * 1024];
			using (var ms = new MemoryStream())
			{
				int read;
				while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
				{
					ms.Write(buffer, 0, read);
				}
				return ms.ToArray();
			}
		}
	}
}
