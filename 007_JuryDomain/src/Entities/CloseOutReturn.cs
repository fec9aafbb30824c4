/*
 * Pairs a close-out with the payments it covers.
 */
using System.Collections.Generic;

namespace Jury.Domain.Entities
{
    public class CloseOutReturn
    {
        public CloseOut CloseOut { get; set; }

        public List<CloseOutPayment> CloseOutPayments { get; set; }
    }
}
