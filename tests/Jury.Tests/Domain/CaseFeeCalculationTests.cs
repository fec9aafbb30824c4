using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Domain
{
    public class CaseFeeCalculationTests
    {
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
            if (FeeCalculation.Fees == null) FeeCalculation.Fees = new System.Collections.Generic.List<Fee>();
            var caseitem = new Case();
            var court = Fee("court", "Base", 25m);
            var surcharge = Fee("surcharge", "fee:court", 0m);
            caseitem.CaseFees.Add(court);
            caseitem.CaseFees.Add(surcharge);

            FeeCalculation.UpdateCaseFee(caseitem, surcharge);

            Assert.Equal(25m, court.TotalAmount);
            Assert.Equal(25m, surcharge.TotalAmount);

            var paid = Fee("paid", "fee:court", 0m, amountPaid: 1m);
            caseitem.CaseFees.Add(paid);
            FeeCalculation.UpdateCaseFee(caseitem, paid);
            Assert.Equal(0m, paid.TotalAmount);
        }
    }
}
