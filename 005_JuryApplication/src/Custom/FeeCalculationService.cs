/*
 * Loads fees, pool types and settings into the static FeeCalculation cache, forwards case-fee
 * checks and updates to it, and imports fees with their disbursements and GL numbers. Init sets
 * the user on all four repositories and then fills the cache. The cache is reached through the
 * FeeCalculation type, not this instance, so one load serves every instance until Refresh marks it
 * stale. ImportFee either adds a new fee or replaces an existing one matched by code. It keeps
 * disbursement and GL ids where it can match them and saves the fee once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.DTOs;

namespace Jury.Application.Custom
{
    public class FeeCalculationService : IFeeCalculationService
    {
        IFeeRepository _feeRepository;
        ISettingRepository _settingRepository;
        IGLNumberRepository _glNumberRepository;
        IPoolTypeRepository _poolTypeRepository;
        long _loggedinUserId;
        /// <summary>
        /// GL numbers loaded by Gls on first use and kept for the life of this instance; ImportFee
        /// appends the GLs it creates, so later lookups find them.
        /// </summary>
        List<GLNumber> _gls;


        public FeeCalculationService(IFeeRepository feeRepository, ISettingRepository settingRepository,
            IGLNumberRepository glNumberRepository, IPoolTypeRepository poolTypeRepository)
        {
            _feeRepository = feeRepository;
            _settingRepository = settingRepository;
            _glNumberRepository = glNumberRepository;
            _poolTypeRepository = poolTypeRepository;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _feeRepository.Init(loggedinUserId);
            _settingRepository.Init(loggedinUserId);
            _glNumberRepository.Init(loggedinUserId);
            _poolTypeRepository.Init(loggedinUserId);

            // Passing the Refresh flag forces all three lists to reload when Refresh was called
            // since the last load; otherwise only missing or empty lists are fetched.
            InitFeeCalculation(FeeCalculation.Refresh);

        }
        public void Refresh()
        {
            // Only sets the flag; the reload happens on the next Init of any instance, and
            // InitFeeCalculation then clears the flag.
            FeeCalculation.Refresh = true;
        }
        void InitFeeCalculation(bool reload = false)
        {
            if (FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0 || reload)
            {
                FeeCalculation.Fees = _feeRepository.GetAll();
            }
            if (FeeCalculation.PoolTypes == null || FeeCalculation.PoolTypes.Count == 0 || reload)
            {
                FeeCalculation.PoolTypes = _poolTypeRepository.GetAll();
            }
            if (FeeCalculation.Settings == null || FeeCalculation.Settings.Count == 0 || reload)
            {
                FeeCalculation.Settings = _settingRepository.GetAll();
            }
            FeeCalculation.Refresh = false;
        }
        public void CheckCaseFee(CaseFee fee)
        {
            FeeCalculation.CheckCaseFee(fee);
        }
        public void UpdateCaseFee(Case caseitem, CaseFee caseFee)
        {
            FeeCalculation.UpdateCaseFee(caseitem, caseFee);
        }

        public void UpdateCaseFees(Case caseitem)
        {
            FeeCalculation.UpdateCaseFees(caseitem);
        }

        public List<Fee> GetFees()
        {

            // A fee whose Active is null counts as inactive and is left out.
            return _feeRepository.GetAll().Where(t => t.Active.GetValueOrDefault(false)).ToList();
        }


        public void ImportFee(FeeDTO dto, bool importGLs)
        {
            var newfee = FeeDTO.GetDomainEntityFromDTOWithGL(dto);

            // Codes match ignoring surrounding spaces and case, so a stored code "ABC " is updated
            // by an import coded "abc".
            var existingfee = _feeRepository.GetAll().Where(t => t.Code.NullSafeTrim().ToLower() ==  dto.Code.NullSafeTrim().ToLower()).FirstOrDefault();

            if (existingfee == null)
            {
                // No fee has this code: the imported fee and its disbursements get zero ids, so
                // the save at the end takes the Add path.
                existingfee = newfee;
                existingfee.Id = 0;
                foreach (var fd in existingfee.FeeDisbursements)
                {
                    fd.FeeId = 0;
                    fd.Id = 0;
                }
            }
            else
            {
                foreach (var fdToImport in newfee.FeeDisbursements)
                {
                    // Disbursements pair by variable name. A match lends its Id and GL number id
                    // to the imported row, and an unmatched row gets Id 0. SingleOrDefault throws
                    // if two stored disbursements share a name.
                    var existingfeedisbursement = existingfee.FeeDisbursements.SingleOrDefault(t => t.VariableName.CompareValue() == fdToImport.VariableName.CompareValue());
                    if (existingfeedisbursement == null)
                    {
                        fdToImport.Id = 0;
                    }
                    else
                    {
                        fdToImport.Id = existingfeedisbursement.Id;
                        fdToImport.GLNumberId = existingfeedisbursement.GLNumberId;
                    }
                }
                // The imported fee object takes the place of the stored one, keeps its Id, and
                // every disbursement is pointed at that Id.
                existingfee.FeeDisbursements.Clear();
                long id = existingfee.Id;
                existingfee = newfee;
                existingfee.Id = id;
                foreach (var fd in existingfee.FeeDisbursements)
                {
                    fd.FeeId = id;
                }
            }

            // When GLs are imported, a disbursement that carries a GL gets its GL number id from
            // the matched or newly added GL, replacing any id kept from a stored disbursement.
            if (importGLs)
            {
                foreach (var fd in existingfee.FeeDisbursements)
                {
                    if (fd.GL != null)
                    {
                        // The GL is matched by number against the cached list; a GL added here is
                        // put into that cache, so a later disbursement with the same number
                        // reuses it.
                        var existingGL = Gls().SingleOrDefault(t => t.GLNumber1.CompareValue() == fd.GL.GLNumber1.CompareValue());
                        if (existingGL == null)
                        {
                            existingGL = fd.GL;
                            existingGL.Id = 0;
                            // The new GL is saved on its own, before the fee, and only then is its
                            // Id copied into the disbursement.
                            _glNumberRepository.Add(existingGL);
                            _glNumberRepository.UnitofWork.Save();
                            Gls().Add(existingGL);
                            fd.GLNumberId = existingGL.Id;
                        }
                        else
                        {
                            fd.GLNumberId = existingGL.Id;
                        }
                    }
                }
            }
            // Id 0 means no stored fee had this code, so the fee is added; otherwise the stored
            // fee is modified.
            if (existingfee.Id == 0)
            {
                _feeRepository.Add(existingfee);
            }
            else
            {
                _feeRepository.Modify(existingfee);
            }
            _feeRepository.UnitofWork.Save();
        }

        public List<GLNumber> Gls()
        {
            // Every GL number is loaded on the first call and the same list is returned after
            // that; rows added later by other instances are not reloaded.
            if (_gls == null)
            {
                _gls = _glNumberRepository.GetAll();
            }
            return _gls;
        }
    }
}
