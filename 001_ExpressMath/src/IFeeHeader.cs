/*
 * Holds a fee's detail lines, plus the log and three totals that FeeCalculator rebuilds from those
 * lines.
 */
using System.Collections.Generic;
namespace ExpressMath
{
    public interface IFeeHeader
    {
        string Description { get; set; }
        string CalcLog { get; set; }
        decimal TotalAmount { get; set; }
        decimal DisburseAmount { get; set; }
        decimal ReceiptAmount { get; set; }
        IEnumerable<IFeeDetail> FeeDetailLines { get; set; }

    }
}
