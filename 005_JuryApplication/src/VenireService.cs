/*
 * Draws jurors into pools at random, checks juror addresses through an external lookup and applies
 * the answers, and totals attendance and expenses for payment. DrawJurors seeds a Mersenne Twister
 * from the pool and sets the zip and district filters that IsJurorQualified reads from instance
 * fields. It then calls one of two Assign overloads and saves the picks in one transaction.
 * Address checks pass through queueing, batched submission and result processing, ending in
 * UpdateJurorAddresses. Settings and statuses are cached per instance, and Init must run first so
 * dependencies and history rows carry the user id.
 */
using RandomOps;
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure;
using System.Collections.ObjectModel;
using Jury.Application.CRUD;
using Jury.Infrastructure.Google;
using static Jury.Domain.Entities.FeeCalculation;
using NCOALookup;
using System.Transactions;
using Jury.Infrastructure.CrossCutting.Utilities.TimeDelay;

namespace Jury.Application
{
    namespace Custom
    {
        /// <summary>
        /// Holds per-instance caches (settings, juror statuses, zip codes, the address proxy) and
        /// per-draw filter strings, so one instance carries state from call to call. The zip and
        /// district strings in particular are overwritten by each DrawJurors or
        /// IsPoolInJurorsJurisdictionAndDistrict call and are then read by IsJurorQualified.
        /// </summary>
        public class VenireService : IVenireService
        {
            /// <summary>
            /// Repository behind most queries here: draw candidates, attendance and call-off
            /// checks, address-check records, reporting groups and pool-juror lookups.
            /// </summary>
            private IVenireServiceRepository _venireServiceRepository;
            private IJurorRepository _jurorRepository;
            private IPoolService _poolService;
            private IRandomService _randomService;
            private IJurorStatusRepository _jurorStatusRepository;
            private ISettingRepository _settingRepository;
            private IZipCodeRepository _zipCodeRepository;
            private IPoolJurorRepository _poolJurorRepository;
            private IJurorService _jurorService;
            private IJurorManagementServiceRepository _jurorManagementServiceRepository;
            private IPoolTypeRepository _poolTypeRepository;
            private IPoolJurorService _poolJurorService;
            private ILogInfoService _logInfoService;
            private IAddressCheckService _addressCheckService;
            private IPoolAttendanceService _poolAttendanceService;
            private IPoolAttendanceJurorService _poolAttendanceJurorService;
            private IPanelRepository _panelRepository;
            private IPanelAttendanceRepository _panelAttendanceRepository;
            private IPanelAttendanceJurorRepository _panelAttendanceJurorRepository;
            private IPanelServiceRepository _panelServiceRepository;
            /// <summary>
            /// Address lookup proxy. It is not passed to the constructor; CallNCOAService or
            /// CallDPVService creates it on first use, and both then reuse it for the life of the
            /// instance.
            /// </summary>
            private INCOALookup _ncoaSvc;

            /// <summary>
            /// Stores the twenty injected dependencies. None of them is given a user here, so Init
            /// must be called before any method that writes data or history.
            /// </summary>
            public VenireService(
                IVenireServiceRepository venireServiceRepository, IJurorRepository jurorRepository, IPoolService poolService,
                IRandomService randomService, IJurorStatusRepository jurorStatusRepository, ISettingRepository settingRepository,
                IZipCodeRepository zipCodeRepository, IPoolJurorRepository poolJurorRepository, IJurorService jurorService,
                IJurorManagementServiceRepository jurorManagementServiceRepository, IPoolTypeRepository poolTypeRepository, IPoolJurorService poolJurorService,
                ILogInfoService logInfoService, IAddressCheckService addressCheckService, IPoolAttendanceService poolAttendanceService,
                IPoolAttendanceJurorService poolAttendanceJurorService, IPanelRepository panelRepository, IPanelAttendanceRepository panelAttendanceRepository,
                IPanelAttendanceJurorRepository panelAttendanceJurorRepository, IPanelServiceRepository panelServiceRepository)
            {
                _venireServiceRepository = venireServiceRepository;
                _jurorRepository = jurorRepository;
                _poolService = poolService;
                _randomService = randomService;
                _jurorStatusRepository = jurorStatusRepository;
                _settingRepository = settingRepository;
                _zipCodeRepository = zipCodeRepository;
                _poolJurorRepository = poolJurorRepository;
                _jurorService = jurorService;
                _jurorManagementServiceRepository = jurorManagementServiceRepository;
                _poolTypeRepository = poolTypeRepository;
                _poolJurorService = poolJurorService;
                _logInfoService = logInfoService;
                _addressCheckService = addressCheckService;
                _poolAttendanceService = poolAttendanceService;
                _poolAttendanceJurorService = poolAttendanceJurorService;
                _panelRepository = panelRepository;
                _panelAttendanceRepository = panelAttendanceRepository;
                _panelAttendanceJurorRepository = panelAttendanceJurorRepository;
                _panelServiceRepository = panelServiceRepository;
            }
            /// <summary>
            /// User id written into every history row this service creates; it stays 0 until Init
            /// is called.
            /// </summary>
            private long _loggedinUserId = 0;
            /// <summary>
            /// Passes the user id to each injected dependency as well as keeping it for history
            /// rows. The lazily created address proxy is not among them, because it does not exist
            /// yet.
            /// </summary>
            public void Init(long loggedinUserId)
            {
                _loggedinUserId = loggedinUserId;
                _venireServiceRepository.Init(loggedinUserId);
                _jurorRepository.Init(loggedinUserId);
                _poolService.Init(loggedinUserId);
                _randomService.Init(loggedinUserId);
                _jurorStatusRepository.Init(loggedinUserId);
                _settingRepository.Init(loggedinUserId);
                _zipCodeRepository.Init(loggedinUserId);
                _poolJurorRepository.Init(loggedinUserId);
                _jurorService.Init(loggedinUserId);
                _jurorManagementServiceRepository.Init(loggedinUserId);
                _poolTypeRepository.Init(loggedinUserId);
                _poolJurorService.Init(loggedinUserId);
                _logInfoService.Init(loggedinUserId);
                _addressCheckService.Init(loggedinUserId);
                _poolAttendanceService.Init(loggedinUserId);
                _poolAttendanceJurorService.Init(loggedinUserId);
                _panelRepository.Init(loggedinUserId);
                _panelAttendanceRepository.Init(loggedinUserId);
                _panelAttendanceJurorRepository.Init(loggedinUserId);
                _panelServiceRepository.Init(loggedinUserId);
            }
            /// <summary>
            /// Cache behind Settings. It is built on first read and never reset, so setting rows
            /// changed after that are not seen by this instance.
            /// </summary>
            private Jury.Domain.Entities.Setting.Retriever _retriever = null;
            public Jury.Domain.Entities.Setting.Retriever Settings
            {
                get
                {
                    // All setting rows are read in one query the first time any setting is needed.
                    // Every later Settings access in this class uses that snapshot.
                    if (_retriever == null)
                    {
                        _retriever = new Jury.Domain.Entities.Setting.Retriever(_settingRepository.GetAll());
                    }
                    return _retriever;
                }
            }
            public List<Audit> GetAuditsByTableNameAndIds(Dictionary<string, List<long>> tables)
            {
                return _venireServiceRepository.GetAuditsByTableNameAndIds(tables);
            }



            /// <summary>
            /// Normalised, comma-wrapped district list for the pool type of the pool handled last,
            /// such as ",north,south,". An empty value means no district filter. SetDistrict writes
            /// it; IsJurorQualified and IsPoolInJurorsJurisdictionAndDistrict read it.
            /// </summary>
            private string _district = "";
            /// <summary>
            /// Turns a free-text district list into the comma-wrapped lower-case form used for
            /// exact token matches. Because of the wrapping, "north" does not match "northeast"
            /// when tested with Contains(",north,").
            /// </summary>
            private void SetDistrict(string district)
            {
                // Leading and trailing commas are stripped between the trims, so the wrapping
                // below cannot produce doubled commas such as ",,north,".
                _district = district.NullSafeTrim().TrimStart(',').TrimEnd(',').NullSafeTrim().ToLower();
                // Replace handles non-overlapping matches in one pass, so runs of spaces need
                // repeated passes. For example "a  ,  b" becomes "a , b" after the first pass and
                // "a,b" after the second.
                while (_district.Contains(" ,") || _district.Contains(", "))
                {
                    _district = _district.Replace(" ,", ",").Replace(", ", ",");
                }

                // An empty list is left unwrapped, so the emptiness tests in the qualification
                // methods switch the district filter off.
                if (!_district.IsEmpty())
                {
                    _district = "," + _district + ",";
                }
            }
            /// <summary>
            /// Adds jurors to a pool and saves the result. It builds the zip and district filters
            /// and samples candidates through the matching Assign overload. Then, inside one
            /// transaction, it saves the pool, the pool jurors and their history, optionally clears
            /// excuse fields, and updates last-summoned dates. If a step throws before Complete,
            /// the scope is disposed without being completed and its transaction is not committed.
            /// </summary>
            public Pool DrawJurors(Pool pool)
            {
                // Seeds must exist before Assign, which seeds its Mersenne Twister from
                // pool.SeedList; the same seeds give the same sequence of draws.
                GetRandomSeedsIfNeeded(pool);

                _zipCheck = "";
                SetZipCheck(pool);

                // A missing pool type id is looked up as 0. The district filter comes from the
                // pool's type, not from the pool itself.
                PoolType type = _poolTypeRepository.ById(pool.PoolTypeId ?? 0);
                if (type != null)
                {
                    SetDistrict(type.District);
                }

                // The draw size is the pool size, or only the additional count when one is given.
                // For example, Size 200 with DrawAdditionalJurorCount 25 draws 25 more jurors, and
                // a null Size with no additional count draws none.
                long jurorsToAdd = pool.Size ?? 0;
                if (pool.DrawAdditionalJurorCount > 0)
                {
                    jurorsToAdd = pool.DrawAdditionalJurorCount;
                }

                // The pool carries its own copies of these two settings; they are refreshed from
                // the settings cache on every draw.
                pool.OnlyPullQualifiedJurorsForServicePool = Settings.OnlyPullQualifiedJurorsForServicePool;
                pool.EnableMasterAndServicePools = Settings.EnableMasterAndServicePools;

                // A service pool is filled from the jurors already on its master pool rather than
                // from the whole juror table. The master's jurors are loaded first because that
                // Assign overload reads source.PoolJurors and each entry's Juror.
                if (pool.IsServicePool)
                {
                    Pool masterPool = _poolService.ById(pool.MasterPoolId ?? 0);
                    LoadJurors(masterPool);


                    // Returns the master-pool entries that were picked, now marked inactive, while
                    // the new service-pool entries were appended to pool.PoolJurors. The loop
                    // below saves the former and finds the latter by juror id.
                    List<PoolJuror> newPoolJurors = Assign(masterPool, pool, jurorsToAdd);


                    // Progress messages go through the pool, so a listener on the pool sees the
                    // stages of the save.
                    pool.RaiseMessage("Saving...");
                    long pct = 0;
                    // Uses a fifteen-minute timeout, longer than the one-minute default, so a
                    // large draw has room to finish. All writes up to Complete are committed
                    // together.
                    using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
                    {
                        // The service pool, holding its new entries, is saved before the master
                        // entries are modified.
                        _poolService.ModifyAndUpdateDBCopy(pool);
                        foreach (PoolJuror pj in newPoolJurors)
                        {
                            // The picked master entry is written back with its Active flag now
                            // false.
                            _poolJurorRepository.Modify(pj);

                            // The service-pool entry for the same juror supplies the id and juror
                            // number quoted in the history rows.
                            PoolJuror pjLinked = pool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());

                            // Example history text: "Selected for Pool 42 Spring term; Juror
                            // Number 17" when pool descriptions are shown; otherwise the
                            // description part is left out.
                            pj.Juror.AddHistory(_loggedinUserId, "Juror Selected for Service Pool", "Selected for Pool " + pool.Id + (Settings.ShowPoolDescriptionInGrid ? " " + pool.Description.NullSafeTrim() : "") + "; Juror Number " + pjLinked.JurorNumber.GetValueOrDefault(), pjLinked.Id);
                            pj.Juror.AddHistory(_loggedinUserId, "Summons Address & DL", pjLinked.LineAddressAndDL, pjLinked.Id);

                            // When enabled, any excuse data or status left on the juror is cleared
                            // on selection. The values being removed are first listed in a history
                            // row.
                            if (Settings.ClearJurorExcuseWhenAddedToPool)
                            {
                                // Clearing runs only when at least one excuse field or a status is
                                // set. A null date compares false against DateTime.MinValue, so an
                                // unset date does not trigger it.
                                if (pj.Juror.ExcuseStartDate > DateTime.MinValue ||
                                pj.Juror.ExcuseEndDate > DateTime.MinValue ||
                                !pj.Juror.DateRanges.IsEmpty() ||
                                (pj.Juror.ExcusePermanently ?? false) ||
                                (pj.Juror.JurorStatusId ?? 0) > 0)
                                {
                                    string clearjurorexcusedetails = "";

                                    if ((pj.Juror.JurorStatusId ?? 0) > 0)
                                    {
                                        // A status id missing from the cached list is still
                                        // recorded, as a bare id.
                                        JurorStatus jurorStatus = JurorStatuses.FirstOrDefault(t => t.Id == (pj.Juror.JurorStatusId ?? 0));
                                        if (jurorStatus != null && jurorStatus.Id > 0)
                                        {
                                            clearjurorexcusedetails += "JurorStatus: " + jurorStatus.Description.NullSafeTrim() + "(" + (pj.Juror.JurorStatusId ?? 0) + ") \r\n";
                                        }
                                        else
                                        {
                                            clearjurorexcusedetails += "JurorStatusId: " + (pj.Juror.JurorStatusId ?? 0) + "\r\n";
                                        }
                                    }

                                    if (pj.Juror.ExcuseStartDate > DateTime.MinValue)
                                    {
                                        // Dates in the detail text use the month/day/year pattern.
                                        clearjurorexcusedetails += "ExcuseStartDate: " + (pj.Juror.ExcuseStartDate ?? DateTime.MinValue).ToString("MM/dd/yyyy") + "\r\n";
                                    }
                                    if (pj.Juror.ExcuseEndDate > DateTime.MinValue)
                                    {
                                        clearjurorexcusedetails += "ExcuseEndDate: " + (pj.Juror.ExcuseEndDate ?? DateTime.MinValue).ToString("MM/dd/yyyy") + "\r\n";
                                    }
                                    if (!pj.Juror.DateRanges.IsEmpty())
                                    {
                                        clearjurorexcusedetails += "DateRanges: " + pj.Juror.DateRanges.NullSafeTrim() + "\r\n";
                                    }
                                    if (pj.Juror.ExcusePermanently ?? false)
                                    {
                                        clearjurorexcusedetails += "ExcusePermanently: true\r\n";
                                    }
                                    // Only the trailing line break is removed. A juror with just a
                                    // status therefore gives "JurorStatus: Postponed(5) ", keeping
                                    // the space before the break.
                                    clearjurorexcusedetails = clearjurorexcusedetails.TrimEnd(new char[] { '\r', '\n' });

                                    pj.Juror.AddHistory(_loggedinUserId, "Clear Excuse Fields", clearjurorexcusedetails, pjLinked.Id);

                                    // The fields are cleared only after the detail text has been
                                    // built, because that text reads the values being cleared.
                                    _venireServiceRepository.ClearJurorExcuseFields(pj.Juror);
                                }
                            }
                            // History rows added to the juror in this iteration are saved through
                            // the juror management repository. The normal branch instead saves
                            // each row as it is created.
                            _jurorManagementServiceRepository.AddHistory(pj.Juror);

                            pct++;
                            // Progress is reported every 50 jurors, for example at 50, 100 and 150
                            // in a 160-juror draw.
                            if (pct % 50 == 0)
                            {
                                pool.RaiseMessage(pct + " Jurors Updated");
                            }
                        }
                        // Last-summoned dates are updated once for the whole pool, after all
                        // entries are written.
                        _jurorManagementServiceRepository.UpdateLastSummonedDate(pool);
                        pool.RaiseMessage("Finalizing...");
                        // Saves the juror repository's unit of work inside the scope, before it is
                        // completed.
                        _jurorRepository.UnitofWork.Save();
                        ts.Complete();
                    }

                }
                else
                {
                    // Samples from the whole juror table. The returned entries are the same
                    // objects Assign appended to pool.PoolJurors.
                    List<PoolJuror> newPoolJurors = Assign(pool, jurorsToAdd);

                    pool.RaiseMessage("Saving...");

                    long pct = 0;
                    using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
                    {
                        // The pool row is written before its new entries are added.
                        _venireServiceRepository.UpdatePoolFromDraw(pool);
                        foreach (PoolJuror pj in newPoolJurors)
                        {

                            _venireServiceRepository.AddPoolJurorToPool(pool, pj);

                            // Assign never adds a juror already on the pool, so this lookup finds
                            // the new entry pj itself.
                            PoolJuror pjLinked = pool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());

                            // Each history row is created on the juror and then saved individually
                            // with AddJurorHistory.
                            History history = pj.Juror.AddHistory(_loggedinUserId, "Juror Selected for Pool", "Selected for Pool " + pool.Id + (Settings.ShowPoolDescriptionInGrid ? " " + pool.Description.NullSafeTrim() : "") + "; Juror Number " + pjLinked.JurorNumber.GetValueOrDefault(), pjLinked.Id);
                            _venireServiceRepository.AddJurorHistory(pj.Juror, history);

                            history = pj.Juror.AddHistory(_loggedinUserId, "Summons Address & DL", pjLinked.LineAddressAndDL, pjLinked.Id);
                            _venireServiceRepository.AddJurorHistory(pj.Juror, history);

                            if (Settings.ClearJurorExcuseWhenAddedToPool)
                            {
                                if (pj.Juror.ExcuseStartDate > DateTime.MinValue ||
                                pj.Juror.ExcuseEndDate > DateTime.MinValue ||
                                !pj.Juror.DateRanges.IsEmpty() ||
                                (pj.Juror.ExcusePermanently ?? false) ||
                                (pj.Juror.JurorStatusId ?? 0) > 0)
                                {
                                    string clearjurorexcusedetails = "";

                                    if ((pj.Juror.JurorStatusId ?? 0) > 0)
                                    {
                                        JurorStatus jurorStatus = JurorStatuses.FirstOrDefault(t => t.Id == (pj.Juror.JurorStatusId ?? 0));
                                        if (jurorStatus != null && jurorStatus.Id > 0)
                                        {
                                            clearjurorexcusedetails += "JurorStatus: " + jurorStatus.Description.NullSafeTrim() + "(" + (pj.Juror.JurorStatusId ?? 0) + ") \r\n";
                                        }
                                        else
                                        {
                                            clearjurorexcusedetails += "JurorStatusId: " + (pj.Juror.JurorStatusId ?? 0) + "\r\n";
                                        }
                                    }

                                    if (pj.Juror.ExcuseStartDate > DateTime.MinValue)
                                    {
                                        clearjurorexcusedetails += "ExcuseStartDate: " + (pj.Juror.ExcuseStartDate ?? DateTime.MinValue).ToString("MM/dd/yyyy") + "\r\n";
                                    }
                                    if (pj.Juror.ExcuseEndDate > DateTime.MinValue)
                                    {
                                        clearjurorexcusedetails += "ExcuseEndDate: " + (pj.Juror.ExcuseEndDate ?? DateTime.MinValue).ToString("MM/dd/yyyy") + "\r\n";
                                    }
                                    if (!pj.Juror.DateRanges.IsEmpty())
                                    {
                                        clearjurorexcusedetails += "DateRanges: " + pj.Juror.DateRanges.NullSafeTrim() + "\r\n";
                                    }
                                    if (pj.Juror.ExcusePermanently ?? false)
                                    {
                                        clearjurorexcusedetails += "ExcusePermanently: true\r\n";
                                    }
                                    clearjurorexcusedetails = clearjurorexcusedetails.TrimEnd(new char[] { '\r', '\n' });

                                    history = pj.Juror.AddHistory(_loggedinUserId, "Clear Excuse Fields", clearjurorexcusedetails, pjLinked.Id);
                                    _venireServiceRepository.AddJurorHistory(pj.Juror, history);

                                    // Same clearing rule as the service branch; the detail row is
                                    // saved first, then the fields are cleared.
                                    _venireServiceRepository.ClearJurorExcuseFields(pj.Juror);
                                }
                            }
                            pct++;
                            if (pct % 50 == 0)
                            {
                                pool.RaiseMessage(pct + " Jurors Updated");
                            }
                        }
                        pool.DBSynch = null;
                        _jurorManagementServiceRepository.UpdateLastSummonedDate(pool);
                        pool.RaiseMessage("Finalizing...");

                        // Completing marks the scope's transaction for commit when the using block
                        // ends.
                        ts.Complete();
                    }
                }


                // Returns the pool object passed in, now holding the new entries.
                return pool;
            }

            /// <summary>
            /// Writes one history row per entry of the pool. A null pool, a null list or an empty
            /// pool writes nothing.
            /// </summary>
            public void AddCustomHistoryForPool(Pool pool, History history)
            {
                if (pool == null || pool.PoolJurors == null || pool.PoolJurors.Count == 0) return;

                AddCustomHistoryForJurors(pool.PoolJurors.ToList(), history);
            }
            /// <summary>
            /// A single History object is reused for every juror. Before each AddJurorHistory call
            /// its pool juror id and pool id are rewritten and its Id reset to 0, so after the loop
            /// it holds the last juror's values.
            /// </summary>
            public void AddCustomHistoryForJurors(List<PoolJuror> jurors, History history)
            {
                foreach (PoolJuror pj in jurors)
                {
                    history.PoolJurorId = pj.Id;
                    history.PoolId = pj.PoolId ?? 0;
                    history.Id = 0;
                    _venireServiceRepository.AddJurorHistory(pj.Juror, history);
                }
            }

            /// <summary>
            /// Seeds are fetched from the random service only when the pool reports that it needs
            /// them. A pool that already has seeds keeps them, and Assign then reproduces the same
            /// draw sequence.
            /// </summary>
            private void GetRandomSeedsIfNeeded(Pool pool)
            {
                if (!pool.NeedsSeeds) return;

                Seeds seeds = _randomService.GetSeeds();
                pool.Seeds = seeds.SeedList;
            }

            /// <summary>
            /// Attaches Juror objects to a pool's entries. They come from one bulk query for the
            /// pool, with a single lookup by id for any juror the bulk result lacks. Pool dates and
            /// settings are copied onto each entry it fills.
            /// </summary>
            public Pool LoadJurors(Pool pool)
            {
                DateTime startTime = DateTime.Now;

                List<Juror> jurors = null;
                // The fast path loads simpler juror records unless the pool asks for full ones.
                // Each of those records gets PreventChildDeletes set.
                if (Settings.LoadPoolAndPanelScreensFaster && !pool.LoadFullJurors)
                {
                    jurors = _jurorManagementServiceRepository.GetSimpleJurorsForPool(pool.Id);

                    jurors.ForEach(t =>
                    {
                        t.PreventChildDeletes = true;
                    });
                }
                else
                {
                    // The full path returns complete juror records for the pool's jurors.
                    jurors = _jurorManagementServiceRepository.GetJurorsForPool(pool.Id);
                }

                pool.OnlyPullQualifiedJurorsForServicePool = Settings.OnlyPullQualifiedJurorsForServicePool;
                pool.EnableMasterAndServicePools = Settings.EnableMasterAndServicePools;
                // Only entries with no Juror yet and a positive juror id are touched. Calling this
                // twice leaves already-filled entries, and their copied pool fields, as they were.
                foreach (PoolJuror poolJuror in pool.PoolJurors.Where(t => t.Juror == null && t.JurorId > 0))
                {
                    poolJuror.Juror = jurors.FirstOrDefault(t => t.Id == poolJuror.JurorId.GetValueOrDefault());
                    // A juror with Id 0 from the bulk list is treated as missing and fetched by
                    // id.
                    if (poolJuror.Juror == null || poolJuror.Juror.Id == 0)
                    {
                        poolJuror.Juror = _jurorRepository.ById(poolJuror.JurorId.GetValueOrDefault());
                    }
                    // History rows tied to this entry are stamped with the pool id, and the juror
                    // records which pool it was loaded for.
                    if (poolJuror.Juror != null && poolJuror.Juror.Histories != null)
                    {
                        poolJuror.Juror.LoadedPoolID = pool.Id;
                        foreach (History h in poolJuror.Juror.Histories.Where(t => t.PoolJurorId == poolJuror.Id))
                        {
                            h.PoolId = pool.Id;
                        }
                    }
                    // Entries carry their pool's dates and draw flags so entry-level logic can use
                    // them without the pool.
                    poolJuror.PoolStartDate = pool.StartDate;
                    poolJuror.PoolEndDate = pool.EndDate;
                    poolJuror.OnlyPullQualifiedJurorsForServicePool = pool.OnlyPullQualifiedJurorsForServicePool;
                    poolJuror.IsMasterPool = pool.IsMasterPool;
                    poolJuror.EnableMasterAndServicePools = Settings.EnableMasterAndServicePools;
                }

                var endTime = DateTime.Now;
                var timeComp = endTime.Subtract(startTime);
                // The format puts argument 1 first: a 1.5-second load logs "LoadJurors Time: 1500
                // Miliseconds  (1.5 Seconds)".
                TraceLogging.LogInfo(String.Format("LoadJurors Time: {1} Miliseconds  ({0} Seconds)", timeComp.TotalSeconds, timeComp.TotalMilliseconds));

                return pool;
            }


            public List<Pool> SearchPools(PoolSearchFilter filter)
            {
                return _venireServiceRepository.SearchPools(filter);
            }
            public long GetPoolTypeFromPoolJurorID(long poolJurorId)
            {
                return _venireServiceRepository.GetPoolTypeFromPoolJurorID(poolJurorId);
            }

            /// <summary>
            /// Cached status list. Loading it also publishes it to the static JurorStatus.Items,
            /// which IsResummoned and the service-pool Assign read. Those methods therefore depend
            /// on this property having been read at least once.
            /// </summary>
            private List<JurorStatus> _jurorStatuses = null;
            private List<JurorStatus> JurorStatuses
            {
                get
                {
                    if (_jurorStatuses == null)
                    {
                        _jurorStatuses = _jurorStatusRepository.GetAll();
                        JurorStatus.Items = _jurorStatuses;
                    }
                    return _jurorStatuses;
                }
            }

            private List<ZipCode> _zipCodes = null;
            /// <summary>
            /// All zip code rows, loaded once per instance and filtered by jurisdiction when the
            /// zip list is built.
            /// </summary>
            private List<ZipCode> ZipCodes
            {
                get
                {
                    if (_zipCodes == null)
                    {
                        _zipCodes = _zipCodeRepository.GetAll();
                    }
                    return _zipCodes;
                }
            }
            /// <summary>
            /// Shared with IsJurorQualified and IsPoolInJurorsJurisdictionAndDistrict, so it always
            /// reflects whichever pool was handled last.
            /// </summary>
            private string _zipCheck = "";
            /// <summary>
            /// Builds a list of the jurisdiction's zip codes wrapped in commas, each cut to 5
            /// digits. For example ",12345,12346,". A juror then matches by Contains("," + Zip5 +
            /// ","). The list is built only when _zipCheck is empty, so a caller clears it first to
            /// build it for a new pool. If the pool has no jurisdiction or no zip codes exist, the list
            /// stays empty.
            /// </summary>
            private void SetZipCheck(Pool pool)
            {
                if (_zipCheck.IsEmpty() && pool != null)
                {
                    if (pool.JurisdictionId > 0 && ZipCodes.Count > 0)
                    {
                        _zipCheck = ",";
                        foreach (ZipCode zipcode in ZipCodes.Where(t => t.JurisdictionId == pool.JurisdictionId))
                        {
                            _zipCheck += zipcode.ZipCode1.NullSafeTrim().Left(5) + ",";
                        }
                    }
                }
            }
            /// <summary>
            /// Rebuilds both filters for the given pool and applies only the zip and district tests
            /// from IsJurorQualified. The filters stay set for that pool afterwards.
            /// </summary>
            public bool IsPoolInJurorsJurisdictionAndDistrict(Pool pool, Juror juror)
            {
                _zipCheck = "";
                SetZipCheck(pool);

                // As in DrawJurors, the district list comes from the pool's type.
                PoolType type = _poolTypeRepository.ById(pool.PoolTypeId ?? 0);
                if (type != null)
                {
                    SetDistrict(type.District);
                }

                if (pool.JurisdictionId > 0)
                {
                    // A pool with no jurisdiction skips the zip test. With one, the juror's Zip5
                    // must appear whole, so "1234" does not match ",12345,".
                    if (!_zipCheck.Contains("," + juror.Zip5 + ","))
                    {
                        return false;
                    }
                }
                if (!_district.IsEmpty())
                {
                    // The juror's district is compared trimmed and lower-cased, so "North " passes
                    // against ",north,south,".
                    if (!_district.Contains("," + juror.District.NullSafeTrimToLower() + ","))
                    {
                        return false;
                    }
                }
                return true;
            }
            /// <summary>
            /// Checks a candidate against the pool. It relies on _zipCheck and _district already
            /// holding this pool's filters, which DrawJurors sets before calling Assign. The tests
            /// stop at the first failure.
            /// </summary>
            public bool IsJurorQualified(Pool pool, Juror juror)
            {
                // A null Active flag counts as inactive.
                if (!(juror.Active ?? false))
                {
                    return false;
                }

                // A permanent excuse rejects the juror whatever the status or dates.
                if (juror.ExcusePermanently ?? false)
                {
                    return false;
                }

                if (pool.JurisdictionId > 0)
                {
                    if (!_zipCheck.Contains("," + juror.Zip5 + ","))
                    {
                        return false;
                    }
                }

                if (!_district.IsEmpty())
                {
                    if (!_district.Contains("," + juror.District.NullSafeTrimToLower() + ","))
                    {
                        return false;
                    }
                }

                // A juror with no status, or with one not in the cached list, qualifies once the
                // earlier tests pass.
                JurorStatus status = JurorStatuses.FirstOrDefault(t => t.Id == (juror.JurorStatusId ?? 0));
                if (status == null || status.Id == 0) return true;

                // A status marked available for service qualifies regardless of dates. Any other
                // status leaves the decision to juror.IsInDateRange for this pool.
                if (status.AvailableForService ?? false)
                {
                    return true;
                }

                return juror.IsInDateRange(pool);
            }
            /// <summary>
            /// Draws jurorsToAdd new entries by sampling juror ids from 1 to the maximum id, or
            /// sequence positions when ids have large gaps. Postponed jurors, when the pool asks
            /// for them, are drawn first until that list runs out. Each candidate must pass
            /// qualification, reschedule, existing-pool, attendance, call-off, household and
            /// duplicate checks. It is then appended to pool.PoolJurors with the next juror number.
            /// The loop ends only when enough jurors have been added.
            /// </summary>
            public List<PoolJuror> Assign(Pool pool, long jurorsToAdd)
            {
                TraceLogging.LogInfo("VenireService.Assign: Start - JurorsToAdd: " + jurorsToAdd);
                DateTime timerStart = DateTime.Now;

                List<PoolJuror> newPoolJurors = new List<PoolJuror>();

                // The maximum is fetched with the large-gaps flag, so it bounds either juror ids
                // or sequence positions, matching how the drawn number is resolved below.
                long maxJurorId = _venireServiceRepository.GetMaxJurorId(Settings.JurorIDsContainLargeGaps);
                // Seeded from the pool, so a redraw with the same seeds visits candidates in the
                // same order.
                RandomOps.RanUInt32 random = new RandomOps.MersenneTwister(pool.SeedList);
                Juror sourceJuror = null;
                PoolJuror jurorResult = null;
                long randomnumber = 0;
                List<long> postpondedJurors = null;
                if (pool.PullFromReScheduledJurors ?? false)
                {
                    // The postponed list holds juror ids, which is why postponed picks are always
                    // fetched with ById below.
                    postpondedJurors = _venireServiceRepository.GetPostPonedJurors(pool.StartDate.GetValueOrDefault(), Settings.MaxPostPonedToSelect, Settings.RescheduleSelectedOnlyDayPriorToPool);
                }

                bool available = false;
                bool fromPostponmentList = false;
                while (jurorsToAdd > 0)
                {
                    fromPostponmentList = false;
                    if (postpondedJurors != null && postpondedJurors.Count > 0)
                    {
                        // Each pick is removed from the list, so a postponed juror is tried at
                        // most once. One that fails the pool type check is skipped without using
                        // up a slot.
                        int index = random.Index(postpondedJurors.Count);
                        randomnumber = postpondedJurors[index];
                        postpondedJurors.RemoveAt(index);
                        fromPostponmentList = true;

                        if (!PassPoolTypeIDCheck(pool, randomnumber))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Index(n) yields 0 to n-1, so adding 1 gives 1 to maxJurorId; with a
                        // maximum of 1000 the candidates are 1 through 1000. A number can come up
                        // again; the duplicate check then rejects it.
                        randomnumber = random.Index((int)maxJurorId) + 1;
                    }

                    // A number of 0 or less is ignored and the loop draws again.
                    if (randomnumber > 0)
                    {
                        // In gap mode a random number is a position in the juror sequence, but
                        // postponed picks are real juror ids.
                        if (Settings.JurorIDsContainLargeGaps && !fromPostponmentList)
                        {
                            sourceJuror = _venireServiceRepository.GetJurorBySequencePosition(randomnumber);
                        }
                        else
                        {
                            sourceJuror = _jurorRepository.ById(randomnumber);
                        }

                        if (sourceJuror != null)
                        {
                            // The juror is used only if it matches the drawn number exactly: by
                            // sequence position in gap mode, by id otherwise. A lookup that
                            // returns another juror is ignored.
                            if (Settings.JurorIDsContainLargeGaps && !fromPostponmentList

                                ? sourceJuror.SequencePosition == randomnumber
                                : sourceJuror.Id == randomnumber)
                            {
                                if (IsJurorQualified(pool, sourceJuror))
                                {
                                    // With day-prior rescheduling, a randomly drawn juror is
                                    // passed over when its status is marked for rescheduling and
                                    // its excuse ends in the future.
                                    if (Settings.RescheduleSelectedOnlyDayPriorToPool)
                                    {
                                        if (!fromPostponmentList)
                                        {
                                            JurorStatus status = JurorStatuses.FirstOrDefault(t => t.Id == (sourceJuror.JurorStatusId ?? 0));
                                            if (status != null && status.Id > 0)
                                            {
                                                if (status.Reschedule ?? false)
                                                {
                                                    if (sourceJuror.ExcuseEndDate > DateTime.Now)
                                                    {
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The existing-pool check is skipped when the setting is off,
                                    // and for postponed picks under day-prior rescheduling.
                                    // Otherwise the repository check, given
                                    // PoolSummonedMonthsCheck, must come back false.
                                    if (!Settings.JurorExistsOnPoolCheck
                                        || ((fromPostponmentList && Settings.RescheduleSelectedOnlyDayPriorToPool) || !_venireServiceRepository.JurorExistsOnPool(sourceJuror.Id, DateTime.Now, false, Settings.PoolSummonedMonthsCheck)))
                                    {
                                        // Each check below that finds prior attendance, seating or
                                        // a called-off pool rejects the candidate with continue.
                                        // jurorsToAdd is left unchanged, so another draw is made.
                                        if (Settings.UseJurorSelectionDate)
                                        {
                                            // With the selection-date setting, the date Settings
                                            // derives from the pool start is passed with a window
                                            // of 0 to both the pool and the panel attendance
                                            // checks.
                                            if (_venireServiceRepository.JurorAttendedPool(sourceJuror.Id, Settings.JurorSelectionDateValueForPool(pool.StartDate.GetValueOrDefault()), 0)) continue;
                                            if (_venireServiceRepository.JurorAttendedPanel(sourceJuror.Id, Settings.JurorSelectionDateValueForPool(pool.StartDate.GetValueOrDefault()), 0, false)) continue;
                                        }

                                        // Each month-window check runs only when its setting is
                                        // positive. The panel checks differ only in the last
                                        // argument, which is false for any panel attendance and
                                        // true for the seated check.
                                        if (Settings.PoolAttendanceMonthsCheck > 0)
                                        {
                                            if (_venireServiceRepository.JurorAttendedPool(sourceJuror.Id, pool.StartDate.GetValueOrDefault(), Settings.PoolAttendanceMonthsCheck)) continue;
                                        }
                                        if (Settings.PanelAttendanceMonthsCheck > 0)
                                        {
                                            if (_venireServiceRepository.JurorAttendedPanel(sourceJuror.Id, pool.StartDate.GetValueOrDefault(), Settings.PanelAttendanceMonthsCheck, false)) continue;
                                        }
                                        if (Settings.PanelSeatedAttendanceMonthsCheck > 0)
                                        {
                                            if (_venireServiceRepository.JurorAttendedPanel(sourceJuror.Id, pool.StartDate.GetValueOrDefault(), Settings.PanelSeatedAttendanceMonthsCheck, true)) continue;
                                        }
                                        // The called-off check is skipped for postponed picks
                                        // under day-prior rescheduling, the same exemption the
                                        // existing-pool check gives.
                                        if (Settings.PoolCalledOffMonthsCheck > 0)
                                        {
                                            if (!fromPostponmentList || !Settings.RescheduleSelectedOnlyDayPriorToPool)
                                            {
                                                if (_venireServiceRepository.JurorCalledOffPoolGroup(sourceJuror.Id, pool.StartDate.GetValueOrDefault(), Settings.PoolCalledOffMonthsCheck)) continue;
                                            }
                                        }
                                        if (Settings.JurorsFromSameHouseholdCheck)
                                        {
                                            // Compares full line addresses case-insensitively
                                            // against every juror already on the pool, including
                                            // those drawn earlier in this call.
                                            if (pool.PoolJurors.Any(t => t.Juror.LineAddress.ToUpper() == sourceJuror.LineAddress.ToUpper())) continue;
                                        }
                                        available = true;
                                        // A juror already on the pool, matched by juror id, is not
                                        // added again.
                                        foreach (PoolJuror j in pool.PoolJurors)
                                        {
                                            if (sourceJuror.Id == j.JurorId)
                                            {
                                                available = false;
                                                break;
                                            }
                                        }

                                        if (available)

                                        {
                                            // The new entry takes the pool dates and the default
                                            // employer paid days. Only postponed picks get the
                                            // resummoned flag worked out.
                                            jurorResult = PoolJuror.CreateNew(sourceJuror);
                                            jurorResult.Juror = sourceJuror;
                                            jurorResult.PoolStartDate = pool.StartDate;
                                            jurorResult.PoolEndDate = pool.EndDate;
                                            jurorResult.JurorId = sourceJuror.Id;
                                            jurorResult.EmployeerPaidDays = Settings.DefaultEmployerPaidDays;
                                            if (fromPostponmentList)
                                            {
                                                jurorResult.Resummoned = IsResummoned(sourceJuror);
                                            }
                                            pool.PoolJurors.Add(jurorResult);

                                            // Juror numbers continue from the highest in the pool:
                                            // with 1, 2 and 5 present the new entry gets 6, and
                                            // gaps are not reused. The scan runs again for each
                                            // added juror.
                                            int maxnumber = 0;
                                            foreach (PoolJuror t in pool.PoolJurors)
                                            {
                                                if (t.JurorNumber.GetValueOrDefault() > maxnumber)
                                                {
                                                    maxnumber = t.JurorNumber.GetValueOrDefault();
                                                }
                                            }
                                            maxnumber++;
                                            jurorResult.JurorNumber = maxnumber;

                                            // Progress fires when the pool's total entry count,
                                            // not the number added in this call, reaches a
                                            // multiple of 50.
                                            if (pool.PoolJurors.Count % 50 == 0)
                                            {
                                                pool.RaiseMessage(pool.PoolJurors.Count + " Jurors Selected");
                                            }
                                            newPoolJurors.Add(jurorResult);

                                            jurorsToAdd--;
                                        }
                                    }
                                }

                            }
                        }
                    }
                }

                TraceLogging.LogInfo("VenireService.Assign: End");

                DateTime timerEnd = DateTime.Now;
                var timeComp = timerEnd.Subtract(timerStart);

                // Logs the elapsed time in milliseconds, seconds and minutes, then an empty line
                // as a separator.
                TraceLogging.LogInfo(String.Format("VenireService.Assign Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", timeComp.TotalSeconds, timeComp.TotalMilliseconds, timeComp.TotalMinutes));
                TraceLogging.LogInfo("");

                return newPoolJurors;
            }

            /// <summary>
            /// Decides whether a postponed juror may be drawn into this pool's type. It passes when
            /// the setting is off, when the juror has no current pool entry, or when that entry's
            /// pool type cannot be found. Otherwise the pool type ids must be equal.
            /// </summary>
            private bool PassPoolTypeIDCheck(Pool pool, long jurorId)
            {
                if (!Settings.KeepPostponementsInSamePoolType)
                {
                    return true;
                }

                long latestPoolJurorId = GetLatestPoolJurorIDForJurorId(jurorId);
                if (latestPoolJurorId == 0)
                {
                    return true;
                }
                long latestPoolJurorPoolTypeId = GetPoolTypeFromPoolJurorID(latestPoolJurorId);
                if (latestPoolJurorPoolTypeId == 0)
                {
                    return true;
                }

                return pool.PoolTypeId.GetValueOrDefault() == latestPoolJurorPoolTypeId;
            }
            /// <summary>
            /// Finds the juror's current pool entry id, or 0 when the juror has none or every entry
            /// has been moved to another pool. By default this is the highest id among unmoved
            /// entries: entries 10 (moved), 12 and 14 give 14. With
            /// FindCurrentPoolJurorUsingPoolStartDate set, the repository picks the entry instead.
            /// </summary>
            private long GetLatestPoolJurorIDForJurorId(long jurorId)
            {
                List<PoolJuror> pjs = _jurorManagementServiceRepository.GetPoolJurorsForJuror(jurorId);


                if (pjs != null && pjs.Count > 0)
                {
                    if (pjs.Any(t => t.MovedToPoolId.GetValueOrDefault() == 0))
                    {
                        if (Settings.FindCurrentPoolJurorUsingPoolStartDate)
                        {
                            long Id = _jurorManagementServiceRepository.GetCurrentPoolJuror(pjs);

                            return pjs.FirstOrDefault(t => t.Id == Id).Id;
                        }

                        return pjs.FirstOrDefault(t => t.Id == pjs.Where(r => r.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id))
                        .Id;
                    }
                }
                return 0;
            }

            /// <summary>
            /// True only when the juror's status has the program control "failedtoappear". It reads
            /// the static JurorStatus.Items list; a null juror or an unknown status gives false.
            /// </summary>
            public bool IsResummoned(Juror juror)
            {
                if (juror == null) return false;

                JurorStatus status = JurorStatus.Items.FirstOrDefault(t => t.Id == juror.JurorStatusId.GetValueOrDefault());

                if (status == null) return false;

                return status.ProgramControl.NullSafeTrimToLower() == "failedtoappear";
            }
            /// <summary>
            /// Fills a service pool by drawing entries of the master pool source, and throws at
            /// once if the source holds fewer entries than requested. Each picked master entry is
            /// set inactive and returned. A new entry for the same juror is appended to the service
            /// pool with the next juror number.
            /// </summary>
            public List<PoolJuror> Assign(Pool source, Pool pool, long jurorsToAdd)
            {
                List<PoolJuror> selectedJurors = new List<PoolJuror>();

                int maxPoolJurors = source.PoolJurors.Count;

                if (maxPoolJurors < jurorsToAdd)
                {
                    throw new Exception("Size is larger than items in source");
                }
                // Seeded from the service pool, so the same seeds repeat the same index sequence
                // over the master's entries.
                RandomOps.RanUInt32 random = new RandomOps.MersenneTwister(pool.SeedList);

                PoolJuror sourcedPoolJuror = null;
                PoolJuror jurorResult = null;
                long randomNumber = 0;
                // Distinct random indexes drawn so far, used to stop the loop once every source
                // index has come up at least once.
                HashSet<int> triedIndexes = new HashSet<int>();

                List<PoolJuror> postpondedJurors = null;
                JurorStatus status = null;
                // Postponed candidates are master entries whose status is marked for rescheduling
                // and that qualify for this pool. The scan stops once MaxPostPonedToSelect have
                // been gathered; a cap of 0 means no cap.
                if (pool.PullFromReScheduledJurors ?? false)
                {
                    postpondedJurors = new List<PoolJuror>();
                    foreach (PoolJuror juror in source.PoolJurors)
                    {
                        status = null;
                        if ((juror.Juror.JurorStatusId ?? 0) > 0)
                        {
                            status = JurorStatus.Items.FirstOrDefault(t => t.Id == juror.Juror.JurorStatusId.GetValueOrDefault());
                        }

                        if (status != null)
                        {
                            if (status.Reschedule ?? false)
                            {
                                if (IsJurorQualified(pool, juror.Juror))
                                {
                                    postpondedJurors.Add(juror);
                                }
                                // The cap is checked after each rescheduling-status entry,
                                // qualified or not. With a cap of 2 the scan stops as soon as the
                                // second qualifying entry is added.
                                if (Settings.MaxPostPonedToSelect > 0 && postpondedJurors.Count >= Settings.MaxPostPonedToSelect)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                bool available = false;
                bool fromPostponmentList = false;
                while (jurorsToAdd > 0)
                {
                    fromPostponmentList = false;
                    if (postpondedJurors != null && postpondedJurors.Count > 0)
                    {
                        int index = random.Index(postpondedJurors.Count);
                        sourcedPoolJuror = postpondedJurors[index];
                        postpondedJurors.RemoveAt(index);
                        fromPostponmentList = true;
                    }
                    else
                    {
                        // Throws once every index has been drawn at least once, even if fewer
                        // jurors were added. With 3 source entries and draws 0, 0, 2, 1, the next
                        // non-postponed draw throws if jurors are still needed.
                        if (triedIndexes.Count >= maxPoolJurors)
                        {
                            throw new Exception("Size is larger than available items in source");
                        }
                        randomNumber = random.Index(maxPoolJurors);
                        triedIndexes.Add((int)randomNumber);

                        sourcedPoolJuror = source.PoolJurors.ElementAt((int)randomNumber);
                    }

                    // A juror already in the service pool, matched by juror id, is skipped.
                    available = true;
                    foreach (PoolJuror j in pool.PoolJurors)
                    {
                        if (sourcedPoolJuror.JurorId == j.JurorId)
                        {
                            available = false;
                            break;
                        }
                    }

                    if (available)
                    {
                        // With this setting on, a service pool accepts only master entries marked
                        // as returned and qualified.
                        if (pool.IsServicePool && Settings.OnlyPullQualifiedJurorsForServicePool)
                        {
                            if (!(sourcedPoolJuror.ReturnedAndQualified ?? false))
                            {
                                continue;
                            }
                        }


                        // Inactive master entries are skipped. Selection sets Active to false
                        // below, so the same entry cannot be taken twice.
                        if (sourcedPoolJuror.Active ?? false)
                        {
                            if (IsJurorQualified(pool, sourcedPoolJuror.Juror))
                            {
                                // Same existing-pool test as the other Assign overload, except
                                // that the repository is called with true as its third argument.
                                if (!Settings.JurorExistsOnPoolCheck || ((fromPostponmentList && Settings.RescheduleSelectedOnlyDayPriorToPool) || !_venireServiceRepository.JurorExistsOnPool(sourcedPoolJuror.JurorId.GetValueOrDefault(), DateTime.Now, true, Settings.PoolSummonedMonthsCheck)))
                                {
                                    if (Settings.UseJurorSelectionDate)
                                    {
                                        if (_venireServiceRepository.JurorAttendedPool(sourcedPoolJuror.Juror.Id, Settings.JurorSelectionDateValueForPool(pool.StartDate.GetValueOrDefault()), 0)) continue;
                                        if (_venireServiceRepository.JurorAttendedPanel(sourcedPoolJuror.Juror.Id, Settings.JurorSelectionDateValueForPool(pool.StartDate.GetValueOrDefault()), 0, false)) continue;
                                    }
                                    if (Settings.PoolAttendanceMonthsCheck > 0)
                                    {
                                        if (_venireServiceRepository.JurorAttendedPool(sourcedPoolJuror.Juror.Id, pool.StartDate.GetValueOrDefault(), Settings.PoolAttendanceMonthsCheck)) continue;
                                    }
                                    if (Settings.PanelAttendanceMonthsCheck > 0)
                                    {
                                        if (_venireServiceRepository.JurorAttendedPanel(sourcedPoolJuror.Juror.Id, pool.StartDate.GetValueOrDefault(), Settings.PanelAttendanceMonthsCheck, false)) continue;
                                    }
                                    if (Settings.PanelSeatedAttendanceMonthsCheck > 0)
                                    {
                                        if (_venireServiceRepository.JurorAttendedPanel(sourcedPoolJuror.Juror.Id, pool.StartDate.GetValueOrDefault(), Settings.PanelSeatedAttendanceMonthsCheck, true)) continue;
                                    }
                                    if (Settings.PoolCalledOffMonthsCheck > 0)
                                    {
                                        if (!fromPostponmentList || !Settings.RescheduleSelectedOnlyDayPriorToPool)
                                        {
                                            if (_venireServiceRepository.JurorCalledOffPoolGroup(sourcedPoolJuror.Juror.Id, pool.StartDate.GetValueOrDefault(), Settings.PoolCalledOffMonthsCheck)) continue;
                                        }
                                    }

                                    // The new entry is built the same way as in the other
                                    // overload, from the master entry's juror.
                                    jurorResult = PoolJuror.CreateNew(sourcedPoolJuror.Juror);
                                    jurorResult.JurorId = sourcedPoolJuror.JurorId;
                                    jurorResult.Juror = sourcedPoolJuror.Juror;
                                    jurorResult.PoolStartDate = pool.StartDate;
                                    jurorResult.PoolEndDate = pool.EndDate;
                                    jurorResult.EmployeerPaidDays = Settings.DefaultEmployerPaidDays;
                                    if (fromPostponmentList)
                                    {
                                        jurorResult.Resummoned = IsResummoned(sourcedPoolJuror.Juror);
                                    }
                                    pool.PoolJurors.Add(jurorResult);

                                    int maxnumber = 0;
                                    foreach (PoolJuror t in pool.PoolJurors)
                                    {
                                        if (t.JurorNumber.GetValueOrDefault() > maxnumber)
                                        {
                                            maxnumber = t.JurorNumber.GetValueOrDefault();
                                        }
                                    }
                                    maxnumber++;
                                    jurorResult.JurorNumber = maxnumber;

                                    // The returned list holds the master entries, now inactive.
                                    // DrawJurors saves these and finds the new service-pool
                                    // entries by juror id.
                                    sourcedPoolJuror.Active = false;
                                    selectedJurors.Add(sourcedPoolJuror);
                                    jurorsToAdd--;
                                }
                            }
                        }

                    }
                }
                return selectedJurors;
            }

            /// <summary>
            /// Picks the reporting date from the clock: once the current hour reaches the web
            /// reporting hour, the groups are for tomorrow. Only the hour is compared, so with a
            /// 17:30 reporting time a call at 17:05 already switches to tomorrow.
            /// </summary>
            public List<ReportingGroup> GetReportingGroups()
            {
                System.DateTime reportingdate = System.DateTime.Now;
                if (reportingdate.Hour >= this.Settings.WebReportingTime.Hour)
                {
                    reportingdate = reportingdate.AddDays(1.0);
                }
                return this.GetReportingGroups(reportingdate);
            }
            /// <summary>
            /// Uses the same cut-over as GetReportingGroups, then moves a weekend date to Monday:
            /// Saturday plus two days, Sunday plus one. A Friday-evening call after the cut-over
            /// lands on Saturday and becomes Monday. No note text is added here.
            /// </summary>
            public List<ReportingGroup> GetReportingGroupsAll()
            {
                System.DateTime reportingdate = System.DateTime.Now;
                if (reportingdate.Hour >= this.Settings.WebReportingTime.Hour)
                {
                    reportingdate = reportingdate.AddDays(1.0);
                }
                if (reportingdate.DayOfWeek == System.DayOfWeek.Saturday)
                {
                    reportingdate = reportingdate.AddDays(2.0);
                }
                if (reportingdate.DayOfWeek == System.DayOfWeek.Sunday)
                {
                    reportingdate = reportingdate.AddDays(1.0);
                }
                return this.GetReportingGroupsAlll(reportingdate);
            }
            public List<ReportingGroup> GetReportingGroupsAlll(System.DateTime date)
            {
                return this._venireServiceRepository.GetReportingGroupsAlll(date);
            }
            public List<ReportingGroup> GetReportingGroups(DateTime date)
            {
                // Groups from the repository get their note text filled in before being returned.
                var result = _venireServiceRepository.GetReportingGroups(date);
                AssignRequiredTextToGroups(result);
                return result;
            }
            /// <summary>
            /// Sets each group's note from the setting that matches its required type. Groups of
            /// any other type keep the note they had, and a null or empty list does nothing.
            /// </summary>
            private void AssignRequiredTextToGroups(List<ReportingGroup> groups)
            {
                if(groups != null && groups.Count > 0)
                {
                    foreach(ReportingGroup group in groups)
                    {
                        switch (group.RequiredType)
                        {
                            case ReportingRequiredType.None:
                                group.RequiredNote = Settings.ReportingRequiredMessage;
                                break;
                            case ReportingRequiredType.CheckBack:
                                group.RequiredNote = Settings.ReportingCheckBackMessage;
                                break;
                            case ReportingRequiredType.Cancelled:
                                group.RequiredNote = Settings.ReportingCancelledMessage;
                                break;
                        }
                    }
                }
            }
            /// <summary>
            /// Looks up the entry id first. An id of 0 means none and gives null; otherwise the
            /// full entry is loaded through the pool juror repository. The two methods below follow
            /// the same rule.
            /// </summary>
            public PoolJuror GetPoolJurorByJurorId(long jurorId)
            {
                long poolJurorId = _venireServiceRepository.GetPoolJurorIdByJurorId(jurorId);
                if (poolJurorId == 0) return null;

                return _poolJurorRepository.ById(poolJurorId);
            }
            public PoolJuror GetPoolJurorByPoolAndJurorNumber(long poolId, int jurorNumber)
            {
                long poolJurorId = _venireServiceRepository.GetPoolJurorIdByPoolAndJurorNumber(poolId, jurorNumber);
                if (poolJurorId == 0) return null;

                return _poolJurorRepository.ById(poolJurorId);
            }
            public PoolJuror GetPoolJurorByDLNumber(string dlNumber)
            {
                long poolJurorId = _venireServiceRepository.GetPoolJurorIdByDlNumber(dlNumber);
                if (poolJurorId == 0) return null;

                return _poolJurorRepository.ById(poolJurorId);
            }

            public List<PoolAttendance> GetBasicAttendancesForPool(long poolId)
            {
                return _venireServiceRepository.GetBasicAttendancesForPool(poolId);
            }
            public List<PoolAttendanceJuror> GetJurorAttendancesForPool(long poolId, long poolJurorId)
            {
                return _venireServiceRepository.GetJurorAttendancesForPool(poolId, poolJurorId);
            }

            public List<CaseEvent> SearchCaseEvents(CaseEventFilter filter)
            {
                return _venireServiceRepository.SearchCaseEvents(filter);
            }
            /// <summary>
            /// Validates one address with the DPV lookup, after copying the status-code settings
            /// into the shared address-result classification.
            /// </summary>
            public DPVLookupResult ValidateDPVAddress(DPVLookupResult result)
            {
                InitNCOASettings();

                result = CallDPVService(result);

                return result;


            }
            /// <summary>
            /// Runs the address lookup for a prepared result. Only when the result has no batch
            /// error and its test-mode flag is set are the answers applied to jurors straight away.
            /// </summary>
            public AddressLookupResult ValidateAddresses(AddressLookupResult result)
            {
                InitNCOASettings();

                result = CallNCOAService(result);
                if (!result.HasError && result.TestModeUpdateJurorAddresses)
                {
                    result = UpdateJurorAddresses(result);
                }

                return result;
            }
            /// <summary>
            /// Builds one address entry per juror, in the list's order, and attaches each juror's
            /// highest-id pool entry so that entry can be updated too. Returns the list it was
            /// given.
            /// </summary>
            public List<Juror> ValidateAddresses(List<Juror> jurors)
            {
                InitNCOASettings();

                AddressLookupResult result = new AddressLookupResult();
                jurors.ForEach(t => { result.Addresses.Add(new AddressLookupResult.AddressResult(t)); });
                // pos keeps the juror list and result.Addresses aligned, since both were filled in
                // the same order.
                int pos = 0;
                foreach (Juror juror in jurors)
                {
                    var pjs = _jurorManagementServiceRepository.GetPoolJurorsForJuror(juror.Id);

                    if (pjs != null && pjs.Count > 0)
                    {

                        // The pool entry with the highest id is taken as the juror's latest.
                        PoolJuror pj = pjs.FirstOrDefault(t => t.Id == pjs.Max(x => x.Id));

                        result.Addresses[pos].InputAddress.PoolJurorID = pj.Id;
                    }
                    pos++;
                }
                result = CallNCOAService(result);
                if (!result.HasError && result.TestModeUpdateJurorAddresses)
                {
                    result = UpdateJurorAddresses(result);
                }
                return jurors;
            }
            /// <summary>
            /// Runs the same lookup for every address the pool produces through GetAddressLookup,
            /// and returns the pool passed in.
            /// </summary>
            public Pool ValidateAddresses(Pool pool)
            {
                InitNCOASettings();

                AddressLookupResult result = pool.GetAddressLookup();
                result = CallNCOAService(result);
                if (!result.HasError && result.TestModeUpdateJurorAddresses)
                {
                    result = UpdateJurorAddresses(result);
                }
                return pool;
            }
            /// <summary>
            /// Writes every address of a result to the address-check table, one record each.
            /// </summary>
            private AddressLookupResult SaveToAddressCheckTable(AddressLookupResult result)
            {
                foreach (AddressLookupResult.AddressResult address in result.Addresses)
                {
                    SaveToAddressCheckTable(address, result);
                }
                return result;
            }
            /// <summary>
            /// Creates an address-check record from one result, filling DPV barcode data when it
            /// can be reused, and saves it.
            /// </summary>
            private void SaveToAddressCheckTable(AddressLookupResult.AddressResult address, AddressLookupResult result)
            {
                AddressCheck ac = AddressCheck.CreateNew(address);

                // A batch error on the whole result is copied onto each record.
                if (result.HasError)
                {
                    ac.ErrorDescription = result.ErrorDescription;
                }

                // For a moved address with no DPV barcode, the NCOA match barcode is copied across
                // and the record is marked as DPV returned.
                if (address.AddressResultType == AddressLookupResult.AddressResultEnumType.AddressMoved)
                {
                    if (!ac.NCOAMatchBarcodeDigits.IsEmpty() && ac.DPVBarcodeDigits.IsEmpty())
                    {
                        ac.DPVBarcodeDigits = ac.NCOAMatchBarcodeDigits;
                        ac.DPVStatus = (int)AddressLookupResult.DPVStatusEnmType.DPVReturned;
                        ac.DPVErrorDescription = "Used Barcode Digits from NCOA Call";
                    }
                }

                // An undeliverable address records its own error as the DPV error.
                if (address.AddressResultType == AddressLookupResult.AddressResultEnumType.BadAddress)
                {
                    ac.DPVStatus = (int)AddressLookupResult.DPVStatusEnmType.DPVReturnedWithError;
                    ac.DPVErrorDescription = address.ErrorDescription;
                }

                // For any other outcome, the juror's earlier checks are scanned for one with the
                // same input address, compared trimmed and case-insensitively, that has barcode
                // digits. The first such match supplies them. This runs after the bad-address
                // step, so a match replaces the DPV status set there.
                if (address.AddressResultType != AddressLookupResult.AddressResultEnumType.AddressMoved)
                {
                    List<AddressCheck> priorResults = GetAddressChecksForJuror(ac.JurorID.GetValueOrDefault());
                    if (priorResults != null && priorResults.Count > 0)
                    {
                        foreach (AddressCheck checkAC in priorResults)
                        {
                            if (checkAC.InputAddress1.NullSafeTrimToLower() == ac.InputAddress1.NullSafeTrimToLower()
                              && checkAC.InputAddress2.NullSafeTrimToLower() == ac.InputAddress2.NullSafeTrimToLower()
                              && checkAC.InputCity.NullSafeTrimToLower() == ac.InputCity.NullSafeTrimToLower()
                              && checkAC.InputState.NullSafeTrimToLower() == ac.InputState.NullSafeTrimToLower()
                              && checkAC.InputZip.NullSafeTrimToLower() == ac.InputZip.NullSafeTrimToLower()
                              && !checkAC.DPVBarcodeDigits.IsEmpty())
                            {
                                ac.DPVBarcodeDigits = checkAC.DPVBarcodeDigits;
                                ac.DPVStatus = (int)AddressLookupResult.DPVStatusEnmType.DPVReturned;
                                ac.DPVErrorDescription = "Used Barcode Digits from NCOA Call";
                                break;
                            }
                        }
                    }
                }

                // The record is saved through the address check service; its return value replaces
                // the local copy.
                ac = _addressCheckService.ModifyAndUpdateDBCopy(ac);

            }
            /// <summary>
            /// Calls CreateUniqueJobID afresh on every read. Callers that need one stable id within
            /// a batch copy it into a local first.
            /// </summary>
            private string CurrentNCOAJobID
            {
                get
                {
                    return AddressLookupResult.CreateUniqueJobID(Settings.NCOAJobKey);
                }
            }
            /// <summary>
            /// Queues address checks for pool entries, starting from the configured pool id. Each
            /// entry gets its juror loaded, an address-check record added, and is then flagged
            /// through the repository. A starting pool id of 0 or less returns after the start log,
            /// without an end log.
            /// </summary>
            public void CheckToCreateAddressCheckRecords()
            {
                InitNCOASettings();

                TraceLogging.LogInfo("CheckToCreateAddressCheckRecords: Start");
                WriteToLogTable("CheckToCreateAddressCheckRecords: Start", false);

                long poolID = Settings.NCOAStartingPoolID;

                if (poolID <= 0) return;

                List<PoolJuror> pjs = _venireServiceRepository.GetPoolJurorsForAddressCheck(poolID);
                foreach (PoolJuror pj in pjs)
                {
                    // The entry's juror is loaded by id before the record is built from the entry.
                    pj.Juror = _jurorRepository.ById(pj.JurorId.GetValueOrDefault());

                    AddressCheck ac = AddressCheck.CreateNew(pj);

                    _addressCheckService.Add(ac);
                    _venireServiceRepository.MarkPoolJurorSentToAddressCheck(pj.Id);
                }

                TraceLogging.LogInfo("CheckToCreateAddressCheckRecords: End ");
                WriteToLogTable("CheckToCreateAddressCheckRecords: End", false);
            }
            /// <summary>
            /// Sends queued address checks to the NCOA lookup in batches. It waits for at least 150
            /// pending records unless records for the current job id already exist, and applies the
            /// same test after each batch; 120 pending with none for the current job sends nothing.
            /// The end log is written on every exit, including the early returns.
            /// </summary>
            public void SubmitAddressCheckRecordsToNCOAService()
            {
                TraceLogging.LogInfo("SubmitAddressCheckRecordsToNCOAService: Start");
                WriteToLogTable("SubmitAddressCheckRecordsToNCOAService: Start", false);

                InitNCOASettings();

                int BatchSize = 150;

                try
                {
                    int UnsubmittedRecordsCount = _venireServiceRepository.GetNCOAPendingJobCount();
                    if (UnsubmittedRecordsCount == 0) return;
                    if (UnsubmittedRecordsCount < BatchSize && _venireServiceRepository.GetNCOAJobIDCount(CurrentNCOAJobID) <= 0) return;

                    AddressCheckFilter filter = new AddressCheckFilter();
                    while (UnsubmittedRecordsCount > 0)
                    {
                        // The default filter selects the next batch; its size is decided by the
                        // repository query.
                        List<AddressCheck> nextbatch = _venireServiceRepository.SearchAddressChecks(filter);

                        // The job id is read once, so every record in the batch and the result
                        // carry the same value.
                        string jobid = CurrentNCOAJobID;
                        AddressLookupResult nextresult = new AddressLookupResult(jobid);
                        nextbatch.ForEach(t => { nextresult.Addresses.Add(AddressLookupResult.AddressResult.GetAddressResult(t)); });

                        nextresult = CallNCOAService(nextresult);
                        nextresult.JobID = jobid;
                        // All records of a batch get one job status: returned with error when the
                        // whole call failed, returned otherwise.
                        if (nextresult.HasError)
                        {
                            nextresult.Addresses.ForEach(t => { t.JobStatus = (int)AddressLookupResult.JobStatusEnumType.NCOAReturnedWithError; });
                        }
                        else
                        {
                            nextresult.Addresses.ForEach(t => { t.JobStatus = (int)AddressLookupResult.JobStatusEnumType.NCOAReturned; });
                        }
                        nextresult.Addresses.ForEach(t => { t.AddressCheckJobKey = jobid; });
                        SaveToAddressCheckTable(nextresult);

                        // The count is re-read after each batch; the loop also ends once it
                        // reaches 0.
                        UnsubmittedRecordsCount = _venireServiceRepository.GetNCOAPendingJobCount();
                        if (UnsubmittedRecordsCount < BatchSize && _venireServiceRepository.GetNCOAJobIDCount(CurrentNCOAJobID) <= 0) return;
                    }

                }
                finally
                {
                    TraceLogging.LogInfo("SubmitAddressCheckRecordsToNCOAService: End");
                    WriteToLogTable("SubmitAddressCheckRecordsToNCOAService: End", false);
                }
            }
            /// <summary>
            /// Copies the three status-code settings into static fields of AddressResult, which
            /// classifies results. Being static, they are shared by every instance, so each entry
            /// point sets them again before any lookup.
            /// </summary>
            private void InitNCOASettings()
            {
                AddressLookupResult.AddressResult.NCOAAddressMovedStatusCodes = Settings.NCOAAddressMovedStatusCodes;
                AddressLookupResult.AddressResult.NCOANoAddressChangeStatusCodes = Settings.NCOANoAddressChangeStatusCodes;
                AddressLookupResult.AddressResult.NCOABadAddressErrorCodes = Settings.NCOABadAddressErrorCodes;
            }
            /// <summary>
            /// Calls the NCOA lookup with retries. An endpoint setting of "directconnect", in any
            /// case and spacing, calls the validator in-process; anything else goes through a proxy
            /// built from that setting. Only exceptions are retried, with a delay each time: with
            /// DefaultNumberofRetries of 3 there are four attempts before the last exception is
            /// logged and rethrown wrapped. A result carrying a batch error is logged and returned,
            /// not retried.
            /// </summary>
            private AddressLookupResult CallNCOAService(AddressLookupResult result)
            {
                InitNCOASettings();
                int trylimit = 0;
                while (true)
                {
                    try
                    {
                        TraceLogging.LogInfo("CallNCOAService: LookupEndpoint=" + Settings.NCOALookupEndpoint + "  Endpoint=" + Settings.NCOAEndpoint + " JobKey=" + Settings.NCOAJobKey);
                        WriteToLogTable("CallNCOAService: LookupEndpoint=" + Settings.NCOALookupEndpoint + "  Endpoint=" + Settings.NCOAEndpoint + " JobKey=" + Settings.NCOAJobKey, false);
                        if (Settings.NCOALookupEndpoint.NullSafeTrimToLower() == "directconnect")
                        {
                            result = AddressValidator.ValidateAddresses(result, Settings.NCOAEndpoint, Settings.NCOALicenseKey, Settings.NCOAJobKey);
                        }
                        else
                        {
                            // The proxy is built on first use and kept in _ncoaSvc, which
                            // CallDPVService also uses.
                            if (_ncoaSvc == null)
                            {
                                _ncoaSvc = NCOAProxyHelper.GetNCOAService(Settings.NCOALookupEndpoint);
                            }
                            result = _ncoaSvc.ValidateAddresses(result, Settings.NCOAEndpoint, Settings.NCOALicenseKey, Settings.NCOAJobKey);
                        }
                        if (result.HasError)
                        {
                            TraceLogging.LogInfo("CallNCOAService Batch Error = " + result.ErrorDescription);
                            WriteToLogTable("CallNCOAService Batch Error = " + result.ErrorDescription, true, true);
                        }
                        TraceLogging.LogInfo("CallNCOAService: End");
                        WriteToLogTable("CallNCOAService: End", false);
                        return result;
                    }
                    catch (Exception ex)
                    {
                        if (trylimit < TimeDelay.DefaultNumberofRetries)
                        {
                            trylimit++;
                            TimeDelay.ProcessTimeDelay(trylimit);
                        }
                        else
                        {
                            TraceLogging.LogInfo("CallNCOA - Exception=" + ex.ToString());
                            WriteToLogTable("CallNCOA - Exception=" + ex.ToString(), true, true);

                            throw new Exception("CallNCOA: " + ex.Message, ex);
                        }
                    }
                }
            }
            /// <summary>
            /// Follows the same retry and endpoint rules as CallNCOAService, using the DPV
            /// settings. It shares the cached proxy, so whichever lookup builds the proxy first
            /// decides its endpoint.
            /// </summary>
            private DPVLookupResult CallDPVService(DPVLookupResult result)
            {
                InitNCOASettings();

                int trylimit = 0;
                while (true)
                {
                    try
                    {
                        TraceLogging.LogInfo("CallDPVService: LookupEndpoint=" + Settings.DPVLookupEndpoint + "  Endpoint=" + Settings.DPVEndpoint + " JobKey=" + Settings.DPVJobKey);
                        WriteToLogTable("CallDPVService: LookupEndpoint=" + Settings.DPVLookupEndpoint + "  Endpoint=" + Settings.DPVEndpoint + " JobKey=" + Settings.DPVJobKey, false);
                        if (Settings.DPVLookupEndpoint.NullSafeTrimToLower() == "directconnect")
                        {
                            result = AddressValidator.ValidateDPVAddress(result, Settings.DPVEndpoint, Settings.DPVLicenseKey, Settings.DPVJobKey);
                        }
                        else
                        {
                            if (_ncoaSvc == null)
                            {
                                _ncoaSvc = NCOAProxyHelper.GetNCOAService(Settings.DPVLookupEndpoint);
                            }
                            result = _ncoaSvc.ValidateDPVAddress(result, Settings.DPVEndpoint, Settings.DPVLicenseKey, Settings.DPVJobKey);
                        }
                        if (result.HasError)
                        {
                            TraceLogging.LogInfo("CallDPVService Batch Error = " + result.ErrorDescription);
                            WriteToLogTable("CallDPVService Batch Error = " + result.ErrorDescription, true, true);
                        }
                        TraceLogging.LogInfo("CallDPVService: End");
                        WriteToLogTable("CallDPVService: End", false);

                        return result;
                    }
                    catch (Exception ex)
                    {
                        if (trylimit < TimeDelay.DefaultNumberofRetries)
                        {
                            trylimit++;
                            TimeDelay.ProcessTimeDelay(trylimit);
                        }
                        else
                        {
                            TraceLogging.LogInfo("CallDPVService - Exception=" + ex.ToString());
                            WriteToLogTable("CallDPVService - Exception=" + ex.ToString(), true, true);

                            throw new Exception("CallDPVService: " + ex.Message, ex);
                        }
                    }
                }
            }
            /// <summary>
            /// Applies stored lookup results that the repository selects with GetReturnedResults.
            /// Each record is turned back into an address result, and all of them go to
            /// UpdateJurorAddresses in one call. With no records it returns early, without the end
            /// log.
            /// </summary>
            public void ProcessAddressCheckResults()
            {
                TraceLogging.LogInfo("ProcessAddressCheckResults: Start");
                WriteToLogTable("ProcessAddressCheckResults: Start", false);
                InitNCOASettings();

                AddressCheckFilter filter = new AddressCheckFilter() { GetUnsubmitted = false, GetReturnedResults = true };
                List<AddressCheck> results = _venireServiceRepository.SearchAddressChecks(filter);
                TraceLogging.LogInfo("ProcessAddressCheckResults: Count = " + results.Count);
                WriteToLogTable("ProcessAddressCheckResults: Count = " + results.Count, false);

                if (results.Count == 0) return;

                AddressLookupResult result = new AddressLookupResult();
                results.ForEach(t => { result.Addresses.Add(AddressLookupResult.AddressResult.GetAddressResult(t)); });

                result = UpdateJurorAddresses(result);

                TraceLogging.LogInfo("ProcessAddressCheckResults: End");
                WriteToLogTable("ProcessAddressCheckResults: End", false);
            }
            /// <summary>
            /// Runs the DPV lookup one record at a time for records the repository selects for DPV,
            /// and saves each answer as it arrives. An exception that survives the retries stops
            /// the loop and leaves later records unprocessed.
            /// </summary>
            public void ProcesssDPVAddressCheckResults()
            {
                TraceLogging.LogInfo("ProcesssDPVAddressCheckResults: Start");
                WriteToLogTable("ProcesssDPVAddressCheckResults: Start", false);

                InitNCOASettings();
                AddressCheckFilter filter = new AddressCheckFilter() { GetUnsubmitted = false, GetReturnedResults = false, GetRecordsForDPV = true };
                List<AddressCheck> results = _venireServiceRepository.SearchAddressChecks(filter);
                TraceLogging.LogInfo("ProcesssDPVAddressCheckResults: Count = " + results.Count);
                WriteToLogTable("ProcesssDPVAddressCheckResults: Count = " + results.Count, false);

                if (results.Count == 0) return;
                foreach (AddressCheck ac in results)
                {
                    DPVLookupResult dpvlookupresult = DPVLookupResult.GetDPVResult(ac);
                    dpvlookupresult = CallDPVService(dpvlookupresult);
                    _venireServiceRepository.SaveDPVResult(dpvlookupresult);
                }

                TraceLogging.LogInfo("ProcesssDPVAddressCheckResults: End");
                WriteToLogTable("ProcesssDPVAddressCheckResults: End", false);
            }

            /// <summary>
            /// Applies a lookup result to jurors. A batch error is logged and returned with nothing
            /// changed. Otherwise each address with a juror id is handled by its result type, given
            /// job status UpdatedJurorAddresses and written to the address-check table. Addresses
            /// without a juror id are skipped.
            /// </summary>
            public AddressLookupResult UpdateJurorAddresses(AddressLookupResult result)
            {
                // Reloads the status cache when the static list is empty. Assigning to x only
                // forces the getter to run, which refills both the cache and JurorStatus.Items.
                if (JurorStatus.Items == null || JurorStatus.Items.Count == 0)
                {
                    _jurorStatuses = null;
                    var x = JurorStatuses;
                }
                if (result.HasError)
                {
                    TraceLogging.LogInfo("NCOA.UpdateJurorAddresses: Batch Error = " + result.ErrorDescription);
                    WriteToLogTable("NCOA.UpdateJurorAddresses: Batch Error = " + result.ErrorDescription, true, true);

                    return result;
                }

                // Counts for the progress log: with 10 addresses that have juror ids, entries read
                // "#1 of 10" to "#10 of 10".
                int MaxResultCount = result.Addresses.Where(t => t.InputAddress.JurorID > 0).Count();
                int CurrentResultCount = 1;

                foreach (AddressLookupResult.AddressResult r in result.Addresses.Where(t => t.InputAddress.JurorID > 0))
                {
                    Juror j = _jurorRepository.ById(r.InputAddress.JurorID);
                    PoolJuror pj = null;
                    // A pool entry is loaded only when the address names one. The handlers accept
                    // null and then update the juror alone.
                    if (r.InputAddress.PoolJurorID > 0)
                    {
                        pj = _poolJurorRepository.ById(r.InputAddress.PoolJurorID);
                    }

                    TraceLogging.LogInfo(String.Format("NCOA.UpdateJurorAddresses: #{0} of {1} - AddressResultType = {2} JurorID = {3} Name = {4} Address = {5}",
                        CurrentResultCount, MaxResultCount, r.AddressResultType.ToString(), j.Id, j.FullName, j.LineAddress));
                    WriteToLogTable(String.Format("NCOA.UpdateJurorAddresses: #{0} of {1} - AddressResultType = {2} JurorID = {3} Name = {4} Address = {5}",
                        CurrentResultCount, MaxResultCount, r.AddressResultType.ToString(), j.Id, j.FullName, j.LineAddress), false);

                    switch (r.AddressResultType)
                    {
                        case AddressLookupResult.AddressResultEnumType.NoAddressChange:
                            LogNoAddressChange(j, pj, r);
                            break;
                        case AddressLookupResult.AddressResultEnumType.AddressMoved:
                            AddressMoved(j, pj, r);
                            break;
                        case AddressLookupResult.AddressResultEnumType.BadAddress:
                            BadAddress(j, pj, r);
                            break;
                        case AddressLookupResult.AddressResultEnumType.AddressError:
                            AddressError(j, pj, r);
                            break;
                        // Result types not listed are not acted on, but they still get the job
                        // status and an address-check record below.
                        default:
                            break;
                    }
                    r.JobStatus = (int)AddressLookupResult.JobStatusEnumType.UpdatedJurorAddresses;
                    SaveToAddressCheckTable(r, result);
                    CurrentResultCount++;
                }

                return result;
            }
            /// <summary>
            /// Records a history row with the status code and description and stamps the juror's
            /// NCOA update date. The address is not changed.
            /// </summary>
            private void LogNoAddressChange(Juror juror, PoolJuror pj, AddressLookupResult.AddressResult result)
            {
                History newH = History.AddHistory(_loggedinUserId, "NCOA No Address Change", result.StatusCodeAndDescription, pj == null ? 0 : pj.Id, 0, juror.Id);
                _jurorManagementServiceRepository.AddHistory(newH);
                _jurorManagementServiceRepository.UpdateJurorNCOAUpdateDate(juror);

            }
            /// <summary>
            /// Copies the forwarding address onto both the juror and the pool juror and records the
            /// old and new addresses. Without a pool juror only the juror is updated.
            /// </summary>
            private void AddressMoved(Juror juror, PoolJuror pj, AddressLookupResult.AddressResult result)
            {
                History newH = History.AddHistory(_loggedinUserId, "NCOA Forwarding Address Found", result.StatusCodeAndDescription, pj == null ? 0 : pj.Id, 0, juror.Id);
                _jurorManagementServiceRepository.AddHistory(newH);

                string oldjurorAddress = juror.FullAddress;
                string oldpjAddress = pj == null ? "" : pj.FullAddress;
                juror.Address1 = result.MatchedAddress.Address1;
                juror.Address2 = result.MatchedAddress.Address2;
                juror.City = result.MatchedAddress.City;
                juror.State = result.MatchedAddress.State;
                juror.Zip = result.MatchedAddress.Zip;
                if (pj != null)
                {
                    pj.Address1 = result.MatchedAddress.Address1;
                    pj.Address2 = result.MatchedAddress.Address2;
                    pj.City = result.MatchedAddress.City;
                    pj.State = result.MatchedAddress.State;
                    pj.Zip = result.MatchedAddress.Zip;
                }
                _jurorManagementServiceRepository.UpdateJurorAndPoolJurorAddresses(juror, pj);
                // The address-changed row is written only when the juror's full address actually
                // differs after the update.
                if (oldjurorAddress != juror.FullAddress)
                {
                    newH = History.AddHistory(_loggedinUserId, "Address Changed", "OLD Address:\r\n" + oldjurorAddress + "\r\n\r\nNEW Address:\r\n" + juror.FullAddress, pj == null ? 0 : pj.Id, 0, juror.Id);
                    _jurorManagementServiceRepository.AddHistory(newH);
                }
                // A separate row covers the pool entry's check address when, before the update, it
                // differed from the juror's address, and it then changed.
                if (!oldpjAddress.IsEmpty() && oldpjAddress != oldjurorAddress && oldpjAddress != pj.FullAddress)
                {
                    newH = History.AddHistory(_loggedinUserId, "Check Address Changed", "OLD Address:\r\n" + oldpjAddress + "\r\n\r\nNEW Address:\r\n" + pj.FullAddress, pj == null ? 0 : pj.Id, 0, juror.Id);
                    _jurorManagementServiceRepository.AddHistory(newH);
                }
            }
            /// <summary>
            /// Excuses a juror whose address cannot be delivered, using the status whose program
            /// control is "undeliverable". The pool juror's dates are refreshed from its pool
            /// first. The excuse runs from the pool start to the pool end plus
            /// NCOABadAddressMonthsToExtendEndDate. For example, with a pool ending 03/10 and 6
            /// months, the excuse ends 09/10. Without a pool juror only the juror is excused, with no
            /// excuse dates.
            /// </summary>
            private void BadAddress(Juror juror, PoolJuror pj, AddressLookupResult.AddressResult result)
            {
                string historyStatus = "";
                // With no diagnostic status code, the error description is used for the history
                // text instead.
                if (result.DiagnosticsResult.StatusCode.IsEmpty())
                {
                    historyStatus = result.ErrorDescription;
                }
                else
                {
                    historyStatus = result.StatusCodeAndDescription;
                }
                History newH = History.AddHistory(_loggedinUserId, "NCOA Address Not Deliverable", historyStatus, pj == null ? 0 : pj.Id, 0, juror.Id);
                _jurorManagementServiceRepository.AddHistory(newH);
                // The first cached status whose program control compares as "undeliverable" is
                // used.
                JurorStatus status = JurorStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "undeliverable");

                Pool pool = pj == null ? null : _poolService.ById(pj.PoolId ?? 0);
                // Pool dates are copied onto the entry only when the pool is found and carries the
                // entry's own pool id.
                if (pool != null && pool.Id == (pj.PoolId ?? 0))
                {
                    pj.PoolStartDate = pool.StartDate;
                    pj.PoolEndDate = pool.EndDate;
                }

                juror.JurorStatusId = status.Id;
                juror.ExcuseStartDate = pj?.PoolStartDate;
                juror.ExcuseEndDate = pj == null ? (DateTime?)null : pj.PoolEndDate.GetValueOrDefault().AddMonths(Settings.NCOABadAddressMonthsToExtendEndDate);
                juror.ExcusePermanently = Settings.NCOABadAddressPermanent;
                string exceusedetails = "";
                // The history text falls back to the entry's pool dates and then to
                // DateTime.MinValue, so without a pool entry both dates print as the minimum date.
                exceusedetails = " - Start: " + (juror.ExcuseStartDate ?? pj?.PoolStartDate ?? DateTime.MinValue).ToString("MM/dd/yyyy") + " End: " + (juror.ExcuseEndDate ?? pj?.PoolEndDate ?? DateTime.MinValue).ToString("MM/dd/yyyy");
                juror.ApprovedExcuseQueue(pj == null ? 0 : pj.Id);
                juror.AddHistory(_loggedinUserId, "Juror Excused", status.Description + exceusedetails, pj == null ? 0 : pj.Id, 0, status.Id);


                // The entry is pointed at the updated juror before its excuse flags and
                // description are worked out again from it.
                if (pj != null)
                {
                    pj.Juror = juror;
                    pj.Excused = pj.IsExcused;
                    pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
                    pj.ExcuseDesc = pj.GetExcuseDesc();
                    pj.PoolJurorStatusId = status.Id;
                    pj.OnIsExcusedChanged();
                }

                // The juror is saved first, then the pool entry when there is one.
                _jurorService.ModifyAndUpdateDBCopy(juror);
                if (pj != null)
                    _poolJurorService.ModifyAndUpdateDBCopy(pj);
            }
            /// <summary>
            /// Records the lookup error in history and stamps the NCOA update date; nothing else
            /// about the juror changes.
            /// </summary>
            private void AddressError(Juror juror, PoolJuror pj, AddressLookupResult.AddressResult result)
            {
                History newH = History.AddHistory(_loggedinUserId, "NCOA Error", result.ErrorDescription, pj == null ? 0 : pj.Id, 0, juror.Id);
                _jurorManagementServiceRepository.AddHistory(newH);
                _jurorManagementServiceRepository.UpdateJurorNCOAUpdateDate(juror);
            }

            /// <summary>
            /// Writes a message to the log table, subject to two settings: NoLogging suppresses
            /// everything, and ImportantLogging keeps only messages flagged as important or as
            /// exceptions. Exception messages are stored under the category "ERROR".
            /// </summary>
            private void WriteToLogTable(string message, bool important, bool exception = false)
            {
                if (Settings.NoLogging) return;

                if (!exception && !important && Settings.ImportantLogging) return;


                LogInfo logInfo = LogInfo.CreateNew(message, "JuryService");
                if (exception)
                {
                    logInfo.LogCategory = "ERROR";
                }
                _logInfoService.Add(logInfo);
            }
            public void UpdatePanelIdOnCaseEvent(CaseEvent ce)
            {
                _venireServiceRepository.UpdatePanelIdOnCaseEvent(ce);
            }

            public int GetPostPoneCountForDay(DateTime date, string excludeJurorIDs)
            {
                return _venireServiceRepository.GetPostPoneCountForDay(date, excludeJurorIDs);
            }
            public List<AddressCheck> GetAddressChecksForJuror(long jurorId)
            {
                return _venireServiceRepository.GetAddressChecksForJuror(jurorId);
            }

            /// <summary>
            /// Moves one pool entry's attendance rows to another entry. Each attendance day of the
            /// source pool that lists the source entry is matched by calendar date to a
            /// destination-pool attendance, which is created if missing. The row is then re-pointed
            /// to that attendance and to the destination entry. Finally, checks are re-pointed from
            /// the source entry id to the destination id.
            /// </summary>
            public void MoveAttendanceDates(PoolJuror sourcePoolJuror, PoolJuror destinationPoolJuror)
            {
                Pool sourcePool = _poolService.ById(sourcePoolJuror.PoolId ?? 0);
                Pool destinationPool = _poolService.ById(destinationPoolJuror.PoolId ?? 0);

                List<PoolAttendance> destinationAttendances = new List<PoolAttendance>();
                foreach (PoolAttendance pa in sourcePool.PoolAttendances)
                {
                    if (pa.PoolAttendanceJurors.Any(t => t.PoolJurorId.GetValueOrDefault() == sourcePoolJuror.Id))
                    {
                        destinationAttendances.Add(pa);
                    }
                }

                foreach (PoolAttendance pa in destinationAttendances)
                {
                    bool exists = false;
                    PoolAttendance paDest = null;
                    foreach (PoolAttendance destpa in destinationPool.PoolAttendances)
                    {
                        // Dates are compared by day only, so attendances at 9:00 and at 13:00 on
                        // the same date match.
                        if (destpa.AttendanceDate.GetValueOrDefault().Date == pa.AttendanceDate.GetValueOrDefault().Date)
                        {
                            paDest = destpa;
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        paDest = PoolAttendance.CreateNew(destinationPool, pa.AttendanceDate.GetValueOrDefault(), pa.PartialDay.GetValueOrDefault());
                        paDest.PoolId = destinationPool.Id;
                        // A new attendance is added through the service, and the returned object
                        // is used from then on.
                        paDest = _poolAttendanceService.Add(paDest);

                    }

                    // Only the first row for the source entry on that day is moved.
                    PoolAttendanceJuror attendJuror = pa.PoolAttendanceJurors.FirstOrDefault(t => t.PoolJurorId.GetValueOrDefault() == sourcePoolJuror.Id);
                    attendJuror.PoolAttendanceId = paDest.Id;
                    attendJuror.PoolJurorId = destinationPoolJuror.Id;
                    _poolAttendanceJurorService.ModifyAndUpdateDBCopy(attendJuror);
                }
                _venireServiceRepository.UpdatePoolJurorIdsOnChecks(sourcePoolJuror.Id, destinationPoolJuror.Id);
            }

            /// <summary>
            /// Panel counterpart of MoveAttendanceDates. Each new attendance and each moved row is
            /// saved at once through its repository, and no checks are re-pointed.
            /// </summary>
            public void MovePanelAttendanceDates(PanelJuror sourcePanelJuror, PanelJuror destinationPanelJuror)
            {
                Panel sourcePanel = _panelRepository.ById(sourcePanelJuror.PanelId ?? 0);
                Panel destinationPanel = _panelRepository.ById(destinationPanelJuror.PanelId ?? 0);

                List<PanelAttendance> destinationAttendances = new List<PanelAttendance>();
                foreach (PanelAttendance pa in sourcePanel.PanelAttendances)
                {
                    if (pa.PanelAttendanceJurors.Any(t => t.PanelJurorId.GetValueOrDefault() == sourcePanelJuror.Id))
                    {
                        destinationAttendances.Add(pa);
                    }
                }

                foreach (PanelAttendance pa in destinationAttendances)
                {
                    bool exists = false;
                    PanelAttendance paDest = null;
                    foreach (PanelAttendance destpa in destinationPanel.PanelAttendances)
                    {
                        if (destpa.AttendanceDate.GetValueOrDefault().Date == pa.AttendanceDate.GetValueOrDefault().Date)
                        {
                            paDest = destpa;
                            exists = true;
                            break;
                        }
                    }

                    if (!exists)
                    {
                        paDest = PanelAttendance.CreateNew(destinationPanel, pa.AttendanceDate.GetValueOrDefault(), pa.PartialDay.GetValueOrDefault());
                        paDest.PanelId = destinationPanel.Id;
                        _panelAttendanceRepository.Add(paDest);
                        // Saved at once, before the new attendance's id is copied onto the moved
                        // row.
                        _panelAttendanceRepository.UnitofWork.Save();
                    }

                    PanelAttendanceJuror attendJuror = pa.PanelAttendanceJurors.FirstOrDefault(t => t.PanelJurorId.GetValueOrDefault() == sourcePanelJuror.Id);
                    attendJuror.PanelAttendanceId = paDest.Id;
                    attendJuror.PanelJurorId = destinationPanelJuror.Id;
                    _panelAttendanceJurorRepository.Modify(attendJuror);
                    _panelAttendanceJurorRepository.UnitofWork.Save();
                    // The stored copy is refreshed after the save, so later change tracking
                    // compares against the moved values.
                    attendJuror.UpdateDBCopy();
                }
            }


            public PJParm GetPJInfo(PJParm param)
            {
                return _venireServiceRepository.GetPJInfo(param);
            }

            public bool JurorIsPaidPoolAttendance(long jurorId, DateTime attendanceDate)
            {
                return _venireServiceRepository.JurorIsPaidPoolAttendance(jurorId, attendanceDate);
            }
            public bool JurorIsPaidPanelAttendance(long jurorId, DateTime attendanceDate)
            {
                return _venireServiceRepository.JurorIsPaidPanelAttendance(jurorId, attendanceDate);
            }
            /// <summary>
            /// Builds one payment row per juror from pool entries that each carry a
            /// CommonAttendances list and running totals. Stage 4 merges entries of the same juror
            /// into the one with the latest pool start date, and a panel filter drops jurors not on
            /// that panel. Attendances are then cut to paid days and, mostly, unpaid days inside
            /// the filter's date range. Stage 5 recounts days and expenses; stage 6 runs the fee
            /// calculation and drops paid attendances.
            /// </summary>
            public PaymentCalculationParams GetPoolJurorsForPayment(PaymentCalculationParams parms)
            {
                List<PoolJuror> results = new List<PoolJuror>();

                List<PoolJuror> mergedJurors = new List<PoolJuror>();
                int count = 0;
                int totalCount = parms.PoolJurors.Count;

                List<PoolJuror> foundjurors = new List<PoolJuror>();

                // Latest pool start date first, with ties ordered by id, so the first entry met
                // for a juror becomes the one the others merge into.
                foreach (PoolJuror poolJuror in parms.PoolJurors.OrderByDescending(t => t.PoolStartDate.GetValueOrDefault()).ThenBy(t => t.Id))
                {
                    count++;
                    if (count % 50 == 0)
                    {
                        parms.RaiseMessage(string.Format("Stage 4 - Get Item #: {0} of {1}", count, totalCount));
                    }
                    // Entries with no attendances are left out of the merge and never appear in
                    // the result.
                    if (poolJuror.CommonAttendances.Count == 0)
                    {
                        continue;
                    }

                    PoolJuror matchingpj = mergedJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == poolJuror.JurorId.GetValueOrDefault());
                    // The first entry for a juror is kept as is; later ones are folded into it.
                    if (matchingpj == null)
                    {
                        mergedJurors.Add(poolJuror);
                        continue;
                    }

                    // A panel hold on any entry marks the merged juror as on hold, which later
                    // empties its attendance list.
                    if (poolJuror.HasPanelOnHold)
                    {
                        matchingpj.HasPanelOnHold = true;
                    }

                    // Totals are summed into the kept entry. Stage 5 later zeroes and recounts
                    // them for every juror that still has attendances.
                    matchingpj.PoolOverridePayDays += poolJuror.PoolOverridePayDays;
                    matchingpj.PoolAdjustedOverridePayDays += poolJuror.PoolAdjustedOverridePayDays;
                    matchingpj.PanelOverridePayDays += poolJuror.PanelOverridePayDays;
                    matchingpj.PanelAdjustedOverridePayDays += poolJuror.PanelAdjustedOverridePayDays;
                    matchingpj.PoolFullDays += poolJuror.PoolFullDays;
                    matchingpj.PoolFullAdjustedDays += poolJuror.PoolFullAdjustedDays;
                    matchingpj.PoolPartialDays += poolJuror.PoolPartialDays;
                    matchingpj.PoolPartialAdjustedDays += poolJuror.PoolPartialAdjustedDays;
                    matchingpj.PanelFullDays += poolJuror.PanelFullDays;
                    matchingpj.PanelFullAdjustedDays += poolJuror.PanelFullAdjustedDays;
                    matchingpj.PanelPartialDays += poolJuror.PanelPartialDays;
                    matchingpj.PanelPartialAdjustedDays += poolJuror.PanelPartialAdjustedDays;
                    matchingpj.PanelFullDaysSeated += poolJuror.PanelFullDaysSeated;
                    matchingpj.PanelFullDaysNotSeated += poolJuror.PanelFullDaysNotSeated;
                    matchingpj.PanelFullAdjustedDaysSeated += poolJuror.PanelFullAdjustedDaysSeated;
                    matchingpj.PanelFullAdjustedDaysNotSeated += poolJuror.PanelFullAdjustedDaysNotSeated;
                    matchingpj.PanelPartialDaysSeated += poolJuror.PanelPartialDaysSeated;
                    matchingpj.PanelPartialDaysNotSeated += poolJuror.PanelPartialDaysNotSeated;
                    matchingpj.PanelPartialAdjustedDaysSeated += poolJuror.PanelPartialAdjustedDaysSeated;
                    matchingpj.PanelPartialAdjustedDaysNotSeated += poolJuror.PanelPartialAdjustedDaysNotSeated;

                    matchingpj.PoolFullDaysPaid += poolJuror.PoolFullDaysPaid;
                    matchingpj.PoolFullAdjustedDaysPaid += poolJuror.PoolFullAdjustedDaysPaid;
                    matchingpj.PoolPartialDaysPaid += poolJuror.PoolPartialDaysPaid;
                    matchingpj.PoolPartialAdjustedDaysPaid += poolJuror.PoolPartialAdjustedDaysPaid;
                    matchingpj.PanelFullDaysPaid += poolJuror.PanelFullDaysPaid;
                    matchingpj.PanelFullAdjustedDaysPaid += poolJuror.PanelFullAdjustedDaysPaid;
                    matchingpj.PanelPartialDaysPaid += poolJuror.PanelPartialDaysPaid;
                    matchingpj.PanelPartialAdjustedDaysPaid += poolJuror.PanelPartialAdjustedDaysPaid;
                    matchingpj.PanelFullDaysSeatedPaid += poolJuror.PanelFullDaysSeatedPaid;
                    matchingpj.PanelFullDaysNotSeatedPaid += poolJuror.PanelFullDaysNotSeatedPaid;
                    matchingpj.PanelFullAdjustedDaysSeatedPaid += poolJuror.PanelFullAdjustedDaysSeatedPaid;
                    matchingpj.PanelFullAdjustedDaysNotSeatedPaid += poolJuror.PanelFullAdjustedDaysNotSeatedPaid;
                    matchingpj.PanelPartialDaysSeatedPaid += poolJuror.PanelPartialDaysSeatedPaid;
                    matchingpj.PanelPartialDaysNotSeatedPaid += poolJuror.PanelPartialDaysNotSeatedPaid;
                    matchingpj.PanelPartialAdjustedDaysSeatedPaid += poolJuror.PanelPartialAdjustedDaysSeatedPaid;
                    matchingpj.PanelPartialAdjustedDaysNotSeatedPaid += poolJuror.PanelPartialAdjustedDaysNotSeatedPaid;

                    matchingpj.Miles += poolJuror.Miles;
                    matchingpj.MilesPaid += poolJuror.MilesPaid;
                    matchingpj.Parking += poolJuror.Parking;
                    matchingpj.ParkingPaid += poolJuror.ParkingPaid;
                    matchingpj.Meals += poolJuror.Meals;
                    matchingpj.MealsPaid += poolJuror.MealsPaid;
                    matchingpj.Lodging += poolJuror.Lodging;
                    matchingpj.LodgingPaid += poolJuror.LodgingPaid;
                    matchingpj.MiscFee += poolJuror.MiscFee;
                    matchingpj.MiscFeePaid += poolJuror.MiscFeePaid;

                    matchingpj.MilesAmount += poolJuror.MilesAmount;
                    matchingpj.MilesAmountPaid += poolJuror.MilesAmountPaid;

                    matchingpj.ServiceAmount += poolJuror.ServiceAmount;
                    matchingpj.ServiceAmountPaid += poolJuror.ServiceAmountPaid;

                    // Without a juror filter, every later entry's attendances are merged. With
                    // one, they are merged only if the entry connects through moved-to, moved-from
                    // or original pool links to an entry already kept. An unlinked entry's totals
                    // are still added above, but its attendances are dropped.
                    bool isLinked = true;
                    if (parms.Filter.JurorID > 0)
                    {
                        isLinked = false;

                        foundjurors.Clear();
                        GetLinkedPJs(poolJuror, parms.PoolJurors, foundjurors);

                        foreach (PoolJuror pj in foundjurors)
                        {
                            if (mergedJurors.Any(t => t.Id == pj.Id))
                            {
                                isLinked = true;
                                break;
                            }
                        }
                    }
                    if (isLinked)
                    {
                        foreach (CommonAttendance ca in poolJuror.CommonAttendances)
                        {
                            matchingpj.CommonAttendances.Add(ca);
                        }
                    }

                    // The folded entry is emptied, including its attendance list, so nothing from
                    // it is counted twice.
                    poolJuror.PoolOverridePayDays = 0;
                    poolJuror.PoolAdjustedOverridePayDays = 0;
                    poolJuror.PanelOverridePayDays = 0;
                    poolJuror.PanelAdjustedOverridePayDays = 0;
                    poolJuror.PoolFullDays = 0;
                    poolJuror.PoolFullAdjustedDays = 0;
                    poolJuror.PoolPartialDays = 0;
                    poolJuror.PoolPartialAdjustedDays = 0;
                    poolJuror.PanelFullDays = 0;
                    poolJuror.PanelFullAdjustedDays = 0;
                    poolJuror.PanelPartialDays = 0;
                    poolJuror.PanelPartialAdjustedDays = 0;
                    poolJuror.PanelFullDaysSeated = 0;
                    poolJuror.PanelFullDaysNotSeated = 0;
                    poolJuror.PanelFullAdjustedDaysSeated = 0;
                    poolJuror.PanelFullAdjustedDaysNotSeated = 0;
                    poolJuror.PanelPartialDaysSeated = 0;
                    poolJuror.PanelPartialDaysNotSeated = 0;
                    poolJuror.PanelPartialAdjustedDaysSeated = 0;
                    poolJuror.PanelPartialAdjustedDaysNotSeated = 0;

                    poolJuror.PoolFullDaysPaid = 0;
                    poolJuror.PoolFullAdjustedDaysPaid = 0;
                    poolJuror.PoolPartialDaysPaid = 0;
                    poolJuror.PoolPartialAdjustedDaysPaid = 0;
                    poolJuror.PanelFullDaysPaid = 0;
                    poolJuror.PanelFullAdjustedDaysPaid = 0;
                    poolJuror.PanelPartialDaysPaid = 0;
                    poolJuror.PanelPartialAdjustedDaysPaid = 0;
                    poolJuror.PanelFullDaysSeatedPaid = 0;
                    poolJuror.PanelFullDaysNotSeatedPaid = 0;
                    poolJuror.PanelFullAdjustedDaysSeatedPaid = 0;
                    poolJuror.PanelFullAdjustedDaysNotSeatedPaid = 0;
                    poolJuror.PanelPartialDaysSeatedPaid = 0;
                    poolJuror.PanelPartialDaysNotSeatedPaid = 0;
                    poolJuror.PanelPartialAdjustedDaysSeatedPaid = 0;
                    poolJuror.PanelPartialAdjustedDaysNotSeatedPaid = 0;

                    poolJuror.Miles = 0;
                    poolJuror.MilesPaid = 0;
                    poolJuror.Parking = 0;
                    poolJuror.ParkingPaid = 0;
                    poolJuror.Meals = 0;
                    poolJuror.MealsPaid = 0;
                    poolJuror.Lodging = 0;
                    poolJuror.LodgingPaid = 0;
                    poolJuror.MiscFee = 0;
                    poolJuror.MiscFeePaid = 0;

                    poolJuror.MilesAmount = 0;
                    poolJuror.MilesAmountPaid = 0;

                    poolJuror.ServiceAmount = 0;
                    poolJuror.ServiceAmountPaid = 0;
                    poolJuror.CommonAttendances.Clear();
                    poolJuror.NotWantedPaymentAmount = 0;
                    poolJuror.Amount = 0;
                }

                // Walks backwards so RemoveAt does not shift entries not yet visited. A juror
                // stays only if some loaded pool shows it on the filtered panel.
                if (parms.Filter.PanelID > 0)
                {
                    int i = mergedJurors.Count - 1;
                    while (i >= 0)
                    {
                        if (!parms.Pools.Any(t => t.IsJurorOnPanel(parms.Filter.PanelID, mergedJurors[i].JurorId.GetValueOrDefault())))
                        {
                            mergedJurors.RemoveAt(i);
                        }
                        i--;
                    }
                }

                foreach (PoolJuror pj in mergedJurors.Where(t => t.CommonAttendances != null && t.CommonAttendances.Count > 0))
                {
                    List<CommonAttendance> withinDateRange = new List<CommonAttendance>();
                    // Attendances are visited by date, then by type descending, and copied into a
                    // new list. Paid days always stay. An unpaid day is dropped when a paid one
                    // exists on the same date; otherwise it stays only inside the filter's date
                    // range, except under employer pay.
                    foreach (CommonAttendance ca in pj.CommonAttendances.OrderBy(t => t.AttendanceDate.GetValueOrDefault().Date).ThenByDescending(t => t.AttendanceType))
                    {
                        if (ca.IsPaid)
                        {
                            withinDateRange.Add(ca);
                            continue;
                        }
                        if (pj.CommonAttendances.Any(t => t.IsPaid && t.AttendanceDate.GetValueOrDefault().Date == ca.AttendanceDate.GetValueOrDefault().Date))
                        {
                            continue;
                        }
                        // For an employer-paid juror, while fewer attendances are kept than
                        // EmployeerPaidDays, an unpaid day is kept even outside the filter range,
                        // unless a day is already kept for that date and this one is outside the
                        // range. With 3 employer-paid days, the first three kept days may fall
                        // before the range but the fourth must lie inside it; paid days count
                        // toward the three.
                        if (pj.EmployeerPaid.GetValueOrDefault())
                        {
                            if (pj.EmployeerPaidDays.GetValueOrDefault() > 0)
                            {
                                if (pj.EmployeerPaidDays.GetValueOrDefault() > withinDateRange.Count())
                                {
                                    if (withinDateRange.Any(t => t.AttendanceDate.GetValueOrDefault().Date == ca.AttendanceDate.GetValueOrDefault().Date) && !ca.IsPaid && !parms.Filter.IsInDateRange(ca.AttendanceDate.GetValueOrDefault()))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        withinDateRange.Add(ca);
                                        continue;
                                    }
                                }
                            }
                        }

                        if (!ca.IsPaid)
                        {
                            if (!parms.Filter.IsInDateRange(ca.AttendanceDate.GetValueOrDefault()))
                            {
                                continue;
                            }
                        }
                        withinDateRange.Add(ca);
                    }
                    // If none of the kept days falls inside the filter range, the list is emptied,
                    // so a juror with only out-of-range paid or employer days gets no calculation
                    // in stage 6.
                    if (!withinDateRange.Any(t => parms.Filter.IsInDateRange(t.AttendanceDate.GetValueOrDefault())))
                    {
                        withinDateRange.Clear();
                    }
                    // The list is replaced with a new collection rather than edited in place.
                    pj.CommonAttendances = new ObservableCollection<CommonAttendance>(withinDateRange);
                }
                count = 0;

                // Recounts totals from zero for each juror with attendances left. The progress
                // message uses the input count as its total.
                foreach (PoolJuror pj in mergedJurors.Where(t => t.CommonAttendances != null && t.CommonAttendances.Count > 0))
                {
                    count++;
                    if (count % 50 == 0)
                    {
                        parms.RaiseMessage(string.Format("Stage 5 - Check Item #: {0} of {1}", count, totalCount));
                    }
                    pj.PoolOverridePayDays = 0;
                    pj.PoolAdjustedOverridePayDays = 0;
                    pj.PanelOverridePayDays = 0;
                    pj.PanelAdjustedOverridePayDays = 0;
                    pj.PoolFullDays = 0;
                    pj.PoolFullAdjustedDays = 0;
                    pj.PoolPartialDays = 0;
                    pj.PoolPartialAdjustedDays = 0;
                    pj.PanelFullDays = 0;
                    pj.PanelFullAdjustedDays = 0;
                    pj.PanelPartialDays = 0;
                    pj.PanelPartialAdjustedDays = 0;
                    pj.PanelFullDaysSeated = 0;
                    pj.PanelFullDaysNotSeated = 0;
                    pj.PanelFullAdjustedDaysSeated = 0;
                    pj.PanelFullAdjustedDaysNotSeated = 0;
                    pj.PanelPartialDaysSeated = 0;
                    pj.PanelPartialDaysNotSeated = 0;
                    pj.PanelPartialAdjustedDaysSeated = 0;
                    pj.PanelPartialAdjustedDaysNotSeated = 0;

                    pj.PoolFullDaysPaid = 0;
                    pj.PoolFullAdjustedDaysPaid = 0;
                    pj.PoolPartialDaysPaid = 0;
                    pj.PoolPartialAdjustedDaysPaid = 0;
                    pj.PanelFullDaysPaid = 0;
                    pj.PanelFullAdjustedDaysPaid = 0;
                    pj.PanelPartialDaysPaid = 0;
                    pj.PanelPartialAdjustedDaysPaid = 0;
                    pj.PanelFullDaysSeatedPaid = 0;
                    pj.PanelFullDaysNotSeatedPaid = 0;
                    pj.PanelFullAdjustedDaysSeatedPaid = 0;
                    pj.PanelFullAdjustedDaysNotSeatedPaid = 0;
                    pj.PanelPartialDaysSeatedPaid = 0;
                    pj.PanelPartialDaysNotSeatedPaid = 0;
                    pj.PanelPartialAdjustedDaysSeatedPaid = 0;
                    pj.PanelPartialAdjustedDaysNotSeatedPaid = 0;

                    pj.Miles = 0;
                    pj.MilesPaid = 0;
                    pj.Parking = 0;
                    pj.ParkingPaid = 0;
                    pj.Meals = 0;
                    pj.MealsPaid = 0;
                    pj.Lodging = 0;
                    pj.LodgingPaid = 0;
                    pj.MiscFee = 0;
                    pj.MiscFeePaid = 0;

                    pj.MilesAmount = 0;
                    pj.MilesAmountPaid = 0;

                    pj.ServiceAmount = 0;
                    pj.ServiceAmountPaid = 0;
                    pj.NotWantedPaymentAmount = 0;
                    pj.Amount = 0;
                    // A juror with a panel on hold has every attendance removed, so all its totals
                    // stay at zero and stage 6 skips it.
                    if (pj.HasPanelOnHold)
                    {
                        while (pj.CommonAttendances.Count > 0)
                        {
                            pj.CommonAttendances.Remove(pj.CommonAttendances[0]);
                        }
                    }
                    bool duplicate = false;
                    bool paneldup = false;
                    foreach (CommonAttendance ca in pj.CommonAttendances)
                    {
                        // For pool days, raw counts always go up. The adjusted count and the
                        // expense totals go up only when DoesCommonPanelAttendanceExist returns
                        // false for the day. Paid and unpaid days feed separate totals.
                        if (ca.IsPoolAttendance)
                        {
                            if (ca.IsPaid)
                            {
                                duplicate = pj.DoesCommonPanelAttendanceExist(ca, true);
                                if (ca.PartialDay)
                                {
                                    pj.PoolPartialDaysPaid++;
                                    if (!duplicate)
                                    {
                                        pj.PoolPartialAdjustedDaysPaid++;
                                    }
                                }
                                else
                                {
                                    pj.PoolFullDaysPaid++;
                                    if (!duplicate)
                                    {
                                        pj.PoolFullAdjustedDaysPaid++;
                                    }
                                }
                                if (!duplicate)
                                {
                                    pj.MilesPaid += ca.PoolAttendJuror.Miles.GetValueOrDefault();
                                    pj.ParkingPaid += ca.PoolAttendJuror.Parking.GetValueOrDefault();
                                    pj.MealsPaid += ca.PoolAttendJuror.Meals.GetValueOrDefault();
                                    pj.LodgingPaid += ca.PoolAttendJuror.Lodging.GetValueOrDefault();
                                    pj.MiscFeePaid += ca.PoolAttendJuror.MiscFee.GetValueOrDefault();

                                }
                            }
                            else
                            {
                                duplicate = pj.DoesCommonPanelAttendanceExist(ca, false);
                                // Unpaid override-pay days are counted apart from partial and full
                                // days; paid days have no override branch.
                                if (ca.OverridePay)
                                {
                                    pj.PoolOverridePayDays++;
                                    if (!duplicate)
                                    {
                                        pj.PoolAdjustedOverridePayDays++;
                                    }
                                }
                                else if (ca.PartialDay)
                                {
                                    pj.PoolPartialDays++;
                                    if (!duplicate)
                                    {
                                        pj.PoolPartialAdjustedDays++;
                                    }
                                }
                                else
                                {
                                    pj.PoolFullDays++;
                                    if (!duplicate)
                                    {
                                        pj.PoolFullAdjustedDays++;
                                    }
                                }
                                if (!duplicate)
                                {
                                    pj.Miles += ca.PoolAttendJuror.Miles.GetValueOrDefault();
                                    pj.Parking += ca.PoolAttendJuror.Parking.GetValueOrDefault();
                                    pj.Meals += ca.PoolAttendJuror.Meals.GetValueOrDefault();
                                    pj.Lodging += ca.PoolAttendJuror.Lodging.GetValueOrDefault();
                                    pj.MiscFee += ca.PoolAttendJuror.MiscFee.GetValueOrDefault();
                                }

                            }
                        }



                        // Panel days use IsCommonPanelAttendanceJurorFirst the other way round:
                        // adjusted counts and expenses are added when it returns true, and counts
                        // split into seated and not seated. If both checks return true for a pool
                        // day and a panel day on one date, each full-day count is 1, the adjusted
                        // count is 1 only for the panel, and miles are added once, from the panel
                        // row.
                        if (ca.IsPanelAttendance)
                        {
                            if (ca.IsPaid)
                            {
                                paneldup = pj.IsCommonPanelAttendanceJurorFirst(ca, true);
                                if (ca.PartialDay)
                                {
                                    pj.PanelPartialDaysPaid++;
                                    if (ca.Seated)
                                    {
                                        pj.PanelPartialDaysSeatedPaid++;
                                    }
                                    else
                                    {
                                        pj.PanelPartialDaysNotSeatedPaid++;
                                    }
                                    if (paneldup)
                                    {
                                        pj.PanelPartialAdjustedDaysPaid++;
                                        if (ca.Seated)
                                        {
                                            pj.PanelPartialAdjustedDaysSeatedPaid++;
                                        }
                                        else
                                        {
                                            pj.PanelPartialAdjustedDaysNotSeatedPaid++;
                                        }
                                    }
                                }
                                else
                                {
                                    pj.PanelFullDaysPaid++;
                                    if (ca.Seated)
                                    {
                                        pj.PanelFullDaysSeatedPaid++;
                                    }
                                    else
                                    {
                                        pj.PanelFullDaysNotSeatedPaid++;
                                    }

                                    if (paneldup)
                                    {
                                        pj.PanelFullAdjustedDaysPaid++;
                                        if (ca.Seated)
                                        {
                                            pj.PanelFullAdjustedDaysSeatedPaid++;
                                        }
                                        else
                                        {
                                            pj.PanelFullAdjustedDaysNotSeatedPaid++;
                                        }
                                    }
                                }
                                if (paneldup)
                                {
                                    pj.MilesPaid += ca.PanelAttendJuror.Miles.GetValueOrDefault();
                                    pj.ParkingPaid += ca.PanelAttendJuror.Parking.GetValueOrDefault();
                                    pj.MealsPaid += ca.PanelAttendJuror.Meals.GetValueOrDefault();
                                    pj.LodgingPaid += ca.PanelAttendJuror.Lodging.GetValueOrDefault();
                                    pj.MiscFeePaid += ca.PanelAttendJuror.MiscFee.GetValueOrDefault();
                                }
                            }
                            else
                            {
                                paneldup = pj.IsCommonPanelAttendanceJurorFirst(ca, false);
                                if (ca.OverridePay)
                                {
                                    pj.PanelOverridePayDays++;
                                    if (paneldup)
                                    {
                                        pj.PanelAdjustedOverridePayDays++;
                                    }
                                }
                                else if (ca.PartialDay)
                                {
                                    pj.PanelPartialDays++;
                                    if (ca.Seated)
                                    {
                                        pj.PanelPartialDaysSeated++;
                                    }
                                    else
                                    {
                                        pj.PanelPartialDaysNotSeated++;
                                    }
                                    if (paneldup)
                                    {
                                        pj.PanelPartialAdjustedDays++;
                                        if (ca.Seated)
                                        {
                                            pj.PanelPartialAdjustedDaysSeated++;
                                        }
                                        else
                                        {
                                            pj.PanelPartialAdjustedDaysNotSeated++;
                                        }
                                    }
                                }
                                else
                                {
                                    pj.PanelFullDays++;
                                    if (ca.Seated)
                                    {
                                        pj.PanelFullDaysSeated++;
                                    }
                                    else
                                    {
                                        pj.PanelFullDaysNotSeated++;
                                    }

                                    if (paneldup)
                                    {
                                        pj.PanelFullAdjustedDays++;
                                        if (ca.Seated)
                                        {
                                            pj.PanelFullAdjustedDaysSeated++;
                                        }
                                        else
                                        {
                                            pj.PanelFullAdjustedDaysNotSeated++;
                                        }
                                    }
                                }

                                if (paneldup)
                                {
                                    pj.Miles += ca.PanelAttendJuror.Miles.GetValueOrDefault();
                                    pj.Parking += ca.PanelAttendJuror.Parking.GetValueOrDefault();
                                    pj.Meals += ca.PanelAttendJuror.Meals.GetValueOrDefault();
                                    pj.Lodging += ca.PanelAttendJuror.Lodging.GetValueOrDefault();
                                    pj.MiscFee += ca.PanelAttendJuror.MiscFee.GetValueOrDefault();
                                }
                            }
                        }
                    }
                }

                // Every merged juror goes into the result, but the fee calculation runs only when
                // calculations are not skipped and attendances remain.
                count = 0;
                foreach (PoolJuror pj in mergedJurors)
                {
                    count++;
                    if (count % 50 == 0)
                    {
                        parms.RaiseMessage(string.Format("Stage 6 - Process Item #: {0} of {1}", count, totalCount));
                    }

                    if (!parms.SkipCalculations && pj.CommonAttendances != null && pj.CommonAttendances.Count > 0)
                    {
                        // The pool type comes from the loaded pool that matches the entry's pool
                        // id, and it selects the fee rules.
                        long pooltypeid = parms.Pools.FirstOrDefault(t => t.Id == pj.PoolId.GetValueOrDefault()).PoolTypeId.GetValueOrDefault();

                        // UpdatePaymentFee must run first: the amounts and per-day values below
                        // are read back by name from PaymentFee after it has run.
                        pj.UpdatePaymentFee(pooltypeid);
                        pj.MilesAmount = PaymentFee.GetFeeVariableAmount("MilesAmount");
                        pj.MilesAmountPaid = PaymentFee.GetFeeVariableAmount("MilesAmountPaid");
                        pj.ServiceAmount = PaymentFee.GetFeeVariableAmount("ServiceAmount");
                        pj.ServiceAmountPaid = PaymentFee.GetFeeVariableAmount("ServiceAmountPaid");
                        pj.PerdayTemp0 = PaymentFee.GetFeeVariableAmountAsInt("Perday0");
                        pj.PerdayTemp15 = PaymentFee.GetFeeVariableAmountAsInt("Perday15");
                        pj.PerdayTemp30 = PaymentFee.GetFeeVariableAmountAsInt("Perday30");
                        pj.PerdayTempUse0 = pj.PerdayTemp0;
                        pj.PerdayTempUse15 = pj.PerdayTemp15;
                        pj.PerdayTempUse30 = pj.PerdayTemp30;

                        // A juror who declines payment has the Amount it holds at this point moved
                        // to NotWantedPaymentAmount, and Amount set to 0; for example 45.00
                        // becomes NotWantedPaymentAmount 45.00 and Amount 0.
                        if (pj.DoesNotWantToReceivePayment ?? false)
                        {
                            pj.NotWantedPaymentAmount = pj.Amount;
                            pj.Amount = 0;
                        }


                        // Paid attendances are removed after the calculation, so the returned list
                        // shows only unpaid days.
                        while (pj.CommonAttendances.Any(t => t.IsPaid))
                        {
                            pj.CommonAttendances.Remove(pj.CommonAttendances.FirstOrDefault(t => t.IsPaid));
                        }
                    }

                    results.Add(pj);
                }
                parms.PoolJurors = results;
                return parms;
            }

            /// <summary>
            /// Collects pj and every entry reachable from it through moved-to, moved-from and
            /// original pool ids, depth first. Each link follows the first entry in the master list
            /// whose pool id matches. An entry already collected is not visited again, which stops
            /// cycles. A missing pool id is compared as 0.
            /// </summary>
            private void GetLinkedPJs(PoolJuror pj, List<PoolJuror> masterlist, List<PoolJuror> returnlist)
            {
                returnlist.Add(pj);
                PoolJuror match = masterlist.FirstOrDefault(t => t.PoolId.GetValueOrDefault() == pj.MovedToPoolId.GetValueOrDefault());
                if (match != null)
                {
                    if (!returnlist.Any(t => t.Id == match.Id))
                    {
                        GetLinkedPJs(match, masterlist, returnlist);
                    }
                }
                match = masterlist.FirstOrDefault(t => t.PoolId.GetValueOrDefault() == pj.MovedFromPoolId.GetValueOrDefault());
                if (match != null)
                {
                    if (!returnlist.Any(t => t.Id == match.Id))
                    {
                        GetLinkedPJs(match, masterlist, returnlist);
                    }
                }
                match = masterlist.FirstOrDefault(t => t.PoolId.GetValueOrDefault() == pj.OrigPoolId.GetValueOrDefault());
                if (match != null)
                {
                    if (!returnlist.Any(t => t.Id == match.Id))
                    {
                        GetLinkedPJs(match, masterlist, returnlist);
                    }
                }
            }
            /// <summary>
            /// Renumbers in the database and reloads the pool. For each entry whose number changed,
            /// it writes a history row quoting the new number from the reloaded pool and the old
            /// number from the pool passed in, for example "New Juror Number 3 (Old Number 7)". The
            /// passed pool's numbers are not updated here.
            /// </summary>
            public void RenumberPoolJurors(Pool pool)
            {
                TraceLogging.LogInfo("RenumberPoolJurors: poolid=" + (pool == null ? 0 : pool.Id).ToString());

                _venireServiceRepository.RenumberPoolJurors(pool);

                Pool poolIn = _poolService.ById(pool.Id);
                foreach (PoolJuror pj in pool.PoolJurors)
                {
                    PoolJuror found = poolIn.PoolJurors.FirstOrDefault(t => t.Id == pj.Id);
                    if (found != null && found.Id > 0 && found.Id == pj.Id)
                    {
                        if (pj.JurorNumber.GetValueOrDefault() != found.JurorNumber.GetValueOrDefault())
                        {
                            pj.Juror.AddHistory(_loggedinUserId, "Re-Number Juror", "Updated on Pool " + pool.Id.ToString() + " - New Juror Number " + found.JurorNumber.GetValueOrDefault() + " (Old Number " + pj.JurorNumber.GetValueOrDefault() + ")", pj.Id, 0, 0);
                            _jurorManagementServiceRepository.AddHistory(pj.Juror);
                        }
                    }
                }
            }
            /// <summary>
            /// Returns true when the juror sits on any panel whose payment is on hold (the rule
            /// Pool.GetPoolJurorsForPayment uses).
            /// </summary>
            public bool IsJurorSeatedOnSkipPaymentPanel(OutstandingPaymentFilter filter, List<Panel> Panels, PoolJuror pj)
            {
                return Pool.IsJurorSeatedOnSkipPaymentPanel(filter, Panels, pj);
            }

            /// <summary>
            /// Returns the first attendance row for the pool entry with the given paid state, or
            /// null.
            /// </summary>
            public PoolAttendanceJuror GetPoolAttendanceJuror(PoolAttendance poolAttendance, PoolJuror poolJuror, bool paid)
            {
                foreach (PoolAttendanceJuror pool in poolAttendance.PoolAttendanceJurors.Where(t => t.IsPaid == paid))
                {
                    if (pool.PoolJurorId.GetValueOrDefault() == poolJuror.Id)
                    {
                        return pool;
                    }
                }
                return null;
            }
            /// <summary>
            /// A row that exists but still has Id 0 counts as no attendance.
            /// </summary>
            public bool DoesPanelAttendanceExist(PoolAttendance poolAttendance, List<Panel> Panels, PoolJuror poolJuror, bool paid)
            {
                PanelAttendanceJuror panelAttendanceJuror = GetPanelAttendanceJuror(poolAttendance, Panels, poolJuror, paid);
                if (panelAttendanceJuror != null && panelAttendanceJuror.Id > 0)
                {
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Searches panels in list order. In each panel, the first panel juror with the same
            /// juror id is taken, and panel attendances on the pool attendance's calendar date are
            /// checked for that juror's row with the given paid state. Returns the first row found,
            /// or null.
            /// </summary>
            public PanelAttendanceJuror GetPanelAttendanceJuror(PoolAttendance poolAttendance, List<Panel> Panels, PoolJuror poolJuror, bool paid)
            {
                PanelJuror panelJurorMatch = null;
                foreach (Panel panel in Panels)
                {
                    panelJurorMatch = null;
                    foreach (PanelJuror panelJuror in panel.PanelJurors)
                    {
                        if (panelJuror.JurorId.GetValueOrDefault() == poolJuror.JurorId.GetValueOrDefault())
                        {
                            panelJurorMatch = panelJuror;
                            break;
                        }
                    }
                    if (panelJurorMatch != null)
                    {
                        foreach (PanelAttendance pa in panel.PanelAttendances)
                        {
                            if (pa.AttendanceDate.GetValueOrDefault().Date == poolAttendance.AttendanceDate.GetValueOrDefault().Date)
                            {
                                PanelAttendanceJuror attend = GetPanelAttendanceJuror(pa, panelJurorMatch, paid);
                                if (attend != null)
                                {
                                    return attend;
                                }
                            }
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Returns the earliest row for the same juror on the same date with the given paid
            /// state, ordering panels and then attendances by id. Rows are matched by juror id
            /// through each panel's jurors, so a row for the same person on a different panel also
            /// matches. A row whose panel juror is not found counts as juror id 0.
            /// </summary>
            public PanelAttendanceJuror GetFirstPanelAttendanceJuror(PanelAttendance mainPanelAttendance, List<Panel> Panels, PanelJuror panelJuror, bool paid)
            {
                foreach (Panel panel in Panels.OrderBy(t => t.Id))
                {
                    foreach (PanelAttendance pa in panel.PanelAttendances.Where(t => t.AttendanceDate.GetValueOrDefault().Date == mainPanelAttendance.AttendanceDate.GetValueOrDefault().Date).OrderBy(t => t.Id))
                    {
                        foreach (PanelAttendanceJuror attendJuror in pa.PanelAttendanceJurors.Where(t => t.IsPaid == paid))
                        {
                            long pjID = 0;
                            PanelJuror pJuror = panel.PanelJurors.FirstOrDefault(t => t.Id == attendJuror.PanelJurorId.GetValueOrDefault());
                            if (pJuror != null)
                            {
                                pjID = pJuror.JurorId.GetValueOrDefault();
                            }
                            if (pjID == panelJuror.JurorId.GetValueOrDefault())
                            {
                                return attendJuror;
                            }
                        }
                    }
                }
                return null;
            }
            public PanelAttendanceJuror GetPanelAttendanceJuror(PanelAttendance panelAttendance, PanelJuror panelJuror, bool paid)
            {
                foreach (PanelAttendanceJuror pool in panelAttendance.PanelAttendanceJurors.Where(t => t.IsPaid == paid))
                {
                    if (pool.PanelJurorId.GetValueOrDefault() == panelJuror.Id)
                    {
                        return pool;
                    }
                }
                return null;
            }
            public List<long> GetCheckedInJurorIds(Panel panel, PanelAttendance pa)
            {
                return _venireServiceRepository.GetCheckedInJurorIds(panel, pa);
            }
            public int GetMaxJurorNumberForPool(Pool pool)
            {
                return _venireServiceRepository.GetMaxJurorNumberForPool(pool);
            }

            /// <summary>
            /// Fills mileage for pool entries still at 0 miles that are checked in, or that have
            /// any status when non-checked-in jurors are allowed on panels. It then copies each
            /// entry's miles onto pool and panel attendance rows that have 0 miles and no payment
            /// check. Panel rows are saved one by one, and the pool is saved last.
            /// </summary>
            public Pool UpdateJurorMiles(Pool pool)
            {
                // The API key is set on the static distance client before any lookup.
                GoogleDistanceMatrixAPI.APIKey = Settings.GoogleAPIKey;
                int pos = 0;
                int milesToGetCount = pool.PoolJurors.Count(t => ((Settings.AllowNonCheckedInJurorsOnPanel && !t.JurorStatus.IsEmpty()) || t.IsCheckedIn) && t.MilesAway.GetValueOrDefault() == 0);
                foreach (PoolJuror pj in pool.PoolJurors.Where(t => ((Settings.AllowNonCheckedInJurorsOnPanel && !t.JurorStatus.IsEmpty()) || t.IsCheckedIn) && t.MilesAway.GetValueOrDefault() == 0))
                {
                    pos++;
                    pool.RaiseMessage("Updating Juror # " + pos.ToString() + " of " + milesToGetCount.ToString());
                    GetMiles(pj);
                }

                foreach (PoolAttendance pa in pool.PoolAttendances)
                {
                    // Rows already tied to a payment check keep their mileage.
                    foreach (PoolAttendanceJuror paj in pa.PoolAttendanceJurors.Where(t => t.Miles.GetValueOrDefault() == 0 && t.PaymentCheckId.GetValueOrDefault() == 0))
                    {
                        PoolJuror correctPJ = pool.PoolJurors.FirstOrDefault(t => t.Id == paj.PoolJurorId.GetValueOrDefault());
                        if (correctPJ != null && correctPJ.Id > 0)
                        {
                            paj.Miles = correctPJ.MilesAway;
                        }
                    }
                }
                // Panels are found by pool, and each is then loaded in full by id so its
                // attendances and jurors are available.
                var panels = _panelServiceRepository.SearchPanels(new PanelSearchFilter() { PoolID = pool.Id });

                pool.Panels = new List<Panel>();
                foreach (Panel panel in panels)
                {
                    pool.Panels.Add(_panelRepository.ById(panel.Id));
                }

                foreach (Panel panel in pool.Panels)
                {
                    foreach (PanelAttendance pa in panel.PanelAttendances)
                    {
                        foreach (PanelAttendanceJuror paj in pa.PanelAttendanceJurors.Where(t => t.Miles.GetValueOrDefault() == 0 && t.PaymentCheckId.GetValueOrDefault() == 0))
                        {
                            // Each panel row is traced through its panel juror to the pool's entry
                            // for that juror.
                            PoolJuror correctPJ = pool.GetPoolJurorByPanelJuror(panel.PanelJurors.FirstOrDefault(t => t.Id == paj.PanelJurorId.GetValueOrDefault()));
                            if (correctPJ != null && correctPJ.Id > 0)
                            {
                                paj.Miles = correctPJ.MilesAway;
                                _panelAttendanceJurorRepository.Modify(paj);
                                _panelAttendanceJurorRepository.UnitofWork.Save();
                            }
                        }
                    }
                }
                _poolService.ModifyAndUpdateDBCopy(pool);
                return pool;
            }
            /// <summary>
            /// Looks up the driving distance from the juror's address to the county address, using
            /// the residential address when those fields are shown and filled. The result is
            /// doubled, so a 13-mile result stores 26 in MilesAway and Miles. Any exception is
            /// stored in MileStatus and not rethrown, so UpdateJurorMiles moves on to the next
            /// juror.
            /// </summary>
            private void GetMiles(PoolJuror pj)
            {
                try
                {
                    string address = pj.LineAddressLessAddress2;
                    if (Settings.ShowResidentialAddressFields && !pj.Juror.ResidentialAddress1.IsEmpty())
                    {
                        address = pj.ResidentialLineAddressLessAddress2;
                    }
                    DistanceMatrixResult result = GoogleDistanceMatrixAPI.GetMiles(address, Settings.CountyFullAddressLine);
                    pj.MileXML = result.RawXML;
                    pj.MileStatus = result.Info;
                    pj.MilesAway = result.MilesIntRoundAwayFromZero;
                    pj.MilesAway = pj.MilesAway * 2;
                    pj.Miles = pj.MilesAway.GetValueOrDefault();
                    pj.Juror.AddHistory(_loggedinUserId, "Juror Miles", result.RawXML, pj.Id);
                    _jurorManagementServiceRepository.AddHistory(pj.Juror);
                }
                catch (Exception ex)
                {
                    pj.MileStatus = "EXCEPTION: " + ex.ToString();
                }
            }

            public void UpdateCheckoutInfoOnJuror(PoolAttendanceJuror pj)
            {
                _venireServiceRepository.UpdateCheckoutInfoOnJuror(pj);
            }

            /// <summary>
            /// True when the juror is on a panel, or has pool or panel attendance within the window
            /// the repository applies for an argument of 3. The checks run in that order and stop
            /// at the first hit; elsewhere, month-count settings are passed in this position.
            /// </summary>
            public bool JurorOnPanelOrRecentlyCheckedIn(PoolJuror pj)
            {
                if (_venireServiceRepository.JurorOnPanel(pj))
                {
                    return true;
                }

                if (_venireServiceRepository.JurorAttendedPool(pj.JurorId.GetValueOrDefault(), DateTime.Now, 3))
                {
                    return true;
                }
                if (_venireServiceRepository.JurorAttendedPanel(pj.JurorId.GetValueOrDefault(), DateTime.Now, 3, false))
                {
                    return true;
                }

                return false;
            }

            public List<PoolJuror> GetPoolJurorsFromDebitCardId(string debitcardid)
            {
                return _venireServiceRepository.GetPoolJurorsFromDebitCardId(debitcardid);
            }
        }
    }
}
