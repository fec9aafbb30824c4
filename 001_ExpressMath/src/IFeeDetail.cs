/*
 * Describes one fee line: its inputs (a base value or date, an optional formula or name of lines
 * it builds on, and a min/max range), the amounts and log text FeeCalculator writes back, and the
 * flags that decide which header totals include it.
 */
using System;
namespace ExpressMath
{
    public enum FeeVariableType
    {
        NumericVariable=0, DateVariable=1,
        /// <summary>The plain numeric input that ChangeFee looks for: the same value as NumericVariable.</summary>
        Decimal=NumericVariable
    }
    public interface IFeeDetail
    {
        string VariableName { get; set; }
        decimal BaseValue { get; set; }
        DateTime DateVariable { get; set; }
        string FormulaFunction { get; set; }
        string CalcBasedOn { get; set; }
        FeeVariableType VariableType { get; set; }
        decimal CalculatedAmount { get; set; }
        decimal OverridenAmount { get; set; }
        bool Overriden { get; set; }
        decimal MinAmount { get; set; }
        decimal MaxAmount { get; set; }
        bool AddToTotal { get; set; }
        bool Disburse { get; set; }
        bool ShowToUser { get; set; }
        int DisplayOrder { get; set; }
        string CalculationDetail { get; set; }
    }
}
