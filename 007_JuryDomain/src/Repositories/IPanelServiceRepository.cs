/*
 * Contract for panel queries beyond plain CRUD: searching panels by filter, collecting pool ids
 * for payment work, resolving a panel-juror id from several kinds of key, and marking a panel's
 * pool jurors inactive.
 */
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IPanelServiceRepository
    {
        void Init(long loggedinUserId);
        List<Panel> SearchPanels(PanelSearchFilter filter);

        List<Int64> GetPoolIds(PaymentBatch paymentBatch);
        List<Int64> GetPoolIdsByPaymentFilter(OutstandingPaymentFilter filter);

        /// <summary>
        /// Each of these lookups yields a bare panel-juror id instead of an entity, keyed by seat,
        /// juror number, DL number or juror id.
        /// </summary>
        Int64 GetPanelJurorIdByPanelAndSeat(Int64 panelId, Int32 seat);
        Int64 GetPanelJurorIdByPanelAndJurorNumber(Int64 panelId, Int64 jurorNumber);

        /// <summary>
        /// Pool ids are passed in as one string, not a list, together with an Int32 level.
        /// </summary>
        List<Int64> GetPastAndFuturePools(String poolIds, Int32 level);

        Int64 GetPanelJurorIdByDlNumber(String dlNumber);

        Int64 GetPanelJurorIdByJurorId(Int64 jurorId);

        void SetPoolJurorsInActive(Int64 PanelID);
    }
}
