using System;
using System.Collections.Generic;
using Jury.Application.Custom;
using Jury.Domain.DTOs;
using Jury.Domain.Entities;

namespace Jury.ServiceAgent.Providers
{
    /// <summary>
    /// Service members the IMainModuleService contract has no operation for. Over a WCF connection
    /// they cannot reach the service, so each one says so instead of answering.
    /// </summary>
    public partial class WCFConnectionProvider
    {
        private static NotSupportedException NoOperation(string member)
        {
            return new NotSupportedException("The WCF service has no operation for " + member + "; use a direct connection.");
        }

        public List<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables) { throw NoOperation(nameof(GetAuditsByTableNameAndIds)); }
        public PoolJuror GetPoolJurorByJurorId(long jurorId) { throw NoOperation(nameof(GetPoolJurorByJurorId)); }
        public Pool UpdateJurorMiles(Pool pool) { throw NoOperation(nameof(UpdateJurorMiles)); }
        public void UpdateCheckoutInfoOnJuror(PoolAttendanceJuror pj) { throw NoOperation(nameof(UpdateCheckoutInfoOnJuror)); }
        public bool IsPoolInJurorsJurisdictionAndDistrict(Pool pool, Juror juror) { throw NoOperation(nameof(IsPoolInJurorsJurisdictionAndDistrict)); }
        public long GetPoolTypeFromPoolJurorID(long poolJurorId) { throw NoOperation(nameof(GetPoolTypeFromPoolJurorID)); }
        public bool JurorOnPanelOrRecentlyCheckedIn(PoolJuror pj) { throw NoOperation(nameof(JurorOnPanelOrRecentlyCheckedIn)); }
        public List<PoolJuror> GetPoolJurorsFromDebitCardId(string debitcardid) { throw NoOperation(nameof(GetPoolJurorsFromDebitCardId)); }
        public Pool GetPool(long Id, PoolLoadLevel loadLevel, Panel panel) { throw NoOperation(nameof(GetPool)); }
        public PanelJuror GetPanelJurorByPanelAndJurorNumber(long panelId, long jurorNumber) { throw NoOperation(nameof(GetPanelJurorByPanelAndJurorNumber)); }
        public PanelJuror GetPanelJurorByJurorId(long jurorId) { throw NoOperation(nameof(GetPanelJurorByJurorId)); }
        public string GetPanelReportingMessage(PanelReportingSource source, PoolJuror poolJuror, PanelJuror panelJuror, Panel panel, Juror juror, List<PanelStatus> panelStatuses, List<PanelJurorStatus> panelJurorStatuses, Setting.Retriever settings, LookupListRetriever lookups) { throw NoOperation(nameof(GetPanelReportingMessage)); }
        public List<PanelJuror> GetPaneJurorsForJuror(long jurorID) { throw NoOperation(nameof(GetPaneJurorsForJuror)); }
        public void ImportQuestionnaire(QuestionnaireDTO dto) { throw NoOperation(nameof(ImportQuestionnaire)); }
    }
}
