/*
 * Computes a fee's line amounts and totals in place on the header and its detail lines. Calculate
 * walks the lines in order and gives each an amount from one of three sources: a formula, the
 * summed amounts of other named lines, or its base value. It then clamps each amount to the line's
 * range, sums the header totals from the overridden amounts, and pushes any gap between total and
 * disbursed amount onto one disbursing line, throwing if there is none. ZeroOut clears the amounts
 * and resums the totals.
 */
using System;
using System.Linq;
namespace ExpressMath
{
    public static class FeeCalculator
    {
        /// <summary>
        /// Lines are evaluated in the order FeeDetailLines yields them, so a CalcBasedOn line that
        /// reads a later line gets that line's amount from before this run. Each line's
        /// CalculationDetail holds only its own text, while CalcLog collects every line's text in
        /// order.
        /// </summary>
        public static void Calculate(IFeeHeader fee)
        {
            ExpressionEngine Logic = new ExpressionEngine();

            decimal lnTempAmount = 0;
            string lsLog = "";
            fee.CalcLog = "";
            Logic.Variables = fee.FeeDetailLines.ToList();
            foreach (var feeLine in fee.FeeDetailLines)
            {
                if ((feeLine.FormulaFunction ?? "").Trim() != "")
                {
                    feeLine.CalculatedAmount =
                        Logic.Calculate(feeLine.FormulaFunction, feeLine.Disburse);
                    if (feeLine.Overriden == false)
                        feeLine.OverridenAmount = feeLine.CalculatedAmount;

                    // The engine's log is read here and cleared below, so each formula line
                    // records only its own steps.
                    lsLog += feeLine.VariableName + ":\n\r" + Logic.Log + "\n\r\n\r";

                    feeLine.CalculationDetail = lsLog;
                    Logic.ClearLog();
                }
                else if ((feeLine.CalcBasedOn ?? "").Trim() != "")
                {
                    lnTempAmount = 0;
                    // Example: BaseValue 0.10 and one other line matching CalcBasedOn with
                    // CalculatedAmount 250 gives 0.10 * 250 = 25, which is then passed through
                    // RoundData with 2.
                    lnTempAmount = CalcOnFeeAmount(fee, feeLine.CalcBasedOn, false, feeLine);
                    feeLine.CalculatedAmount = ExpressionEngine.RoundData(
                        feeLine.BaseValue * lnTempAmount, 2);

                    //now work out overridden if not overridden
                    if (feeLine.Overriden == false)
                    {
                        // Uses the referenced lines' overridden amounts, so hand-entered overrides
                        // on those lines carry into this one.
                        lnTempAmount = CalcOnFeeAmount(fee, feeLine.CalcBasedOn, true, feeLine);
                        feeLine.OverridenAmount = ExpressionEngine.RoundData(
                            feeLine.BaseValue * lnTempAmount, 2);
                    }
                    lsLog += feeLine.VariableName + ":\n\r";
                    // Here lnTempAmount is the overridden sum when this line isn't overridden, and
                    // the calculated sum otherwise.
                    lsLog += feeLine.BaseValue.ToString() + " * " + lnTempAmount.ToString() + "\n\r";
                    lsLog += feeLine.CalculatedAmount.ToString("c") + "\n\r\n\r";
                    feeLine.CalculationDetail = lsLog;
                }
                else
                {
                    //no formula
                    //just use the base value
                    feeLine.CalculatedAmount = feeLine.BaseValue;
                    if (feeLine.Overriden == false)
                        feeLine.OverridenAmount = feeLine.CalculatedAmount;

                    // A date line logs its date, but its amount is still BaseValue.
                    if (feeLine.VariableType == FeeVariableType.DateVariable)
                        lsLog += feeLine.VariableName + ":\n\r" + feeLine.DateVariable.Date.ToString() + "\n\r\n\r";
                    else
                        lsLog += feeLine.VariableName + ":\n\r" + feeLine.CalculatedAmount.ToString() + "\n\r\n\r";

                    feeLine.CalculationDetail = lsLog;
                }
                // A range applies only when at least one limit is non-zero and Max >= Min. For
                // example, with Min 0 and Max 100, an amount of 150 becomes 100, but with Min 5
                // and Max 0 nothing is clamped. Clamping runs after the log is written, so
                // CalculationDetail shows the unclamped amount.
                if (feeLine.MinAmount != 0 || feeLine.MaxAmount != 0)
                {
                    if (feeLine.MaxAmount >= feeLine.MinAmount)
                    {
                        if (feeLine.CalculatedAmount > feeLine.MaxAmount)
                        {
                            feeLine.CalculatedAmount = feeLine.MaxAmount;
                            if (feeLine.Overriden == false)
                                feeLine.OverridenAmount = feeLine.MaxAmount;
                        }
                        if (feeLine.CalculatedAmount < feeLine.MinAmount)
                        {
                            feeLine.CalculatedAmount = feeLine.MinAmount;
                            if (feeLine.Overriden == false)
                                feeLine.OverridenAmount = feeLine.MinAmount;
                        }
                    }
                }
                fee.CalcLog += lsLog;
                lsLog = "";
            }
            // Totals must be summed first, because penny balancing reads TotalAmount and
            // DisburseAmount.
            UpdateAmounts(fee);
            UpdateRoundingPennies(fee);
        }

        /// <summary>
        /// Adds the difference to a line that disburses but isn't in the total. TotalAmount stays
        /// unchanged while the disbursed sum moves by exactly the difference. For example, a total
        /// of 100.00 against 99.99 disbursed adds 0.01, and a negative difference subtracts. The
        /// first pass prefers a non-overridden line, the second accepts an overridden one.
        /// ReceiptAmount isn't resummed afterwards.
        /// </summary>
        private static void UpdateRoundingPennies(IFeeHeader fee)
        {
            decimal lnDiff = fee.TotalAmount - fee.DisburseAmount;
            if (lnDiff != 0)
            {
                foreach (var feeLine in fee.FeeDetailLines)
                {
                    if (feeLine.Disburse && !feeLine.AddToTotal && !feeLine.Overriden)
                    {
                        feeLine.CalculatedAmount += lnDiff;
                        feeLine.OverridenAmount += lnDiff;
                        feeLine.CalculationDetail += "\n\rExtra Pennies Added: " + lnDiff.ToString("c");
                        fee.CalcLog += "\n\rExtra Pennies Added: " + lnDiff.ToString("c");
                        fee.DisburseAmount = fee.TotalAmount;
                        lnDiff = 0;
                        break;
                    }
                }
            }
            if (lnDiff != 0)
            {
                foreach (var feeLine in fee.FeeDetailLines)
                {
                    if (feeLine.Disburse && !feeLine.AddToTotal)
                    {
                        feeLine.CalculatedAmount += lnDiff;
                        feeLine.OverridenAmount += lnDiff;
                        feeLine.CalculationDetail += "\n\rExtra Pennies Added: " + lnDiff.ToString("c");
                        fee.CalcLog += "\n\rExtra Pennies Added: " + lnDiff.ToString("c");
                        fee.DisburseAmount = fee.TotalAmount;
                        lnDiff = 0;
                        break;
                    }
                }
            }
            if (lnDiff != 0)
                throw new Exception("Fee Setup Issue, unable to balance extra penneies = " + lnDiff.ToString("c"));
        }
        /// <summary>
        /// CalculatedAmount becomes 0, and so does a non-overridden line's overridden amount, which
        /// the totals use. An overridden line keeps its hand-entered amount.
        /// </summary>
        public static void ZeroOut(IFeeHeader fee)
        {
            foreach (var feeLine in fee.FeeDetailLines)
            {
                feeLine.CalculatedAmount = 0;
                if (feeLine.Overriden == false)
                    feeLine.OverridenAmount = 0;
            }
            // The log is replaced rather than appended to, and no penny balancing runs, so
            // TotalAmount and DisburseAmount can differ afterwards.
            fee.CalcLog = "Zero Out Fee";
            UpdateAmounts(fee);
        }

        /// <summary>
        /// Each total sums OverridenAmount over the lines whose flag is set, and a line can count
        /// toward any mix of the three.
        /// </summary>
        static void UpdateAmounts(IFeeHeader fee)
        {
            UpdateTotalAmount(fee);
            UpdateDisburseAmount(fee);
            UpdateReceiptAmount(fee);
        }
        static void UpdateTotalAmount(IFeeHeader fee)
        {
            decimal lnTemp = 0;
            foreach (var feeLine in fee.FeeDetailLines)
            {
                if (feeLine.AddToTotal)
                    lnTemp += feeLine.OverridenAmount;
            }
            fee.TotalAmount = lnTemp;
        }
        static void UpdateDisburseAmount(IFeeHeader fee)
        {
            decimal lnTemp = 0;
            foreach (var feeLine in fee.FeeDetailLines)
            {
                if (feeLine.Disburse)
                    lnTemp += feeLine.OverridenAmount;
            }
            fee.DisburseAmount = lnTemp;
        }
        static void UpdateReceiptAmount(IFeeHeader fee)
        {
            decimal lnTemp = 0;
            foreach (var feeLine in fee.FeeDetailLines)
            {
                if (feeLine.ShowToUser)
                    lnTemp += feeLine.OverridenAmount;
            }
            fee.ReceiptAmount = lnTemp;
        }
        /// <summary>
        /// Sums every other line whose name matches psCalcOn, ignoring case and surrounding spaces.
        /// Several matches add up, and no match returns 0. The check against calledFrom compares
        /// references, so a line naming itself adds nothing.
        /// </summary>
        static decimal CalcOnFeeAmount(IFeeHeader fee, string psCalcOn, bool pbOverride, IFeeDetail calledFrom)
        {
            decimal lnReturn = 0;
            foreach (var feeLine in fee.FeeDetailLines)
            {
                if (feeLine != calledFrom) //stop recursion
                {
                    if ((feeLine.VariableName ?? "").ToLower().Trim() ==
                        psCalcOn.ToLower().Trim())
                    {
                        if (pbOverride)
                            lnReturn += feeLine.OverridenAmount;
                        else
                            lnReturn += feeLine.CalculatedAmount;
                    }
                }
            }
            return lnReturn;
        }
    }
}
