/*
 * One payment row in a cashier close-out, with receipt, case, payment type and void details.
 * VoidInfo builds a short audit line from the void fields, and the read-only aliases let older
 * field names map onto current ones.
 */
using System;

namespace Jury.Domain.Entities
{
    public class CloseOutPayment
    {
        public long CloseOutId { get; set; }

        public string CashierBy { get; set; }

        public string PaymentType { get; set; }

        public string ReferenceNumber { get; set; }

        public decimal PaymentAmount { get; set; }

        public DateTime? CashierDate { get; set; }

        public string ReceiptNumber { get; set; }

        public long ReceiptId { get; set; }

        public long CaseId { get; set; }

        public string CaseNumber { get; set; }

        public long PaymentTypeId { get; set; }

        public string PaymentCategory { get; set; }

        public string VoidUser { get; set; }

        public DateTime? VoidDate { get; set; }

        /// <summary>
        /// Returns text only when VoidDate is set and is not DateTime.MinValue, giving the user and
        /// the date in MM/dd/yyyy form; otherwise it returns an empty string.
        /// </summary>
        public string VoidInfo
        {
            get
            {
                if (VoidDate != DateTime.MinValue && VoidDate != null)
                {
                    return "Voided By: " + VoidUser + " On " + ((DateTime)VoidDate).ToString("MM/dd/yyyy");
                }

                return "";
            }
            
        }

        //just for legacy to make sure they map
        public long PaymentBatchID { get { return ReceiptId; } }

        //just for legacy to make sure they map
        public long PoolID { get { return CaseId; } }

        //just for legacy to make sure they map
        public string JurorName { get { return ReferenceNumber; } }
    }
}
