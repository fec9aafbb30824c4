using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Uncashed checks issued in a date range, or, with UCFCheckId, the checks already moved onto
    /// that unclaimed-funds check. A null or DateTime.MinValue date leaves that end open.
    /// </summary>
    public class UnclaimedChecksFilter
    {
        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public long UCFCheckId { get; set; }
    }
}
