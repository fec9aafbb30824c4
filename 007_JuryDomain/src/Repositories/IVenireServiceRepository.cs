/*
 * Declares the juror pool operations that callers reach through one repository. It covers searches
 * over pools, case events and address checks, and true/false checks on a juror's recent pool and
 * panel history within a month window. It also covers updates to pools, pool jurors, juror history
 * and checks. Unlike the other repositories here, it exposes no UnitofWork property and no generic
 * CRUD members.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
    public interface IVenireServiceRepository
    {
        /// <summary>
        /// Init receives the logged-in user's id as a long, the same signature the other
        /// repositories here use.
        /// </summary>
        void Init(long loggedinUserId);

        List<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables);
        List<Pool> SearchPools(PoolSearchFilter filter);
        long GetMaxJurorId(bool useSequencePosition);
        /// <summary>
        /// These four history checks all take a juror id, a start date and a month count. Only this
        /// pool check adds servicePoolCheck, and only the panel check adds seated.
        /// </summary>
        bool JurorExistsOnPool(long jurorId, DateTime startDate, bool servicePoolCheck, int months);
        bool JurorAttendedPool(long jurorId, DateTime startDate, int months);
        bool JurorAttendedPanel(long jurorId, DateTime startDate, int months, bool seated);
        bool JurorCalledOffPoolGroup(long jurorId, DateTime startDate, int months);
        /// <summary>
        /// max is a long limit passed with the start date, and the result is a list of juror ids
        /// rather than entities.
        /// </summary>
        List<long> GetPostPonedJurors(DateTime startDate, long max, bool rescheduleSelectedOnlyDayPriorToPool);
        List<ReportingGroup> GetReportingGroups(DateTime date); 
        /// <summary>
        /// This has the same signature as GetReportingGroups, and its three-l name must be called
        /// exactly as written.
        /// </summary>
        List<ReportingGroup> GetReportingGroupsAlll(DateTime date); 

        void UpdatePoolFromDraw(Pool pool);
        void AddPoolJurorToPool(Pool pool, PoolJuror pj);
        void AddJurorHistory(Juror juror, History history);
        void ClearJurorExcuseFields(Juror juror);

        long GetPoolJurorIdByPoolAndJurorNumber(long poolId, int jurorNumber);
        long GetPoolJurorIdByJurorId(long jurorId);
        List<PoolAttendance> GetBasicAttendancesForPool(long poolId);
        List<PoolAttendanceJuror> GetJurorAttendancesForPool(long poolId, long poolJurorId);
        List<CaseEvent> SearchCaseEvents(CaseEventFilter filter);
        long GetPoolJurorIdByDlNumber(string dlNumber);

        List<AddressCheck> SearchAddressChecks(AddressCheckFilter filter);
        int GetNCOAJobIDCount(string jobId);
        int GetNCOAPendingJobCount();
        List<PoolJuror> GetPoolJurorsForAddressCheck(long startingPoolID);
        void MarkPoolJurorSentToAddressCheck(long poolJurorID);
        void UpdatePanelIdOnCaseEvent(CaseEvent ce);
        void SaveDPVResult(DPVLookupResult result);
        /// <summary>
        /// The jurors to exclude arrive as one string rather than a list, so callers pass the ids
        /// already joined into text.
        /// </summary>
        int GetPostPoneCountForDay(DateTime date, string excludeJurorIDs);

        long GetJurorIDByRowNumber(long row);
        Juror GetJurorBySequencePosition(long Id);
        List<AddressCheck> GetAddressChecksForJuror(long jurorId);
        PJParm GetPJInfo(PJParm param);

        /// <summary>
        /// Takes a source and a destination pool juror id and returns nothing, so callers get no
        /// count of changed checks.
        /// </summary>
        void UpdatePoolJurorIdsOnChecks(long sourcePoolJurorId, long destinationPoolJurorId);
        List<long> GetCheckedInJurorIds(Panel panel, PanelAttendance pa);
        int GetMaxJurorNumberForPool(Pool pool);
        bool JurorIsPaidPoolAttendance(long jurorId, DateTime attendanceDate);
        bool JurorIsPaidPanelAttendance(long jurorId, DateTime attendanceDate);
        void RenumberPoolJurors(Pool pool);

        void UpdateCheckoutInfoOnJuror(PoolAttendanceJuror pj);
        long GetPoolTypeFromPoolJurorID(long poolJurorId);
        bool JurorOnPanel(PoolJuror pj);
        List<PoolJuror> GetPoolJurorsFromDebitCardId(string debitcardid);
    }
}
