/*
 * Juror contract: search jurors, save and return a Juror, list excuse-queue items, read a juror's
 * pool and panel jurors by juror id, and add history. It also records a report as emailed or
 * printed, stamps last summoned or served dates from a Pool or Panel, updates a text status, and
 * picks one long from a PoolJuror list.
 */
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.Application.Custom
{
    public interface IJurorManagementService
    {
        void Init(long loggedinUserId, string serviceEndPoint);
        List<Juror> GetJurorsBySearchFilter(JurorSearchFilter filter);
        Juror SaveJuror(Juror juror);
        List<ExcuseQueueItem> GetItemsInExcuseQueue(ExcuseQueueFilter filter);

        List<PoolJuror> GetLastPoolJurorsForJuror(long jurorID);
        List<PanelJuror> GetPaneJurorsForJuror(long jurorID);
        void AddHistory(Juror juror);

        void ReportWasEmailedorPrinted(Report report, bool emailed);

        void UpdateLastSummonedDate(Pool pool);
        void UpdateLastServedDate(Panel panel);

        void UpdateTextStatus(string MessageSid, string SmsStatus);

        long GetCurrentPoolJuror(List<PoolJuror> pjs);
    }
}
