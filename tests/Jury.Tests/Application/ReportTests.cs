/*
 * Stores reports with their parameters and a few jurors, then drives the report runner: it lists
 * the stored reports, the test fills parameter values on them, and the runner executes the report
 * SQL. The rows come back as a byte array, which DataTableConverter turns back into a DataTable
 * for the checks. The tests cover placing parameter values, names that prefix other names, the
 * single-juror filter, the grouping and kind shown in print menus, and a pool report that waits
 * for its pool and then takes a list of jurors. NewReport builds reports from parameter names
 * alone, and a trailing "?" marks a name as optional.
 */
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
            var report = new Report { Code = "JURORS", Description = "Jurors", ReportType = "CRYSTAL", Active = true, CreateDate = DateTime.Now,
                ReportText = "select j.FirstName, j.LastName from Juror j WITH(NOLOCK) where j.Id = @jurorid" };
            // The name "jurorid" matches the @jurorid placeholder in the SQL above.
            report.ReportParameters.Add(new ReportParameter { Parameter = "jurorid", Prompt = "Juror", ParameterType = "NUMBER", Required = true, CreateDate = DateTime.Now });
            // The report is saved together with the jurors, so it exists before the runner lists
            // reports.
            long annId = AddJurorsAnnAndBenStone(report);

            var reports = _db.Resolve<IReportRunnerService>();
            reports.Init(1, "");
            var jurors = reports.GetReports().Single();
            // Parameter values are given as strings, so the id goes in as its text.
            jurors.ReportParameters.Single().ParamValue = annId.ToString();
            // The byte array is decoded back into a table with the same converter the renderers
            // use.
            DataTable table = DataTableConverter.ConvertByteArrayToDataTable(reports.GetReportDataTableAsBytes(jurors));

            var row = table.Rows.Cast<DataRow>().Single();
            Assert.Equal("Ann", row["FirstName"]);
            Assert.Equal("Stone", row["LastName"]);
        }

        /// <summary>
        /// A parameter whose name starts another's takes only its own place in the SQL, and a run
        /// narrowed to one juror filters the main query, not the subquery it joins.
        /// </summary>
        [Fact]
        public void ReportDataTable_KeepsLongerParameterNames_AndFiltersTheMainQueryByJuror()
        {
            // "@name" starts "@namefirst". If "@name" were also replaced inside it, the outer
            // filter would compare with 'Stonefirst' and Ben would come back too.
            var report = new Report { Code = "NAMES", Description = "Names", ReportType = "CRYSTAL", Active = true, CreateDate = DateTime.Now,
                ReportText = "select j.FirstName from Juror j inner join (select x.Id from Juror x where x.LastName = '@name') s on s.Id = j.Id where j.FirstName <> '@namefirst'" };
            report.ReportParameters.Add(new ReportParameter { Parameter = "name", Prompt = "Last name", ParameterType = "STRING", Required = true, CreateDate = DateTime.Now });
            report.ReportParameters.Add(new ReportParameter { Parameter = "namefirst", Prompt = "Not first name", ParameterType = "STRING", Required = true, CreateDate = DateTime.Now });
            long annId = AddJurorsAnnAndBenStone(report);

            var reports = _db.Resolve<IReportRunnerService>();
            reports.Init(1, "");
            var names = reports.GetReports().Single();
            names.ReportParameters.Single(t => t.Parameter == "name").ParamValue = "Stone";
            names.ReportParameters.Single(t => t.Parameter == "namefirst").ParamValue = "Ben";
            DataTable table = DataTableConverter.ConvertByteArrayToDataTable(reports.GetReportDataTableAsBytes(names));
            // The inner query keeps both Stones, and the outer one drops Ben, so only Ann remains.
            Assert.Equal(new[] { "Ann" }, table.Rows.Cast<DataRow>().Select(r => (string)r["FirstName"]));

            // With "Cy" the outer condition drops no one, so only the juror filter can narrow the
            // result. Both Ann and Ben still match the subquery.
            names.ReportParameters.Single(t => t.Parameter == "namefirst").ParamValue = "Cy";
            names.FilterReportByJurorID = annId;
            table = DataTableConverter.ConvertByteArrayToDataTable(reports.GetReportDataTableAsBytes(names));
            Assert.Equal(new[] { "Ann" }, table.Rows.Cast<DataRow>().Select(r => (string)r["FirstName"]));
        }

        /// <summary>Adds the jurors Ann and Ben Stone and the report; gives Ann's id.</summary>
        private long AddJurorsAnnAndBenStone(Report report)
        {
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
                context.Reports.Add(report);
                // A single Save stores both jurors and the report with its parameters.
                context.Save();
                // The loop keeps no references, so Ann's id is read back by name; Single also
                // checks that there is only one Ann.
                return context.Jurors.Single(t => t.FirstName == "Ann").Id;
            }
        }

        /// <summary>
        /// The report gets no SQL, and its description doubles as its code. Each name becomes a
        /// parameter of type "long". A trailing '?' makes it optional and is trimmed from the
        /// parameter name but kept in the prompt, so "jurorid?" gives Parameter "jurorid", Required
        /// false.
        /// </summary>
        static Report NewReport(string description, string group, params string[] requiredThenOptional)
        {
            var report = new Report { Code = description, Description = description, ReportType = "CRYSTAL", ReportGroup = group, Active = true, CreateDate = DateTime.Now };
            foreach (var name in requiredThenOptional)
            {
                bool required = !name.EndsWith("?");
                report.ReportParameters.Add(new ReportParameter { Parameter = name.TrimEnd('?'), Prompt = name, ParameterType = "long", Required = required, CreateDate = DateTime.Now });
            }
            return report;
        }

        /// <summary>
        /// Each screen's print menu lists the reports of its group by their short description, and
        /// its selected-jurors menu those that also take a juror; the report's Select picks its
        /// batch, panel or pool before a juror.
        /// </summary>
        [Fact]
        public void PrintMenus_ListTheirGroupsReports_AndThoseTakingJurors()
        {
            using (var context = _db.Context())
            {
                // Descriptions take the form "Group: Name", and SimpleDescription is expected to
                // give the part after the prefix, as in "Summons".
                context.Reports.Add(NewReport("Pool: Summons", "Pool", "poolid", "jurorid?"));
                context.Reports.Add(NewReport("Pool: Roster", "Pool", "poolid"));
                context.Reports.Add(NewReport("Payment: Register", "Payment", "paymentid", "jurorid?"));
                context.Save();
            }

            var runner = _db.Resolve<IReportRunnerService>();
            runner.Init(1, "");
            var reports = runner.GetReports();

            // Only the two reports in the Pool group pass IsPoolGroup. They are sorted because the
            // runner's order is not what is checked here.
            Assert.Equal(new[] { "Roster", "Summons" }, reports.Where(t => t.IsPoolGroup).OrderBy(t => t.SimpleDescription).Select(t => t.SimpleDescription));
            Assert.Equal("Summons", reports.Single(t => t.IsPoolGroup && t.HasJurorParameter).SimpleDescription);
            // Compared in order, so this depends on the order GetReports returns. Insertion order
            // would give Pool, Pool, Payment, while the expected order matches sorting by
            // description.
            Assert.Equal(new[] { ReportParamType.Payment, ReportParamType.Pool, ReportParamType.Pool },
                reports.Select(t => t.ReportParamType).ToArray());
        }

        /// <summary>
        /// A pool report waits for its pool (the screen opens the pool search), then runs for the
        /// jurors a screen selected, passed as a list in its optional juror parameter.
        /// </summary>
        [Fact]
        public void PoolReport_RunsOnceThePoolIsGiven_ForTheSelectedJurors()
        {
            long poolId;
            var ids = new System.Collections.Generic.Dictionary<string, long>();
            using (var context = _db.Context())
            {
                var pool = new Pool { Description = "Monday", StartDate = DateTime.Today, EndDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                var summons = NewReport("Pool: Summons", "Pool", "poolid", "jurorid?");
                // The SQL compares j.Id with one @jurorid, yet the value given is a comma list and
                // both jurors come back, so the runner must match every id in that list. The ORDER
                // BY fixes the row order for the check.
                summons.ReportText = "select j.FirstName from Juror j WITH(NOLOCK) inner join PoolJuror pj on pj.JurorId = j.Id where pj.PoolId = @poolid and j.Id = @jurorid order by j.FirstName";
                context.Reports.Add(summons);
                context.Save();
                foreach (var name in new[] { "Ann", "Ben", "Cy" })
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = name;
                    juror.LastName = "Stone";
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                    // Saved inside the loop so juror.Id is set before the pool juror and the ids
                    // map take it.
                    context.Save();
                    var poolJuror = PoolJuror.CreateNew(juror);
                    poolJuror.PoolId = pool.Id;
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                    ids[name] = juror.Id;
                }
                // Each pool juror is stored by the next pass's Save, so this Save stores the last
                // one.
                context.Save();
                poolId = pool.Id;
            }

            var runner = _db.Resolve<IReportRunnerService>();
            runner.Init(1, "");
            var report = runner.GetReports().Single();

            // Nothing is set yet; the required poolid is what the screen must supply through its
            // pool search.
            Assert.False(report.ParametersAreSet);
            Assert.True(report.HasPoolParameter && !report.PoolParameterSet);

            // Setting PoolParameter fills the pool parameter, leaving only the optional juror
            // list.
            report.PoolParameter = poolId;
            report.ReportParameters.Single(t => t.Parameter == "jurorid").ParamValue = ids["Ann"] + "," + ids["Cy"];
            Assert.True(report.ParametersAreSet);
            // MemoryJurorIds gives back the juror list exactly as it was entered.
            Assert.Equal(ids["Ann"] + "," + ids["Cy"], report.MemoryJurorIds);

            DataTable table = DataTableConverter.ConvertByteArrayToDataTable(runner.GetReportDataTableAsBytes(report));
            Assert.Equal(new[] { "Ann", "Cy" }, table.Rows.Cast<DataRow>().Select(r => (string)r["FirstName"]));
        }
    }
}
