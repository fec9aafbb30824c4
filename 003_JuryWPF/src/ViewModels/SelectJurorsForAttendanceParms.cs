/*
 * Holds the inputs and filter state for a dialog that picks jurors, either for attendance or for
 * adding to a panel, and builds the candidate lists the dialog binds to. The constructor used
 * decides which of Pool and Panel is set, and that pair selects the mode: panel only, pool only,
 * or both for adding pool jurors to a panel. PoolJurors and PanelJurors are built lazily on first
 * read and cached. Each filter setter clears both caches through their setters, which raise
 * PropertyChanged, so a bound view reads the lists again and they are rebuilt with the new
 * filters. SelectedPoolJurors and SelectedPanelJurors start empty in every constructor, ready to
 * collect the user's picks.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using System.Linq;

namespace Jury.WPF.ViewModels
{
    public class SelectJurorsForAttendanceParms : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        // Code Set to Keep - Needed by Property Setters
        private bool _hideExcusedJurors;
        private bool _hideInActiveJurors;
        private bool _hideNonCheckedInJurors;
        /// <summary>
        /// Cached candidate lists; null means the next read of the matching property rebuilds it.
        /// </summary>
        private ObservableCollection<PoolJuror> _poolJurors;
        private ObservableCollection<PanelJuror> _panelJurors;

        #region Constructors

        /// <summary>
        /// Panel-only setup: Pool stays null, so PanelMode holds and only PanelJurors is filled.
        /// </summary>
        public SelectJurorsForAttendanceParms(PanelAttendance panelAttendance, Panel panel)
        {
            PanelAttendance = panelAttendance;
            Panel = panel;
            // The checked-in filter is offered only when the global setting forbids non-checked-in
            // jurors on a panel.
            ShowNonCheckedInFilter = !Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
            // Code Set to Keep - Set to Current Checked In Status
            var checkedInJurorIds = ServiceLocator.VenireService.GetCheckedInJurorIds(panel, panelAttendance);
            // Refreshes each panel juror's checked-in flag before any list is built, because
            // PanelJurors filters on IsCheckedId.
            Panel.UpdateCheckedInStatus(checkedInJurorIds);
            // Fields are set directly so the property setters, which clear the caches and raise
            // PropertyChanged, do not run during construction.
            _hideExcusedJurors = Singleton.Setting.DefaultHideExcusedJurors;
            // When non-checked-in jurors are allowed, the hide flag stays false, so that filter
            // never applies.
            if (!Singleton.Setting.AllowNonCheckedInJurorsOnPanel)
            {
                _hideNonCheckedInJurors = Singleton.Setting.DefaultHideNonCheckedInJurors;
            }
            SelectedPanelJurors = new ObservableCollection<PanelJuror>();
            SelectedPoolJurors = new ObservableCollection<PoolJuror>();
        }

        /// <summary>
        /// Pool-only setup: PoolMode holds, and PoolJurors lists jurors not yet recorded in the
        /// given attendance.
        /// </summary>
        public SelectJurorsForAttendanceParms(PoolAttendance poolAttendance, Pool pool)
        {
            PoolAttendance = poolAttendance;
            Pool = pool;
            _hideExcusedJurors = Singleton.Setting.DefaultHideExcusedJurors;
            SelectedPanelJurors = new ObservableCollection<PanelJuror>();
            SelectedPoolJurors = new ObservableCollection<PoolJuror>();
        }

        /// <summary>
        /// With a non-null panel this is the add-to-panel setup; with a null panel it falls back to
        /// PoolMode. Only this constructor reads the inactive-filter default, so HideInActiveJurors
        /// starts false in the other two.
        /// </summary>
        public SelectJurorsForAttendanceParms(Pool pool, Panel panel, PoolAttendance poolAttendance, PoolGroup poolGroup, bool showInactiveFilter = false, bool showStatusCol = false, bool showfillseats = false)
        {
            Pool = pool;
            Panel = panel;
            PoolAttendance = poolAttendance;
            PoolGroup = poolGroup;
            ShowInActiveFilter = showInactiveFilter;
            ShowStatusColumn = showStatusCol;
            ShowFillSeats = showfillseats;
            _hideExcusedJurors = Singleton.Setting.DefaultHideExcusedJurors;
            _hideInActiveJurors = Singleton.Setting.DefaultHideInAcitveJurors;
            SelectedPanelJurors = new ObservableCollection<PanelJuror>();
            SelectedPoolJurors = new ObservableCollection<PoolJuror>();
        }       

        #endregion

        #region Properties
        public PanelAttendance PanelAttendance { get; set; }
        public PoolAttendance PoolAttendance { get; set; }
        public PoolGroup PoolGroup { get; set; }
        public bool ShowStatusColumn { get; set; }
        public Panel Panel { get; set; }
        public Pool Pool { get; set; }
        public bool Selected { get; set; }
        public bool ShowFillSeats { get; set; }
        public bool FillSeats { get; set; }
        public bool HideExcusedJurors
        {
            get => _hideExcusedJurors;
            set
            {
                _hideExcusedJurors = value;
                // Clearing both caches through their setters raises PropertyChanged, so a bound
                // view reads the lists again and the getters rebuild them with the new flag.
                PoolJurors = null;
                PanelJurors = null;
            }
        }
        public bool ShowInActiveFilter { get; set; }
        public bool ShowNonCheckedInFilter { get; set; }
        public bool HideInActiveJurors
        {
            get => _hideInActiveJurors;
            set
            {
                _hideInActiveJurors = value;
                PoolJurors = null;
                PanelJurors = null;
            }
        }
        public bool HideNonCheckedInJurors
        {
            get => _hideNonCheckedInJurors;
            set
            {
                _hideNonCheckedInJurors = value;
                PoolJurors = null;
                PanelJurors = null;
            }
        }

        /// <summary>
        /// The getter picks one of three builders by mode. The order matters because PoolMode is
        /// also true when a Panel is set, so the add-to-panel cases must be tested first. If the
        /// cache is already built or no branch matches, the cached value is returned, which may be
        /// null.
        /// </summary>
        public ObservableCollection<PoolJuror> PoolJurors
        {
            get
            {
                // Code Set to Keep - Logic for Select Jurors for Attendance View
                if (_poolJurors == null && AddJurorsToPanelMode && LimitPanelJurorListToCheckedInJurors)
                {
                    _poolJurors = new ObservableCollection<PoolJuror>();
                    foreach (var poolJuror in Pool.PoolJurors)
                    {
                        // GetValueOrDefault reads a null Excused as not excused and a null Active
                        // as inactive, so with the inactive filter on, a juror with no Active
                        // value is hidden.
                        if (HideExcusedJurors && poolJuror.Excused.GetValueOrDefault())
                        {
                            continue;
                        }
                        if (HideInActiveJurors && !poolJuror.Active.GetValueOrDefault())
                        {
                            continue;
                        }
                        var added = true;
                        // In this branch a juror reaches the list only when PoolAttendance and
                        // PoolGroup are both set; otherwise the loop body adds nothing.
                        if(PoolAttendance != null)
                        {
                            // Code Set to Keep - Necessary to Populate Select Jury Sources for Add Jurors to Panel functionality
                            if (PoolAttendance.ALL)
                            {
                                added = false;
                                // With ALL chosen, a juror qualifies if listed in any attendance
                                // of the pool. The break leaves only the inner loop, so the
                                // remaining attendances are still scanned, but they cannot reset
                                // added.
                                foreach (var pAttendance in Pool.PoolAttendances)
                                {
                                    foreach (var jor in pAttendance.PoolAttendanceJurors)
                                    {
                                        if (poolJuror.Id == jor.PoolJurorId.GetValueOrDefault())
                                        {
                                            added = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise only the chosen attendance counts, matched by pool
                                // juror Id, with a null PoolJurorId read as 0.
                                added = false;
                                foreach (var jor in PoolAttendance.PoolAttendanceJurors)
                                {
                                    if (poolJuror.Id == jor.PoolJurorId.GetValueOrDefault())
                                    {
                                        added = true;
                                        break;
                                    }
                                }
                            }

                            if (added)
                            {
                                if (PoolGroup != null)
                                { 
                                    if (PoolGroup != null && !PoolGroup.ALL)
                                    {
                                        // Null group numbers compare as 0. With group 2 chosen, a
                                        // juror with no group number gives 0 ≠ 2 and is skipped. A
                                        // chosen group with a null number matches only jurors with
                                        // no group or group 0.
                                        if (PoolGroup.GroupNumber.GetValueOrDefault() !=
                                            poolJuror.GroupNumber.GetValueOrDefault())
                                        {
                                            continue;
                                        }
                                    }
                                    // Here added is reused to mean "already on the panel".
                                    // Matching uses JurorId rather than the pool juror Id, with
                                    // nulls read as 0.
                                    added = false;
                                    if (Panel != null)
                                    {
                                        foreach (var jor in Panel.PanelJurors)
                                        {
                                            if (poolJuror.JurorId.GetValueOrDefault() == jor.JurorId.GetValueOrDefault())
                                            {
                                                added = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (!added)
                                    {
                                        _poolJurors.Add(poolJuror);
                                    }
                                }
                            }
                        }
                    }
                }
                // Code Set to Keep - Logic for Select Jurors for Attendance View
                else if (_poolJurors == null && AddJurorsToPanelMode)
                {
                    _poolJurors = new ObservableCollection<PoolJuror>();
                    foreach (var poolJuror in Pool.PoolJurors)
                    {
                        // This branch ignores attendance and group. It only drops excused jurors,
                        // inactive jurors and those already on the panel.
                        if (HideExcusedJurors && poolJuror.Excused.GetValueOrDefault())
                        {
                            continue;
                        }
                        if (HideInActiveJurors && !poolJuror.Active.GetValueOrDefault())
                        {
                            continue;
                        }
                        var added = false;
                        if (Panel != null)
                        {
                            foreach (var jor in Panel.PanelJurors)
                            {
                                if (poolJuror.JurorId.GetValueOrDefault() == jor.JurorId.GetValueOrDefault())
                                {
                                    added = true;
                                    break;
                                }
                            }
                        }
                        if (!added)
                        {
                            _poolJurors.Add(poolJuror);
                        }
                    }
                }
                // Code Set to Keep - Logic to Populate Select StartUp PU Modal
                else if (_poolJurors == null && PoolMode)
                {
                    // This reverses the attendance rule of the add-to-panel branch: jurors already
                    // recorded in PoolAttendance are left out, so only those not yet marked
                    // remain. The inactive filter is not applied here.
                    _poolJurors = new ObservableCollection<PoolJuror>();
                    foreach (var poolJuror in Pool.PoolJurors)
                    {
                        if (HideExcusedJurors && poolJuror.Excused.GetValueOrDefault())
                        {
                            continue;
                        }
                        var added = false;
                        // With no attendance, every pool juror that passes the excused filter is
                        // listed.
                        if (PoolAttendance != null)
                        {
                            foreach (var jor in PoolAttendance.PoolAttendanceJurors)
                            {
                                if (poolJuror.Id == jor.PoolJurorId.GetValueOrDefault())
                                {
                                    added = true;
                                    break;
                                }
                            }
                        }
                        if (!added)
                        {
                            _poolJurors.Add(poolJuror);
                        }
                    }
                }                
                return _poolJurors;
            }
            set
            {
                _poolJurors = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PoolJurors"));
            }
        }
        /// <summary>
        /// Built only in PanelMode. In other modes the getter returns the cached value, which is
        /// null unless a caller assigned a list.
        /// </summary>
        public ObservableCollection<PanelJuror> PanelJurors
        {
            get
            {
                // Code Set to Keep - Set Panel Jury List for Panel Setup
                if (_panelJurors == null && PanelMode)
                {
                    _panelJurors = new ObservableCollection<PanelJuror>();
                    foreach (var panelJuror in Panel.PanelJurors)
                    {
                        // Filtering out non checked in jurors
                        if (HideNonCheckedInJurors && !panelJuror.IsCheckedId)
                        {
                            continue;
                        }
                        if (HideExcusedJurors)
                        {
                            PanelJurorStatus panelJurorStatus = null;
                            // The status lookup runs only for a positive status id, so a juror
                            // with no status, or with an id missing from the status list, is never
                            // treated as excused.
                            if (panelJuror.PanelJurorStatusId.GetValueOrDefault() > 0)
                            {
                                panelJurorStatus = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Id == panelJuror.PanelJurorStatusId.GetValueOrDefault());
                            }
                            if (panelJurorStatus != null)
                            {
                                if (panelJurorStatus.Excused)
                                {
                                    continue;
                                }
                            }
                        }
                        var added = false;
                        // Jurors already recorded in this panel attendance are left out, so the
                        // list holds those still to be marked. With no attendance, all jurors that
                        // pass the filters are kept.
                        if (PanelAttendance != null)
                        {
                            foreach (var pAttendanceJuror in PanelAttendance.PanelAttendanceJurors)
                            {
                                if (panelJuror.Id == pAttendanceJuror.PanelJurorId.GetValueOrDefault())
                                {
                                    added = true;
                                    break;
                                }
                            }
                        }
                        if (!added)
                        {
                            _panelJurors.Add(panelJuror);
                        }

                    }
                }

                return _panelJurors;
            }
            set
            {
                _panelJurors = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PanelJurors"));
            }
        }
        public ObservableCollection<PoolJuror> SelectedPoolJurors { get; set; }
        public ObservableCollection<PanelJuror> SelectedPanelJurors { get; set; }
        /// <summary>
        /// Panel only gives PanelMode; Pool only gives PoolMode; both give AddJurorsToPanelMode and
        /// also PoolMode; with neither set, no mode holds and both list getters just return their
        /// cached value.
        /// </summary>
        public bool PanelMode
        {
            get
            {
                return Panel != null && Pool == null;
            }
        }
        public bool PoolMode
        {
            get
            {
                return Pool != null;
            }
        }
        public bool AddJurorsToPanelMode
        {
            get
            {
                return Panel != null && Pool != null;
            }
        }

        /// <summary>
        /// This is controlled by a global setting parameter
        /// </summary>
        public bool LimitPanelJurorListToCheckedInJurors
        {
            // Read from the global setting on every access, so a changed setting takes effect at
            // the next rebuild of PoolJurors.
            get
            {
                return !Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
            }
        }
        #endregion

    }
}
