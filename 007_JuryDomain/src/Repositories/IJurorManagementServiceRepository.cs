/*
 * Contract for juror lookups and updates that go beyond plain CRUD: searching jurors by filter,
 * reading the excuse queue, loading a juror's pool and panel links, recording history, and
 * updating addresses, text status and summoned or served dates.
 */
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IJurorManagementServiceRepository
    {
        void Init(long loggedinUserId);
        List<Juror> GetJurorsBySearchFilter(JurorSearchFilter filter);
        List<ExcuseQueueItem> GetItemsInExcuseQueue(ExcuseQueueFilter filter);
        List<PoolJuror> GetPoolJurorsForJuror(long jurorID);
        /// <summary>
        /// The method name is kept as declared; it returns the PanelJuror rows for the given juror
        /// id.
        /// </summary>
        List<PanelJuror> GetPaneJurorsForJuror(long jurorID);
        /// <summary>
        /// Overloaded: history can be added from a whole Juror or from a ready-made History object.
        /// </summary>
        void AddHistory(Juror juror);
        void AddHistory(History history);
        void UpdateLastSummonedDate(Pool pool);
        void UpdateLastServedDate(Panel panel);
        List<Juror> GetJurorsForPool(long poolId);
        List<Juror> GetSimpleJurorsForPool(long poolId);
        List<Juror> GetJurorsForPaymentBatch(long paymentBatchId);
        /// <summary>
        /// Returns a list even for a single juror id, so callers must handle an empty list or more
        /// than one item.
        /// </summary>
        List<Juror> GetOneJuror(long jurorId);
        void UpdateTextStatus(string MessageSid, string SmsStatus);
        void UpdateJurorAndPoolJurorAddresses(Juror juror, PoolJuror pj);
        void UpdateJurorNCOAUpdateDate(Juror juror);
        Juror ByIdSimpleLoad(long Id);
        /// <summary>
        /// Picks one pool-juror id out of the list passed in, rather than querying by juror.
        /// </summary>
        long GetCurrentPoolJuror(List<PoolJuror> pjs);
    }
}
