/*
 * Holds search criteria for payment batches and splits the check number into its letter prefix and
 * its plain digits.
 */
using System;
using System.Linq;

namespace Jury.Domain.Entities
{
    public class PaymentBatchSearchFilter
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public long PoolID { get; set; }

        public long PanelID { get; set; }

        public bool GetMaxNumbers { get; set; }

        public long JurorID { get; set; }

        public int? PaymentType { get; set; }

        public string CheckNumber { get; set; }

        public string CheckNumberLessPrefixAndLeadingZeros
        {
            get
            {
                // Collects every digit wherever it sits, so "AB00123" gives "00123", then "123";
                // an all-zero number yields an empty string, and a null CheckNumber throws.
                var numberWithoutPrefixes = new string(CheckNumber.Where(c => Char.IsDigit(c)).ToArray());
                return numberWithoutPrefixes.TrimStart('0');
            }
        }

        public string CheckPrefix
        {
            get
            {
                // Collects non-digits from any position, so "AB00123" yields "AB".
                var numberOnlyPrefix = new string(CheckNumber.Where(c => !Char.IsDigit(c)).ToArray());
                return numberOnlyPrefix;
            }
        }
    }
}
