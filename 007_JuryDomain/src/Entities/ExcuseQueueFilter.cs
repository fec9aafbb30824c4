using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Criteria for the excuse queue; DateTime.MinValue and 0 leave a criterion out.
    /// </summary>
    public class ExcuseQueueFilter
    {
        /// <summary>
        /// Fetch only the next item that is unlocked or locked by LockById.
        /// </summary>
        public bool TakeOne { get; set; }

        public long LockById { get; set; }

        /// <summary>
        /// Include excuses already approved or denied.
        /// </summary>
        public bool ShowCompleted { get; set; }

        public long PoolID { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
