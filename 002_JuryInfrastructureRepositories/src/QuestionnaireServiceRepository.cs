/*
 * Reads questionnaire items and juror questionnaire responses through an Entity Framework context
 * and sets a pool juror's questionnaire-returned flag. GetQuestionnaireResponses starts one
 * IQueryable of responses and extends it through either the panel-juror or the pool-juror join
 * chain. It then filters by the first criterion supplied and groups the rows in memory into one
 * result per juror. The context is also exposed as the unit of work.
 */
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Jury.Infrastructure.Repositories
{
    public class QuestionnaireServiceRepository : IQuestionnaireServiceRepository
    {
        private IDBContext _dbContext;
        private long _loggedinUserId;
        public QuestionnaireServiceRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
        }
        /// <summary>
        /// Returns the repository's own context, so callers commit through the same context these
        /// queries read from.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get
            {
                return _dbContext;
            }
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        public List<QuestionnaireItem> GetQuestionnaireItems(long id)
        {
            // Sorted by Order ascending; an id with no items gives an empty list.
            return _dbContext.QuestionnaireItems.Where(x => x.QuestionnaireId == id).OrderBy(x => x.Order).ToList();
        }

        /// <summary>
        /// oneStep picks how a response reaches its juror: true uses the response's PoolJurorId
        /// directly, false goes through its PanelJurorId, panel and matching pool juror. Only the
        /// first supplied filter applies, checked in the order panelid, jurorid, casenumber,
        /// poolid; with none supplied an empty list returns without querying.
        /// </summary>
        public List<QuestionnaireItemResponses> GetQuestionnaireResponses(int? panelid, int? jurorid, string casenumber, int? poolid, bool oneStep)
        {
            // Juror, PoolJuror, PanelJuror and Panel start null; the join helpers fill them.
            var query = _dbContext.QuestionnaireResponses.Include("QuestionnaireItem")
                .Select(x => new QuestionnaireResponseResult()
                {
                    Item = x.QuestionnaireItem,
                    Response = x,
                    PoolJuror = null,
                    Juror = null,
                    PanelJuror = null,
                    Panel = null,
                });
            if (!oneStep)
            {
                query = PanelJurorJoin(query);
            }
            else
            {
                query = PoolJurorJoin(query);
            }
            if (panelid != null)
            {
                // The juror must sit on the given panel, and that panel's pool must be the pool
                // juror's current pool, or their original pool when OrigPoolId is positive. With
                // PoolId 7 and OrigPoolId 3, a panel in pool 3 matches; with OrigPoolId 0 only
                // pool 7 does.
                query = query.Where(x => _dbContext.PanelJurors.Any(y => y.PanelId == panelid && y.JurorId == x.Juror.Id && (y.Panel.PoolId == x.PoolJuror.PoolId || (y.Panel.PoolId == x.PoolJuror.OrigPoolId && x.PoolJuror.OrigPoolId > 0))));
            }
            else if (jurorid != null)
            {
                query = query.Where(x => x.Juror.Id == jurorid);
            }
            else if (!string.IsNullOrWhiteSpace(casenumber))
            {
                // Same pool rule as the panel filter, but any panel carrying the case number
                // qualifies.
                query = query.Where(x => _dbContext.PanelJurors.Any(y => y.Panel.CaseNumber == casenumber && y.JurorId == x.Juror.Id && (y.Panel.PoolId == x.PoolJuror.PoolId || (y.Panel.PoolId == x.PoolJuror.OrigPoolId && x.PoolJuror.OrigPoolId > 0))));
            }
            else if (poolid != null)
            {
                query = query.Where(x => x.PoolJuror.PoolId == poolid);
            } else
                return new List<QuestionnaireItemResponses> { };

            // Grouping runs in memory after AsEnumerable. Rows are keyed by juror, so responses
            // reached through two pool-juror records of one juror land in one result, whose
            // PoolJuror and PanelJuror come from the first row only.
            return query.AsEnumerable().GroupBy(x => x.Juror.Id).Select(x =>
            {
                var firstElement = x.First();
                var item = new QuestionnaireItemResponses()
                {
                    PoolJuror = firstElement.PoolJuror,
                    PanelJuror = firstElement.PanelJuror,
                    Responses = x.Select(y => y.Response).ToList(),
                }; 
                // In oneStep mode PanelJuror is null, so the juror is attached only to the pool
                // juror.
                if (item.PoolJuror != null) item.PoolJuror.Juror = firstElement.Juror;
                if (item.PanelJuror != null) item.PanelJuror.Juror = firstElement.Juror;
                return item;
            }).ToList(); 
        }

        /// <summary>
        /// Row shape carried through the query; each join step builds a new instance, copying
        /// earlier fields and adding the joined entity.
        /// </summary>
        private class QuestionnaireResponseResult
        {
            public QuestionnaireResponse Response { get; set; }
            public Juror Juror { get; set; }
            public PoolJuror PoolJuror { get; set; }
            public PanelJuror PanelJuror { get; set; }
            public QuestionnaireItem Item { get; set; }
            public Panel Panel { get; set; }
        }

        /// <summary>
        /// Inner joins: responses with PoolJurorId not above zero, or without a matching pool juror
        /// and juror, are dropped. PanelJuror and Panel stay null.
        /// </summary>
        private IQueryable<QuestionnaireResponseResult> PoolJurorJoin(IQueryable<QuestionnaireResponseResult> query)
        {
            query = query
                .Where(x => x.Response.PoolJurorId > 0)
                .Join(_dbContext.PoolJurors, x => x.Response.PoolJurorId, x => x.Id,
                    (x, y) => new QuestionnaireResponseResult
                    {
                        Item = x.Item,
                        Response = x.Response,
                        PoolJuror = y,
                        Juror = null,
                        PanelJuror = null,
                        Panel = null,
                    })
                        .Join(_dbContext.Jurors, x => x.PoolJuror.JurorId, x => x.Id,
                    (x, y) => new QuestionnaireResponseResult
                    {
                        Item = x.Item,
                        Response = x.Response,
                        PoolJuror = x.PoolJuror,
                        Juror = y,
                        PanelJuror = null,
                        Panel = null,
                    });
            return query;
        }

        /// <summary>
        /// Inner joins drop any response missing a link. The pool-juror join matches on both the
        /// panel's pool and the panel juror's juror, so a panel in pool 5 holding juror 9 needs a
        /// PoolJuror with PoolId 5 and JurorId 9.
        /// </summary>
        private IQueryable<QuestionnaireResponseResult> PanelJurorJoin(IQueryable<QuestionnaireResponseResult> query)
        {
            query = query
                .Where(x => x.Response.PanelJurorId > 0)
                .Join(_dbContext.PanelJurors, x => x.Response.PanelJurorId, x => x.Id,
                    (x, y) => new QuestionnaireResponseResult
                    {
                        Item = x.Item,
                        Response = x.Response,
                        PoolJuror = null,
                        Juror = null,
                        PanelJuror = y,
                        Panel = null,
                    })
                    .Join(_dbContext.Panels, x => x.PanelJuror.Panel.Id, x => x.Id,
                    (x, y) => new QuestionnaireResponseResult
                    {
                        Item = x.Item,
                        Response = x.Response,
                        PoolJuror = null,
                        Juror = null,
                        PanelJuror = x.PanelJuror,
                        Panel = y,
                    })
                .Join(_dbContext.PoolJurors, x => new { x1 = x.Panel.PoolId, x2 = x.PanelJuror.JurorId }, x => new { x1 = x.PoolId, x2 = x.JurorId },
                    (x, y) => new QuestionnaireResponseResult
                    {
                        Item = x.Item,
                        Response = x.Response,
                        PoolJuror = y,
                        Juror = null,
                        PanelJuror = x.PanelJuror,
                        Panel = x.Panel,
                    })
                        .Join(_dbContext.Jurors, x => x.PoolJuror.JurorId, x => x.Id,
                    (x, y) => new QuestionnaireResponseResult
                    {
                        Item = x.Item,
                        Response = x.Response,
                        PoolJuror = x.PoolJuror,
                        Juror = y,
                        PanelJuror = x.PanelJuror,
                        Panel = x.Panel,
                    });
            return query;
        }

        /// <summary>
        /// mark poolJuror's questionnaire as returned
        /// </summary>
        public void FlagPoolJurorQuestionnaireAsReturned(long poolJurorID)
        {
            // Raw SQL runs at once, outside the change tracker, without SaveChanges; {0} is sent
            // as a parameter. A PoolJuror already loaded in this context keeps its old value.
            _dbContext.DataBase.ExecuteSqlCommand("Update PoolJuror set QuestionnaireReturned = 1 Where ID = {0}", poolJurorID);
        }
    }
}
