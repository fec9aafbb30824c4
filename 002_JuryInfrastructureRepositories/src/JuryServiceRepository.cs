/*
 * Reads and updates jury scheduling data for background jobs through one shared database context,
 * which also serves as the unit of work. Pool ids and notifications come from raw SQL queries.
 * Panels come from a LINQ query that joins each panel to its optional pool and then attaches panel
 * jurors, pool jurors and their juror records in memory. Update methods write run dates into
 * Setting rows by key and write notification status back by id.
 */
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Jury.Infrastructure.Repositories
{
    public class JuryServiceRepository : IJuryServiceRepository
    {
        IDBContext _dbContext = null;
        /// <summary>
        /// Holds the id passed to Init; it stays 0 until Init is called.
        /// </summary>
        private long _loggedinUserId = 0;

        public JuryServiceRepository(IDBContext dbContext)
        {
            this._dbContext = dbContext;
        }

        #region IJuryServiceRepository Members
        /// <summary>
        /// The same context object is exposed as the unit of work, so callers commit through the
        /// instance this repository queries.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get { return this._dbContext; }
        }

        public void Init(long loggedinUserId)
        {
            this._loggedinUserId = loggedinUserId;
        }

        public void DoWork()
        {
        }

        public List<long> GetPoolsToSendReportingStatus(DateTime startDate, DateTime endDate)
        {
            // The date-only format drops the time of day and widens the range to whole days: a
            // start of 03/05 14:30 and an end of 03/07 become 03/05 00:00:00 through 03/07
            // 23:59:59. Distinct collapses the several PoolGroup rows a pool may have in the
            // range.
            string sql = string.Format(@" declare @startdate datetime ='{0:MM/dd/yyyy} 00:00:00'
                            declare @enddate datetime = '{1:MM/dd/yyyy} 23:59:59'
                            select   distinct pg.PoolId 
                            from     PoolGroup pg WITH(NOLOCK)                                  
                            where  pg.AppearanceDate <= @enddate
                                and pg.AppearanceDate>= @startdate",
                startDate, endDate);
            // SqlQuery maps each single-column row to a long, and ToList runs the query now.
            var tsr = _dbContext.DataBase.SqlQuery<long>(sql).ToList();
            return tsr;
        }

        public List<Panel> GetPanelsToSendReportingStatus(DateTime startDate, DateTime endDate)  
        {
            // The group join with DefaultIfEmpty is a left join: panels with no matching pool are
            // kept, and their pool is null.
            var panels = from panel in _dbContext.Panels
                         join pool in _dbContext.Pools on panel.PoolId equals pool.Id into poolGroup
                         from pool in poolGroup.DefaultIfEmpty()
                         select new
                         {
                             panel,
                             pool,
                             panelJurors = _dbContext.PanelJurors.Where(panelJuror => panelJuror.PanelId == panel.Id),
                             poolJurors = _dbContext.PoolJurors.Where(poolJuror => poolJuror.PoolId == pool.Id)
                         };   
             
            // A panel is kept when its date span overlaps the requested one, comparing dates only.
            // For a 03/05–03/07 range, a panel from 03/07 16:00 to 03/09 is kept and a panel from
            // 03/01 to 03/04 is dropped. AsEnumerable moves the following Select into memory, so
            // it works on materialized entities.
            var results = panels.Where(x => endDate.Date >= DbFunctions.TruncateTime(x.panel.StartDate) && startDate.Date <= DbFunctions.TruncateTime(x.panel.EndDate))
                                .AsEnumerable()
                                .Select( x => {
                                    var panel = x.panel;
                                    panel.Pool = x.pool;
                                    // The navigation collections are replaced with new collections
                                    // of the projected rows, so callers get related data without
                                    // further loading.
                                    panel.PanelJurors = new System.Collections.ObjectModel.ObservableCollection<PanelJuror>( x.panelJurors.AsEnumerable());

                                    // Pool jurors are attached only when the left join found a
                                    // pool.
                                    if (panel.Pool != null)
                                    {
                                        panel.Pool.PoolJurors = new System.Collections.ObjectModel.ObservableCollection<PoolJuror>(x.poolJurors.AsEnumerable());
                                    }
                                   
                                    return panel;
                                }
                   ).ToList();
            // Loop over jurorIds and check if data exists in jurors, if not ignore.
            var jurorIds = new HashSet<long>(results.SelectMany(panel => panel.PanelJurors.Select(panelJuror => panelJuror.JurorId.GetValueOrDefault())
                .Concat(panel.Pool != null ? panel.Pool.PoolJurors.Select(poolJuror => poolJuror.JurorId.GetValueOrDefault()) : new List<long>()))
                    .Where(id => id > 0));

            // Jurors for all panels load in one query from the ids gathered above. Null JurorIds
            // become 0 and are dropped by the id > 0 filter, and the HashSet removes a juror who
            // sits on both a panel and its pool.
            var dictionaryJuror = _dbContext.Jurors.Where(juror => jurorIds.Contains(juror.Id)).AsEnumerable().ToDictionary(y => y.Id, y => y);
            foreach (var panel in results)
            {
                // An id missing from the dictionary sets Juror to null instead of throwing.
                foreach (var panelJuror in  panel.PanelJurors.Where(y => y.JurorId.HasValue))
                    panelJuror.Juror = dictionaryJuror.ContainsKey(panelJuror.JurorId.Value) ? dictionaryJuror[panelJuror.JurorId.Value] : null;

                if (panel.Pool != null)
                {
                    foreach (var poolJuror in panel.Pool.PoolJurors.Where(y => y.JurorId.HasValue))
                        poolJuror.Juror = dictionaryJuror.ContainsKey(poolJuror.JurorId.Value) ? dictionaryJuror[poolJuror.JurorId.Value] : null;
                }
            }

            return results;
        }

        /// <summary>
        /// Stores only the date as MM/dd/yyyy text. Every Setting row with this key is updated, and
        /// nothing is inserted if no row has the key.
        /// </summary>
        public void UpdateReportingTextLastRunDate(DateTime date)
        {
            string sql = "Update Setting set settingvalue='" + date.ToString("MM/dd/yyyy") + "' where settingkey='TextReportingStatusLastRunDate'";
            _dbContext.DataBase.ExecuteSqlCommand(sql);
        }

        public List<long> GetPoolsToCheckForFTAs(DateTime startDate, DateTime endDate)
        {
            // Builds the same whole-day window and distinct pool query as
            // GetPoolsToSendReportingStatus.
            string sql = " declare @startdate datetime ='" + startDate.ToString("MM/dd/yyyy") + @" 00:00:00'
                            declare @enddate datetime = '" + endDate.ToString("MM/dd/yyyy") + @" 23:59:59'

                            select   distinct pg.PoolId

                            from     PoolGroup pg WITH(NOLOCK)

                            where  pg.AppearanceDate <= @enddate
                                and pg.AppearanceDate>= @startdate

                         ";
            // The query runs only when ToList enumerates it.
            var pools = _dbContext.DataBase.SqlQuery<long>(sql);
            return pools.ToList();
        }

        public void UpdateFTACheckLastRunDate(DateTime date)
        {
            string sql = "Update Setting set settingvalue='" + date.ToString("MM/dd/yyyy") + "' where settingkey='FTACheckLastRunDate'";
            _dbContext.DataBase.ExecuteSqlCommand(sql);
        }

        public void UpdateNCOACheckLastRunDate(DateTime date)
        {
            // Unlike the date-only settings, this keeps the time on a 12-hour clock with AM/PM, as
            // in 05:07 PM.
            string sql = "Update Setting set settingvalue='" + date.ToString("MM/dd/yyyy hh:mm tt") + "' where settingkey='NCOACheckLastRunDate'";
            _dbContext.DataBase.ExecuteSqlCommand(sql);
        }

        public List<Notification> GetNotificationsToSend()
        {
            // Picks notifications whose email or text status is 1; result columns map to
            // Notification properties by name.
            string sql = " select * from Notification  WITH(NOLOCK) where EmailStatus = 1 or TextStatus = 1";
            var notifications = _dbContext.DataBase.SqlQuery<Notification>(sql);
            return notifications.ToList();
        }

        public void UpdateNotificationCheckLastRunDate(DateTime date)
        {
            string sql = "Update Setting set settingvalue='" + date.ToString("MM/dd/yyyy hh:mm tt") + "' where settingkey='NotificationsLastRunDate'";
            _dbContext.DataBase.ExecuteSqlCommand(sql);
        }

        public void UpdateNotification(Notification notify)
        {
            // Positional @p0..@p4 bind in the order of the arguments. Null statuses are written as
            // 0, and the error texts pass through NullSafeTrim.
            string sql = "Update Notification set emailstatus=@p0, textstatus=@p1, emailerror=@p2, texterror=@p3 where Id = @p4";
            _dbContext.DataBase.ExecuteSqlCommand(sql, notify.EmailStatus.GetValueOrDefault(), notify.TextStatus.GetValueOrDefault(), notify.EmailError.NullSafeTrim(), notify.TextError.NullSafeTrim(), notify.Id);
        }

        #endregion IJuryServiceRepository Members
    }
}
