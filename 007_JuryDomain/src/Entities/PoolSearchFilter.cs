using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Pool search criteria; DateTime.MinValue and 0 leave a criterion out.
    /// </summary>
    public class PoolSearchFilter
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Search the pools' start dates instead of their creation dates.
        /// </summary>
        public bool SearchStartDateInsteadofCreateDate { get; set; }

        public long PoolTypeId { get; set; }

        /// <summary>
        /// Finds the service pools drawn from this master pool.
        /// </summary>
        public long MasterPoolID { get; set; }

        /// <summary>
        /// Only master pools (pools without a master pool of their own).
        /// </summary>
        public bool SearchMasterPoolsOnly { get; set; }

        /// <summary>
        /// Only the pools the juror is in; with ShowOnlyPoolsJurorsHasNotMoved, not those the
        /// juror was moved out of.
        /// </summary>
        public long JurorID { get; set; }

        public bool ShowOnlyPoolsJurorsHasNotMoved { get; set; }

        /// <summary>
        /// Just this one pool, whatever the other criteria.
        /// </summary>
        public long SimpleLoadPoolId { get; set; }
    }
}
