/*
 * Reads and writes the draw, attendance, address-check and payment data through the shared
 * IDBContext. Most reads use AsNoTracking and clear Dirty, so callers get detached entities that
 * look unchanged. Writes either change tracked rows and call Save, or send raw UPDATE statements
 * through ExecuteSqlCommand that the context does not see. Several of those statements stamp
 * ModifyDate with the server's GETDATE. Day filters use a half-open range from the day's midnight
 * up to the next midnight. Create and modify user ids come from Init and stay 0 until it is
 * called.
 */
namespace Jury.Infrastructure.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Data.SqlClient;
    using System.Linq;
    using Domain.Entities;
    using Domain.Repositories;
    using DBContext;

    /// <summary>
    /// Data access for the juror draw, pool and panel attendance, address checks and payment
    /// checks. Rows written here go straight to the database; Init must set the acting user first.
    /// </summary>
    public class VenireServiceRepository : IVenireServiceRepository
    {
        private readonly IDBContext _dbContext;
        /// <summary>
        /// Stamped into CreateByUserId and ModifyByUserId on every row written here; it is 0 until
        /// Init runs.
        /// </summary>
        private long _loggedinUserId = 0;

        public VenireServiceRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        /// <summary>
        /// Takes table names mapped to row ids and returns the audits of those rows, running one
        /// query per table. An empty dictionary returns an empty list.
        /// </summary>
        public List<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables)
        {
            var audits = new List<Audit>();
            foreach (var table in tables)
            {
                var name = table.Key;
                // The ids are cast to long? so that Contains compares against the nullable TableId
                // column and becomes a SQL IN list.
                var ids = table.Value.Select(t => (long?)t).ToList();
                audits.AddRange(_dbContext.Audits.AsNoTracking().Where(t => t.TableName == name && ids.Contains(t.TableId)).ToList());
            }
            // Marks the detached audits unchanged so callers do not treat freshly loaded rows as
            // edits.
            audits.ForEach(t => t.Dirty = false);
            return audits;
        }

        public List<Pool> SearchPools(PoolSearchFilter filter)
        {
            IQueryable<Pool> query = _dbContext.Pools;
            // A positive SimpleLoadPoolId loads that one pool and ignores every other filter
            // field.
            if (filter.SimpleLoadPoolId > 0)
            {
                query = query.Where(t => t.Id == filter.SimpleLoadPoolId);
            }
            else
            {
                var startDate = filter.StartDate;
                // The end bound is the midnight after EndDate, used with "<", so any time on the
                // end day counts. For example, EndDate 5 March 14:00 gives a bound of 6 March
                // 00:00. StartDate keeps its time of day.
                var endDate = filter.EndDate.Date.AddDays(1);
                // DateTime.MinValue stands for "no start date", so this filter is skipped.
                if (startDate > DateTime.MinValue)
                {
                    // The flag chooses which column both date bounds apply to: the pool's
                    // StartDate or its CreateDate.
                    query = filter.SearchStartDateInsteadofCreateDate ? query.Where(t => t.StartDate >= startDate) : query.Where(t => t.CreateDate >= startDate);
                }
                if (filter.EndDate > DateTime.MinValue)
                {
                    query = filter.SearchStartDateInsteadofCreateDate ? query.Where(t => t.StartDate < endDate) : query.Where(t => t.CreateDate < endDate);
                }
                if (filter.PoolTypeId > 0) query = query.Where(t => t.PoolTypeId == filter.PoolTypeId);
                if (filter.MasterPoolID > 0) query = query.Where(t => t.MasterPoolId == filter.MasterPoolID);
                // A master pool is one with no MasterPoolId, meaning null or 0.
                if (filter.SearchMasterPoolsOnly) query = query.Where(t => t.MasterPoolId == null || t.MasterPoolId == 0);
                if (filter.JurorID > 0)
                {
                    // jurorRows stays an IQueryable, so the Any below becomes an EXISTS subquery
                    // inside the same SQL statement.
                    var jurorRows = _dbContext.PoolJurors.Where(pj => pj.JurorId == filter.JurorID);
                    // A MovedToPoolId of null or 0 means the juror's row was not moved out of that
                    // pool.
                    if (filter.ShowOnlyPoolsJurorsHasNotMoved) jurorRows = jurorRows.Where(pj => pj.MovedToPoolId == null || pj.MovedToPoolId == 0);
                    query = query.Where(t => jurorRows.Any(pj => pj.PoolId == t.Id));
                }
            }
            // Results come back detached and sorted by StartDate.
            var pools = query.AsNoTracking().OrderBy(t => t.StartDate).ToList();
            pools.ForEach(t => t.Dirty = false);
            return pools;
        }

        /// <summary>
        /// With sequence positions, the highest position, else the highest juror id; 0 for none.
        /// </summary>
        public long GetMaxJurorId(bool useSequencePosition)
        {
            // SequencePosition is nullable, so Max returns null on an empty table, which becomes
            // 0.
            if (useSequencePosition) return _dbContext.Jurors.Max(t => t.SequencePosition) ?? 0;
            // Id is cast to long? so Max over no rows returns null and not an exception.
            return _dbContext.Jurors.Select(t => (long?)t.Id).Max() ?? 0;
        }

        /// <summary>
        /// Checks whether the juror was put on a pool that starts on or after the look-back date;
        /// pools starting later, including future ones, also count.
        /// </summary>
        public bool JurorExistsOnPool(long jurorId, DateTime startDate, bool servicePoolCheck, int months)
        {
            // The look-back starts at midnight of startDate minus the given months. For example,
            // 15 June 10:00 with 12 months gives 15 June of the year before at 00:00. With 0
            // months it starts on startDate itself.
            var since = startDate.Date.AddMonths(-months);
            // With servicePoolCheck set, only pools that have a MasterPoolId above 0 count.
            return (from pj in _dbContext.PoolJurors
                    join p in _dbContext.Pools on pj.PoolId equals p.Id
                    where pj.JurorId == jurorId && p.StartDate >= since && (!servicePoolCheck || p.MasterPoolId > 0)
                    select pj.Id).Any();
        }

        public bool JurorAttendedPool(long jurorId, DateTime startDate, int months)
        {
            var since = startDate.Date.AddMonths(-months);
            return (from paj in _dbContext.PoolAttendanceJurors
                    join pa in _dbContext.PoolAttendances on paj.PoolAttendanceId equals pa.Id
                    join pj in _dbContext.PoolJurors on paj.PoolJurorId equals pj.Id
                    where pj.JurorId == jurorId && pa.AttendanceDate >= since
                    select paj.Id).Any();
        }

        public bool JurorAttendedPanel(long jurorId, DateTime startDate, int months, bool seated)
        {
            var since = startDate.Date.AddMonths(-months);
            // With seated set, only rows whose Seated is true count; null does not.
            return (from paj in _dbContext.PanelAttendanceJurors
                    join pa in _dbContext.PanelAttendances on paj.PanelAttendanceId equals pa.Id
                    join pj in _dbContext.PanelJurors on paj.PanelJurorId equals pj.Id
                    where pj.JurorId == jurorId && pa.AttendanceDate >= since && (!seated || paj.Seated == true)
                    select paj.Id).Any();
        }

        public bool JurorCalledOffPoolGroup(long jurorId, DateTime startDate, int months)
        {
            var since = startDate.Date.AddMonths(-months);
            // The group must belong to the same pool as the juror's row and have the same
            // GroupNumber, have CalledOffByPhone set to true, and appear on or after the look-back
            // date.
            return (from pj in _dbContext.PoolJurors
                    join g in _dbContext.PoolGroups on pj.PoolId equals g.PoolId
                    where pj.JurorId == jurorId && g.GroupNumber == pj.GroupNumber && g.CalledOffByPhone == true && g.AppearanceDate >= since
                    select pj.Id).Any();
        }

        /// <summary>
        /// Jurors whose status is a reschedule and whose reschedule date has come by the pool date
        /// (or is that very day, when rescheduled jurors are only taken the day before the pool),
        /// earliest first.
        /// </summary>
        public List<long> GetPostPonedJurors(DateTime startDate, long max, bool rescheduleSelectedOnlyDayPriorToPool)
        {
            var day = startDate.Date;
            // The upper bound is the midnight after the pool day, so reschedules dated any time up
            // to and including that day qualify.
            var nextDay = day.AddDays(1);
            var query = from j in _dbContext.Jurors
                        join s in _dbContext.JurorStatuses on j.JurorStatusId equals s.Id
                        where s.Reschedule == true && j.ReScheduleDate < nextDay
                        select j;
            // The flag narrows the range to that single day. For example, for 10 March the range
            // is 10 March 00:00 to before 11 March, not everything before 11 March.
            if (rescheduleSelectedOnlyDayPriorToPool) query = query.Where(j => j.ReScheduleDate >= day);
            // Ordering by Id as well keeps jurors with the same reschedule date in a stable order,
            // so Take picks the same ones each time.
            var ids = query.OrderBy(j => j.ReScheduleDate).ThenBy(j => j.Id).Select(j => j.Id);
            // A max of 0 or less returns every match.
            return (max > 0 ? ids.Take((int)max) : ids).ToList();
        }

        /// <summary>
        /// One row per juror number of every pool group appearing that day, with the address of the
        /// pool's type.
        /// </summary>
        public List<ReportingGroup> GetReportingGroups(DateTime date)
        {
            // Leaves out rows of groups called off by phone, which ReportingGroups marks
            // Cancelled.
            return ReportingGroups(date).Where(t => t.RequiredType != ReportingRequiredType.Cancelled).ToList();
        }

        public List<ReportingGroup> GetReportingGroupsAlll(DateTime date)
        {
            // Returns the cancelled groups as well.
            return ReportingGroups(date);
        }

        private List<ReportingGroup> ReportingGroups(DateTime date)
        {
            var day = date.Date;
            var nextDay = day.AddDays(1);
            // The pool type is left-joined, so a pool without a type still yields rows with null
            // address fields. Pool rows whose Active is null count as active, and only rows whose
            // GroupNumber matches the group are kept.
            var rows = (from g in _dbContext.PoolGroups
                        join p in _dbContext.Pools on g.PoolId equals p.Id
                        join pj in _dbContext.PoolJurors on g.PoolId equals pj.PoolId
                        join pt in _dbContext.PoolTypes on p.PoolTypeId equals pt.Id into types
                        from pt in types.DefaultIfEmpty()
                        where g.AppearanceDate >= day && g.AppearanceDate < nextDay && pj.GroupNumber == g.GroupNumber && pj.Active != false
                        orderby g.PoolId, g.GroupNumber, pj.JurorNumber
                        select new { g.PoolId, g.AppearanceDate, g.GroupNumber, g.CalledOffByPhone, pj.JurorNumber, pt.Address1, pt.Address2, pt.City, pt.State, pt.Zip }).ToList();
            // The mapping runs in memory after ToList. Null ids and numbers become 0, a null date
            // becomes DateTime.MinValue, and a null CalledOffByPhone counts as Required.
            return rows.Select(t => new ReportingGroup
            {
                PoolId = t.PoolId.GetValueOrDefault(),
                AppearanceDate = t.AppearanceDate.GetValueOrDefault(),
                GroupNumber = t.GroupNumber.GetValueOrDefault(),
                StartNumber = t.JurorNumber.GetValueOrDefault(),
                RequiredType = (t.CalledOffByPhone ?? false) ? ReportingRequiredType.Cancelled : ReportingRequiredType.Required,
                Address1 = t.Address1,
                Address2 = t.Address2,
                City = t.City,
                State = t.State,
                Zip = t.Zip
            }).ToList();
        }

        /// <summary>
        /// Writes the pool's own columns (seeds, size, dates) to its row.
        /// </summary>
        public void UpdatePoolFromDraw(Pool pool)
        {
            // First throws when the pool has no row. The row is loaded tracked so SetValues below
            // can mark the changed columns.
            var row = _dbContext.Pools.First(t => t.Id == pool.Id);
            pool.ModifyByUserId = _loggedinUserId;
            // The stamps are set on the passed pool before copying, so they are written along with
            // the draw values.
            pool.ModifyDate = _dbContext.GetCurrentDateTime();
            // SetValues copies each property of pool that matches a mapped property onto the
            // tracked row. Only values that differ become modified columns for the save.
            _dbContext.Entry(row).CurrentValues.SetValues(pool);
            _dbContext.Save();
        }

        /// <summary>
        /// Inserts the juror's row in the pool; the pool juror gets the new Id.
        /// </summary>
        public void AddPoolJurorToPool(Pool pool, PoolJuror pj)
        {
            // One server time is read and used for both the create and modify stamps, so the two
            // match.
            var currentDateTime = _dbContext.GetCurrentDateTime();
            pj.PoolId = pool.Id;
            pj.CreateByUserId = _loggedinUserId;
            pj.CreateDate = currentDateTime;
            pj.ModifyByUserId = _loggedinUserId;
            pj.ModifyDate = currentDateTime;
            // Only the row itself is written, not the juror and pool it points to.
            var row = pj.Copy();
            _dbContext.PoolJurors.Add(row);
            _dbContext.Save();
            // After the save the copy holds the identity Id, which is passed back to the caller's
            // pool juror.
            pj.Id = row.Id;
            pj.Dirty = false;
        }

        public void AddJurorHistory(Juror juror, History history)
        {
            var currentDateTime = _dbContext.GetCurrentDateTime();
            history.JurorId = juror.Id;
            history.CreateByUserId = _loggedinUserId;
            history.CreateDate = currentDateTime;
            history.ModifyByUserId = _loggedinUserId;
            history.ModifyDate = currentDateTime;
            // Juror.AddHistory puts the entry on the juror; when this context tracks that juror,
            // the entry itself is saved, else a copy would be written twice.
            var row = _dbContext.Entry(history).State == EntityState.Detached ? history.Copy() : history;
            // A tracked history is already part of the change set, so only a detached entry needs
            // its copy added.
            if (row != history) _dbContext.Histories.Add(row);
            _dbContext.Save();
            // The Id is read after Save, when the database has assigned it to whichever object was
            // written.
            history.Id = row.Id;
            history.Dirty = false;
        }

        public void ClearJurorExcuseFields(Juror juror)
        {
            // The raw UPDATE bypasses the context, so nothing tracked here sees the change. The
            // lines below set the same fields to null on the juror in memory; its ModifyDate is
            // not updated there.
            _dbContext.DataBase.ExecuteSqlCommand("UPDATE Juror SET JurorStatusId = NULL, ExcuseStartDate = NULL, ExcuseEndDate = NULL, DateRanges = NULL, ExcusePermanently = NULL, ModifyByUserId = @userId, ModifyDate = GETDATE() WHERE Id = @id",
                new SqlParameter("@userId", _loggedinUserId), new SqlParameter("@id", juror.Id));
            juror.JurorStatusId = null;
            juror.ExcuseStartDate = null;
            juror.ExcuseEndDate = null;
            juror.DateRanges = null;
            juror.ExcusePermanently = null;
        }

        public long GetPoolJurorIdByPoolAndJurorNumber(long poolId, int jurorNumber)
        {
            // The id is cast to long? so "no such row" gives null, and the result is 0.
            return _dbContext.PoolJurors.Where(t => t.PoolId == poolId && t.JurorNumber == jurorNumber).Select(t => (long?)t.Id).FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// The juror's latest pool row; 0 when the juror was never on a pool.
        /// </summary>
        public long GetPoolJurorIdByJurorId(long jurorId)
        {
            // The highest Id is taken as the juror's latest pool row.
            return _dbContext.PoolJurors.Where(t => t.JurorId == jurorId).Select(t => (long?)t.Id).Max() ?? 0;
        }

        public long GetPoolJurorIdByDlNumber(string dlNumber)
        {
            // Matches the number against every juror and returns the highest pool row Id among
            // them, or 0 when none matches.
            return (from pj in _dbContext.PoolJurors
                    join j in _dbContext.Jurors on pj.JurorId equals j.Id
                    where j.DLNumber == dlNumber
                    select (long?)pj.Id).Max() ?? 0;
        }

        public List<PoolAttendance> GetBasicAttendancesForPool(long poolId)
        {
            var list = _dbContext.PoolAttendances.AsNoTracking().Where(t => t.PoolId == poolId).OrderBy(t => t.AttendanceDate).ToList();
            list.ForEach(t => t.Dirty = false);
            return list;
        }

        public List<PoolAttendanceJuror> GetJurorAttendancesForPool(long poolId, long poolJurorId)
        {
            // The pool attendance join only filters by pool; the rows returned are the juror's
            // attendance rows.
            var list = (from paj in _dbContext.PoolAttendanceJurors.AsNoTracking()
                        join pa in _dbContext.PoolAttendances on paj.PoolAttendanceId equals pa.Id
                        where pa.PoolId == poolId && paj.PoolJurorId == poolJurorId
                        select paj).ToList();
            list.ForEach(t => t.Dirty = false);
            return list;
        }

        public List<CaseEvent> SearchCaseEvents(CaseEventFilter filter)
        {
            IQueryable<CaseEvent> query = _dbContext.CaseEvents.AsNoTracking();
            if (filter.StartDate.HasValue)
            {
                // The start is cut to midnight and the end becomes the next midnight, so both days
                // are included in full.
                var start = filter.StartDate.Value.Date;
                query = query.Where(t => t.EventDate >= start);
            }
            if (filter.EndDate.HasValue)
            {
                var end = filter.EndDate.Value.Date.AddDays(1);
                query = query.Where(t => t.EventDate < end);
            }
            if (filter.JudgeId > 0) query = query.Where(t => t.JudgeId == filter.JudgeId);
            if (filter.CourtRoomId > 0) query = query.Where(t => t.CourtRoomId == filter.CourtRoomId);
            if (filter.PanelId > 0) query = query.Where(t => t.PanelId == filter.PanelId);
            if (filter.ApprovedType == CaseEventAppovedType.Approved) query = query.Where(t => t.Approved == true);
            // NotApproved also takes events whose Approved is null; any other ApprovedType value
            // adds no approval filter.
            if (filter.ApprovedType == CaseEventAppovedType.NotApproved) query = query.Where(t => t.Approved != true);
            var list = query.OrderBy(t => t.EventDate).ToList();
            list.ForEach(t => t.Dirty = false);
            return list;
        }

        /// <summary>
        /// Unsent checks, checks sent and answered (JobStatus 1), or processed checks still
        /// waiting for the delivery-point call, as the filter asks.
        /// </summary>
        public List<AddressCheck> SearchAddressChecks(AddressCheckFilter filter)
        {
            IQueryable<AddressCheck> query;
            // The flags are checked in this order, so when several are set only the first applies.
            // With none set, the method returns an empty list without querying.
            if (filter.GetUnsubmitted)
            {
                // Unsent checks go to the service in batches of 150.
                query = _dbContext.AddressChecks.Where(t => t.JobStatus == null || t.JobStatus == (int)AddressLookupResult.JobStatusEnumType.NotSubmitted).OrderBy(t => t.Id).Take(150);
            }
            else if (filter.GetReturnedResults)
            {
                // Returned results are read in Id order with no batch limit, unlike the unsent
                // checks.
                query = _dbContext.AddressChecks.Where(t => t.JobStatus == (int)AddressLookupResult.JobStatusEnumType.NCOAReturned).OrderBy(t => t.Id);
            }
            else if (filter.GetRecordsForDPV)
            {
                // Only checks whose job status is UpdatedJurorAddresses are picked, and a null
                // DPVStatus counts as not yet submitted to the delivery-point service.
                query = _dbContext.AddressChecks.Where(t => t.JobStatus == (int)AddressLookupResult.JobStatusEnumType.UpdatedJurorAddresses && (t.DPVStatus == null || t.DPVStatus == (int)AddressLookupResult.DPVStatusEnmType.Notsubmitted)).OrderBy(t => t.Id);
            }
            else
            {
                return new List<AddressCheck>();
            }
            var list = query.AsNoTracking().ToList();
            list.ForEach(t => t.Dirty = false);
            return list;
        }

        public int GetNCOAJobIDCount(string jobId)
        {
            // Counts how many address checks carry this job id.
            return _dbContext.AddressChecks.Count(t => t.JobID == jobId);
        }

        public int GetNCOAPendingJobCount()
        {
            // Uses the same "not submitted" test as the unsent search, including null, but counts
            // all of them without the batch cap of 150.
            return _dbContext.AddressChecks.Count(t => t.JobStatus == null || t.JobStatus == (int)AddressLookupResult.JobStatusEnumType.NotSubmitted);
        }

        /// <summary>
        /// Pool rows from the starting pool on that have not been sent to the address check yet.
        /// </summary>
        public List<PoolJuror> GetPoolJurorsForAddressCheck(long startingPoolID)
        {
            // Rows whose SentToAddressCheck is null count as not sent, and rows without a juror id
            // above 0 are skipped.
            var list = _dbContext.PoolJurors.AsNoTracking().Where(t => t.PoolId >= startingPoolID && t.SentToAddressCheck != true && t.JurorId > 0).OrderBy(t => t.Id).ToList();
            list.ForEach(t => t.Dirty = false);
            return list;
        }

        public void MarkPoolJurorSentToAddressCheck(long poolJurorID)
        {
            // Once this raw UPDATE sets the flag, GetPoolJurorsForAddressCheck no longer returns
            // the row. The context's tracked copies are not updated.
            _dbContext.DataBase.ExecuteSqlCommand("UPDATE PoolJuror SET SentToAddressCheck = 1 WHERE Id = @id", new SqlParameter("@id", poolJurorID));
        }

        public void UpdatePanelIdOnCaseEvent(CaseEvent ce)
        {
            // A null PanelId is sent as DBNull.Value, which clears the column; an ADO.NET
            // parameter whose value is null is not sent at all.
            _dbContext.DataBase.ExecuteSqlCommand("UPDATE CaseEvent SET PanelId = @panelId, ModifyByUserId = @userId, ModifyDate = GETDATE() WHERE Id = @id",
                new SqlParameter("@panelId", (object)ce.PanelId ?? DBNull.Value), new SqlParameter("@userId", _loggedinUserId), new SqlParameter("@id", ce.Id));
        }

        /// <summary>
        /// Writes the delivery-point answer onto its address check: status 2 with an address, 1 on
        /// an error.
        /// </summary>
        public void SaveDPVResult(DPVLookupResult result)
        {
            // First throws if the check's row is gone. The row is tracked, so the assignments
            // below are written by Save.
            var ac = _dbContext.AddressChecks.First(t => t.Id == result.AddressCheckID);
            var r = result.Result;
            ac.DPVAddress1 = r.Address1;
            ac.DPVAddress2 = r.Address2;
            ac.DPVCity = r.City;
            ac.DPVState = r.State;
            ac.DPVZip = r.Zip;
            ac.DPVBarcodeDigits = r.BarcodeDigits;
            ac.CarrierRoute = r.CarrierRoute;
            ac.CongressCode = r.CongressCode;
            ac.CountyCode = r.CountyCode;
            ac.CountyName = r.CountyName;
            ac.FragmentHouse = r.FragmentHouse;
            ac.FragmentPreDir = r.FragmentPreDir;
            ac.FragmentStreet = r.FragmentStreet;
            ac.FragmentSuffix = r.FragmentSuffix;
            ac.FragmentPostDir = r.FragmentPostDir;
            ac.FragmentUnit = r.FragmentUnit;
            ac.Fragment = r.Fragment;
            ac.FragmentPMBPrefix = r.FragmentPMBPrefix;
            ac.FragmentPMBNumber = r.FragmentPMBNumber;
            ac.DPV = r.DPV;
            ac.DPVDesc = r.DPVDesc;
            ac.DPVNotes = r.DPVNotes;
            ac.DPVNotesDesc = r.DPVNotesDesc;
            ac.Corrections = r.Corrections;
            ac.CorrectionsDesc = r.CorrectionsDesc;
            ac.Debug = r.Debug;
            // The error fields are written only when there is an error; on success, values from an
            // earlier failed lookup stay in the row.
            if (result.HasError)
            {
                ac.DPVErrorType = result.Error.Type;
                ac.DPVErrorTypeCode = result.Error.TypeCode;
                ac.DPVErrorDesc = result.Error.Desc;
                ac.DPVErrorDescCode = result.Error.DescCode;
                ac.DPVErrorDescription = result.ErrorDescription;
            }
            ac.DPVStatus = result.HasError ? 1 : 2;
            ac.ModifyByUserId = _loggedinUserId;
            ac.ModifyDate = _dbContext.GetCurrentDateTime();
            _dbContext.Save();
        }

        /// <summary>
        /// Reschedules booked for that day, leaving out the jurors named (ids separated by commas).
        /// </summary>
        public int GetPostPoneCountForDay(DateTime date, string excludeJurorIDs)
        {
            var day = date.Date;
            var nextDay = day.AddDays(1);
            // Parses the list leniently. For example, "12, x,,7" gives 12 and 7, because blanks
            // and non-numbers parse to 0 and are dropped; null excludes nobody.
            var exclude = (excludeJurorIDs ?? "").Split(',').Select(t => { long id; return long.TryParse(t.Trim(), out id) ? id : 0; }).Where(t => t > 0).ToList();
            return (from j in _dbContext.Jurors
                    join s in _dbContext.JurorStatuses on j.JurorStatusId equals s.Id
                    where s.Reschedule == true && j.ReScheduleDate >= day && j.ReScheduleDate < nextDay && !exclude.Contains(j.Id)
                    select j.Id).Count();
        }

        public long GetJurorIDByRowNumber(long row)
        {
            // The row number is matched against SequencePosition; 0 means no juror holds that
            // position.
            return _dbContext.Jurors.Where(t => t.SequencePosition == row).Select(t => (long?)t.Id).FirstOrDefault() ?? 0;
        }

        public Juror GetJurorBySequencePosition(long Id)
        {
            var jurorId = GetJurorIDByRowNumber(Id);
            if (jurorId == 0) return null;
            // Loading is handed to a JurorRepository built on this same context.
            return new JurorRepository(_dbContext).ById(jurorId);
        }

        public List<AddressCheck> GetAddressChecksForJuror(long jurorId)
        {
            var list = _dbContext.AddressChecks.AsNoTracking().Where(t => t.JurorID == jurorId).OrderByDescending(t => t.Id).ToList();
            list.ForEach(t => t.Dirty = false);
            return list;
        }

        /// <summary>
        /// Fills in the pool and juror of the pool row (or the juror's latest pool row), and whether
        /// the juror is on a panel of that pool.
        /// </summary>
        public PJParm GetPJInfo(PJParm param)
        {
            // An explicit PoolJurorID wins; otherwise the juror's latest pool row, the one with
            // the highest Id, is used.
            var poolJurorId = param.PoolJurorID > 0 ? param.PoolJurorID : GetPoolJurorIdByJurorId(param.JurorID);
            var pj = _dbContext.PoolJurors.AsNoTracking().FirstOrDefault(t => t.Id == poolJurorId);
            // When no pool row is found, the parameter comes back unchanged.
            if (pj == null) return param;
            param.PoolJurorID = pj.Id;
            param.PoolID = pj.PoolId.GetValueOrDefault();
            param.JurorID = pj.JurorId.GetValueOrDefault();
            // HasPanels comes from JurorOnPanel, which matches on juror and pool.
            param.HasPanels = JurorOnPanel(pj);
            return param;
        }

        public void UpdatePoolJurorIdsOnChecks(long sourcePoolJurorId, long destinationPoolJurorId)
        {
            // Moves every check from one pool row to another in a single raw UPDATE, without
            // modify stamps and without touching tracked entities.
            _dbContext.DataBase.ExecuteSqlCommand("UPDATE PaymentCheck SET PoolJurorId = @destination WHERE PoolJurorId = @source",
                new SqlParameter("@destination", destinationPoolJurorId), new SqlParameter("@source", sourcePoolJurorId));
        }

        /// <summary>
        /// Jurors checked in on the panel's pool on the day of the panel attendance.
        /// </summary>
        public List<long> GetCheckedInJurorIds(Panel panel, PanelAttendance pa)
        {
            // A null attendance date becomes DateTime.MinValue, so the day range starts at the
            // first day of year 1.
            var day = pa.AttendanceDate.GetValueOrDefault().Date;
            var nextDay = day.AddDays(1);
            // Distinct collapses a juror checked in several times that day into one id.
            return (from paj in _dbContext.PoolAttendanceJurors
                    join poolAttendance in _dbContext.PoolAttendances on paj.PoolAttendanceId equals poolAttendance.Id
                    join pj in _dbContext.PoolJurors on paj.PoolJurorId equals pj.Id
                    where poolAttendance.PoolId == panel.PoolId && poolAttendance.AttendanceDate >= day && poolAttendance.AttendanceDate < nextDay && pj.JurorId > 0
                    select pj.JurorId.Value).Distinct().ToList();
        }

        public int GetMaxJurorNumberForPool(Pool pool)
        {
            // JurorNumber is nullable, so a pool without rows gives 0.
            return _dbContext.PoolJurors.Where(t => t.PoolId == pool.Id).Max(t => t.JurorNumber) ?? 0;
        }

        public bool JurorIsPaidPoolAttendance(long jurorId, DateTime attendanceDate)
        {
            var day = attendanceDate.Date;
            var nextDay = day.AddDays(1);
            // A day counts as paid when any of the juror's pool attendance rows that day has a
            // PaymentCheckId above 0.
            return (from paj in _dbContext.PoolAttendanceJurors
                    join pa in _dbContext.PoolAttendances on paj.PoolAttendanceId equals pa.Id
                    join pj in _dbContext.PoolJurors on paj.PoolJurorId equals pj.Id
                    where pj.JurorId == jurorId && pa.AttendanceDate >= day && pa.AttendanceDate < nextDay && paj.PaymentCheckId > 0
                    select paj.Id).Any();
        }

        public bool JurorIsPaidPanelAttendance(long jurorId, DateTime attendanceDate)
        {
            var day = attendanceDate.Date;
            var nextDay = day.AddDays(1);
            return (from paj in _dbContext.PanelAttendanceJurors
                    join pa in _dbContext.PanelAttendances on paj.PanelAttendanceId equals pa.Id
                    join pj in _dbContext.PanelJurors on paj.PanelJurorId equals pj.Id
                    where pj.JurorId == jurorId && pa.AttendanceDate >= day && pa.AttendanceDate < nextDay && paj.PaymentCheckId > 0
                    select paj.Id).Any();
        }

        /// <summary>
        /// Numbers the pool's rows 1, 2, 3... in the order of their present numbers.
        /// </summary>
        public void RenumberPoolJurors(Pool pool)
        {
            // Rows are loaded tracked so the new numbers are saved. SQL Server sorts null numbers
            // first in ascending order, so those rows get the lowest numbers.
            var rows = _dbContext.PoolJurors.Where(t => t.PoolId == pool.Id).OrderBy(t => t.JurorNumber).ThenBy(t => t.Id).ToList();
            var currentDateTime = _dbContext.GetCurrentDateTime();
            var number = 0;
            foreach (var row in rows)
            {
                number++;
                // Rows already holding the right number are left alone, so only changed rows get
                // new stamps and are written. For example, 3, 5, 5, 9 become 1, 2, 3, 4.
                if (row.JurorNumber == number) continue;
                row.JurorNumber = number;
                row.ModifyByUserId = _loggedinUserId;
                row.ModifyDate = currentDateTime;
            }
            _dbContext.Save();
        }

        /// <summary>
        /// Writes the day's checkout time onto the attendance row and, as the last checkout, onto
        /// its pool juror.
        /// </summary>
        public void UpdateCheckoutInfoOnJuror(PoolAttendanceJuror pj)
        {
            // Two separate statements run with no transaction of their own. A null CheckoutDate is
            // sent as DBNull and clears both columns.
            _dbContext.DataBase.ExecuteSqlCommand("UPDATE PoolAttendanceJuror SET CheckoutDate = @checkoutDate WHERE Id = @id",
                new SqlParameter("@checkoutDate", (object)pj.CheckoutDate ?? DBNull.Value), new SqlParameter("@id", pj.Id));
            // The pool juror's CheckoutDate is overwritten with this attendance's value, whatever
            // it held before.
            _dbContext.DataBase.ExecuteSqlCommand("UPDATE PoolJuror SET CheckoutDate = @checkoutDate WHERE Id = @id",
                new SqlParameter("@checkoutDate", (object)pj.CheckoutDate ?? DBNull.Value), new SqlParameter("@id", pj.PoolJurorId.GetValueOrDefault()));
        }

        public long GetPoolTypeFromPoolJurorID(long poolJurorId)
        {
            // PoolTypeId is nullable, so a missing row or a pool without a type gives 0.
            return (from pj in _dbContext.PoolJurors
                    join p in _dbContext.Pools on pj.PoolId equals p.Id
                    where pj.Id == poolJurorId
                    select p.PoolTypeId).FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// True when the juror sits on a panel drawn from this pool row's pool.
        /// </summary>
        public bool JurorOnPanel(PoolJuror pj)
        {
            // The panel juror is matched by JurorId and by the panel's PoolId, not through a link
            // to this particular pool row.
            return (from pnj in _dbContext.PanelJurors
                    join p in _dbContext.Panels on pnj.PanelId equals p.Id
                    where pnj.JurorId == pj.JurorId && p.PoolId == pj.PoolId
                    select pnj.Id).Any();
        }

        public List<PoolJuror> GetPoolJurorsFromDebitCardId(string debitcardid)
        {
            // Matches the debit card id exactly and returns the rows detached and marked
            // unchanged.
            var list = _dbContext.PoolJurors.AsNoTracking().Where(t => t.DebitCardID == debitcardid).ToList();
            list.ForEach(t => t.Dirty = false);
            return list;
        }
    }
}
