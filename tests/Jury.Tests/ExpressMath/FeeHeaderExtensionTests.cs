/*
 * Checks the fee header extensions that change fee detail lines. A line can be overridden by name,
 * with the formulas that refer to it recalculated. The single input line can be set by value, and
 * the fee total can be set. Fee builds a header over the given lines, formula lines refer to other
 * lines as {name}, and TotalAmount adds up the lines marked AddToTotal, for example 50 + 25 = 75.
 */
using System;
using System.Collections.Generic;
using ExpressMath;
using Xunit;

namespace Jury.Tests.ExpressMath
{
    public class FeeHeaderExtensionTests
    {
        static BaseFeeHeader Fee(params BaseFeeDetail[] lines)
        {
            return new BaseFeeHeader { FeeDetails = new List<IFeeDetail>(lines) };
        }

        [Fact]
        public void ChangeFee_by_name_overrides_and_recalculates_and_a_negative_value_clears()
        {
            var amount = new BaseFeeDetail { VariableName = "Amount", AddToTotal = true, Disburse = true };
            var half = new BaseFeeDetail { VariableName = "Half", FormulaFunction = "{Amount}/2", AddToTotal = true, Disburse = true };
            var fee = Fee(amount, half);

            // The name matches despite the leading space and lower case; 50 on Amount makes Half
            // 50/2 = 25.
            fee.ChangeFee(" amount", 50m);
            Assert.True(amount.Overriden);
            Assert.Equal(25m, half.OverridenAmount);
            Assert.Equal(75m, fee.TotalAmount);

            // A negative value removes the override, and with no amounts left the total is 0.
            fee.ChangeFee("Amount", -1m);
            Assert.False(amount.Overriden);
            Assert.Equal(0m, fee.TotalAmount);

            // An unknown name throws.
            Assert.Throws<Exception>(() => fee.ChangeFee("Nope", 1m));
        }

        [Fact]
        public void ChangeFee_by_value_changes_the_single_input_line_only()
        {
            var refund = new BaseFeeDetail { VariableName = "Refund", AddToTotal = true, Disburse = true };
            var charge = new BaseFeeDetail { VariableName = "Charge", FormulaFunction = "{Refund}*0.1", AddToTotal = true, Disburse = true };
            var fee = Fee(refund, charge);

            // Refund is the only line without a formula, so it takes the 20; Charge is 20 × 0.1 =
            // 2, for a total of 22.
            fee.ChangeFee(20m, true);
            Assert.Equal(20m, fee.SingleVariableAmount());
            Assert.Equal(22m, fee.TotalAmount);

            var two = Fee(new BaseFeeDetail { VariableName = "A" }, new BaseFeeDetail { VariableName = "B" });
            // Two lines without formulas leave no single input line, so the change throws.
            Assert.Throws<Exception>(() => two.ChangeFee(5m, true));
        }

        [Fact]
        public void ChangeFeeTotal_prefers_the_total_line_else_the_only_paid_out_line()
        {
            var paid = new BaseFeeDetail { VariableName = "Paid", Disburse = true, AddToTotal = true };
            var total = new BaseFeeDetail { VariableName = "Total", Disburse = true, AddToTotal = true };
            var withTotal = Fee(paid, total);
            // A line named Total takes the whole 30, and Paid stays at 0.
            withTotal.ChangeFeeTotal(30m);
            Assert.Equal(0m, paid.OverridenAmount);
            Assert.Equal(30m, total.OverridenAmount);

            var only = new BaseFeeDetail { VariableName = "Only", Disburse = true, AddToTotal = true };
            // Note doesn't pay out, so Only is the one disbursed line and takes the 12.
            var single = Fee(new BaseFeeDetail { VariableName = "Note" }, only);
            single.ChangeFeeTotal(12m);
            Assert.Equal(12m, only.OverridenAmount);

            var a = new BaseFeeDetail { VariableName = "A", Disburse = true, AddToTotal = true };
            var b = new BaseFeeDetail { VariableName = "B", Disburse = true, AddToTotal = true };
            // With two paid-out lines and no Total line, neither line is changed.
            Fee(a, b).ChangeFeeTotal(9m);
            Assert.Equal(0m, a.OverridenAmount + b.OverridenAmount);
        }
    }
}
