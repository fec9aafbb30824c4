/*
 * Declares report operations: getting a report's file or data table as bytes, saving bytes to a
 * report, importing a report from a DTO or a file string, and listing reports.
 */
using System.Collections.Generic;

using Jury.Domain.Entities;
using Jury.Domain.DTOs;

namespace Jury.Application.Custom
{
    public interface IReportRunnerService
    {

        byte[] GetReportFile(Report report);
        byte[] GetReportDataTableAsBytes(Report report);

        void SaveReportFile(Report report, byte[] ba);
        void ImportReport(ReportDTO dto);
        void ImportReport(string file);

        List<Report> GetReports();

        void Init(long loggedinUserId, string serviceEndPoint);


    }
}
