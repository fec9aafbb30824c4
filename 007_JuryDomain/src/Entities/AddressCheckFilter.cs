namespace Jury.Domain.Entities
{
    /// <summary>
    /// Which address checks to fetch: by default those not yet sent to the change-of-address
    /// service.
    /// </summary>
    public class AddressCheckFilter
    {
        public AddressCheckFilter()
        {
            GetUnsubmitted = true;
        }

        public bool GetUnsubmitted { get; set; }

        public bool GetReturnedResults { get; set; }

        /// <summary>
        /// Checks waiting for the delivery-point validation call.
        /// </summary>
        public bool GetRecordsForDPV { get; set; }
    }
}
