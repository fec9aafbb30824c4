using System.Collections.Generic;
using System.Linq;
using ExpressMath;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A receipt about to be posted: its payments, the cases it pays, the fees charged on it and
    /// the cashier's approvals. Paying more than the fees is an overpayment, less a shortage.
    /// </summary>
    public class ReceiptPostParams
    {
        public ReceiptPostParams()
        {
            Cases = new List<Case>();
            Fees = new List<Fee>();
        }

        public Receipt Receipt { get; set; }

        public List<Case> Cases { get; set; }

        /// <summary>
        /// Fees charged on the receipt, including those FeeCalculation adds for refunds and
        /// overpayments.
        /// </summary>
        public List<Fee> Fees { get; set; }

        public bool ApproveCheckRefund { get; set; }

        public bool ApproveEscrowRefund { get; set; }

        public bool CashBackFromChecksApproved { get; set; }

        public bool WaiveCheckWritingFee { get; set; }

        public void AddFee(Fee fee)
        {
            Fees.Add(fee);
        }

        public decimal TotalFees()
        {
            return Fees.Sum(t => ((IFeeHeader)t).TotalAmount);
        }

        private decimal TotalPayments()
        {
            return Receipt.ReceiptPayments.Sum(t => t.PaymentAmount.GetValueOrDefault());
        }

        public decimal OverPaymentAmount()
        {
            var amount = TotalPayments() - TotalFees();
            return amount > decimal.Zero ? amount : decimal.Zero;
        }

        public decimal ShortageAmount()
        {
            var amount = TotalFees() - TotalPayments();
            return amount > decimal.Zero ? amount : decimal.Zero;
        }

        public bool HasOverage()
        {
            return OverPaymentAmount() > decimal.Zero;
        }

        public bool HasShortage()
        {
            return ShortageAmount() > decimal.Zero;
        }
    }
}
