using System;
using System.Collections.Generic;
using Jury.Application.Custom;
using Jury.Domain.Entities;

namespace Jury.ServiceAgent.Providers
{
    /// <summary>
    /// Service members the IMainModuleService contract has no operation for: only the web portal
    /// and the phone line call them, and those run on direct connections. Over a WCF connection
    /// they cannot reach the service, so each one says so instead of answering.
    /// </summary>
    public partial class WCFConnectionProvider
    {
        private static NotSupportedException NoOperation(string member)
        {
            return new NotSupportedException("The WCF service has no operation for " + member + "; use a direct connection.");
        }

        public PoolJuror GetPoolJurorByJurorId(long jurorId) { throw NoOperation(nameof(GetPoolJurorByJurorId)); }
        public PanelJuror GetPanelJurorByPanelAndJurorNumber(long panelId, long jurorNumber) { throw NoOperation(nameof(GetPanelJurorByPanelAndJurorNumber)); }
        public PanelJuror GetPanelJurorByJurorId(long jurorId) { throw NoOperation(nameof(GetPanelJurorByJurorId)); }
        public string GetPanelReportingMessage(PanelReportingSource source, PoolJuror poolJuror, PanelJuror panelJuror, Panel panel, Juror juror, List<PanelStatus> panelStatuses, List<PanelJurorStatus> panelJurorStatuses, Setting.Retriever settings, LookupListRetriever lookups) { throw NoOperation(nameof(GetPanelReportingMessage)); }
        public List<PanelJuror> GetPaneJurorsForJuror(long jurorID) { throw NoOperation(nameof(GetPaneJurorsForJuror)); }
    }
}
