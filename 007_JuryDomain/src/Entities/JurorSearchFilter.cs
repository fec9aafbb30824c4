using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Juror search criteria. BarcodeID (a pool juror id) wins over the name, DOB and DL number
    /// search; IDSearchOnly looks up ID alone.
    /// </summary>
    public class JurorSearchFilter
    {
        public long ID { get; set; }

        public bool IDSearchOnly { get; set; }

        public long BarcodeID { get; set; }

        public DateTime? DOB { get; set; }

        public string LastName { get; set; }

        public string FirstName { get; set; }

        /// <summary>
        /// Matched against the start of the driver's license number.
        /// </summary>
        public string SearchText { get; set; }

        public bool OnlyShowJurorsWithActiveSummons { get; set; }

        /// <summary>
        /// Skips loading notes, histories and documents of the jurors found.
        /// </summary>
        public bool ShallowLoadJuror { get; set; }
    }
}
