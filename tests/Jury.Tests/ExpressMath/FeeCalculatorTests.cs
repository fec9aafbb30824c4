/*
 * Checks FeeCalculator on fee headers built in memory. Calculate works out each detail line from
 * its base value, from the line named in CalcBasedOn, or from a formula, then clamps it to its
 * limits. It sums the lines into TotalAmount, DisburseAmount and ReceiptAmount, while ZeroOut
 * clears those totals. The tests fix how overridden amounts, rounding pennies and a fee with
 * nothing paid out are handled.
 */
using System;
using System.Collections.Generic;
using ExpressMath;
using Xunit;

namespace Jury.Tests.ExpressMath
{
    public class FeeCalculatorTests
    {
        /// <summary>
        /// Wraps the given lines in a header; they stay the same objects the tests later read
        /// amounts from.
        /// </summary>
        static BaseFeeHeader Fee(params BaseFeeDetail[] lines)
        {
            return new BaseFeeHeader { FeeDetails = new List<IFeeDetail>(lines) };
        }

        [Fact]
        public void Calculate_totals_lines_and_puts_rounding_pennies_on_a_paid_out_line()
        {
            var fine = new BaseFeeDetail { VariableName = "Fine", BaseValue = 100, AddToTotal = true, ShowToUser = true };
            // " fine ", with spaces and in lower case, must still name the Fine line.
            var surcharge = new BaseFeeDetail { VariableName = "Surcharge", CalcBasedOn = " fine ", BaseValue = 0.1m, AddToTotal = true, Disburse = true, ShowToUser = true };
            var clerk = new BaseFeeDetail { VariableName = "Clerk", FormulaFunction = "{Fine}/3", Disburse = true };
            var state = new BaseFeeDetail { VariableName = "State", FormulaFunction = "{Fine}/3", Disburse = true };
            var county = new BaseFeeDetail { VariableName = "County", FormulaFunction = "{Fine}/3", Disburse = true };
            var fee = Fee(fine, surcharge, clerk, state, county);

            // Trace: Surcharge is 10% of Fine, 10, and each third of 100 rounds to 33.33. Only
            // Fine and Surcharge add to the total, 110, while the payouts come to 10 + 99.99 =
            // 109.99. The missing 0.01 lands on Clerk, so DisburseAmount equals TotalAmount.
            FeeCalculator.Calculate(fee);

            Assert.Equal(10m, surcharge.OverridenAmount);
            Assert.Equal(33.34m, clerk.OverridenAmount);
            Assert.Equal(33.33m, state.OverridenAmount);
            Assert.Equal(110m, fee.TotalAmount);
            Assert.Equal(110m, fee.DisburseAmount);
            Assert.Equal(110m, fee.ReceiptAmount);
        }

        [Fact]
        public void Calculate_keeps_overridden_amounts_and_bases_lines_on_them()
        {
            var fine = new BaseFeeDetail { VariableName = "Fine", BaseValue = 100, Overriden = true, OverridenAmount = 80, AddToTotal = true, Disburse = true };
            var surcharge = new BaseFeeDetail { VariableName = "Surcharge", CalcBasedOn = "Fine", BaseValue = 0.1m, AddToTotal = true, Disburse = true };
            var fee = Fee(fine, surcharge);

            // Fine keeps its entered 80 while CalculatedAmount still holds 100. Surcharge is
            // worked out from both: 10 from the calculated base and 8 from the overridden one. The
            // total, 80 + 8, uses the overridden amounts.
            FeeCalculator.Calculate(fee);

            Assert.Equal(100m, fine.CalculatedAmount);
            Assert.Equal(80m, fine.OverridenAmount);
            Assert.Equal(10m, surcharge.CalculatedAmount);
            Assert.Equal(8m, surcharge.OverridenAmount);
            Assert.Equal(88m, fee.TotalAmount);
        }

        /// <summary>
        /// Cases: 10 is capped at a maximum of 8, and 2 is raised to a minimum of 5. With the
        /// minimum 20 above the maximum 8, the base value 10 is kept as it is.
        /// </summary>
        [Theory]
        [InlineData(10, 0, 8, 8)]
        [InlineData(2, 5, 8, 5)]
        [InlineData(10, 20, 8, 10)]
        public void Calculate_clamps_a_line_to_its_limits(int baseValue, int min, int max, int expected)
        {
            var line = new BaseFeeDetail { VariableName = "Fee", BaseValue = baseValue, MinAmount = min, MaxAmount = max, AddToTotal = true, Disburse = true };

            FeeCalculator.Calculate(Fee(line));

            Assert.Equal(expected, line.OverridenAmount);
        }

        [Fact]
        public void ZeroOut_zeroes_the_totals_of_a_fee_with_a_non_overridden_line()
        {
            // The line has no Overriden flag set, and ZeroOut must still bring both totals to 0.
            var fee = Fee(new BaseFeeDetail { VariableName = "Fine", CalculatedAmount = 8, OverridenAmount = 8, MaxAmount = 8, AddToTotal = true, Disburse = true });

            FeeCalculator.ZeroOut(fee);

            Assert.Equal(0m, fee.TotalAmount);
            Assert.Equal(0m, fee.DisburseAmount);
        }

        [Fact]
        public void Calculate_throws_when_no_paid_out_line_can_take_the_difference()
        {
            // The line adds to the total but is not paid out, so no line can take the difference
            // and Calculate throws a plain Exception.
            var fee = Fee(new BaseFeeDetail { VariableName = "Fine", BaseValue = 100, AddToTotal = true, Disburse = false });

            var ex = Assert.Throws<Exception>(() => FeeCalculator.Calculate(fee));
            Assert.StartsWith("Fee Setup Issue", ex.Message);
        }
    }
}
