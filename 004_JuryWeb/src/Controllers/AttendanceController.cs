/*
 * Serves the juror attendance report. GetAttendanceStatus checks the logon, loads the cached
 * report whose ProgramControl is JURORATTENDANCE, fills in the pool, panel and juror ids, and runs
 * it to see whether any rows come back. If rows come back, it returns a token that carries the
 * three ids. DownloadAttendance is guarded by ValidateJwt and receives those ids. It fills the
 * same cached report again and streams it through the report model that matches its type. Both
 * endpoints change one shared Report object, so every use of it runs under a single static lock.
 */
using DryIoc;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.ServiceAgent;
using Jury.Web.App_Start;
using Jury.Web.Models;
using Jury.Web.Provider;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Net.Http;
using System.Web.Http;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/attendance")]
    [ClaimsAuthorize(Tab = (int)Models.Global.Tab.Attendance)]
    public class AttendanceController : BaseController
    {
        /// <summary>
        /// Static, so one lock covers every request; Web API builds a new controller per request,
        /// and an instance lock would let two jurors' ids mix on the shared report.
        /// </summary>
        private static readonly object AttendanceReportLock = new object();

        [Route("model")]
        public AttendanceModel GetModel()
        {
            return new AttendanceModel
            {
                Heading = JuryCache.Settings.WebAttendancePageHeading,
                Body = JuryCache.Settings.WebAttendancePageBody,
                WebRequireEmailAddress = JuryCache.Settings.WebRequireEmailAddress
            };
        }

        [Route("getAttendanceStatus")]
        [HttpPost]
        public string GetAttendanceStatus(AttendanceSubmitModel request)
        {
            // Passes false as the last argument in every case, where the excusal and subscription
            // endpoints pass the negation of WebRequireEmailAddress.
            var response = Logon.ValidateLogon(request, System.Web.HttpContext.Current.Request.UserHostAddress, false);
            if (!response.Success)
            {
                return response.ErrorMessage;
            }

            byte[] reportData;
            // Filling the parameters and running the report happen under one lock, so the run uses
            // this juror's ids; only the bytes leave the lock.
            lock (AttendanceReportLock)
            {
                var report = LoadAttendanceReport(response.PoolId.ToString(), response.PanelId.ToString(), response.JurorId.ToString());
                if (report == null)
                {
                    return "Error: report with ProgramControl JurorAttendance not found.";
                }

                reportData = ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(report);
            }

            // An empty result is reported as an error, which is a separate case from a result that
            // converts to a table with no rows.
            if (reportData == null || reportData.Length == 0)
            {
                return "Error: Juror Attendance report returned no data."; 
            }

            var table = DataTableConverter.ConvertByteArrayToDataTable(reportData);
            // If the table is null, the lifted comparison is false, so a null table gives the same
            // "no attendance" reply as zero rows.
            if (table?.Rows.Count > 0)
            {
                // The claim names poolid, panelid and jurorid are the same as DownloadAttendance's
                // parameter names, which are excluded from model binding.
                var jwtToken = TokenGenerator.GenerateToken(5,
                    new[]
                    {
                        new JwtParameter("poolid", response.PoolId.ToString()),
                        new JwtParameter("panelid", response.PanelId.ToString()),
                        new JwtParameter("jurorid", response.JurorId.ToString())
                    });
                // Returned as a query-string fragment, not a full URL.
                return $"?token={jwtToken}";
            }
            return "Juror has no attendance information";
        }

        [Route("downloadAttendance")]
        [HttpGet]
        [ValidateJwt]
        public HttpResponseMessage DownloadAttendance(string token, 
            [ExcludeFromBinding]string poolid, 
            [ExcludeFromBinding]string panelid, 
            [ExcludeFromBinding]string jurorid)
        {
            // The lock is held until the response is built, so the ids written here stay on the
            // report while the report model reads it.
            lock (AttendanceReportLock)
            {
                var report = LoadAttendanceReport(poolid, panelid, jurorid);

                // The report model is looked up by the report type in upper case, so a stored type
                // of "pdf" resolves the registration keyed "PDF".
                var reporting = Startup.DIContainer.Resolve<IReportModel>(report.ReportType.ToUpper());
                return GetReportResponse(reporting, report);
            }
        }

        /// <summary>
        /// This writes parameter values onto the cached Report instance itself, so callers hold
        /// AttendanceReportLock while they set and use these values.
        /// </summary>
        private static Report LoadAttendanceReport(string poolid, string panelid, string jurorid)
        {
            // Matches case-insensitively; if several cached reports match, only the first is used.
            var report = JuryCache.Reports.FirstOrDefault(x => string.Equals(x.ProgramControl, "JURORATTENDANCE", StringComparison.CurrentCultureIgnoreCase));
            if (report == null)
            {
                return null;
            }

            // Each parameter is found by name, ignoring case; a parameter the report lacks is
            // skipped and nothing is added.
            var poolId = report.ReportParameters.FirstOrDefault(x => string.Equals(x.Parameter, "POOLID", StringComparison.CurrentCultureIgnoreCase));
            if (poolId != null)
            {
                poolId.ParamValue = poolid.ToString();
            }
            var panelId = report.ReportParameters.FirstOrDefault(x => string.Equals(x.Parameter, "PANELID", StringComparison.CurrentCultureIgnoreCase));
            if (panelId != null)
            {
                panelId.ParamValue = panelid.ToString();
            }
            var jurorId = report.ReportParameters.FirstOrDefault(x => string.Equals(x.Parameter, "JURORID", StringComparison.CurrentCultureIgnoreCase));
            if (jurorId != null)
            {
                jurorId.ParamValue = jurorid.ToString();
            }

            return report;
        }
    }
}
