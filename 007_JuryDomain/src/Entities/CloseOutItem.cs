/*
 * One close-out entry: cashier, date, sequence and a reconciled flag, with every field except Id
 * nullable.
 */
using System;

namespace Jury.Domain.Entities
{
    public class CloseOutItem
    {
        
        public long Id { get; set; }

        public long? CashierUserId { get; set; }
        
        public DateTime? CloseoutDate { get; set; }

        public int? CloseoutSequence { get; set; }
        
        public bool? CashierReconciled { get; set; }

    }
}
