using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A pool group due to appear, with the juror number it starts at, where it reports and
    /// whether it must report, as the reporting-group query returns it.
    /// </summary>
    public class ReportingGroup
    {
        public long PoolId { get; set; }
        public DateTime AppearanceDate { get; set; }
        public int GroupNumber { get; set; }
        public int StartNumber { get; set; }
        public ReportingRequiredType RequiredType { get; set; }
        /// <summary>
        /// Set from the reporting message setting that matches RequiredType.
        /// </summary>
        public string RequiredNote { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
    }
}
