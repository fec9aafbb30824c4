/*
 * A fee header holding totals, a calculation log, a description and the detail lines.
 */
using System.Collections.Generic;
using System.Linq;

namespace ExpressMath
{
    public class BaseFeeHeader : IFeeHeader
    {
        public decimal TotalAmount { get; set; }
        public decimal DisburseAmount { get; set; }
        public decimal ReceiptAmount { get; set; }
        public string CalcLog { get; set; }
          public string Description { get; set; } 
        public List<IFeeDetail> FeeDetails { get; set; }

        public IEnumerable<IFeeDetail> FeeDetailLines 
        {
            // Returns a new copied list, so adding or removing through it never changes
            // FeeDetails; the setter discards its value.
            get => FeeDetails.ToList();
            set { }
        }
    }
}
