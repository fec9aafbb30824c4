/*
 * Looks up pool ids, panels and panel-juror ids, and marks pool jurors inactive, by sending
 * hand-built SQL text through _dbContext.DataBase. Reads go through SqlQuery and the one update
 * goes through ExecuteSqlCommand. Filter values are written straight into the SQL text; the only
 * exceptions are the case number and the dlNumber, which are passed as SqlParameter values.
 * GetPastAndFuturePools first reduces its comma-separated id list with ToIdList. It then changes
 * the shared context's timeout for one batch and restores the earlier timeout afterwards.
 */
using System;
using Jury.Domain.Entities;
using Jury.Domain.UnitofWork;
using System.Data.SqlClient;

using System.Linq;
using Jury.Infrastructure.DBContext;
using Jury.Domain.Repositories;
using System.Collections.Generic;



namespace Jury.Infrastructure.Repositories
{


    /// <summary>
    /// Represents Global app queries
    /// </summary>
    public class PanelServiceRepository : IPanelServiceRepository
    {
        /// <summary>
        /// Shared by every query here, and also handed out as the unit of work.
        /// </summary>
        private IDBContext _dbContext;
        private long _loggedinUserId;


        /// <summary>
        /// Returns the same context that runs these queries, so callers work in one unit of work
        /// with this repository.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return _dbContext; }
        }

        #region Constructor(s)
        public PanelServiceRepository(IDBContext dbContext)
        {
           _dbContext = dbContext;
        }
        #endregion

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }
        /// <summary>
        /// Chooses one query by priority. A positive PoolIdForLoad returns that id if the pool row
        /// exists. Otherwise a positive JurorID returns every pool the juror belongs to. Otherwise
        /// the date range is used. For example, PoolIdForLoad 0 with JurorID 7 takes the second
        /// branch and ignores the dates.
        /// </summary>
        public List<long> GetPoolIdsByPaymentFilter(OutstandingPaymentFilter filter)
        {

            string sql = "";

            if(filter.PoolIdForLoad>0)
            {
                sql = $"select Id from [pool] WITH(NOLOCK) where id= {filter.PoolIdForLoad}";
            }
            else if (filter.JurorID > 0)
            {
                sql = $@"

                        select  
                                distinct p.id

                        from         
                                           
                                Pool p  WITH(NOLOCK) 
                                inner join PoolJuror pj WITH(NOLOCK) on p.id=pj.poolid and pj.jurorid={filter.JurorID}"; 
            }
            else
            {
                // The two date-formatted values are pasted in without added quotes, so they must
                // already be complete SQL literals. Both bounds are inclusive. UNION merges pools
                // with pool attendance in range and pools owning panels with panel attendance in
                // range, and drops ids found by both.
                sql = $@"

                            select  
                                    distinct pa.poolid

                            from         
                                            PoolAttendance pa WITH(NOLOCK) 

                            where
                                       pa.AttendanceDate >= {filter.StartDateSQLFormatted}
                                  and  pa.AttendanceDate <= {filter.EndDateSQLFormatted}


                            union 

                            select  
                                    distinct p.PoolId

                            from         
                                             PanelAttendance pa WITH(NOLOCK) 
                                 inner join  Panel   p  WITH(NOLOCK)            on p.Id = pa.PanelId

                            where
                                       pa.AttendanceDate >= {filter.StartDateSQLFormatted}
                                  and  pa.AttendanceDate <= {filter.EndDateSQLFormatted}";
            }
       

            return _dbContext.DataBase.SqlQuery<long>(sql).ToList();

        }

        public List<long> GetPastAndFuturePools(string poolIds, int level)
        {
            // This query has to go through all pools that the passed in pools transfer back and forth between. The logic is to stop when the the transferred from pool is not in the result
            // set and also the transferred to pool is not in the result set as then there would be no juror transfers for the next pair of pools. 
            // To start the recursive going from pool to pool, the passed in pools are the base pools and thus put into the result set on the first go until all pools that are not
            // in the result set are looked at. Then the transferred to and from pools are added to the result. The first level that gets loaded is pool a and b since they are
            // by pass in pool ids. The second level is pool that are transferred to and from pool a and b and pools a and b. The third level is pools that are transferred to and from
            // pools in level 2 and pools in level 2. This runs until all pools that should be in the result are found.

            string safePoolIds = ToIdList(poolIds);
            // When no entry parses as a number, an empty list is returned without querying,
            // because an empty IN () list would not be valid SQL.
            if (safePoolIds.Length == 0)
                return new List<long>();

            // The seed step keeps pool-juror rows of the given pools that have a move and some
            // pool or panel attendance. @jurorids holds every juror of those seed pools, and later
            // passes only follow rows of those jurors. Each pass adds rows for pools not yet in
            // @result, so the loop ends once a pass finds no new pool. The final select merges
            // pool, moved-to and moved-from ids with the given ids that exist in Pool, and drops
            // nulls and zeros. For example, seed 5 with a juror moved 5→9 yields 5 and 9, then
            // pass one adds pool 9's own move rows for that juror.
            string sql = @"
DECLARE @result TABLE (
	poolid BIGINT
	,MovedFromPoolId BIGINT NULL
	,MovedToPoolId BIGINT NULL
	,UNIQUE CLUSTERED (
		poolid
		,MovedFromPoolId
		,MovedToPoolId
		)
	)
DECLARE @pools TABLE (
	poolid BIGINT
	,MovedFromPoolId BIGINT NULL
	,MovedToPoolId BIGINT NULL
	,UNIQUE CLUSTERED (
		poolid
		,MovedFromPoolId
		,MovedToPoolId
		)
	)
DECLARE @temp TABLE (
	poolid BIGINT
	,MovedFromPoolId BIGINT NULL
	,MovedToPoolId BIGINT NULL
	,UNIQUE CLUSTERED (
		poolid
		,MovedFromPoolId
		,MovedToPoolId
		)
	)
DECLARE @jurorids TABLE (
	jurorid BIGINT
	,UNIQUE CLUSTERED (jurorid)
	)

INSERT INTO @pools
SELECT DISTINCT pj.poolid
	,MovedFromPoolId
	,MovedToPoolId
FROM Pooljuror pj WITH (NOLOCK)
WHERE poolid IN (" + safePoolIds + @")
	AND (
		MovedFromPoolId > 0
		OR MovedToPoolId > 0
		)
	AND EXISTS (
		SELECT 1
		FROM PoolAttendanceJuror pa WITH (NOLOCK)
		WHERE pa.PoolJurorId = pj.Id
		
		UNION
		
		SELECT 1
		FROM PanelAttendanceJuror paj WITH (NOLOCK)
		INNER JOIN PanelAttendance pa WITH (NOLOCK) ON pa.Id = paj.PanelAttendanceId
		INNER JOIN PanelJuror pnj WITH (NOLOCK) ON pnj.Id = paj.PanelJurorId
		INNER JOIN Juror j WITH (NOLOCK) ON j.Id = pnj.JurorId
		INNER JOIN Panel pn WITH (NOLOCK) ON pn.Id = pnj.PanelId
		WHERE pj.PoolId = pn.PoolId
			AND pj.JurorId = j.Id
		)

INSERT INTO @jurorids
SELECT distinct JurorId
FROM Pooljuror pj WITH (NOLOCK)
JOIN @pools p ON p.poolid = pj.PoolId

INSERT INTO @result
SELECT poolid
	,MovedFromPoolId
	,MovedToPoolId
FROM @pools

WHILE EXISTS (
		SELECT *
		FROM @pools
		)
BEGIN
	INSERT INTO @temp
	SELECT DISTINCT pj.poolid
		,pj.MovedFromPoolId
		,pj.MovedToPoolId
	FROM @pools p
	CROSS APPLY (
		SELECT DISTINCT pj.poolid
			,pj.MovedFromPoolId
			,pj.MovedToPoolId
		FROM PoolJuror pj WITH (NOLOCK)
		WHERE (
				pj.PoolId = p.MovedFromPoolId
				OR pj.PoolId = p.MovedToPoolId
				)
			AND EXISTS (
				SELECT 1
				FROM PoolAttendanceJuror pa WITH (NOLOCK)
				WHERE pa.PoolJurorId = pj.Id
				
				UNION
				
				SELECT 1
				FROM PanelAttendanceJuror paj WITH (NOLOCK)
				INNER JOIN PanelAttendance pa WITH (NOLOCK) ON pa.Id = paj.PanelAttendanceId
				INNER JOIN PanelJuror pnj WITH (NOLOCK) ON pnj.Id = paj.PanelJurorId
				INNER JOIN Juror j WITH (NOLOCK) ON j.Id = pnj.JurorId
				INNER JOIN Panel pn WITH (NOLOCK) ON pn.Id = pnj.PanelId
				WHERE pj.PoolId = pn.PoolId
					AND pj.JurorId = j.Id
				)
			AND pj.jurorid IN (
				SELECT *
				FROM @jurorids
				)
		) pj
	WHERE (
			pj.MovedFromPoolId > 0
			OR pj.MovedToPoolId > 0
			)
		AND (
			NOT EXISTS (
				SELECT 1
				FROM @result r
				WHERE r.poolid = p.MovedFromPoolId
				)
			OR NOT EXISTS (
				SELECT 1
				FROM @result r
				WHERE r.poolid = p.MovedToPoolId
				)
			)
		AND NOT EXISTS (
			SELECT 1
			FROM @result r
			WHERE r.poolid = pj.poolid
			)
	OPTION (RECOMPILE);

	INSERT INTO @result
	SELECT *
	FROM @temp

	DELETE
	FROM @pools

	INSERT INTO @pools
	SELECT *
	FROM @temp

	DELETE
	FROM @temp
END

SELECT DISTINCT *
FROM (
	SELECT poolid
	FROM @result p
	
	UNION
	
	SELECT movedtopoolid
	FROM @result
	
	UNION
	
	SELECT movedfrompoolid
	FROM @result

    UNION

    SELECT Id from [Pool] where Id in (" + safePoolIds + @")

	) a
WHERE poolid > 0
ORDER BY PoolId
";

			// The timeout is set to 30 for this batch only. Finally restores the earlier value
			// even when the query throws, so other commands on the shared context keep their own
			// timeout.
			var oldTimeout = _dbContext.GetTimeOut();

			try
			{
				_dbContext.SetTimeOut(30);

				return _dbContext.DataBase.SqlQuery<long>(sql).ToList();
			}
			finally
			{
				_dbContext.SetTimeOut(oldTimeout);
			}
        }

        /// <summary>
        /// Trims each comma-separated entry and keeps only those that parse as long, rejoined with
        /// commas. For example, " 4, x,12 ,," becomes "4,12", and null or empty input gives "".
        /// </summary>
        private static string ToIdList(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return "";
            }

            return string.Join(",", ids.Split(',')
                                       .Select(s => s.Trim())
                                       .Where(s => { long id; return long.TryParse(s, out id); }));
        }

        /// <summary>
        /// Returns every pool in which a juror holding a check in the batch has a PoolJuror row.
        /// These are not just the pools tied to the payment; duplicates are removed by distinct.
        /// </summary>
        public List<long> GetPoolIds(PaymentBatch paymentBatch)
        {

            string sql = $@"

                            select  
                                    distinct pj.poolid

                            from         
                                          PaymentCheck pc WITH(NOLOCK) 
                              inner join Juror j WITH(NOLOCK) on j.id = pc.JurorId
                              inner join     PoolJuror pj  WITH(NOLOCK)  on   pj.JurorId=j.Id

                            where 
                                    pc.paymentbatchid = {paymentBatch.Id}";

            return _dbContext.DataBase.SqlQuery<long>(sql).ToList();

        }

        /// <summary>
        /// Starts from all panels, or only panels the juror sits on when JurorID is positive. It
        /// then applies the first filter that holds: a positive MasterPanelID, else a positive
        /// PoolID, else the date and case-number filters. Results are ordered newest id first.
        /// </summary>
        public List<Panel> SearchPanels(PanelSearchFilter filter)
        {
            string sql = "";
            List<object> parameters = new List<object>();

            if (filter.JurorID > 0)
            {
                sql = "select p.* from Panel p WITH(NOLOCK) " +
                        " inner join PanelJuror pj  WITH(NOLOCK) on p.id=pj.panelid and pj.jurorid=" + filter.JurorID;
            }
            else
            {
                sql = "select p.* from Panel p WITH(NOLOCK) ";
            }

            if (filter.MasterPanelID > 0)
            {
                sql += " where p.MasterPanelId=" + filter.MasterPanelID;
            }
            else if (filter.PoolID > 0)
            {
                sql = sql + " where p.poolid=" + filter.PoolID;
            }
            else
            {
                // Missing dates default to now and to start plus 7 days, and these defaults are
                // written back into the caller's filter. A panel matches if it starts inside the
                // range, or if it started earlier and ends inside it. Both bounds are cut to
                // midnight, so a panel starting later on the end date falls outside.
                if (filter.SearchPanelDatesInsteadofCreateDate)
                {

                    if(filter.StartDate==DateTime.MinValue)
                    {
                        filter.StartDate = DateTime.Now;
                    }

                    if (filter.EndDate == DateTime.MinValue)
                    {
                        filter.EndDate = filter.StartDate.AddDays(7);
                    }


                    sql = sql + @" where (
                                  (
                                       p.startdate >='" + filter.StartDate.ToString("MM/dd/yyyy 00:00:00") + @"'
                                    and   p.startdate <='" + filter.EndDate.ToString("MM/dd/yyyy 00:00:00") + @"'
                                   )
                                   OR
                                   (
                                       p.startdate <'" + filter.StartDate.ToString("MM/dd/yyyy 00:00:00") + @"'
                                       AND
                                       (
                                         p.enddate >='" + filter.StartDate.ToString("MM/dd/yyyy 00:00:00") + @"'
                                       and  p.enddate <='" + filter.EndDate.ToString("MM/dd/yyyy 00:00:00") + @"'
                                       )
                                   ))";

                }
                else
                {
                    // Each create-date bound is applied only when set. The end bound uses 23:59:59
                    // so the whole end day is included, and the choice between where and and
                    // depends on whether a start bound was written.
                    if (filter.StartDate != DateTime.MinValue)
                    {
                        sql = sql + " where p.createdate >='" + filter.StartDate.ToString("MM/dd/yyyy 00:00:00") + "' ";
                    }

                    if (filter.EndDate != DateTime.MinValue)
                    {
                        if (filter.StartDate != DateTime.MinValue)
                        {
                            sql = sql + " and p.createdate <='" + filter.EndDate.ToString("MM/dd/yyyy 23:59:59") + "' ";
                        }
                        else
                        {
                            sql = sql + " where p.createdate <='" + filter.EndDate.ToString("MM/dd/yyyy 23:59:59") + "' ";
                        }
                    }
                }

                // The case number becomes a prefix match, so "ABC" matches "ABC%". " and" is used
                // when a where clause is already present, which is detected by looking for " where
                // " in the text built so far.
                if (!filter.CaseNumber.IsEmpty())
                {
                    sql = sql + (sql.Contains(" where ") ? " and" : " where") + " p.casenumber like @caseNumber ";
                    parameters.Add(new SqlParameter("caseNumber", filter.CaseNumber + "%"));
                }
            }

            sql += " order by p.id desc";
            // The parameter array stays empty unless a case number was given.
            return _dbContext.DataBase.SqlQuery<Panel>(sql, parameters.ToArray()).ToList();

        }

        /// <summary>
        /// SqlQuery&lt;long&gt;.FirstOrDefault gives 0 when no row matches, so 0 means not found;
        /// if several rows match, the first returned is used.
        /// </summary>
        public long GetPanelJurorIdByPanelAndSeat(long panelId, int seat)
        {
            string sql = $"select id from paneljuror  WITH(NOLOCK) where panelid={panelId} and seat={seat}";
            return _dbContext.DataBase.SqlQuery<long>(sql).FirstOrDefault();
        }

        /// <summary>
        /// Joins through the panel's pool to the PoolJuror row of the same juror, so the
        /// panel-juror is found by the jurornumber column. The result is 0 when nothing matches.
        /// </summary>
        public long GetPanelJurorIdByPanelAndJurorNumber(long panelId, long jurornumber)
        {
            return _dbContext.DataBase.SqlQuery<long>($@"
SELECT pj.Id
FROM paneljuror pj WITH(NOLOCK)
JOIN panel p WITH(NOLOCK) ON p.id = pj.PanelId
JOIN[pool] po WITH(NOLOCK) ON po.id = p.PoolId
JOIN PoolJuror pjj WITH(NOLOCK) ON pjj.PoolId = po.Id and pj.JurorId = pjj.JurorId
WHERE panelid ={panelId} and jurornumber={jurornumber}").FirstOrDefault();
        }

        /// <summary>
        /// Takes the row with the highest panel id for the juror, or 0 if the juror has none.
        /// </summary>
        public long GetPanelJurorIdByJurorId(long jurorId)
        {
            string sql = $"select top 1 id from paneljuror  WITH(NOLOCK) where jurorid={jurorId} order by panelid desc";
            return _dbContext.DataBase.SqlQuery<long>(sql).FirstOrDefault();
        }

        /// <summary>
        /// Returns the highest paneljuror id across jurors whose dlnumber matches, or 0 when there
        /// is none.
        /// </summary>
        public long GetPanelJurorIdByDlNumber(string dlNumber)
        {
            return _dbContext.DataBase.SqlQuery<long>("select top 1 pj.id from juror j WITH(NOLOCK) join paneljuror pj with(nolock) on pj.jurorid = j.id where dlnumber=@dlNumber order by pj.id desc", new SqlParameter("dlNumber", dlNumber)).FirstOrDefault();
        }

        /// <summary>
        /// Sets active to 0 on the panel's pool rows for every juror seated on the panel. An
        /// unknown panel id makes the pool subquery null, so no rows change. ExecuteSqlCommand runs
        /// at once rather than waiting for a unit-of-work save.
        /// </summary>
        public void SetPoolJurorsInActive(long panelID)
        {


            string sql = $@"

                        update PoolJuror set active = 0
                        where PoolId = (select poolid from panel with (nolock) where id={panelID}) 
                          and jurorid in (select distinct Jurorid from PanelJuror with (nolock) where PanelId={panelID})


                        ";



            _dbContext.DataBase.ExecuteSqlCommand(sql);

        }

    }
}
