/*
 * Query and edit helpers for a fee header, all working over FeeDetailLines. The query methods pick
 * lines by a flag, or by a variable name compared trimmed and ignoring case, and sum their
 * OverridenAmount. The ChangeFee variants write a new value into the first matching line and then
 * run FeeCalculator.Calculate on the whole header. A "variable" line has a blank formula, a blank
 * CalcBasedOn and Decimal type, and several helpers act only when exactly one such line exists.
 * The total helpers prefer a line named "total" and otherwise fall back to a sole disburse line.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace ExpressMath
{
    public static class IFeeHeaderExtensionMethods
    {
        /// <summary>
        /// Collects the trimmed names of AddToTotal lines in line order, and a null name becomes an
        /// empty string. The duplicate check is case-sensitive, so "Fee" and "fee " give two
        /// entries, "Fee" and "fee".
        /// </summary>
        public static List<string> TotalAmountVariables(this IFeeHeader fee)
        {
            var names = new List<string>();
            foreach (var item in fee.FeeDetailLines)
            {
                if (item.AddToTotal)
                {
                    if (!names.Contains((item.VariableName ?? "").Trim()))
                        names.Add((item.VariableName ?? "").Trim());
                }
            }
            return names;
        }

        /// <summary>
        /// Same as TotalAmountVariables but selects the lines marked Disburse.
        /// </summary>
        public static List<string> DisburseAmountVariables(this IFeeHeader fee)
        {
            var names = new List<string>();
            foreach (var item in fee.FeeDetailLines)
            {
                if (item.Disburse)
                {
                    if (!names.Contains((item.VariableName ?? "").Trim()))
                        names.Add((item.VariableName ?? "").Trim());
                }
            }
            return names;
        }

        public static List<string> ReceiptAmountVariables(this IFeeHeader fee)
        {
            var names = new List<string>();
            // Unlike the two lists above, lines are taken in DisplayOrder, so the first occurrence
            // of a repeated name in that order fixes its position.
            foreach (var item in fee.FeeDetailLines.OrderBy(t=>t.DisplayOrder))
            {
                if (item.ShowToUser)
                {
                    if (!names.Contains((item.VariableName ?? "").Trim()))
                        names.Add((item.VariableName ?? "").Trim());
                }
            }
            return names;
        }

        /// <summary>
        /// Adds OverridenAmount, not CalculatedAmount, over every AddToTotal line whose name
        /// matches ignoring case and surrounding spaces. For example, flagged lines " Fee"=10 and
        /// "fee"=5 give 15 for "FEE". A null variableName throws, and no match gives 0.
        /// </summary>
        public static decimal TotalAmountPerVariable(this IFeeHeader fee, string variableName)
        {
             decimal amount = 0;
            foreach (var item in fee.FeeDetailLines)
            {
                if (((item.VariableName ?? "").Trim().ToLower() == variableName.Trim().ToLower()) && item.AddToTotal)
                    amount = amount + item.OverridenAmount;
            }
            return amount;
        }

        /// <summary>
        /// Same matching and summing as TotalAmountPerVariable, limited to Disburse lines.
        /// </summary>
        public static decimal DisburseAmountPerVariable(this IFeeHeader fee, string variableName)
        {
            decimal amount = 0;
            foreach (var item in fee.FeeDetailLines)
            {
                if (((item.VariableName ?? "").Trim().ToLower() == variableName.Trim().ToLower()) && item.Disburse)
                    amount = amount + item.OverridenAmount;
            }
            return amount;
        }

        /// <summary>
        /// Same matching and summing as TotalAmountPerVariable, limited to ShowToUser lines.
        /// </summary>
        public static decimal ReceiptAmountPerVariable(this IFeeHeader fee, string variableName)
        {
            decimal amount = 0;
            foreach (var item in fee.FeeDetailLines)
            {
                if (((item.VariableName ?? "").Trim().ToLower() == variableName.Trim().ToLower()) && item.ShowToUser)
                    amount = amount + item.OverridenAmount;
            }
            return amount;
        }

        public static void CalcFee(this IFeeHeader fee)
        {
            FeeCalculator.Calculate(fee);
        }

        /// <summary>
        /// Only the first line whose name matches is changed. A negative value clears the line
        /// instead: -5 leaves BaseValue and OverridenAmount at 0 and Overriden false, whatever
        /// overrideFee says.
        /// </summary>
        public static void ChangeFee(this IFeeHeader fee, string variableName, decimal value, bool overrideFee = true)
        {
            foreach (var item in fee.FeeDetailLines)
            {
                if (((item.VariableName ?? "").Trim().ToLower() == variableName.Trim().ToLower()))
                {
                    if (value >= 0)
                    {
                        item.BaseValue = value;
                        item.OverridenAmount = value;
                        item.Overriden = overrideFee;
                    }
                    else
                    {
                        item.BaseValue = 0;
                        item.OverridenAmount = 0;
                        item.Overriden = false;

                    }
                    // The whole header is recalculated after this single write. The method then
                    // returns, so later lines with the same name are left untouched.
                    FeeCalculator.Calculate(fee);
                    return;
                }
            }

            // Reached only when no line matches, so an unknown name throws instead of being
            // ignored.
            throw new Exception("Change Fee Variable Not Found: " + variableName);
        }

        /// <summary>
        /// Changes the header's only variable line by its name and throws when there are zero or
        /// several. The search below uses the same three tests as VariableCount, so once the count
        /// is 1 it finds that line.
        /// </summary>
        public static void ChangeFee(this IFeeHeader fee, decimal value, bool overrideFee = true)
        {
            if (VariableCount(fee) > 1 || VariableCount(fee) == 0)
                throw new Exception("Can only change a fee with one variable");

            foreach (var item in fee.FeeDetailLines)
            {
                if ((item.FormulaFunction ?? "").Trim() == string.Empty)
                {
                    if ((item.CalcBasedOn ?? "").Trim() == string.Empty)
                    {
                        if (item.VariableType == FeeVariableType.Decimal)
                        {
                            ChangeFee(fee, item.VariableName, value, overrideFee);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes value into the first line named "total" (ignoring case and spaces) if one exists.
        /// Otherwise it writes into the single Disburse line, but only when exactly one exists.
        /// With none or several Disburse lines the method does nothing and throws nothing.
        /// </summary>
        public static void ChangeFeeTotal(this IFeeHeader fee, decimal value, bool overrideFee = true)
        {
            int countOfDistinctDisburseVariableNames = 0;

            // like "{Total}" name if exists else there can only be one DisburseFee variable
            foreach (var item in fee.FeeDetailLines)
            {
                if ((item.VariableName ?? "").Trim().ToLower() == "total")
                {
                    ChangeFee(fee, item.VariableName, value, overrideFee);
                    return;
                }
                // Counts every Disburse line seen. The count is read only after the loop ends
                // without finding a total line, so by then it covers all lines.
                if (item.Disburse)
                    countOfDistinctDisburseVariableNames++;
            }

            if (countOfDistinctDisburseVariableNames == 1)
            {
                foreach (var item in fee.FeeDetailLines)
                {
                    if (item.Disburse)
                    {
                        ChangeFee(fee, item.VariableName, value, overrideFee);
                        return;

                    }
                }
            }
        }

        /// <summary>
        /// A line counts when its formula and CalcBasedOn are blank or whitespace and its type is
        /// Decimal. For example, one Decimal input plus two formula lines gives 1.
        /// </summary>
        public static int VariableCount(this IFeeHeader fee)
        {
            var variableRowCount = 0;
            foreach (var item in fee.FeeDetailLines)
            {
                if ((item.FormulaFunction ?? "").Trim() == string.Empty)
                {
                    if ((item.CalcBasedOn ?? "").Trim() == string.Empty)
                    {
                        if (item.VariableType == FeeVariableType.Decimal)
                        {
                            variableRowCount++;
                        }
                    }
                }
            }
            return variableRowCount;
        }

        /// <summary>
        /// Returns BaseValue of the sole variable line, or 0 when there are none or several. A
        /// result of 0 alone therefore can't tell a zero value from a header without exactly one
        /// variable.
        /// </summary>
        public static decimal SingleVariableAmount(this IFeeHeader fee)
        {
            if (VariableCount(fee) == 1)
            {
                foreach (var item in fee.FeeDetailLines)
                {
                    if ((item.FormulaFunction ?? "").Trim() == string.Empty)
                    {
                        if ((item.CalcBasedOn ?? "").Trim() == string.Empty)
                        {
                            if (item.VariableType == FeeVariableType.Decimal)
                            {
                                return item.BaseValue;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same selection as SingleVariableAmount, returning the line's name, or an empty string
        /// when there isn't exactly one variable line.
        /// </summary>
        public static string SingleVariableName(this IFeeHeader fee)
        {
            if (VariableCount(fee) == 1)
            {
                foreach (var item in fee.FeeDetailLines)
                {
                    if ((item.FormulaFunction ?? "").Trim() == string.Empty)
                    {
                        if ((item.CalcBasedOn ?? "").Trim() == string.Empty)
                        {
                            if (item.VariableType == FeeVariableType.Decimal)
                            {
                                return item.VariableName;
                            }
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Reads the line ChangeFeeTotal would write to: OverridenAmount of the first "total" line,
        /// else of the sole Disburse line, else 0.
        /// </summary>
        public static decimal TotalNamedVariableAmount(this IFeeHeader fee)
        {
            int countOfDistinctDisburseVariableNames = 0;

            // like "{Total}" name if exists else there can only be one DisburseFee variable
            foreach (var item in fee.FeeDetailLines)
            {
                if ((item.VariableName ?? "").Trim().ToLower() == "total")
                {
                    return item.OverridenAmount;
                }
                if (item.Disburse)
                    countOfDistinctDisburseVariableNames++;
            }

            if (countOfDistinctDisburseVariableNames == 1)
            {
                foreach (var item in fee.FeeDetailLines)
                {
                    if (item.Disburse)
                    {
                        return item.OverridenAmount;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Same search as TotalNamedVariableAmount, answering whether such a line exists. Once the
        /// count is 1 the second loop is bound to find the Disburse line, so that branch returns
        /// true.
        /// </summary>
        public static bool HasTotalVariable(this IFeeHeader fee)
        {
            int countOfDistinctDisburseVariableNames = 0;

            // like "{Total}" name if exists else there can only be one DisburseFee variable
            foreach (var item in fee.FeeDetailLines)
            {
                if ((item.VariableName ?? "").Trim().ToLower() == "total")
                {
                    return true;
                }
                if (item.Disburse)
                    countOfDistinctDisburseVariableNames++;
            }

            if (countOfDistinctDisburseVariableNames == 1)
            {
                foreach (var item in fee.FeeDetailLines)
                {
                    if (item.Disburse)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reports Overriden of the sole variable line, and false when there isn't exactly one.
        /// </summary>
        public static bool SingleVariableOverridden(this IFeeHeader fee)
        {
            if (VariableCount(fee) == 1)
            {
                foreach (var item in fee.FeeDetailLines)
                {
                    if ((item.FormulaFunction ?? "").Trim() == string.Empty)
                    {
                        if ((item.CalcBasedOn ?? "").Trim() == string.Empty)
                        {
                            if (item.VariableType == FeeVariableType.Decimal)
                            {
                                return item.Overriden;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the decimal overload, this always marks the matched line overridden. Before
        /// recalculating, it writes only DateVariable and Overriden.
        /// </summary>
        public static void ChangeFee(this IFeeHeader fee, string variableName, DateTime value)
        {
            foreach (var item in fee.FeeDetailLines)
            {
                if (((item.VariableName ?? "").Trim().ToLower() == variableName.Trim().ToLower()))
                {
                    item.DateVariable = value;
                    item.Overriden = true;
                    FeeCalculator.Calculate(fee);
                    return;
                }
            }

            throw new Exception("Change Fee Variable Not Found: " + variableName);
        }

        /// <summary>
        /// Checks every line's Overriden flag, not just the variable line's, but only when exactly
        /// one variable line exists. With zero or several variable lines it returns false even if
        /// some line is overridden.
        /// </summary>
        public static bool AnyVariableOverridden(this IFeeHeader fee)
        {
            if (VariableCount(fee) == 1)
            {
                foreach (var item in fee.FeeDetailLines)
                {
                    if (item.Overriden)
                    {
                        return true;
                    }
                   
                }
            }
            return false;
        }
    }
}
