/*
 * Draws random jurors from a pool onto a panel, loads pools with their jurors for grid, payment
 * and single-juror views, builds a per-juror status text naming the pools and panels each juror is
 * on, and looks up single panel jurors. Init has to run first with the logged-in user's id,
 * because it passes that id to every repository and service held here. DrawJurors calls Assign,
 * which picks candidates with a Mersenne Twister seeded from the panel, and then saves the panel
 * and writes juror history inside one transaction. Settings, juror statuses and the default panel
 * juror status id are read once and cached on the instance. Several methods also set the static
 * Items lists on JurorStatus and PanelJurorStatus, which other code reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using RandomOps;
using static Jury.Domain.Entities.Setting;
using Jury.Application.CRUD;

namespace Jury.Application.Custom
{
    /// <summary>
    /// Holds its dependencies and the per-instance caches, so one instance is meant to serve one
    /// logged-in user after Init.
    /// </summary>
    public class PanelManagementService : IPanelManagementService
    {
        
        private IPanelServiceRepository _panelServiceRepository;
        private IJurorRepository _jurorRepository;
        private IPanelService _panelService;
        private IPoolService _poolService;
        private IVenireService _venireService;
        private IRandomService _randomService;
        private IJurorStatusRepository _jurorStatusRepository;
        private ISettingRepository _settingRepository;
        private IPanelJurorStatusRepository _panelJurorStatusRepository;
        private IPoolJurorRepository _poolJurorRepository;
        private IJurorService _jurorService;
        private IJurorManagementServiceRepository _jurorManagementServiceRepository;
        private IPanelJurorRepository _panelJurorRepository;
        private ILookupListRepository _lookupListRepository;
        private IPanelStatusRepository _panelStatusRepository;
        /// <summary>
        /// Set only by Init. DrawJurors stamps it on each history entry it writes.
        /// </summary>
        private long _loggedinUserId;
        /// <summary>
        /// Built lazily by the Settings property from every setting row, then reused for the life
        /// of this instance.
        /// </summary>
        private Retriever _retriever;
        /// <summary>
        /// Null means the default status has not been worked out yet. After the first read it holds
        /// the resolved id, or 0 when none matched.
        /// </summary>
        private long? _defaultPanelStatusId;
        /// <summary>
        /// Filled lazily by JurorStatuses and then reused.
        /// </summary>
        private List<JurorStatus> _jurorStatuses;

        /// <summary>
        /// Only stores the dependencies. None of them is initialised for a user until Init is
        /// called.
        /// </summary>
        public PanelManagementService(IPanelServiceRepository panelServiceRepository, IJurorRepository jurorRepository, IPanelService panelService, IPoolService poolService, IVenireService venireService, IRandomService randomService, IJurorStatusRepository jurorStatusRepository, ISettingRepository settingRepository, IPanelJurorStatusRepository panelJurorStatusRepository, IPoolJurorRepository poolJurorRepository, IJurorService jurorService, IJurorManagementServiceRepository jurorManagementServiceRepository, IPanelJurorRepository panelJurorRepository, ILookupListRepository lookupListRepository, IPanelStatusRepository panelStatusRepository )
        {
            _panelServiceRepository = panelServiceRepository;
            _jurorRepository = jurorRepository;
            _panelService = panelService;
            _poolService = poolService;
            _venireService = venireService;
            _randomService = randomService;
            _jurorStatusRepository = jurorStatusRepository;
            _settingRepository = settingRepository;
            _panelJurorStatusRepository = panelJurorStatusRepository;
            _poolJurorRepository = poolJurorRepository;
            _jurorService = jurorService;
            _jurorManagementServiceRepository = jurorManagementServiceRepository;
            _panelJurorRepository = panelJurorRepository;
            _lookupListRepository = lookupListRepository;
            _panelStatusRepository = panelStatusRepository;
        }

        /// <summary>
        /// Must be called before any other member, since every dependency is given the user id here
        /// and the id is also kept for history entries.
        /// </summary>
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;

            _panelServiceRepository.Init(loggedinUserId);
            _jurorRepository.Init(loggedinUserId);
            _panelService.Init(loggedinUserId);
            _poolService.Init(loggedinUserId);
            _venireService.Init(loggedinUserId);
            _randomService.Init(loggedinUserId);
            _jurorStatusRepository.Init(loggedinUserId);
            _settingRepository.Init(loggedinUserId);
            _panelJurorStatusRepository.Init(loggedinUserId);
            _poolJurorRepository.Init(loggedinUserId);
            _jurorService.Init(loggedinUserId);
            _jurorManagementServiceRepository.Init(loggedinUserId);
            _panelJurorRepository.Init(loggedinUserId);
            _lookupListRepository.Init(loggedinUserId);
            _panelStatusRepository.Init(loggedinUserId);
        }

        /// <summary>
        /// Fetches seeds only when the panel reports it needs them, so a panel that already has
        /// seeds keeps them and its draw order stays the same. Assign later seeds its generator
        /// from panel.SeedList.
        /// </summary>
        private void GetRandomSeedsIfNeeded(Panel panel)
        {
            if (!panel.NeedsSeeds)
                 return;
            var seeds = _randomService.GetSeeds();
            panel.Seeds = seeds.SeedList;
        }

        /// <summary>
        /// Draws jurors onto the panel, saves it, records history and returns the panel with its
        /// jurors freshly loaded. The panel's message event reports each stage to the caller.
        /// </summary>
        public Panel DrawJurors(Panel panel)
        {
            panel.RaiseMessage("Analyzing Pool...");
            Pool pool = _poolService.ById(panel.PoolId.GetValueOrDefault());
         
            // Attaches the juror records to the pool's pool jurors, because Assign and the
            // qualification checks read them.
            pool = _venireService.LoadJurors(pool);
            // Pool dates are moved to the panel's dates only when jurors who have not checked in
            // may be drawn and master/service pools are off. A panel without a start date leaves
            // the pool unchanged.
            if (Settings.AllowNonCheckedInJurorsOnPanel && Settings.EnableMasterAndServicePools == false)
            {
                if (panel.StartDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    pool.UpdatePoolStartEndDates(panel);
                }
            }
           
            GetRandomSeedsIfNeeded(panel);
            // Has to be loaded before Assign runs, because DefaultPanelStatusId reads this static
            // list the first time it is computed.
            PanelJurorStatus.Items = _panelJurorStatusRepository.GetAll();
            // A positive DrawAdditionalJurorCount replaces the panel size. For example, size 12
            // with 3 additional draws 3 jurors, not 12.
            long jurorsToAdd = panel.Size.GetValueOrDefault();

            if (panel.DrawAdditionalJurorCount > 0)
                jurorsToAdd = panel.DrawAdditionalJurorCount;

            panel.RaiseMessage("Assigning Jurors...");
            // Assign adds the new PanelJuror rows to panel.PanelJurors and sets Active to false on
            // each chosen pool juror. Nothing is saved yet.
            List<PoolJuror> assignedJurors = Assign(pool, panel, jurorsToAdd, panel.DrawFillInGaps);
          
            panel.RaiseMessage("Moving Jurors...");
            // The inactive update, the panel save and the history rows commit together or not at
            // all, with a 15 minute timeout for large panels.
            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
            {

                panel.RaiseMessage("Adding Jurors...");
                // Runs before the panel save, so pool jurors are marked inactive in the same
                // transaction as the panel that now holds them.
                _panelServiceRepository.SetPoolJurorsInActive(panel.Id);
                panel.RaiseMessage("Updating Panel...");
                _panelService.ModifyAndUpdateDBCopy(panel);
                panel.RaiseMessage("Finalizing...");
                foreach (PanelJuror pj in panel.PanelJurors)
                {
                    // Only jurors drawn in this call match, because Assign skips anyone already on
                    // the panel. Existing panel jurors get no new history.
                    PoolJuror assignedJuror = assignedJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());
                    if (assignedJuror != null && assignedJuror.Id > 0)
                    {
                        // With ShowPanelDescriptionInGrid on, panel 12 described "Civil" with seat
                        // 4 gives "Selected for Panel 12 Civil; Juror Seat 4". With it off, the
                        // text is "Selected for Panel 12; Juror Seat 4".
                        pj.Juror.AddHistory(_loggedinUserId, "Juror Selected for Panel", "Selected for Panel " + panel.Id + (Settings.ShowPanelDescriptionInGrid ? " " + panel.Description.NullSafeTrim() : "") + ("; Juror Seat " + pj.Seat.GetValueOrDefault()), assignedJuror.Id);
                        _jurorManagementServiceRepository.AddHistory(pj.Juror);
                    }

                }

                // Without Complete, disposing the scope rolls back everything written above.
                ts.Complete();
            }
            foreach (PanelJuror jur in panel.PanelJurors)
            {
                //To remove stale references, otherwise stale ref will update over bug if wizard is restarted. A little less data luggage.
                jur.Juror = null;
            }

            // Since every Juror was just cleared, LoadJurors reads each juror again from the
            // repository.
            panel = LoadJurors(panel);
            return panel;
            
        }

        /// <summary>
        /// Returns the pools that match a payment filter, widened to past and future pools up to
        /// the configured search limit. When a juror id is set, only that juror is attached to each
        /// pool.
        /// </summary>
        public List<Pool> GetPoolsByPaymentFilter(OutstandingPaymentFilter filter, PoolLoadLevel loadLevel)
        {
            List<Pool> retVal = new List<Pool>();
            filter.RaiseMessage("Stage 1 - Get Items");
            var poolIds = _panelServiceRepository.GetPoolIdsByPaymentFilter(filter);
            // A null or empty id list returns an empty list, never null.
            if (poolIds == null || poolIds.Count == 0)
                return retVal;

            // The repository takes the ids as a comma list. For example, ids 3 and 7 become "3,7".
            string poolIdList = string.Join(",", poolIds.ToArray());
            filter.RaiseMessage("Stage 1 - Inspect Items");
            poolIds = _panelServiceRepository.GetPastAndFuturePools(poolIdList, Settings.PaymentSearchLevelLimit);
            // For a single juror, the ids are ordered highest first.
            if (filter.JurorID > 0)
            {
                poolIds.Sort();
                poolIds.Reverse();
            }
            filter.RaiseMessage("Stage 1 - Process Items");
            Pool p = null;
            int itemCount = poolIds.Count;
            int itemCounter = 0;
            foreach (long id in poolIds)
            {
                itemCounter++;
                filter.RaiseMessage(string.Format("Stage 1 - Process Item #: {0} of {1}", itemCounter, itemCount));
                if (filter.JurorID > 0)
                {
                    p = GetPoolForJuror(id, filter.JurorID, loadLevel);
                }
                else
                {
                    p = GetPool(id, loadLevel);
                }
                // Ids whose pool cannot be loaded are skipped, so the result can be shorter than
                // the id list.
                if (p != null)
                    retVal.Add(p);
            }

            return retVal;
        }


        /// <summary>
        /// Loads each pool touched by the payment batch, with only the jurors in that batch
        /// attached. Each result goes into the list as returned, including null for an id whose
        /// pool is not found.
        /// </summary>
        public List<Pool> GetPoolsByPaymentBatch(PaymentBatch paymentBatch, PoolLoadLevel loadLevel)
        {
            List<Pool> retVal = new List<Pool>();
            var poolIds = _panelServiceRepository.GetPoolIds(paymentBatch);
            if (poolIds == null || poolIds.Count == 0)
                return retVal;

            Pool p = null;
            foreach (long id in poolIds)
            {
                p = GetPoolWithOnlyJurorsInPaymentBatch(paymentBatch, id, loadLevel);
                retVal.Add(p);

            }
            return retVal;
        }

        /// <summary>
        /// Returns null when the pool does not exist. LoadJurors computes juror status text,
        /// LoadJurorsAndPanels attaches the pool's panels instead, and any other level does
        /// neither.
        /// </summary>
        public Pool GetPoolWithOnlyJurorsInPaymentBatch(PaymentBatch paymentBatch, long Id, PoolLoadLevel loadLevel)
        {
            Pool pool = _poolService.ById(Id);
            if (pool == null)
                return null;
            pool = LoadJurorsOnlyInPaymentBatch(pool, paymentBatch);
            // The static list is set here so status code in the domain can resolve juror statuses
            // without loading them again.
            JurorStatus.Items = JurorStatuses; //Note: Hack to reduce initializations, must reload list in component.
            if (loadLevel == PoolLoadLevel.LoadJurors)
                UpdateJurorStatus(pool);
            if (loadLevel == PoolLoadLevel.LoadJurorsAndPanels)
                SetPanelsOnPool(pool);

            return pool;
        }

        /// <summary>
        /// Links Juror records only to pool jurors that lack one and have a positive JurorId. Pool
        /// jurors outside the batch keep a null Juror.
        /// </summary>
        public Pool LoadJurorsOnlyInPaymentBatch(Pool pool, PaymentBatch paymentBatch)
        {
            DateTime start = DateTime.Now;

            var jurors = _jurorManagementServiceRepository.GetJurorsForPaymentBatch(paymentBatch.Id);

            // These pool flags come from the current settings and are copied to each matched pool
            // juror below, so juror-level checks can read them without the pool.
            pool.OnlyPullQualifiedJurorsForServicePool = Settings.OnlyPullQualifiedJurorsForServicePool;
            pool.EnableMasterAndServicePools = Settings.EnableMasterAndServicePools;
            foreach (var poolJuror in pool.PoolJurors.Where(t => t.Juror == null && t.JurorId.GetValueOrDefault() > 0))
            {
                poolJuror.Juror = jurors.FirstOrDefault(t => t.Id == poolJuror.JurorId.GetValueOrDefault());
                if (poolJuror.Juror != null)
                {
                    // Pool dates and flags are copied only onto jurors that were found, so
                    // unmatched rows keep their previous values.
                    poolJuror.PoolStartDate = pool.StartDate;
                    poolJuror.PoolEndDate = pool.EndDate;
                    poolJuror.OnlyPullQualifiedJurorsForServicePool = pool.OnlyPullQualifiedJurorsForServicePool;
                    poolJuror.IsMasterPool = pool.IsMasterPool;
                    poolJuror.EnableMasterAndServicePools = Settings.EnableMasterAndServicePools;
                }
            }

            DateTime end = DateTime.Now;
            TimeSpan ts = end.Subtract(start);
            Jury.Domain.TraceLogging.LogInfo(String.Format("LoadJurorsOnlyInPaymentBatch Time: {1} Miliseconds  ({0} Seconds)", ts.TotalSeconds, ts.TotalMilliseconds));

            return pool;
        }

        /// <summary>
        /// Same linking as LoadJurorsOnlyInPaymentBatch, but the lookup list holds at most the one
        /// requested juror, so only that juror's pool rows get a Juror and the pool fields.
        /// </summary>
        public Pool LoadJurorsOnlyOneJuror(Pool pool, long jurorID)
        {
            DateTime start = DateTime.Now;

            var jurors = _jurorManagementServiceRepository.GetOneJuror(jurorID);

            pool.OnlyPullQualifiedJurorsForServicePool = Settings.OnlyPullQualifiedJurorsForServicePool;
            pool.EnableMasterAndServicePools = Settings.EnableMasterAndServicePools;
            foreach (var poolJuror in pool.PoolJurors.Where(t => t.Juror == null && t.JurorId.GetValueOrDefault() > 0))
            {
                poolJuror.Juror = jurors.FirstOrDefault(t => t.Id == poolJuror.JurorId.GetValueOrDefault());
                if (poolJuror.Juror != null)
                {
                    poolJuror.PoolStartDate = pool.StartDate;
                    poolJuror.PoolEndDate = pool.EndDate;
                    poolJuror.OnlyPullQualifiedJurorsForServicePool = pool.OnlyPullQualifiedJurorsForServicePool;
                    poolJuror.IsMasterPool = pool.IsMasterPool;
                    poolJuror.EnableMasterAndServicePools = Settings.EnableMasterAndServicePools;
                }
            }

            DateTime end = DateTime.Now;
            TimeSpan ts = end.Subtract(start);
            Jury.Domain.TraceLogging.LogInfo(String.Format("LoadJurorsOnlyOneJuror Time: {1} Miliseconds  ({0} Seconds)", ts.TotalSeconds, ts.TotalMilliseconds));
            
            return pool;
        }

        /// <summary>
        /// Like GetPoolWithOnlyJurorsInPaymentBatch, but attaches only the given juror. It returns
        /// null when the pool id is not found.
        /// </summary>
        public Pool GetPoolForJuror(long Id, long jurorId, PoolLoadLevel loadLevel)
        {
            Pool pool = _poolService.ById(Id);
            if (pool == null)
                return null;
            pool = LoadJurorsOnlyOneJuror(pool, jurorId);
            JurorStatus.Items = JurorStatuses; //Note: Hack to reduce initializations, must reload list in component.
            if (loadLevel == PoolLoadLevel.LoadJurors)
                UpdateJurorStatus(pool);
            if (loadLevel == PoolLoadLevel.LoadJurorsAndPanels)
                SetPanelsOnPool(pool);

            return pool;
        }


        /// <summary>
        /// Each GetPool overload fills its missing arguments (loadFullJurors false, panel null) and
        /// calls the four-argument version.
        /// </summary>
        public Pool GetPool(long Id, PoolLoadLevel loadLevel, Panel panel)
        {
            return GetPool(Id, loadLevel, false, panel);
         
        }

        public Pool GetPool(long Id, PoolLoadLevel loadLevel)
        {
            return GetPool(Id, loadLevel, false);

        }

        public Pool GetPool(long Id, PoolLoadLevel loadLevel, bool loadFullJurors)
        {
            return GetPool(Id, loadLevel, loadFullJurors, null);
        }


        /// <summary>
        /// A non-null panel limits the panel part of the status text to that panel. Returns null
        /// when the pool id is not found.
        /// </summary>
        public Pool GetPool(long Id, PoolLoadLevel loadLevel, bool loadFullJurors, Panel panel)
        {
            Pool pool = _poolService.ById(Id);
            if (pool == null)
                return null;
            // The flag is read by the venire service while loading jurors and cleared right after,
            // so the pool object does not carry it into later loads.
            pool.LoadFullJurors = loadFullJurors;
            pool = _venireService.LoadJurors(pool);
            pool.LoadFullJurors = false;
            JurorStatus.Items = JurorStatuses; //Note: Hack to reduce initializations, must reload list in component.
            if (loadLevel == PoolLoadLevel.LoadJurors)
                UpdateJurorStatus(pool, panel);
            if (loadLevel == PoolLoadLevel.LoadJurorsAndPanels)
                SetPanelsOnPool(pool);

            return pool;
        }

        /// <summary>
        /// A null pool is ignored. Otherwise the pool's panels are replaced by a fresh search on
        /// its id.
        /// </summary>
        private void SetPanelsOnPool(Pool pool)
        {
            if (pool == null)
                return;
            pool.Panels = SearchPanels(new PanelSearchFilter() { PoolID = pool.Id });

        }

        /// <summary>
        /// Rebuilds JurorStatus and LastCheckInTime for every pool juror. A master pool also lists
        /// the service pools and their panels each juror is on. Every panel found is reloaded
        /// through the panel service, so this can be slow on large pools.
        /// </summary>
        private void UpdateJurorStatus(Pool pool, Panel useOnlyThisPanel = null )
        {
            TraceLogging.LogInfo("PanelManagementService.UpdateJurorStatus - Start");

            if (pool == null)
                return;

            foreach (PoolJuror juror in pool.PoolJurors)
            {
                // Starts from empty, so calling this again does not repeat earlier text.
                juror.JurorStatus = "";
                juror.LastCheckInTime = null;
                if (pool.PoolAttendances.Any(t => (t.PoolAttendanceJurors.Any(x => (x.PoolJurorId.GetValueOrDefault() == juror.Id)))))
                {
                    // Takes the latest attendance date that lists this pool juror. For example,
                    // attendances on Monday and Wednesday that both list the juror give Wednesday.
                    juror.LastCheckInTime = pool.PoolAttendances.OrderByDescending(t => t.AttendanceDate.GetValueOrDefault()).
                        Where(t => t.PoolAttendanceJurors.Any(x => (x.PoolJurorId.GetValueOrDefault() == juror.Id))).FirstOrDefault().AttendanceDate.GetValueOrDefault();
                }
            }
            /////
            List<Pool> pools = new List<Pool>();
            List<Panel> panels = new List<Panel>();
            //If Master pool the search service pool appearances
            if (pool.IsMasterPool) //if pool is master search master pool for any pool that the juror appears in.
            {
                //Get list of Pools
                foreach (var servicePool in _venireService.SearchPools(new PoolSearchFilter() { MasterPoolID = pool.Id }))
                {
                    Pool p = _poolService.ById(servicePool.Id);
                    p = _venireService.LoadJurors(p);
                    pools.Add(p);
                }
                
                //See if jurors are in pools and below to both.
                foreach (PoolJuror juror in pool.PoolJurors)
                {
                    foreach (Pool servicePool in pools)
                    {
                        // The break leaves after the first match, so each service pool is named at
                        // most once per juror, for example "Pool: 41" or "Pool: 41 Evening" with
                        // descriptions on.
                        foreach (PoolJuror jurorInPool in servicePool.PoolJurors.Where(t => t.JurorId.GetValueOrDefault() == juror.JurorId.GetValueOrDefault()))
                        {
                            if (juror.JurorStatus.IsEmpty() == false)
                                juror.JurorStatus += ", ";

                            if (Settings.ShowPoolDescriptionInGrid)
                                juror.JurorStatus += "Pool: " + servicePool.Id + " " + servicePool.Description.NullSafeTrim();
                            else
                                juror.JurorStatus += "Pool: " + servicePool.Id;
                            break;
                        }
                        //Add Panel Status
                        List<Panel> servicePanels = SearchPanels(new PanelSearchFilter() { PoolID = servicePool.Id });
                        panels = new List<Panel>();
                        foreach (var pnl in servicePanels) //Force conncurrency vs cache
                        {
                            panels.Add(LoadJurors(_panelService.ById(pnl.Id)));
                        }
                        foreach (Panel pnl in panels)
                        {
                            foreach (PanelJuror jurorInPanel in pnl.PanelJurors.Where(t => t.JurorId.GetValueOrDefault() == juror.JurorId.GetValueOrDefault()))
                            {
                                if (juror.JurorStatus.IsEmpty() == false)
                                    juror.JurorStatus += ", ";

                                if (Settings.ShowPanelDescriptionInGrid)
                                    juror.JurorStatus += "Panel: " + pnl.Id + " " + pnl.Description.NullSafeTrim() + " " + (jurorInPanel.IsSeated ? " (SEATED)" : "");
                                else
                                    juror.JurorStatus += "Panel: " + pnl.Id + (jurorInPanel.IsSeated ? " (SEATED)" : "");
                                break;
                            }
                        }
                    }
                }
            }
          
            TraceLogging.LogInfo("PanelManagementService.UpdateJurorStatus - Search Panels");

            //Add Panel Status
            if (useOnlyThisPanel == null)
            {
                List<Panel> servicePanels = SearchPanels(new PanelSearchFilter() { PoolID = pool.Id, PassedPools = new List<Pool>() { pool } });
                TraceLogging.LogInfo("PanelManagementService.UpdateJurorStatus - Load Jurors On Panels");

                foreach (var servicePanel in servicePanels)
                {
                    panels.Add(LoadJurors(_panelService.ById(servicePanel.Id))); //Force concurrent service call
                }
            }
            else
            {
                // With a given panel, only that panel is used and the list from the master block
                // is discarded.
                panels = new List<Panel>() { useOnlyThisPanel };
            }

            TraceLogging.LogInfo("PanelManagementService.UpdateJurorStatus - Update Jurors On Panels");
            foreach (PoolJuror juror in pool.PoolJurors)
            {
                //Add Panel Status
                foreach (Panel pnl in panels)
                {
                    // The break leaves after the first matching seat, so each panel appears once
                    // per juror in the text.
                    foreach (PanelJuror jurorInPanel in pnl.PanelJurors)
                    {
                        if (juror.JurorId == jurorInPanel.JurorId) //Only get panel details if juror is selected, a fair amount of resources spent loading panel records
                        {
                            if (juror.JurorStatus.IsEmpty() == false)
                                juror.JurorStatus += ", ";

                            if (Settings.ShowPanelDescriptionInGrid)
                                juror.JurorStatus += "Panel: " + pnl.Id + " " + pnl.Description.NullSafeTrim() + " " + (jurorInPanel.IsSeated ? " (SEATED)" : "");
                            else
                                juror.JurorStatus += "Panel: " + pnl.Id + (jurorInPanel.IsSeated ? " (SEATED)" : "");
                            break;
                        }
                    }
                }
            }
            TraceLogging.LogInfo("PanelManagementService.UpdateJurorStatus - End");
        }

        /// <summary>
        /// Fills Juror only where it is missing and JurorId is positive, and returns the same panel
        /// instance. Jurors already attached are not reloaded.
        /// </summary>
        public Panel LoadJurors(Panel panel)
        {
            foreach (PanelJuror j in panel.PanelJurors.Where(t => (t.Juror == null) && t.JurorId.GetValueOrDefault() > 0))
            {
                j.Juror = _jurorRepository.ById(j.JurorId.GetValueOrDefault());
            }
            return panel;
        }


        /// <summary>
        /// Should only be used in UI for display
        /// </summary>
        /// <returns></returns>
        public List<Panel> SearchPanels(PanelSearchFilter filter)
        {
            List<Panel> retVal = _panelServiceRepository.SearchPanels(filter);
            foreach (Panel panel in retVal)
            {
                // Pool lookup order: a matching pool passed in the filter, then a Pool object
                // already set on another panel in these results, then a load by id.
                if (filter.PassedPools != null && filter.PassedPools.Any(t => t != null && t.Id == panel.PoolId.GetValueOrDefault()))
                {
                    panel.Pool = filter.PassedPools.FirstOrDefault(t => t != null && t.Id == panel.PoolId.GetValueOrDefault());
                }
                else
                {
                    // Reuses a Pool already attached to another result with the same pool id. When
                    // the repository leaves Pool empty, later panels of a pool share the object
                    // loaded for the first one.
                    if (retVal.Any(t => t.Pool != null && t.Pool.Id == panel.PoolId.GetValueOrDefault()))
                    {
                        panel.Pool = retVal.FirstOrDefault(t => t.Pool != null && t.Pool.Id == panel.PoolId.GetValueOrDefault()).Pool;
                    }

                    // A missing Pool or one with Id 0 counts as not loaded and is fetched by
                    // PoolId.
                    if (panel.Pool == null || panel.Pool.Id == 0)
                    {
                        panel.Pool = _poolService.ById(panel.PoolId.GetValueOrDefault());
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Built from all setting rows on first use and then cached, so setting changes made after
        /// that are not seen by this instance.
        /// </summary>
        public Retriever Settings
        {
            get
            {
                if (_retriever == null)
                {
                    _retriever = new Retriever(_settingRepository.GetAll());
                }
                return _retriever;
            }
        }

        /// <summary>
        /// Adds Jurors to a panel and moves the pooljurors to pending status, if none is provided.
        /// </summary>
        public List<PoolJuror> Assign(Pool source, Panel panel, long jurorsToAdd, bool fillSeatGaps)
        {
            // Picks jurorsToAdd qualified pool jurors from the draw set and adds them to the panel
            // with seats, marking each chosen pool juror inactive. Pool jurors not on any panel of
            // this pool are drawn first whenever some pool juror on such a panel is still active.
            List<PoolJuror> retVal = new List<PoolJuror>();
            int sourceCount = 0;
            ObservableCollection<PoolJuror> sourceCopy = null;
            
            panel.RaiseMessage("Getting Pool Jurors...");
            // The draw set is limited by the panel's pool group and attendance. The last argument
            // is true when only checked-in jurors may go on a panel.
            sourceCopy = source.GetPoolJurorsForDraw(panel.PoolGroupForDraw, panel.PoolAttendanceForDraw, !Settings.AllowNonCheckedInJurorsOnPanel);

            sourceCount = sourceCopy.Count;
            // Fails before drawing when the draw set is smaller than the request. Qualification is
            // checked later, so passing here does not mean enough jurors qualify.
            if (sourceCount < jurorsToAdd)
            {
                throw new Exception("Size is larger than items in source");
            }

            panel.RaiseMessage("Getting Panel Jurors...");
            PanelSearchFilter filter = new PanelSearchFilter() { PoolID = source.Id };
            _panelServiceRepository.SearchPanels(filter);

            // The generator is seeded from the panel, so the same seeds and the same draw set give
            // the same sequence of picks.
            MersenneTwister rnd = new MersenneTwister(panel.SeedList);
            PoolJuror juror = null;
            PanelJuror pJuror = null;
            int index = 0;

            int maxSeat = 0;
            // Sets the highest used seat. When skipping seats at the end is on and gaps are not
            // being filled, every panel juror counts, whatever its status. Otherwise only seated,
            // pending or no-status jurors count. For example, seats 1 (seated), 3 (pending) and 5
            // (excused) give 5 in the first case and 3 in the second.
            if (Settings.SKipFillinginactivePanelJurorSeatsAtEndOfPanel && fillSeatGaps == false)
            {
                foreach (PanelJuror checkJuror in panel.PanelJurors)
                {
                    if (maxSeat < checkJuror.Seat.GetValueOrDefault())
                        maxSeat = checkJuror.Seat.GetValueOrDefault();
                }
            }
            else
            {
                foreach (PanelJuror checkJuror in panel.PanelJurors)
                {
                    if (checkJuror.IsSeated || checkJuror.StatusNotSet || checkJuror.IsPending)
                    {
                        if (maxSeat < checkJuror.Seat.GetValueOrDefault())
                            maxSeat = checkJuror.Seat.GetValueOrDefault();
                    }
                }
            }

            List<int> seatGaps = new List<int>();
            PanelJuror checkingJuror = null;
            // Each seat from 1 up to maxSeat minus 1 with no seated, pending or no-status juror
            // becomes a gap. For example, active seats 1, 3 and 4 give maxSeat 4 and gaps [2].
            if (fillSeatGaps)
            {
                for (int i = 1; i < maxSeat; i++)
                {
                    checkingJuror = panel.PanelJurors.FirstOrDefault(t => (t.IsSeated || t.StatusNotSet || t.IsPending) && t.Seat.GetValueOrDefault() == i);
                    if (checkingJuror == null || checkingJuror.Seat.GetValueOrDefault() != i)
                    {
                        seatGaps.Add(i);
                    }
                }
            }

            List<long> notGoodIndexs = new List<long>();
            List<long> addedJurors = new List<long>();
            bool needsTofillLowerIndexAfterApproved = false;
            panel.RaiseMessage("Refreshing Panel Jurors...");
            // Panels are searched again and each is reloaded below through the panel service, so
            // the check sees the current panel jurors of this pool.
            source.Panels = SearchPanels(new PanelSearchFilter() { PoolID = source.Id });
            panel.RaiseMessage("Randomizing Panel Jurors...");
            
            foreach (Panel sPanel in source.Panels)
            {
                foreach (PanelJuror sourcePanelJuror in _panelService.ById(sPanel.Id).PanelJurors)
                {
                    PoolJuror sourcePoolJuror = source.GetPoolJurorByPanelJuror(sourcePanelJuror);
                    // Collects every pool juror already on any panel of this pool. A single one
                    // that is still active is enough to turn on drawing the unused pool jurors
                    // first.
                    if (sourcePoolJuror?.Id > 0)
                    {
                        if (sourcePoolJuror.Active.GetValueOrDefault() == true)
                        {
                            needsTofillLowerIndexAfterApproved = true;
                        }
                        if (!addedJurors.Contains(sourcePoolJuror.Id))
                            addedJurors.Add(sourcePoolJuror.Id);
                    }
                }
            }
            //Get all of the pool jurors that are not on a panel and set them aside to be drawn first

            if (needsTofillLowerIndexAfterApproved)
            {
                // Pool jurors in the draw set that are on no panel yet go into notGoodIndexs,
                // which is drawn from before the whole set.
                foreach (PoolJuror checkPj in sourceCopy)
                {
                    if (!addedJurors.Contains(checkPj.Id) && !notGoodIndexs.Contains(checkPj.Id))
                        notGoodIndexs.Add(checkPj.Id);
                }
            }

            bool passFlag = false;
            HashSet<int> visitedIndexes = new HashSet<int>();
            // Loops until enough jurors are added. Unqualified picks and jurors already on this
            // panel do not count, so the loop keeps drawing.
            while (jurorsToAdd > 0)
            {
                bool anUnchosenJurorIndexExists = notGoodIndexs.Count > 0;
                if (anUnchosenJurorIndexExists) //Then swap out of bad list
                {
                    // A random entry from the remaining list is picked and removed, so each of
                    // these candidates is tried at most once.
                    int randomIndex = rnd.Index(notGoodIndexs.Count);
                    long recid = notGoodIndexs[randomIndex];
                    juror = sourceCopy.FirstOrDefault(t => t.Id == recid);
                    notGoodIndexs.RemoveAt(randomIndex);
                }
                else
                {
                    // Picks a random position in the whole draw set. Positions can repeat, and the
                    // method fails once every position has been visited at least once.
                    if (visitedIndexes.Count >= sourceCount)
                        throw new Exception("Not enough qualified jurors in source");
                    index = rnd.Index(sourceCount);
                    juror = sourceCopy.ElementAt(index);
                    visitedIndexes.Add(index);
                }

                if (juror.IsJurorQualified())
                {

                    passFlag = true;
                    // Skips anyone whose JurorId is already on this panel, including jurors added
                    // earlier in this same call.
                    foreach (PanelJuror sourcePanelJuror in panel.PanelJurors)
                    {
                        if (juror.JurorId == sourcePanelJuror.JurorId)
                        {
                            // Erroneous draw, recover by setting to false so the loop can continue to find the supplemental set.
                            passFlag = false;
                            break;
                        }
                    }

                    if (passFlag)
                    {
                        pJuror = PanelJuror.CreateNew();
                        pJuror.JurorId = juror.JurorId;
                        pJuror.Juror = juror.Juror;
                        // Uses the cached default status, which is 0 when no configured default is
                        // found.
                        pJuror.PanelJurorStatusId = DefaultPanelStatusId;

                        panel.PanelJurors.Add(pJuror);
                        // Gaps are filled lowest first, then new seats follow maxSeat. With gaps
                        // [2] and maxSeat 4, two new jurors get seats 2 and 5.
                        if (seatGaps.Count > 0)
                        {
                            pJuror.Seat = seatGaps[0];
                            seatGaps.Remove(seatGaps[0]);
                        }
                        else
                        {
                            maxSeat += 1;
                            pJuror.Seat = maxSeat;
                        }

                        // Marks the pool juror inactive only in memory. DrawJurors persists the
                        // state inside its transaction.
                        juror.Active = false;
                        retVal.Add(juror);
                        jurorsToAdd -= 1;
                    }
                }

               
            }


            return retVal;
        }

        /// <summary>
        /// Worked out once per instance. It is the configured DefaultPanelJurorStatusID only when
        /// that id is positive and present in PanelJurorStatus.Items, otherwise 0. If the list is
        /// empty at the first read, the value stays 0 from then on.
        /// </summary>
        private long DefaultPanelStatusId
        {
            get
            {
                if (_defaultPanelStatusId == null)
                {
                    _defaultPanelStatusId = 0; //assume not found
                    if (Settings.DefaultPanelJurorStatusID > 0 && PanelJurorStatus.Items != null && PanelJurorStatus.Items.Count > 0)
                    {
                        PanelJurorStatus status = PanelJurorStatus.Items.FirstOrDefault(t=>t.Id == Settings.DefaultPanelJurorStatusID);
                        if (status != null && status.Id == Settings.DefaultPanelJurorStatusID)
                        {
                            _defaultPanelStatusId = Settings.DefaultPanelJurorStatusID;
                        }
                    }
               

                }
                return _defaultPanelStatusId.Value;
                
            }
        }

        /// <summary>
        /// Loaded from the repository on first use and reused by every pool load that sets
        /// JurorStatus.Items.
        /// </summary>
        private List<JurorStatus> JurorStatuses
        {
            get
            {
                if (_jurorStatuses == null)
                {
                    _jurorStatuses = _jurorStatusRepository.GetAll();
                }
                return _jurorStatuses;

            }
        }

        /// <summary>
        /// The repository returns 0 when no panel juror sits in that seat, which gives null.
        /// Otherwise the full record is loaded by id.
        /// </summary>
        public PanelJuror GetPanelJurorByPanelAndSeat(long panelId, int seat)
        {

            long panelJurorId = _panelServiceRepository.GetPanelJurorIdByPanelAndSeat(panelId, seat);
            if (panelJurorId == 0)
                return null; //not found

            return _panelJurorRepository.ById(panelJurorId);
        }

        /// <summary>
        /// Same lookup pattern as GetPanelJurorByPanelAndSeat, keyed by juror number within the
        /// panel.
        /// </summary>
        public PanelJuror GetPanelJurorByPanelAndJurorNumber(long panelId, long jurorNumber)
        {

            long panelJurorId = _panelServiceRepository.GetPanelJurorIdByPanelAndJurorNumber(panelId, jurorNumber);
            if (panelJurorId == 0)
                return null; //not found

            return _panelJurorRepository.ById(panelJurorId);
        }

        /// <summary>
        /// Same pattern, keyed only by juror id. The repository chooses which row to return when
        /// the juror is on more than one panel.
        /// </summary>
        public PanelJuror GetPanelJurorByJurorId(long jurorId)
        {

            long panelJurorId = _panelServiceRepository.GetPanelJurorIdByJurorId(jurorId);
            if (panelJurorId == 0)
                return null; //not found

            return _panelJurorRepository.ById(panelJurorId);
        }

        /// <summary>
        /// Same pattern, keyed by driver's licence number.
        /// </summary>
        public PanelJuror GetPanelJurorByDLNumber(string dlnumber)
        {

            long panelJurorId = _panelServiceRepository.GetPanelJurorIdByDlNumber(dlnumber);
            if (panelJurorId == 0)
                return null; //not found

            return _panelJurorRepository.ById(panelJurorId);
        }

        /// <summary>
        /// Any lookup data the caller does not pass is loaded here, so callers handling many jurors
        /// can pass shared lists to avoid repeated reads. When juror is omitted, poolJuror must be
        /// non-null because its JurorId is used to load the juror.
        /// </summary>
        public string GetPanelReportingMessage(PanelReportingSource source,  PoolJuror poolJuror, PanelJuror panelJuror, Panel panel, Juror juror = null, List<PanelStatus> panelStatuses = null, List<PanelJurorStatus> panelJurorStatuses = null, Retriever settings = null, LookupListRetriever lookups = null)
        {
            if (juror == null)
            {
                juror = _jurorRepository.ById(poolJuror.JurorId.GetValueOrDefault());
            }
            if (settings == null)
            {
                // Builds its own Retriever from fresh setting rows instead of the cached Settings
                // property.
                settings = new Retriever(_settingRepository.GetAll());
            }
            if (lookups == null)
            {
                lookups = new LookupListRetriever(_lookupListRepository.GetAll());
            }
            if (panelStatuses == null)
            {
                panelStatuses = _panelStatusRepository.GetAll();
            }
            if (panelJurorStatuses == null)
            {
                panelJurorStatuses = _panelJurorStatusRepository.GetAll();
            }


            return ReportingStatus.GetPanelReportingMessage(source, poolJuror, panelJuror, panel, juror, panelStatuses, panelJurorStatuses, settings, lookups);

        }
    }
}
