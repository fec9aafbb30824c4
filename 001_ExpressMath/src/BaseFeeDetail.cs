/*
 * Mutable record for one fee line: a named variable with its value and date, formula text, amount
 * limits, display order and flags that decide whether the line counts toward the total,
 * disbursement or receipt.
 */
using System;

namespace ExpressMath
{
    public class BaseFeeDetail : IFeeDetail

    {
        public string VariableName { get; set; }
        public decimal BaseValue { get; set; }
        public DateTime DateVariable { get; set; }
        public string FormulaFunction { get; set; }
        public string CalcBasedOn { get; set; }
        public FeeVariableType VariableType { get; set; }
        public decimal CalculatedAmount { get; set; }
        /// <summary>
        /// The header extension methods sum this field, and ChangeFee sets it together with
        /// BaseValue.
        /// </summary>
        public decimal OverridenAmount { get; set; }     
        public bool Overriden { get; set; }
        public decimal MinAmount { get; set; }
        public decimal MaxAmount { get; set; }
        public bool AddToTotal { get; set; }
        public bool Disburse { get; set; }
        public bool ShowToUser { get; set; }
        public string CalculationDetail { get; set; }
        public int DisplayOrder { get; set; }

    }
}
