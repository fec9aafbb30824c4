/*
 * Declares a broad contract over pools, jurors and panels: drawing and loading jurors, searching
 * pools, reporting groups and case events, recording history, reading attendance, validating
 * addresses, running address-check steps, moving attendance dates, payment lookups and
 * renumbering. Most members take or return domain entities, and several, such as DrawJurors,
 * LoadJurors, ValidateAddresses and UpdateJurorMiles, take a Pool and return a Pool.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Application.Custom
{
    public interface IVenireService
    {    
        void Init(long loggedinUserId);

        /// <summary>
        /// The argument maps each table name to its own list of ids, and one list of Audit records
        /// comes back for all of them together.
        /// </summary>
        List<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables);

       
        Pool DrawJurors(Pool pool);
        Pool LoadJurors(Pool pool);

        List<Pool> SearchPools(PoolSearchFilter filter);
        List<ReportingGroup> GetReportingGroups();
        List<ReportingGroup> GetReportingGroupsAll();
        List<ReportingGroup> GetReportingGroups(DateTime date);

        PoolJuror GetPoolJurorByPoolAndJurorNumber(long poolId, int jurorNumber);

        PoolJuror GetPoolJurorByJurorId(long jurorId);


        void AddCustomHistoryForPool(Pool pool, History history);

        void AddCustomHistoryForJurors(List<PoolJuror> jurors, History history);


        List<PoolAttendance> GetBasicAttendancesForPool(long poolId);

        List<PoolAttendanceJuror> GetJurorAttendancesForPool(long poolId, long poolJurorId);


        List<CaseEvent> SearchCaseEvents(CaseEventFilter filter);

        DPVLookupResult ValidateDPVAddress(DPVLookupResult result);
        AddressLookupResult ValidateAddresses(AddressLookupResult lookup);
        List<Juror> ValidateAddresses(List<Juror> jurors);
        Pool ValidateAddresses(Pool pool);


        PoolJuror GetPoolJurorByDLNumber(string dlNumber);
        void CheckToCreateAddressCheckRecords();
        void SubmitAddressCheckRecordsToNCOAService();
        void ProcessAddressCheckResults();

        void UpdatePanelIdOnCaseEvent(CaseEvent ce);

        void ProcesssDPVAddressCheckResults();

        /// <summary>
        /// The jurors to exclude come as one string rather than a collection, and this contract
        /// does not define its format.
        /// </summary>
        int GetPostPoneCountForDay(DateTime date, string excludeJurorIDs);


        List<AddressCheck> GetAddressChecksForJuror(long jurorId);


        /// <summary>
        /// Takes a source and a destination pool juror; the next member does the same for panel
        /// jurors.
        /// </summary>
        void MoveAttendanceDates(PoolJuror sourcePoolJuror, PoolJuror destinationPoolJuror);
        void MovePanelAttendanceDates(PanelJuror sourcePanelJuror, PanelJuror destinationPanelJuror);


        PJParm GetPJInfo(PJParm param);

        PaymentCalculationParams GetPoolJurorsForPayment(PaymentCalculationParams parms);

        List<long> GetCheckedInJurorIds(Panel panel, PanelAttendance pa);
        int GetMaxJurorNumberForPool(Pool pool);

        /// <summary>
        /// This check and the panel check after it both take a juror id and a date, not a pool or
        /// panel id.
        /// </summary>
        bool JurorIsPaidPoolAttendance(long jurorId, DateTime attendanceDate);

        bool JurorIsPaidPanelAttendance(long jurorId, DateTime attendanceDate);
        void RenumberPoolJurors(Pool pool);

        Pool UpdateJurorMiles(Pool pool);
        void UpdateCheckoutInfoOnJuror(PoolAttendanceJuror pj);

        bool IsPoolInJurorsJurisdictionAndDistrict(Pool pool, Juror juror);

        long GetPoolTypeFromPoolJurorID(long poolJurorId);


        bool JurorOnPanelOrRecentlyCheckedIn(PoolJuror pj);

        /// <summary>
        /// A list is returned, so one debit card id may match more than one pool juror.
        /// </summary>
        List<PoolJuror> GetPoolJurorsFromDebitCardId(string debitcardid);

        
    }
}
