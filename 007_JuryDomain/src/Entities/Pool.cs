using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class Pool : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _poolTypeId;
        private string _description;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private int? _size;
        private bool? _pullFromReScheduledJurors;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private long? _seed1;
        private long? _seed2;
        private long? _seed3;
        private long? _seed4;
        private long? _masterPoolId;
        private long? _jurisdictionId;
        private string _seeds;
        private long? _questionnaireId;
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Pool DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        public Pool Copy()
        {
            var dto = Jury.Domain.DTOs.PoolDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PoolDTO.GetDomainEntityFromDTO(dto);
        }

        public string GetPropByName(string name)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            foreach (PoolAttendance item in this.PoolAttendances)
            {
                item.ClearDirty();
            }

            foreach (PoolGroup item in this.PoolGroups)
            {
                item.ClearDirty();
            }

            foreach (PoolJuror item in this.PoolJurors)
            {
                item.ClearDirty();
            }
        }

        public static void UpdateDomainEntity(Pool source, Pool destination)
        {
            destination.Id = source.Id;
            destination.PoolTypeId = source.PoolTypeId;
            destination.Description = source.Description;
            destination.StartDate = source.StartDate;
            destination.EndDate = source.EndDate;
            destination.Size = source.Size;
            destination.PullFromReScheduledJurors = source.PullFromReScheduledJurors;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Seed1 = source.Seed1;
            destination.Seed2 = source.Seed2;
            destination.Seed3 = source.Seed3;
            destination.Seed4 = source.Seed4;
            destination.MasterPoolId = source.MasterPoolId;
            destination.JurisdictionId = source.JurisdictionId;
            destination.Seeds = source.Seeds;
            destination.QuestionnaireId = source.QuestionnaireId;
        }

        public Pool()
        {
            InstanceID = Guid.NewGuid();
            this.PoolAttendances = new ObservableCollection<PoolAttendance>();
            this.PoolGroups = new ObservableCollection<PoolGroup>();
            this.PoolJurors = new ObservableCollection<PoolJuror>();
        }

        public delegate void PoolMessageHandler(string message);

        /// <summary>
        /// Progress messages of a draw, for a screen that shows them.
        /// </summary>
        public event PoolMessageHandler PoolMessage;

        public void RaiseMessage(string message)
        {
            if (PoolMessage != null)
            {
                PoolMessage(message);
            }
        }

        /// <summary>
        /// Set while the pool is being deleted, so the jurors' DateLastSummoned is cleared rather
        /// than set.
        /// </summary>
        public bool Deleting { get; set; }

        /// <summary>
        /// When positive, a draw adds this many jurors instead of the pool size.
        /// </summary>
        public long DrawAdditionalJurorCount { get; set; }

        /// <summary>
        /// Load every juror in full rather than the simple juror records.
        /// </summary>
        public bool LoadFullJurors { get; set; }

        /// <summary>
        /// Copies of the settings of the same names, set by the service before they are read.
        /// </summary>
        public bool OnlyPullQualifiedJurorsForServicePool { get; set; }
        public bool EnableMasterAndServicePools { get; set; }

        /// <summary>
        /// A master pool is a pool without a master pool of its own, and only when master and
        /// service pools are enabled.
        /// </summary>
        public bool IsMasterPool
        {
            get { return this.EnableMasterAndServicePools && this.MasterPoolId.GetValueOrDefault() == 0; }
        }

        /// <summary>
        /// A service pool draws its jurors from its master pool (MasterPoolId).
        /// </summary>
        public bool IsServicePool
        {
            get { return this.MasterPoolId.GetValueOrDefault() > 0; }
        }

        /// <summary>
        /// The panels drawn from this pool, when loaded.
        /// </summary>
        [IgnoreDataMember]
        public List<Panel> Panels { get; set; }

        /// <summary>
        /// The random seeds of the draw, read from Seeds (comma-separated) or else from Seed1 to
        /// Seed4. Left out of the XML: Seeds and Seed1 to Seed4 cross, and this is read from them.
        /// </summary>
        [IgnoreDataMember]
        public uint[] SeedList
        {
            get { return ParseSeeds(this.Seeds, this.Seed1, this.Seed2, this.Seed3, this.Seed4); }
        }

        /// <summary>
        /// A pool without seeds needs them before a draw. Seeds kept from an earlier draw make it
        /// repeatable.
        /// </summary>
        public bool NeedsSeeds
        {
            get { return this.SeedList.Length == 0; }
        }

        /// <summary>
        /// "12,34,56" gives { 12, 34, 56 }; entries that are not numbers are skipped. Without any,
        /// the positive single seeds are used in order.
        /// </summary>
        internal static uint[] ParseSeeds(string seeds, params long?[] singleSeeds)
        {
            var result = new List<uint>();
            if (!seeds.IsEmpty())
            {
                foreach (string seed in seeds.Split(','))
                {
                    uint value;
                    if (uint.TryParse(seed.NullSafeTrim(), out value)) result.Add(value);
                }
            }
            if (result.Count == 0)
            {
                foreach (long? seed in singleSeeds)
                {
                    if (seed.GetValueOrDefault() > 0) result.Add((uint)seed.GetValueOrDefault());
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// One address to check per pool juror whose juror is loaded.
        /// </summary>
        public AddressLookupResult GetAddressLookup()
        {
            var result = new AddressLookupResult();
            foreach (PoolJuror poolJuror in this.PoolJurors.Where(t => t.Juror != null))
            {
                result.Addresses.Add(new AddressLookupResult.AddressResult(poolJuror));
            }
            return result;
        }

        /// <summary>
        /// The pool's row for the panel juror's juror, an active one first. Null for a null panel
        /// juror or a juror not in this pool.
        /// </summary>
        public PoolJuror GetPoolJurorByPanelJuror(PanelJuror panelJuror)
        {
            if (panelJuror == null || panelJuror.JurorId.GetValueOrDefault() == 0) return null;
            return this.PoolJurors
                .Where(t => t.JurorId.GetValueOrDefault() == panelJuror.JurorId.GetValueOrDefault())
                .OrderByDescending(t => t.Active.GetValueOrDefault())
                .FirstOrDefault();
        }

        /// <summary>
        /// The pool jurors a panel may draw from: active and not excused, in the given group
        /// (all groups when the group is null or has no number) and, when onlyCheckedIn is set,
        /// recorded on the given attendance day (or checked in, when no day or the ALL item is
        /// given).
        /// </summary>
        public ObservableCollection<PoolJuror> GetPoolJurorsForDraw(PoolGroup poolGroup, PoolAttendance poolAttendance, bool onlyCheckedIn)
        {
            var result = new ObservableCollection<PoolJuror>();
            foreach (PoolJuror poolJuror in this.PoolJurors)
            {
                if (!poolJuror.Active.GetValueOrDefault()) continue;
                if (poolJuror.Excused.GetValueOrDefault()) continue;
                if (poolGroup != null && poolGroup.GroupNumber.HasValue && poolJuror.GroupNumber.GetValueOrDefault() != poolGroup.GroupNumber.GetValueOrDefault()) continue;
                if (onlyCheckedIn)
                {
                    if (poolAttendance != null && !poolAttendance.ALL)
                    {
                        if (!poolAttendance.PoolAttendanceJurors.Any(t => t.PoolJurorId.GetValueOrDefault() == poolJuror.Id)) continue;
                    }
                    else if (!this.WasJurorCheckedIn(poolJuror))
                    {
                        continue;
                    }
                }
                result.Add(poolJuror);
            }
            return result;
        }

        /// <summary>
        /// Gives every pool juror the panel's service dates, which the excuse and qualification
        /// checks then use. The pool's own dates are not changed.
        /// </summary>
        public void UpdatePoolStartEndDates(Panel panel)
        {
            foreach (PoolJuror poolJuror in this.PoolJurors)
            {
                poolJuror.PoolStartDate = panel.StartDate;
                poolJuror.PoolEndDate = panel.EndDate;
            }
        }

        /// <summary>
        /// Checked in means marked checked in or recorded on any attendance day of this pool.
        /// </summary>
        public bool WasJurorCheckedIn(PoolJuror poolJuror)
        {
            if (poolJuror == null) return false;
            if (poolJuror.CheckedIn.GetValueOrDefault()) return true;
            return this.PoolAttendances.Any(t => t.PoolAttendanceJurors.Any(x => x.PoolJurorId.GetValueOrDefault() == poolJuror.Id));
        }

        /// <summary>
        /// Looks in the loaded Panels; false when they are not loaded.
        /// </summary>
        public bool IsJurorOnPanel(long panelId, long jurorId)
        {
            if (this.Panels == null) return false;
            return this.Panels.Any(t => t.Id == panelId && t.PanelJurors.Any(x => x.JurorId.GetValueOrDefault() == jurorId));
        }

        #region Payments

        /// <summary>
        /// The pool jurors to work out payment for (the filter's juror only, when it names one),
        /// leaving out those excused without pay. Each gets the pool's start date and its
        /// attendance days: its rows in PoolAttendances and, through its juror, in the loaded
        /// Panels. An unpaid day is left out when the juror is already paid for that date
        /// elsewhere, as the two look-ups (juror id, date) tell; a juror without days is left out.
        /// With SkipJurorsOnSkipPaymentPanel the filter marks a juror held on a panel whose
        /// payments are held (HasPanelOnHold).
        /// </summary>
        public List<PoolJuror> GetPoolJurorsForPayment(OutstandingPaymentFilter filter, Func<long, DateTime, bool> isPaidPanelAttendance, Func<long, DateTime, bool> isPaidPoolAttendance)
        {
            var result = new List<PoolJuror>();
            List<PoolJuror> poolJurors = this.PoolJurors.Where(t => filter.JurorID == 0 || t.JurorId.GetValueOrDefault() == filter.JurorID).ToList();
            int count = 0;
            foreach (PoolJuror poolJuror in poolJurors)
            {
                count++;
                if (count % 50 == 0)
                {
                    filter.RaiseMessage(string.Format("Stage 3 - Get Item #: {0} of {1} - Juror {2} of {3}", filter.MessagePos, filter.MessageCnt, count, poolJurors.Count));
                }
                if (poolJuror.ExcusedNotPaid.GetValueOrDefault()) continue;

                long jurorId = poolJuror.JurorId.GetValueOrDefault();
                var days = new ObservableCollection<CommonAttendance>();
                foreach (PoolAttendance attendance in this.PoolAttendances)
                {
                    foreach (PoolAttendanceJuror row in attendance.PoolAttendanceJurors.Where(t => t.PoolJurorId.GetValueOrDefault() == poolJuror.Id))
                    {
                        days.Add(new CommonAttendance(row, attendance));
                    }
                }
                foreach (Panel panel in this.Panels ?? new List<Panel>())
                {
                    foreach (PanelJuror panelJuror in panel.PanelJurors.Where(t => t.JurorId.GetValueOrDefault() == jurorId))
                    {
                        foreach (PanelAttendance attendance in panel.PanelAttendances)
                        {
                            foreach (PanelAttendanceJuror row in attendance.PanelAttendanceJurors.Where(t => t.PanelJurorId.GetValueOrDefault() == panelJuror.Id))
                            {
                                days.Add(new CommonAttendance(row, attendance));
                            }
                        }
                    }
                }
                foreach (CommonAttendance day in days.Where(t => !t.IsPaid).ToList())
                {
                    DateTime date = day.AttendanceDate.GetValueOrDefault();
                    if ((isPaidPoolAttendance != null && isPaidPoolAttendance(jurorId, date)) || (isPaidPanelAttendance != null && isPaidPanelAttendance(jurorId, date)))
                    {
                        days.Remove(day);
                    }
                }
                if (days.Count == 0) continue;

                poolJuror.PoolStartDate = this.StartDate;
                poolJuror.CommonAttendances = days;
                poolJuror.HasPanelOnHold = filter.SkipJurorsOnSkipPaymentPanel && this.Panels != null && IsJurorSeatedOnSkipPaymentPanel(filter, this.Panels, poolJuror);
                result.Add(poolJuror);
            }
            return result;
        }

        /// <summary>
        /// Returns true when the juror sits on any panel whose payment is on hold. The empty
        /// branches let an unseated juror, or an unseated and dismissed juror, pass that panel,
        /// depending on the filter options, and the search goes on to the next panel.
        /// </summary>
        public static bool IsJurorSeatedOnSkipPaymentPanel(OutstandingPaymentFilter filter, List<Panel> Panels, PoolJuror pj)
        {
            foreach (Panel panel in Panels.Where(t => t.HoldPayment == true))
            {
                PanelJuror panelJuror = panel.PanelJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());
                if (panelJuror != null && panelJuror.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault())
                {
                    if (filter.SkipJurorsSeatedOnSkipPaymentPanel && !panelJuror.IsSeated)
                    {
                    }
                    else if (filter.SkipJurorsSeatedAndNotDismissedOnSkipPaymentPanel && !panelJuror.IsSeated && !panelJuror.NotDismissed)
                    {
                    }
                    else
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A day paid on one side, pool or panel, is paid on the other too: an unpaid attendance
        /// row of a juror gets the payment check of the juror's paid row of the other kind on the
        /// same date (in the loaded Panels). Changes the rows in memory only.
        /// </summary>
        public void CheckToAddPaymentChecksForAlreadyPaidDates()
        {
            if (this.Panels == null) return;
            foreach (PoolJuror poolJuror in this.PoolJurors)
            {
                var poolRows = this.PoolAttendances.SelectMany(pa => pa.PoolAttendanceJurors.Where(t => t.PoolJurorId.GetValueOrDefault() == poolJuror.Id).Select(t => new { Date = pa.AttendanceDate.GetValueOrDefault().Date, Row = t })).ToList();
                var panelRows = this.Panels.SelectMany(p => p.PanelJurors.Where(t => t.JurorId.GetValueOrDefault() == poolJuror.JurorId.GetValueOrDefault())
                                                    .SelectMany(pj => p.PanelAttendances.SelectMany(pa => pa.PanelAttendanceJurors.Where(t => t.PanelJurorId.GetValueOrDefault() == pj.Id).Select(t => new { Date = pa.AttendanceDate.GetValueOrDefault().Date, Row = t })))).ToList();

                foreach (var pool in poolRows.Where(t => !t.Row.IsPaid))
                {
                    var paid = panelRows.FirstOrDefault(t => t.Row.IsPaid && t.Date == pool.Date);
                    if (paid != null) pool.Row.PaymentCheckId = paid.Row.PaymentCheckId;
                }
                foreach (var panel in panelRows.Where(t => !t.Row.IsPaid))
                {
                    var paid = poolRows.FirstOrDefault(t => t.Row.IsPaid && t.Date == panel.Date);
                    if (paid != null) panel.Row.PaymentCheckId = paid.Row.PaymentCheckId;
                }
            }
        }

        #endregion

        /// <summary>
        /// A new pool, not yet saved.
        /// </summary>
        public static Pool CreateNew()
        {
            return new Pool();
        }

        /// <summary>
        /// Takes the seeds for the next draw (from the random service or typed in).
        /// </summary>
        public void Seed(Seeds seeds)
        {
            this.Seeds = seeds.SeedList;
        }

        /// <summary>
        /// The master pool a service pool draws from, when a screen has loaded it.
        /// </summary>
        [IgnoreDataMember]
        public Pool MasterPool { get; set; }

        /// <summary>
        /// One line about the pool, e.g. "Pool 12 JANUARY TERM (1/8/2024 - 1/12/2024) Jurors: 300,
        /// Available for Service: 240".
        /// </summary>
        public string SimpleInfo
        {
            get
            {
                return "Pool " + this.Id + " " + this.Description.NullSafeTrim() +
                       " (" + this.StartDate.GetValueOrDefault().ToString("M/d/yyyy") + " - " + this.EndDate.GetValueOrDefault().ToString("M/d/yyyy") + ")" +
                       " Jurors: " + this.PoolJurors.Count + ", Available for Service: " + this.MetricAvailableForService;
            }
        }

        /// <summary>
        /// Gives every pool juror the pool's own service dates (a service pool's dates, for its
        /// master pool).
        /// </summary>
        public void UpdatePoolStartEndDates(Pool pool)
        {
            foreach (PoolJuror poolJuror in this.PoolJurors)
            {
                poolJuror.PoolStartDate = pool.StartDate;
                poolJuror.PoolEndDate = pool.EndDate;
            }
        }

        #region Metrics
        /// <summary>
        /// The group, attendance day and setting the screen's panel metrics are counted for.
        /// </summary>
        [IgnoreDataMember]
        public PoolGroup SelectedGroupForMetric { get; set; }
        [IgnoreDataMember]
        public PoolAttendance SelectedAttendanceForMetric { get; set; }
        [IgnoreDataMember]
        public bool AllowNonCheckedInJurorsOnPanelForMetric { get; set; }

        /// <summary>
        /// The jurors a draw for a new panel can take: those the draw takes from (active, not
        /// excused, checked in on the selected day unless non-checked-in jurors are allowed) that
        /// also pass the draw's qualification. In all groups, or in the selected group.
        /// </summary>
        public int MetricJurorsAvailableForNewPanel
        {
            get { return this.GetPoolJurorsForDraw(null, this.SelectedAttendanceForMetric, !this.AllowNonCheckedInJurorsOnPanelForMetric).Count(t => t.IsJurorQualified()); }
        }

        public int MetricGroupJurorsAvailableForNewPanel
        {
            get { return this.GetPoolJurorsForDraw(this.SelectedGroupForMetric, this.SelectedAttendanceForMetric, !this.AllowNonCheckedInJurorsOnPanelForMetric).Count(t => t.IsJurorQualified()); }
        }

        /// <summary>
        /// Jurors marked excused (the stored flag, not worked out again).
        /// </summary>
        public int MetricJurorsExcused
        {
            get { return this.PoolJurors.Count(t => t.Excused.GetValueOrDefault()); }
        }

        /// <summary>
        /// For a master pool: the jurors a service pool draw can still take, active and qualified
        /// for the service dates; only those returned and qualified when the setting says so.
        /// </summary>
        public int MetricAvailableForService
        {
            get
            {
                bool onlyQualified = this.EnableMasterAndServicePools && this.OnlyPullQualifiedJurorsForServicePool;
                return this.PoolJurors.Count(t => t.IsJurorQualified() && (!onlyQualified || t.ReturnedAndQualified.GetValueOrDefault()));
            }
        }

        /// <summary>
        /// Raises the events of the metrics without setting Dirty.
        /// </summary>
        public void OnMetricsChanged()
        {
            if (PropertyChanged != null)
            {
                foreach (string name in new[] { "MetricJurorsAvailableForNewPanel", "MetricGroupJurorsAvailableForNewPanel", "MetricJurorsExcused", "MetricAvailableForService", "SimpleInfo" })
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }
        }
        #endregion

        /// <summary>
        /// The check-in list: the jurors of the group (all groups for null or the ALL item), only
        /// the checked-in ones when checkedInOnly is set. Given a day (not the ALL item), each
        /// juror's IsCheckedIn is first set to whether that day lists the juror, so the list and
        /// the kiosk show that day's check-ins.
        /// </summary>
        public ObservableCollection<PoolJuror> GetPoolJurors(PoolGroup poolGroup, PoolAttendance poolAttendance, bool checkedInOnly)
        {
            var result = new ObservableCollection<PoolJuror>();
            foreach (PoolJuror poolJuror in this.PoolJurors)
            {
                if (poolAttendance != null && !poolAttendance.ALL)
                {
                    bool checkedIn = poolAttendance.GetPoolAttendanceJuror(poolJuror) != null;
                    if (poolJuror.IsCheckedIn != checkedIn) poolJuror.IsCheckedIn = checkedIn;
                }
                if (poolGroup != null && !poolGroup.ALL && poolJuror.GroupNumber.GetValueOrDefault() != poolGroup.GroupNumber.GetValueOrDefault()) continue;
                if (checkedInOnly && !poolJuror.IsCheckedIn) continue;
                result.Add(poolJuror);
            }
            return result;
        }

        /// <summary>
        /// The pool juror's row of the attendance day with the given paid state, or null.
        /// </summary>
        public PoolAttendanceJuror GetPoolAttendanceJuror(PoolAttendance poolAttendance, PoolJuror poolJuror, bool paid)
        {
            return poolAttendance.PoolAttendanceJurors.FirstOrDefault(t => t.IsPaid == paid && t.PoolJurorId.GetValueOrDefault() == poolJuror.Id);
        }

        /// <summary>
        /// The number of pool jurors in the group.
        /// </summary>
        public int GroupCount(int groupNumber)
        {
            return this.PoolJurors.Count(t => t.GroupNumber.GetValueOrDefault() == groupNumber);
        }

        /// <summary>
        /// Group 1 appears on the pool's start date.
        /// </summary>
        public void UpdateFirstGroupAppearenceDate()
        {
            PoolGroup first = this.PoolGroups.FirstOrDefault(t => t.GroupNumber.GetValueOrDefault() == 1);
            if (first != null && this.StartDate.HasValue && first.AppearanceDate != this.StartDate)
            {
                first.AppearanceDate = this.StartDate;
            }
        }

        /// <summary>
        /// Counts each group's jurors into PoolGroup.JurorCount.
        /// </summary>
        public void UpdatePoolGroupCounts()
        {
            foreach (PoolGroup poolGroup in this.PoolGroups)
            {
                poolGroup.SetJurorCount(this.GroupCount(poolGroup.GroupNumber.GetValueOrDefault()));
            }
        }

        /// <summary>
        /// Finds a scanned or typed juror in this pool: a number is the pool juror id printed in the
        /// bar code; otherwise, or when no pool juror has that id, a driver's license number.
        /// </summary>
        public PoolJuror GetJurorByBarCodeORDLNumber(string lookup)
        {
            long id;
            if (long.TryParse(lookup.NullSafeTrim(), out id) && id > 0)
            {
                PoolJuror poolJuror = this.PoolJurors.FirstOrDefault(t => t.Id == id);
                if (poolJuror != null) return poolJuror;
            }
            return this.GetJurorByDLNumber(lookup);
        }

        /// <summary>
        /// As GetJurorByBarCodeORDLNumber, with the juror id in place of the bar code.
        /// </summary>
        public PoolJuror GetJurorByJurorIdORDLNumber(string lookup)
        {
            long id;
            if (long.TryParse(lookup.NullSafeTrim(), out id) && id > 0)
            {
                PoolJuror poolJuror = FirstNotMoved(this.PoolJurors.Where(t => t.JurorId.GetValueOrDefault() == id));
                if (poolJuror != null) return poolJuror;
            }
            return this.GetJurorByDLNumber(lookup);
        }

        private PoolJuror GetJurorByDLNumber(string lookup)
        {
            string dlNumber = GetDLPart(lookup);
            if (dlNumber.IsEmpty()) dlNumber = lookup.NullSafeTrim();
            if (dlNumber.IsEmpty()) return null;
            return FirstNotMoved(this.PoolJurors.Where(t => t.Juror != null && t.Juror.DLNumber.CompareValue() == dlNumber.CompareValue()));
        }

        /// <summary>
        /// A juror's row still in this pool before one moved out, an active one first.
        /// </summary>
        private static PoolJuror FirstNotMoved(IEnumerable<PoolJuror> poolJurors)
        {
            return poolJurors.OrderBy(t => t.MovedToPoolId.GetValueOrDefault() > 0).ThenByDescending(t => t.Active.GetValueOrDefault()).FirstOrDefault();
        }

        /// <summary>
        /// The license number in a scanned or swiped driver's license: the DAQ element of the
        /// license's bar code ("...DLDAQD123456789012\n..."), or on the magnetic stripe's second
        /// track the digits between the six-digit issuer number and '=' (";6360101234567=2512...").
        /// "" for anything else, such as a typed number.
        /// </summary>
        public static string GetDLPart(string lookup)
        {
            string text = lookup ?? "";
            Match barCode = Regex.Match(text, @"(?:^|[\r\n\u001e]|DL)DAQ([^\r\n\u001e\u001d]+)");
            if (barCode.Success) return barCode.Groups[1].Value.Trim();
            Match track2 = Regex.Match(text, @";\d{6}(\d+)=");
            return track2.Success ? track2.Groups[1].Value : "";
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolTypeId
        {
            get { return this._poolTypeId; }
            set { this._poolTypeId = value; this.OnPropertyChanged("PoolTypeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? StartDate
        {
            get { return this._startDate; }
            set { this._startDate = value; this.OnPropertyChanged("StartDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? EndDate
        {
            get { return this._endDate; }
            set { this._endDate = value; this.OnPropertyChanged("EndDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Size
        {
            get { return this._size; }
            set { this._size = value; this.OnPropertyChanged("Size"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? PullFromReScheduledJurors
        {
            get { return this._pullFromReScheduledJurors; }
            set { this._pullFromReScheduledJurors = value; this.OnPropertyChanged("PullFromReScheduledJurors"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set { this._createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set { this._modifyByUserId = value; this.OnPropertyChanged("ModifyByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set { this._modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed1
        {
            get { return this._seed1; }
            set { this._seed1 = value; this.OnPropertyChanged("Seed1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed2
        {
            get { return this._seed2; }
            set { this._seed2 = value; this.OnPropertyChanged("Seed2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed3
        {
            get { return this._seed3; }
            set { this._seed3 = value; this.OnPropertyChanged("Seed3"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? Seed4
        {
            get { return this._seed4; }
            set { this._seed4 = value; this.OnPropertyChanged("Seed4"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? MasterPoolId
        {
            get { return this._masterPoolId; }
            set { this._masterPoolId = value; this.OnPropertyChanged("MasterPoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurisdictionId
        {
            get { return this._jurisdictionId; }
            set { this._jurisdictionId = value; this.OnPropertyChanged("JurisdictionId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Seeds
        {
            get { return this._seeds; }
            set { this._seeds = value; this.OnPropertyChanged("Seeds"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? QuestionnaireId
        {
            get { return this._questionnaireId; }
            set { this._questionnaireId = value; this.OnPropertyChanged("QuestionnaireId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<PoolAttendance> PoolAttendances { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePoolAttendances { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<PoolGroup> PoolGroups { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePoolGroups { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<PoolJuror> PoolJurors { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePoolJurors { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set { _reallyDirty = value; }
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static Pool LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Pool>(xml);
        }

        public static Pool LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<Pool>(File.ReadAllText(file));
        }
    }
}
