/*
 * Loads and updates juror records together with their pool, panel, note, history and document
 * rows. There are two data paths: the Jurors set, which eager-loads whole juror graphs through
 * Include paths, and raw SQL strings run through DataBase.SqlQuery or ExecuteSqlCommand for
 * searches, lookups and bulk updates. The loaders reset Dirty flags, or call ClearDirty and
 * UpdateDBCopy, before returning, so results start out unmodified. Init should be called before
 * any history insert, because the user id it stores is written into CreateByUserId and
 * ModifyByUserId and into text-status entries; until then that id is 0.
 */
namespace Jury.Infrastructure.Repositories
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Domain.Entities;
    using Domain.Repositories;
    using Domain.UnitofWork;
    using DBContext;

    using System;

    public class JurorManagementServiceRepository : IJurorManagementServiceRepository
    {
        /// <summary>
        /// Shared by every method. It serves both as the entity source and, through UnitofWork, as
        /// the unit of work handed to callers.
        /// </summary>
        private IDBContext _dbContext;
        /// <summary>
        /// Stays 0 until Init runs. Every History insert reads it, so inserts made before Init
        /// record user 0.
        /// </summary>
        private long _loggedinUserId = 0;

        public JurorManagementServiceRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the same context object the loaders use, so callers work against the entities
        /// this repository loaded.
        /// </summary>
        public IUnitofWork UnitofWork => _dbContext;
 

        public void Init( long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        /// <summary>
        /// Returns a list rather than a single juror, and the list is empty when no juror has this
        /// Id. ToList runs the query once, and the loops below then clear Dirty on the juror, each
        /// document, each document image, each history and each note.
        /// </summary>
        public List<Juror> GetOneJuror(long jurorId)
        {
            // The path "Documents.DocumentImages" loads the images nested under each document in
            // the same query as the documents.
            var juror = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").Where(t => t.Id == jurorId).ToList();
            foreach (var j in juror)
            {
                j.Dirty = false;
                foreach (var document in j.Documents)
                {
                    document.Dirty = false;
                    foreach (var image in document.DocumentImages)
                    {
                        image.Dirty = false;
                    }
                }

                foreach (var history in j.Histories)
                {
                    history.Dirty = false;
                }

                foreach (var note in j.Notes)
                {
                    note.Dirty = false;
                }
            }
            return juror;

        }

        /// <summary>
        /// Works in two steps. Raw SQL first collects the juror ids from the batch's PaymentCheck
        /// rows, and the Contains filter then loads those jurors with their children. Checks for
        /// jurors 5, 5 and 9 give ids [5, 9], so two jurors come back. A batch with no checks gives
        /// an empty id list and an empty result.
        /// </summary>
        public List<Juror> GetJurorsForPaymentBatch(long paymentBatchId)
        {
            // The batch id is a long, so only digits, and a leading minus sign, can enter the SQL
            // text.
            var strsql = "select distinct JurorId from PaymentCheck with (nolock) where PaymentBatchId=" + paymentBatchId.ToString();
            var ids = _dbContext.DataBase.SqlQuery<long>(strsql).ToList();
            
            var jurors = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").Where(t => ids.Contains(t.Id)).ToList();
            foreach (var j in jurors)
            {
                j.Dirty = false;
                foreach (var document in j.Documents)
                {
                    document.Dirty = false;
                    foreach (var image in document.DocumentImages)
                    {
                        image.Dirty = false;
                    }
                }

                foreach (var history in j.Histories)
                {
                    history.Dirty = false;
                }

                foreach (var note in j.Notes)
                {
                    note.Dirty = false;
                }
            }
            return jurors;

        }


        /// <summary>
        /// Uses the same two-step pattern as GetJurorsForPaymentBatch, except the ids come from the
        /// pooljuror rows of the pool. The catch block rethrows the exception unchanged.
        /// </summary>
        public List<Juror> GetJurorsForPool(long poolId)
        {
            var strsql = "select jurorid from pooljuror  WITH(NOLOCK) where poolid=" + poolId.ToString();
            var ids = _dbContext.DataBase.SqlQuery<long>(strsql).ToList();

            try
            {
                var jurors = _dbContext.Jurors.Include("Documents").Include("Documents.DocumentImages").Include("Histories").Include("Notes").Where(t => ids.Contains(t.Id)).ToList();
                foreach (var j in jurors)
                {
                    j.Dirty = false;
                    foreach (var document in j.Documents)
                    {
                        document.Dirty = false;
                        foreach (var image in document.DocumentImages)
                        {
                            image.Dirty = false;
                        }
                    }

                    foreach (var history in j.Histories)
                    {
                        history.Dirty = false;
                    }

                    foreach (var note in j.Notes)
                    {
                        note.Dirty = false;
                    }
                }
                return jurors;
            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Uses a single raw query that maps only Juror columns, so Documents, Histories and Notes
        /// are not filled here. Only the juror's own Dirty flag is reset.
        /// </summary>
        public List<Juror> GetSimpleJurorsForPool(long poolId)
        {
            var strsql = "select * from Juror with(nolock) where id in (select jurorid from pooljuror  WITH(NOLOCK) where poolid=" + poolId.ToString() + " )";

            try
            {
                var jurors = _dbContext.DataBase.SqlQuery<Juror>(strsql).ToList();
                foreach (var j in jurors)
                {
                   j.Dirty = false;
                }

                return jurors;
            }
            catch (Exception)
            {

                throw;
            }

        }


        /// <summary>
        /// Builds one SQL string in one of three modes. With IDSearchOnly set, it does an exact Id
        /// match. Otherwise a positive BarcodeID maps a PoolJuror id to its juror and ignores every
        /// other criterion. Failing both, it uses a date of birth or name/DL-number search, with ID
        /// ORed in and an optional active-summons filter ANDed on. The non-ID modes return at most
        /// 2000 rows.
        /// </summary>
        public List<Juror> GetJurorsBySearchFilter(JurorSearchFilter filter)
        {

            var strSql = "";
            if (filter.IDSearchOnly)
            {
	            // A zero or negative ID returns an empty list without touching the database.
	            if (filter.ID <= 0)
	            {
		            return new List<Juror>();
	            }

	            strSql = "select * from juror j  WITH(NOLOCK) where j.Id = " + filter.ID;

	            
            }
            else
            {
                // The parenthesis opened here is closed either inside the barcode clause or by the
                // ")" appended after the ID clause.
                strSql = "select top 2000 * from juror j  WITH(NOLOCK) where (";


                if (filter.BarcodeID > 0)
                {
                  
                    strSql = strSql + "  j.Id In (select pj.jurorid from PoolJuror pj with(nolock) where pj.Id=" + filter.BarcodeID.ToString() + ") )";
                }
                else
                {
                    // DOB is nullable. A null DOB compares false here and falls through to the
                    // name search, and so does DateTime.MinValue.
                    if (filter.DOB > DateTime.MinValue)
                    {

                        // Covers the whole birth day by bounding the column from 00:00:00 to
                        // 23:59:59 of the same date.
                        strSql = strSql + "  (j.DOB >='" + filter.DOB.GetValueOrDefault().ToString("MM/dd/yyy") + " 00:00:00' AND j.DOB <='" + filter.DOB.GetValueOrDefault().ToString("MM/dd/yyy") + " 23:59:59') ";

                    }
                    else
                    {
                        // Single quotes are doubled so a surname containing an apostrophe stays
                        // inside the SQL literal. The trailing % makes this a prefix match.
                        // LastName and SearchText must be non-null here, because Replace on null
                        // throws.
                        strSql = strSql + "(j.lastname like '" + filter.LastName.Replace("'", "''") + "%'";

                        if (!filter.FirstName.IsEmpty())
                        {
                            strSql = strSql + " AND j.firstname like '" + filter.FirstName.Replace("'", "''") + "%'";
                        }

                        strSql += ")";

                        // The DL number is matched against SearchText, not LastName, and is ORed
                        // with the whole name group. With LastName "O'Neil", no first name,
                        // SearchText "D12" and ID 0, the clause becomes ((j.lastname like
                        // 'O''Neil%') OR j.DLNumber like 'D12%').
                        strSql = strSql + " OR j.DLNumber like '" + filter.SearchText.Replace("'", "''") + "%'";
                    }




                    // A positive ID widens the result with OR; it does not narrow it.
                    if (filter.ID > 0)
                    {
                        strSql = strSql + " OR j.Id = " + filter.ID;

                    }


                    strSql += ")";

                    // Keeps only jurors with at least one pool membership whose start or end date
                    // is at or after the server's current date and time. The subquery is
                    // correlated to the outer row through ji.Id = j.Id.
                    if (filter.OnlyShowJurorsWithActiveSummons)
                    {
                        strSql += @"

                         and   j.Id in (
			                            select distinct ji.Id 
					
			                            from         Juror ji WITH(NOLOCK) 
			                              inner join PoolJuror pj  WITH(NOLOCK)  on pj.JurorId = ji.Id
			                              inner join Pool p      WITH(NOLOCK)    on p.Id = pj.PoolId
					
			                            where
			                                 ji.Id = j.Id				 
			                             and (p.StartDate >= getdate() or p.EndDate >= getdate() )
				                              )
                           ";
                    }

                }
            }


            // Unless ShallowLoadJuror is set, each juror then costs three more queries, for notes,
            // histories and documents, plus one query per document for its images.
            var jurors = _dbContext.DataBase.SqlQuery<Juror>(strSql).ToList();
            foreach (var juror in jurors)
            {
                if (!filter.ShallowLoadJuror)
                {
                    juror.Notes = new ObservableCollection<Note>(_dbContext.DataBase.SqlQuery<Note>("select * from note  WITH(NOLOCK) where jurorid=" + juror.Id.ToString()).ToList());
                    juror.Histories = new ObservableCollection<History>(_dbContext.DataBase.SqlQuery<History>("select * from History  WITH(NOLOCK) where jurorid=" + juror.Id.ToString()).ToList());
                    juror.Documents = new ObservableCollection<Document>(_dbContext.DataBase.SqlQuery<Document>("select * from Document  WITH(NOLOCK) where jurorid=" + juror.Id.ToString()).ToList());
                    foreach (var document in juror.Documents)
                    {
                        document.DocumentImages = new ObservableCollection<DocumentImage>(_dbContext.DataBase.SqlQuery <DocumentImage > ("select * from DocumentImage  WITH(NOLOCK) where documentId=" + document.Id.ToString()).ToList());
                    }
                }
                // Called in this order for every returned juror, whether it was loaded shallow or
                // deep.
                juror.ClearDirty();
                juror.UpdateDBCopy();
            }


            return jurors;
        }
        /// <summary>
        /// Projects notes flagged for the excuse queue into ExcuseQueueItem rows. The inner join
        /// keeps only jurors that have such notes, while the outer joins keep notes with no pool
        /// juror; for those, PoolID is 0 and PoolDescription is empty. ExcuseStatus 1, 2 and 3 map
        /// to Submitted, Approved and Denied, and any other value maps to Unknown.
        /// </summary>
        public List<ExcuseQueueItem> GetItemsInExcuseQueue(ExcuseQueueFilter filter)
        {
            var strSql = " select ";

            if (filter.TakeOne)
            {
                // TOP 1 works together with the lock condition and the order by n.id below to hand
                // out one queue item at a time.
                strSql += " TOP 1 ";
            }

            strSql += @"
                            
                               case n.ExcuseStatus
		                           when 1 then 'Submitted'
		                           when 2 then 'Approved'
		                           when 3 then 'Denied'
		                           else 'Unknown'
	                           end as StatusDescription,
                               n.LockDate,isnull(n.LockByUserId,0) as LockByUserId,
                               n.CreateDate as ExcuseDate,
	                           n.ExcuseStatus,       
	                           n.id as NoteID,
	                           isnull(n.PoolJurorId,0) as PoolJurorID,
	                           (isnull(n.Description,'') + ' ' + isnull(n.Comment,'') ) as ExcuseDetails,	   
	                           isnull(p.Id,0) as PoolID,
	                           isnull(p.Description,'') as PoolDescription,
	                           j.id as JurorID,j.FirstName,j.LastName,j.MiddleName,j.Suffix

                        from              juror j WITH(NOLOCK) 
                               inner join Note n     WITH(NOLOCK)     on  n.JurorId=j.Id    
                          left outer join PoolJuror pj   WITH(NOLOCK) on  pj.Id = n.PoolJurorId
                          left outer join [Pool] p    WITH(NOLOCK)    on  p.Id = pj.PoolId  
                        
                        
                          ";

            var strSqlWhere = " where n.ExcuseQueue = 1 ";
            if (filter.TakeOne)
            {
                // With TakeOne, only notes that are unlocked, meaning LockByUserId is null or 0,
                // or already locked by filter.LockById can be picked.
                strSqlWhere += " AND ( isnull(n.LockByUserId,0)=0 OR n.LockByUserId = " + filter.LockById.ToString() + ") ";
            }
            // When completed items are hidden, only status 1 (Submitted) remains.
            if (!filter.ShowCompleted)
            {
                if (strSqlWhere.IsEmpty())
                {
                    strSqlWhere = " where ";
                }
                else
                {
                    strSqlWhere += " and ";
                }

                strSqlWhere += " n.ExcuseStatus = 1 ";
            }

            if (filter.PoolID > 0)
            {
                if (strSqlWhere.IsEmpty())
                {
                    strSqlWhere = " where ";
                }
                else
                {
                    strSqlWhere += " and ";
                }

                strSqlWhere = strSqlWhere + " p.Id = " + filter.PoolID;

            }

            if (filter.StartDate != DateTime.MinValue)
            {
                if (strSqlWhere.IsEmpty())
                {
                    strSqlWhere = " where ";
                }
                else
                {
                    strSqlWhere += " and ";
                }

                // StartDate is applied from midnight and EndDate up to 23:59:59, so both boundary
                // days are included in full.
                strSqlWhere = strSqlWhere + "  n.createdate >='" + filter.StartDate.ToString("MM/dd/yyyy 00:00:00") + "' ";

            }
            if (filter.EndDate != DateTime.MinValue)
            {
                if (strSqlWhere.IsEmpty())
                {
                    strSqlWhere = " where ";
                }
                else
                {
                    strSqlWhere += " and ";
                }

                strSqlWhere = strSqlWhere + "  n.createdate <='" + filter.EndDate.ToString("MM/dd/yyyy 23:59:59") + "' ";

            }


            // Ordering by note id makes the result stable. With TOP 1, it returns the
            // lowest-numbered eligible note.
            strSql = strSql + strSqlWhere + " order by n.id";

            var items = _dbContext.DataBase.SqlQuery<ExcuseQueueItem>(strSql).ToList();
            return items;
        }

        /// <summary>
        /// Returns every pool membership of the juror, including memberships that were moved to
        /// another pool.
        /// </summary>
        public List<PoolJuror> GetPoolJurorsForJuror(long jurorID)
        {
            var strSql = "select * from pooljuror  WITH(NOLOCK) where jurorid=" + jurorID.ToString();
            var pjs = _dbContext.DataBase.SqlQuery<PoolJuror>(strSql).ToList();
            return pjs;

        }
        /// <summary>
        /// Returns the juror's PanelJuror rows.
        /// </summary>
        public List<PanelJuror> GetPaneJurorsForJuror(long jurorID)
        {
            var strSql = "select * from paneljuror  WITH(NOLOCK) where jurorid=" + jurorID.ToString();
            var pjs = _dbContext.DataBase.SqlQuery<PanelJuror>(strSql).ToList();
            return pjs;

        }
        /// <summary>
        /// Matches a text-status callback to the history entry written when the text was sent; the
        /// Description must equal "TEXT SENT: " plus the sid exactly. When nothing matches, it logs
        /// the pair and returns. Otherwise it inserts a new "TEXT STATUS" history row for the same
        /// juror and pool juror, with the status stored in Notes.
        /// </summary>
        public void UpdateTextStatus(string MessageSid, string SmsStatus)
        {
           
            var strsql = "select * from history with(nolock) where description = 'TEXT SENT: " + MessageSid.Replace("'","''") + "'";
            var histories = _dbContext.DataBase.SqlQuery<History>(strsql).ToList();
            if (histories == null || histories.Count == 0)
            {
                Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("UpdateTextStatus - Message Not Found: MessageSid=" + MessageSid + ", SmsStatus=" + SmsStatus);
                return;
            }

            // The query has no order by, so if several entries share the sid, which one is used is
            // not defined.
            var h = histories[0];

            // This juror object is only a carrier for AddHistory, which reads only its Id and
            // Histories. A null JurorId on the matched entry becomes 0.
            var juror = Juror.CreateNew();
            juror.Id = h.JurorId.GetValueOrDefault();

            var history = History.CreateNew();
            history.PoolJurorId = h.PoolJurorId;
            history.Notes = SmsStatus;
            history.Description = "TEXT STATUS: " + MessageSid;
            history.ActivityUserId = _loggedinUserId;
            juror.Histories.Add(history);
            AddHistory(juror);



        }



		/// <summary>
		/// Inserts each history whose Id is 0 as a new row, then removes those entries from
		/// juror.Histories. The generated ids are not read back, so the new rows no longer appear
		/// in the collection. Description and Notes must be non-null. PoolJurorId and
		/// PaymentBatchId are written as 0 when null. ActivityDate is sent as text in the current
		/// culture's default format.
		/// </summary>
		public void AddHistory(Juror juror)
        {
            foreach (var history in juror.Histories.Where(t => t.Id == 0))
            {
                var sql = @"

                            INSERT INTO [dbo].[History]
                                        ([JurorId]
                                       ,[ActivityDate]
                                       ,[Description]
                                       ,[CreateByUserId]
                                       ,[CreateDate]
                                       ,[ModifyByUserId]
                                       ,[ModifyDate]
                                       ,[Notes]
                                       ,[ActivityUserId]
                                       ,[PoolJurorId]
                                       ,[PaymentBatchID])
                                 VALUES
                                       (" + juror.Id.ToString() + @"
                                       ,'" + history.ActivityDate.ToString() + @"'
                                       ,'" + history.Description.Replace("'", "''") + @"'
                                       ," + _loggedinUserId + @"
                                       , GetDate()
                                       ," + _loggedinUserId + @"
                                       , GetDate()
                                       ,'" + history.Notes.Replace("'", "''") + @"'
                                       ," + history.ActivityUserId + @"
                                       ," + history.PoolJurorId.GetValueOrDefault() + @"
                                       ," + history.PaymentBatchId.GetValueOrDefault() + @")

                        ";
                _dbContext.DataBase.ExecuteSqlCommand(sql);
            }

            // Removal happens in a second loop because removing items while enumerating the Where
            // above would change the collection mid-enumeration. Each pass removes one Id-0 entry
            // until none remain.
            while (juror.Histories.Any(t => t.Id == 0))
            {
                juror.Histories.Remove(juror.Histories.Where(t => t.Id == 0).FirstOrDefault());
            }


        }
        /// <summary>
        /// Writes the same insert as AddHistory(Juror) for a single history, taking the juror from
        /// history.JurorId. The history object is not changed or removed from anything.
        /// </summary>
        public void AddHistory(History history)
        {
            var sql = @"

                        INSERT INTO [dbo].[History]
                                    ([JurorId]
                                    ,[ActivityDate]
                                    ,[Description]
                                    ,[CreateByUserId]
                                    ,[CreateDate]
                                    ,[ModifyByUserId]
                                    ,[ModifyDate]
                                    ,[Notes]
                                    ,[ActivityUserId]
                                    ,[PoolJurorId]
                                    ,[PaymentBatchID])
                                VALUES
                                    (" + history.JurorId.ToString() + @"
                                    ,'" + history.ActivityDate.ToString() + @"'
                                    ,'" + history.Description.Replace("'", "''") + @"'
                                    ," + _loggedinUserId + @"
                                    , GetDate()
                                    ," + _loggedinUserId + @"
                                    , GetDate()
                                    ,'" + history.Notes.Replace("'", "''") + @"'
                                    ," + history.ActivityUserId + @"
                                    ," + history.PoolJurorId.GetValueOrDefault() + @"
                                    ," + history.PaymentBatchId.GetValueOrDefault() + @")

                    ";

            _dbContext.DataBase.ExecuteSqlCommand(sql);





        }


		/// <summary>
		/// Keeps Juror.DateLastSummoned in step with pool membership. On a normal save, every juror
		/// in the pool gets the pool's start date; a null start date is written as
		/// DateTime.MinValue. When the pool is being deleted, the pool's jurors are first cleared
		/// to null and then given back the start date of another pool.
		/// </summary>
		public void UpdateLastSummonedDate(Pool pool)
        {
            if (pool.Deleting)
            {
                var sql = string.Format(@"
                            update juror set DateLastSummoned=null
                            where  id in (
						                                            select j.Id
						                                            from       Pool p   WITH(NOLOCK)  
						                                             inner join PoolJuror pj  WITH(NOLOCK) on pj.poolid=p.id
						                                             inner join Juror j  WITH(NOLOCK) on j.id=pj.JurorId
						                                            where pj.PoolId= {0}
						                                            )
                         ", pool.Id);
                _dbContext.DataBase.ExecuteSqlCommand(sql);

                // The replacement pool is the juror's highest-numbered PoolJuror row outside the
                // deleted pool, and it counts only if a History row references that PoolJuror.
                // Jurors without such a row keep the null set above. That is why the clearing
                // update must run first.
                sql = string.Format(@"
                            update Juror 

                            set datelastsummoned=p.startdate

                            from Juror j
                              inner join PoolJuror pj on pj.JurorId=j.id and pj.Id=(select max(id) from PoolJuror where JurorId=j.Id and PoolId<>{0})
                              inner join History h on h.JurorId = j.Id and h.PoolJurorId = pj.Id and pj.PoolId<>{1}
                              inner join Pool p on pj.PoolId = p.Id

                            where  j.id in (
						                                            select j.Id
						                                            from       Pool p   WITH(NOLOCK)  
						                                             inner join PoolJuror pj  WITH(NOLOCK) on pj.poolid=p.id
						                                             inner join Juror j  WITH(NOLOCK) on j.id=pj.JurorId
						                                            where pj.PoolId={2}
						                                            )

                         ", pool.Id, pool.Id, pool.Id);
                _dbContext.DataBase.ExecuteSqlCommand(sql);

            }
            else
            {
                var sd = pool.StartDate.GetValueOrDefault().ToString("MM/dd/yyyy HH:mm:ss");
                var sql = @"
                            update juror set DateLastSummoned='" + sd + @"'
                            where  id in (
						                                            select j.Id
						                                            from       Pool p   WITH(NOLOCK)  
						                                             inner join PoolJuror pj  WITH(NOLOCK) on pj.poolid=p.id
						                                             inner join Juror j  WITH(NOLOCK) on j.id=pj.JurorId
						                                            where pj.PoolId=" + pool.Id.ToString() + @"
						                                            )
                         ";
                _dbContext.DataBase.ExecuteSqlCommand(sql);
            }
        }

		/// <summary>
		/// Sets DateLastServed to the panel's earliest attendance date, but only for jurors whose
		/// panel status ProgramControl is 'seated' or 'SEATED (ALTERNATE)'. A null AttendanceDate
		/// counts as DateTime.MinValue and so becomes the earliest.
		/// </summary>
		public void UpdateLastServedDate(Panel panel)
		{

			if (panel == null || panel.PanelAttendances == null || panel.PanelAttendances.Count == 0)
				return;

			var attendance = panel.PanelAttendances.FirstOrDefault(t =>
				t.AttendanceDate.GetValueOrDefault() ==
				panel.PanelAttendances.Min(x => x.AttendanceDate.GetValueOrDefault()));

			// An earliest attendance with Id 0 stops the update.
			if (attendance == null || attendance.Id == 0)
				return;

			var sd = attendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy HH:mm:ss");
			var sql = @"
                            update juror set DateLastServed='" + sd + @"'
                            where    id in (
						                                            select j.Id
						                                            from       Panel p    WITH(NOLOCK) 
						                                             inner join PanelJuror pj  WITH(NOLOCK) on pj.panelid=p.id
						                                             inner join Juror j  WITH(NOLOCK) on j.id=pj.JurorId
                                                                     inner join paneljurorstatus pjs  WITH(NOLOCK) on pjs.id = pj.paneljurorstatusid and pjs.ProgramControl in ('seated','SEATED (ALTERNATE)')              
						                                            where pj.PanelId=" + panel.Id.ToString() + @"
						                                            )
                         ";
			_dbContext.DataBase.ExecuteSqlCommand(sql);
		}

		public void UpdateJurorAndPoolJurorAddresses(Juror juror, PoolJuror pj)
        {
            var sql = "update juror set Address1=@p0, Address2=@p1, City=@p2,State=@p3,Zip=@p4, NCOAUpdateDate=getdate() Where Id =@p5";
            _dbContext.DataBase.ExecuteSqlCommand(sql,
                juror.Address1 ?? "", juror.Address2 ?? "", juror.City ?? "", juror.State ?? "", juror.Zip ?? "", juror.Id);

            if (pj != null)
            {
                sql = "update Pooljuror set Address1=@p0, Address2=@p1, City=@p2,State=@p3,Zip=@p4  Where Id =@p5";
                _dbContext.DataBase.ExecuteSqlCommand(sql,
                    pj.Address1 ?? "", pj.Address2 ?? "", pj.City ?? "", pj.State ?? "", pj.Zip ?? "", pj.Id);
            }
        }

        /// <summary>
        /// Stamps only the NCOAUpdateDate column and leaves the address columns unchanged.
        /// </summary>
        public void UpdateJurorNCOAUpdateDate(Juror juror)
        {
            var sql = string.Format("update juror set NCOAUpdateDate=getdate() Where Id ={0}",juror.Id);
            _dbContext.DataBase.ExecuteSqlCommand(sql);
        }

        /// <summary>
        /// Loads the juror without Include paths, so its child collections are not eager-loaded.
        /// Returns null when no juror has this Id. Before returning, it sets PreventChildDeletes
        /// and calls UpdateDBCopy.
        /// </summary>
        public Juror ByIdSimpleLoad(long Id)
        {


            var item = _dbContext.Jurors.FirstOrDefault(t => t.Id == Id);
            if (item != null)
            {
                item.Dirty = false;
            }
            else
            {
                return null;
            }

            item.PreventChildDeletes = true;

               item.UpdateDBCopy();
            
            return item;
        }




		/// <summary>
		/// Chooses which of a juror's pool memberships is current. Memberships with a MovedToPoolId
		/// are skipped, and among the rest the membership in the pool with the latest StartDate
		/// wins. If pjs holds id 10 in pool 3, id 11 moved to pool 5, and id 12 in pool 6, then id
		/// 11 is dropped and the query runs with ids "10,12" and pools "3,6". It returns 12 if pool
		/// 6 starts later. If no membership qualifies, it returns 0 without querying.
		/// </summary>
		public long GetCurrentPoolJuror(List<PoolJuror> pjs)
		{

			var ids = new List<long>();
			var poolids = new List<long>();
			var strids = "";
			var strpoolids = "";

			foreach (var pj in pjs.Where(t => t.MovedToPoolId.GetValueOrDefault() == 0))
			{
				if (!ids.Contains(pj.Id))
					ids.Add(pj.Id);

				// A null PoolId is collected as pool 0.
				if (!poolids.Contains(pj.PoolId.GetValueOrDefault()))
					poolids.Add(pj.PoolId.GetValueOrDefault());
			}

			if (ids.Count == 0)
				return 0;

			strids = string.Join(",", ids);
			strpoolids = string.Join(",", poolids);
			
			var sql = @"

                        select id from PoolJuror where id in (" + strids + ") and  PoolId = (select top 1 id from pool where id in (" + strpoolids + @") order by StartDate desc )

                            ";
			return GetLongValue(sql);
		}


		/// <summary>
		/// Returns the first column of the first row as a long. When the query returns no rows, it
		/// returns 0, the default long value.
		/// </summary>
		public long GetLongValue(string sql)
		{
			return _dbContext.DataBase.SqlQuery<long>(sql).FirstOrDefault();
		}


    }
}
