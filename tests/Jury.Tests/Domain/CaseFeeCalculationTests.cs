/*
 * Checks fee calculation on a case's fees. A disbursement whose variable is fee:<name> takes its
 * total from the fee with that ProgramControl, unless money is already paid against it. A payment
 * fee chosen on one thread is not changed by another thread choosing a different one. Both tests
 * go through FeeCalculation's static lists, so the second one saves and restores them.
 */
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Domain
{
    public class CaseFeeCalculationTests
    {
        /// <summary>
        /// Builds one fee with a single disbursement that adds to the total and is disbursed. The
        /// court fee's 25 total below shows BaseValue standing as the amount when no formula is
        /// given.
        /// </summary>
        private static CaseFee Fee(string programControl, string variableName, decimal baseValue, decimal amountPaid = 0)
        {
            var fee = new CaseFee { ProgramControl = programControl };
            fee.CaseFeeDisbursements.Add(new CaseFeeDisbursement
            {
                VariableName = variableName, BaseValue = baseValue, AmountPaid = amountPaid,
                FormulaFunction = "", CalcBasedOn = "", AddToTotal = true, Disburse = true
            });
            return fee;
        }

        [Fact]
        public void UpdateCaseFee_TotalsAFeeVariableFromTheFeeItNames_UnlessMoneyIsAgainstIt()
        {
            // Fees is static and may not be set yet when this test runs first, so an empty list is
            // put in place.
            if (FeeCalculation.Fees == null) FeeCalculation.Fees = new System.Collections.Generic.List<Fee>();
            var caseitem = new Case();
            var court = Fee("court", "Base", 25m);
            // The variable fee:court names the court fee by its ProgramControl, so the surcharge
            // totals 25.
            var surcharge = Fee("surcharge", "fee:court", 0m);
            caseitem.CaseFees.Add(court);
            caseitem.CaseFees.Add(surcharge);

            FeeCalculation.UpdateCaseFee(caseitem, surcharge);

            Assert.Equal(25m, court.TotalAmount);
            Assert.Equal(25m, surcharge.TotalAmount);

            // With 1 already paid against it, the same reference gives 0 instead of 25.
            var paid = Fee("paid", "fee:court", 0m, amountPaid: 1m);
            caseitem.CaseFees.Add(paid);
            FeeCalculation.UpdateCaseFee(caseitem, paid);
            Assert.Equal(0m, paid.TotalAmount);
        }

        [Fact]
        public void SetPaymentFee_IsNotOverwrittenByAnotherThreadsPoolType()
        {
            var fees = FeeCalculation.Fees;
            var poolTypes = FeeCalculation.PoolTypes;
            try
            {
                // Pool types 1 and 2 point to fees 1 and 2.
                FeeCalculation.Fees = new System.Collections.Generic.List<Fee> { new Fee { Id = 1 }, new Fee { Id = 2 } };
                FeeCalculation.PoolTypes = new System.Collections.Generic.List<PoolType> { new PoolType { Id = 1, FeeId = 1 }, new PoolType { Id = 2, FeeId = 2 } };

                FeeCalculation.SetPaymentFee(1);
                // Another thread chooses pool type 2; Join waits until it has finished before the
                // check.
                var other = new System.Threading.Thread(() => FeeCalculation.SetPaymentFee(2));
                other.Start();
                other.Join();

                // This thread still sees fee 1.
                Assert.Equal(1, FeeCalculation.PaymentFee.Id);
            }
            finally
            {
                // Puts the shared statics back so later tests see what they had before.
                FeeCalculation.Fees = fees;
                FeeCalculation.PoolTypes = poolTypes;
            }
        }
    }
}
