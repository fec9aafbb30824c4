/*
 * Panel contract: draw or load a Panel's jurors, search panels, read Pools at a chosen
 * PoolLoadLevel by id, juror, payment batch or payment filter, find a PanelJuror by seat, juror
 * number, dlnumber or juror id, and build a reporting message string.
 */
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.Application.Custom
{
    /// <summary>
    /// Panel contract. GetPool has three overloads, each taking a PoolLoadLevel that controls load
    /// depth; without one the pool comes with its jurors and their status.
    /// </summary>
    public interface IPanelManagementService
    {
        void Init(long loggedinUserId);
        Panel DrawJurors(Panel panel);
        Panel LoadJurors(Panel panel);
        List<Panel> SearchPanels(PanelSearchFilter filter);
        /// <summary>
        /// A call with only the id and a load level binds here, since each other GetPool overload
        /// needs a third argument.
        /// </summary>
        Pool GetPool(long Id, PoolLoadLevel loadLevel = PoolLoadLevel.LoadJurors);
        Pool GetPool(long Id, PoolLoadLevel loadLevel, Panel panel);
        Pool GetPoolForJuror(long Id, long jurorId, PoolLoadLevel loadLevel);
        List<Pool> GetPoolsByPaymentBatch(PaymentBatch paymentBatch, PoolLoadLevel loadLevel);
        List<Pool> GetPoolsByPaymentFilter(OutstandingPaymentFilter filter, PoolLoadLevel loadLevel);
        PanelJuror GetPanelJurorByPanelAndSeat(long panelId, int seat);
        PanelJuror GetPanelJurorByPanelAndJurorNumber(long panelId, long jurorNumber);
        Pool GetPool(long Id, PoolLoadLevel loadLevel, bool loadFullJurors);
        PanelJuror GetPanelJurorByDLNumber(string dlnumber);
        PanelJuror GetPanelJurorByJurorId(long jurorId);

        /// <summary>
        /// Only source, poolJuror, panelJuror and panel are required; the juror, both status lists,
        /// settings and lookups default to null and can be left out.
        /// </summary>
        string GetPanelReportingMessage(
             PanelReportingSource source
            , PoolJuror poolJuror
            , PanelJuror panelJuror
            , Panel panel
            , Juror juror = null
            , List<PanelStatus> panelStatuses = null
            , List<PanelJurorStatus> panelJurorStatuses = null
            , Setting.Retriever settings = null
            , LookupListRetriever lookups = null);
    }
}
