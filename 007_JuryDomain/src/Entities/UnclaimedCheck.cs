using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// An uncashed check with its juror and pool, as the unclaimed-check search returns it.
    /// </summary>
    public class UnclaimedCheck
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public long JurorId { get; set; }
        public long? PoolId { get; set; }
        public int? JurorNumber { get; set; }
        public bool DonatePay { get; set; }
        public long DonatePayToId { get; set; }
        public long PoolJurorId { get; set; }
        public string DonatePayTo { get; set; }
        public decimal? Amount { get; set; }
        public DateTime? PaymentDate { get; set; }
        public long? PaymentBatchId { get; set; }
        public bool Cashed { get; set; }
        public long PaymentCheckId { get; set; }
        public long CheckNumber { get; set; }
        public long VoucherNumber { get; set; }
        public int DaysSinceCheckIssued { get; set; }

        /// <summary>
        /// Put before the history text of a check moved to unclaimed funds (the UCFVoidPrefix
        /// setting), e.g. "UCF".
        /// </summary>
        public static string UCFVoidPrefix { get; set; }

        /// <summary>
        /// History text for the check after UCFVoidPrefix, e.g. "UCF Check # 1001 Voucher # 55
        /// Amount: $12.50 (Payment ID: 7)"; numbers of 0 and an empty prefix are left out.
        /// </summary>
        public string InfoAndPrefix
        {
            get
            {
                var result = UCFVoidPrefix.IsEmpty() ? "" : UCFVoidPrefix.NullSafeTrim() + " ";
                if (CheckNumber > 0)
                {
                    result += "Check # " + CheckNumber.ToString() + " ";
                }
                if (VoucherNumber > 0)
                {
                    result += "Voucher # " + VoucherNumber.ToString() + " ";
                }
                result += "Amount: " + Amount.GetValueOrDefault().ToString("c") + " ";
                result += "(Payment ID: " + PaymentBatchId.GetValueOrDefault().ToString() + ")";
                return result.Trim();
            }
        }

        /// <summary>
        /// Same wording rule as PaymentCheck: with useAlt, a record without a check number is a
        /// payment record rather than a check.
        /// </summary>
        public string WordingForVoids(bool useAlt)
        {
            if (useAlt && CheckNumber <= 0)
            {
                return "Payment Record Voided";
            }
            return "Check Voided";
        }

        public string WordingForUnVoids(bool useAlt)
        {
            if (useAlt && CheckNumber <= 0)
            {
                return "Payment Record Un-Voided";
            }
            return "Check Un-Voided";
        }
    }
}
