/*
 * Fee contract: check one CaseFee, update one or all of a Case's fees, import a FeeDTO with an
 * importGLs flag, list Fees, and Init or Refresh.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using System.Collections.Generic;

namespace Jury.Application.Custom
{
    public interface IFeeCalculationService
    {
        void CheckCaseFee(CaseFee fee);
        void UpdateCaseFees(Case caseitem);
        void UpdateCaseFee(Case caseitem, CaseFee caseFee);
        void ImportFee(FeeDTO dto, bool importGLs);

        void Init(long loggedinUserId);
        void Refresh();

        List<Fee> GetFees();
    }
}
