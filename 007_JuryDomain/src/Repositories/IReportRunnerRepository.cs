/*
 * Contract that turns a Report into a DataTable, with Init taking the logged-in user's id.
 */
using Jury.Domain.Entities;
using System.Data;

namespace Jury.Domain.Repositories
{
    public interface IReportRunnerRepository
    {
        DataTable GetReportDataTable(Report report);
        void Init(long loggedinUserId);
    }
}
