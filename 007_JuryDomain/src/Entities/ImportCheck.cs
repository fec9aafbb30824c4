using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One line of a printed-check import: the voucher it pays (optionally within a batch), the
    /// check number printed on it and the payment date. The *Value members read the text fields;
    /// unreadable text gives 0 or DateTime.MinValue.
    /// </summary>
    public class ImportCheck
    {
        public string VoucherNumber { get; set; }

        public string PaymentBatchID { get; set; }

        public string PaymentDate { get; set; }

        /// <summary>
        /// Letters printed in front of the check number, e.g. "AB" of "AB001234".
        /// </summary>
        public string CheckNumberPrefix { get; set; }

        /// <summary>
        /// The numeric part of the check number, e.g. 1234 of "AB001234".
        /// </summary>
        public long? CheckNumberSequence { get; set; }

        /// <summary>
        /// Set when no single uncashed check matches the voucher.
        /// </summary>
        public bool NotFound { get; set; }

        public long VoucherNumberValue
        {
            get
            {
                long value;
                long.TryParse((VoucherNumber ?? "").Trim(), out value);
                return value;
            }
        }

        public long PaymentBatchIDValue
        {
            get
            {
                long value;
                long.TryParse((PaymentBatchID ?? "").Trim(), out value);
                return value;
            }
        }

        public DateTime PaymentDateValue
        {
            get
            {
                DateTime value;
                if (!DateTime.TryParse((PaymentDate ?? "").Trim(), out value))
                {
                    return DateTime.MinValue;
                }
                return value;
            }
        }
    }
}
