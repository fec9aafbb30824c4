/*
 * Checks ExpressionEngine.Calculate, which turns a formula string into a decimal, on three kinds
 * of input. The first is plain arithmetic and built-in functions. The second is formulas that read
 * named variables set on the engine. The third is malformed text, which must fail with a "Bad
 * Formula" message. Each case builds its own engine, so no variables carry over between cases.
 */
using System;
using System.Collections.Generic;
using ExpressMath;
using Xunit;

namespace Jury.Tests.ExpressMath
{
    public class ExpressionEngineTests
    {
        /// <summary>
        /// Worked values: 8/2*3 is 12, so 2+12-2 gives 12. 2^3 is 8 and 8%5 is 3. Division by zero
        /// is expected to give 0 rather than throw. CeilingPer100(250) is 2.5 hundreds rounded up
        /// to 3. CalendarMonths counts January, February and March as 3. !(4) is 4 factorial, 24.
        /// ROUND(2.345,2) expects 2.34, the even neighbour.
        /// </summary>
        [Theory]
        [InlineData("2+8/2*3-(1+1)", 12)]
        [InlineData("-(2+3)*2", -10)]
        [InlineData("2^3%5", 3)]
        [InlineData("7/0", 0)]
        [InlineData("DateDiff(2024-01-01,DateAdd(2024-01-01,45))", 45)]
        [InlineData("CalendarMonths(2024-01-15,2024-03-10)", 3)]
        [InlineData("MonthDiff(2024-01-31,2024-02-01)", 1)]
        [InlineData("Max(2,5)*Min(2,5)", 10)]
        [InlineData("Ceiling(2.1)", 3)]
        [InlineData("CeilingPer100(250)", 3)]
        [InlineData("!(4)", 24)]
        [InlineData("ROUND(2.345,2)", 2.34)]
        [InlineData("Math.Sqrt(16)", 4)]
        [InlineData("Math.Max(3,4)+Math.Min(1,2)+Math.Round(2.6)", 8)]
        public void Calculate_evaluates_operators_and_functions(string formula, double expected)
        {
            // The cast is needed because an attribute argument cannot be a decimal constant, so
            // expected values arrive as double.
            Assert.Equal((decimal)expected, new ExpressionEngine().Calculate(formula));
        }

        [Fact]
        public void Calculate_reads_values_formulas_dates_and_tiers_from_variables()
        {
            var engine = new ExpressionEngine();
            engine.Variables = new List<IFeeDetail>
            {
                new BaseFeeDetail { VariableName = "Rate", BaseValue = 2.5m },
                new BaseFeeDetail { VariableName = "Start", VariableType = FeeVariableType.DateVariable, DateVariable = new DateTime(2024, 3, 1) },
                new BaseFeeDetail { VariableName = "End", VariableType = FeeVariableType.DateVariable, DateVariable = new DateTime(2024, 3, 11) },
                new BaseFeeDetail { VariableName = "Days", FormulaFunction = "DateDiff({Start},{End})" },
                new BaseFeeDetail { VariableName = "Tier", MinAmount = 0, MaxAmount = 100, BaseValue = 1 },
                new BaseFeeDetail { VariableName = "Tier", MinAmount = 101, MaxAmount = 1000, BaseValue = 5 },
            };

            // "{ rate }" still finds Rate, so the name is matched with spaces and case ignored.
            // The sum is 2.5 × 10 days (March 1 to March 11) plus 5 from the Tier row whose
            // 101–1000 range holds 150, giving 30.
            Assert.Equal(30m, engine.Calculate("{ rate }*{Days}+Stratified(Tier,150)"));
            // 5000 lies in neither Tier range, so the expected result is 0, not an error.
            Assert.Equal(0m, engine.Calculate("Stratified(Tier,5000)"));
        }

        /// <summary>
        /// Cases: unbalanced brackets either way, an unknown variable, Max with three arguments, a
        /// date that does not parse, and two operators in a row.
        /// </summary>
        [Theory]
        [InlineData("(2+3")]
        [InlineData("2+3)")]
        [InlineData("{Missing}+1")]
        [InlineData("Max(1,2,3)")]
        [InlineData("DateAdd(never,1)")]
        [InlineData("2*/3")]
        public void Calculate_rejects_malformed_formulas(string formula)
        {
            var ex = Assert.ThrowsAny<Exception>(() => new ExpressionEngine().Calculate(formula));
            Assert.StartsWith("Bad Formula", ex.Message);
        }
    }
}
