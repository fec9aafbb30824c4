/*
 * Contract to apply database changes for a domain version, returning a bool, with an event for
 * saved report files.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
  public interface IDBChangesRepository
  {
    event Jury.Domain.Repositories.SaveReportFileEventHandler ReportFileSaved;
    bool MakeDBChanges(long domainVersion);
    void Init(long loggedinUserId);
    string GetstringWindowsVersion();
  }
}
