using System;
using System.Linq;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One line of a printed-check import: the voucher it pays (optionally within a batch), the
    /// check number printed on it and the payment date. The *Value members read the text fields;
    /// unreadable text gives 0 or DateTime.MinValue.
    /// </summary>
    public class ImportCheck
    {
        public ImportCheck()
        {
        }

        /// <summary>
        /// Reads one line of the printed-check file: voucher number, check number, payment date
        /// and, optionally, payment batch id, separated by commas (values may be quoted). The
        /// check number splits as a check's FullCheckNumber does: "AB001234" gives prefix "AB"
        /// and sequence 1234.
        /// </summary>
        public ImportCheck(string line)
        {
            ImportedValues = line;
            string[] values = (line ?? "").Split(',').Select(t => t.Trim().Trim('"').Trim()).ToArray();
            VoucherNumber = values[0];
            if (values.Length > 1)
            {
                var printed = new PaymentCheck { FullCheckNumber = values[1] };
                CheckNumberPrefix = printed.CheckPreFix;
                CheckNumberSequence = printed.CheckNumber;
            }
            if (values.Length > 2) PaymentDate = values[2];
            if (values.Length > 3) PaymentBatchID = values[3];
        }

        /// <summary>
        /// The line as read, to report a voucher that was not found.
        /// </summary>
        public string ImportedValues { get; set; }

        /// <summary>
        /// A line whose first value is not a voucher number, such as the column titles.
        /// </summary>
        public bool IsHeaderRow
        {
            get { return VoucherNumberValue == 0; }
        }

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
