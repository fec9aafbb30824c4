using System;
using System.Data;
using System.Linq;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class ReportTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// A stored report runs its SQL with the value given for its parameter, and the rows come
        /// back as the serialized data table that the report renderers bind.
        /// </summary>
        [Fact]
        public void ReportDataTable_RunsTheReportSqlWithItsParameterValue()
        {
            long annId;
            using (var context = _db.Context())
            {
                foreach (var name in new[] { "Ann", "Ben" })
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = name;
                    juror.LastName = "Stone";
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                }
                var report = new Report { Code = "JURORS", Description = "Jurors", ReportType = "CRYSTAL", Active = true, CreateDate = DateTime.Now,
                    ReportText = "select j.FirstName, j.LastName from Juror j WITH(NOLOCK) where j.Id = @jurorid" };
                report.ReportParameters.Add(new ReportParameter { Parameter = "jurorid", Prompt = "Juror", ParameterType = "NUMBER", Required = true, CreateDate = DateTime.Now });
                context.Reports.Add(report);
                context.Save();
                annId = context.Jurors.Single(t => t.FirstName == "Ann").Id;
            }

            var reports = _db.Resolve<IReportRunnerService>();
            reports.Init(1, "");
            var jurors = reports.GetReports().Single();
            jurors.ReportParameters.Single().ParamValue = annId.ToString();
            DataTable table = DataTableConverter.ConvertByteArrayToDataTable(reports.GetReportDataTableAsBytes(jurors));

            var row = table.Rows.Cast<DataRow>().Single();
            Assert.Equal("Ann", row["FirstName"]);
            Assert.Equal("Stone", row["LastName"]);
        }
    }
}
