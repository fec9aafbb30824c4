using System;
using System.Collections.Generic;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Panel search criteria; DateTime.MinValue and 0 leave a criterion out.
    /// </summary>
    public class PanelSearchFilter
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Search the panels' start and end dates instead of their creation dates.
        /// </summary>
        public bool SearchPanelDatesInsteadofCreateDate { get; set; }

        public long PoolID { get; set; }

        public long MasterPanelID { get; set; }

        public long JurorID { get; set; }

        public string CaseNumber { get; set; }

        /// <summary>
        /// Pools the caller already holds, so the panels found can be tied to them without
        /// loading them again.
        /// </summary>
        public List<Pool> PassedPools { get; set; }
    }
}
