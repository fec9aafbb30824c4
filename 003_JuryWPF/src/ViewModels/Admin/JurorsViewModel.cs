/*
 * Backs the juror maintenance screen: it holds a list of jurors, one selected juror, and that
 * juror's selected note, history entry and document, and it exposes the commands the view binds
 * to. Assigning SelectedJuror takes a snapshot of the juror and its two addresses, resolves the
 * juror's current pool juror and pool, and recomputes the postponement and failure-to-appear
 * figures. Save later compares the juror against that snapshot to write history entries, then
 * replaces SelectedJuror with the saved copy, which takes a fresh snapshot. Search,
 * JurorIDChanged, BrowseExcuseQueue, GetNextInExcuseQueue and ClearJuror call Save and then
 * UnLockJuror before loading another juror, so pending edits and excuse-queue locks are settled in
 * that order. Long service calls set IsBusy and pump the dispatcher, or are deferred to a timer
 * tick, so the busy state can render before the UI thread blocks.
 */
namespace Jury.WPF.ViewModels.Admin {
    using Jury.ServiceAgent;
    using Jury.WPF.Events;
    using Jury.WPF.Utility;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Jury.WPF.Views;
    using Jury.Domain.Entities;
    using Infrastructure.CrossCutting.Utilities.Logging;
    using Jury.WPF.ClientServices;
    using Jury.Infrastructure.CrossCutting.Utilities.Logging;

    /// <summary>
    /// Raises PropertyChanged itself, using string names for both stored and computed properties
    /// such as JurorSelected, CanEditDOD and ShowPostPonedCount. A setter that changes a field read
    /// by a computed property must also announce that property by name, or bindings to it keep
    /// showing stale values.
    /// </summary>
    public class JurorsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// "{NULL}" means no original address has been captured. Save skips the address-change
        /// history entry while this field holds that value. The SelectedJuror setter sets it to the
        /// selected juror's FullAddress, or back to "{NULL}" when the selection is cleared.
        /// </summary>
        private String _origAddress = "{NULL}";
        /// <summary>
        /// Baseline residential address for the "Residential Address Changed" history entry in
        /// Save. It uses the same "{NULL}" marker to suppress that entry.
        /// </summary>
        private String _origResAddress = "{NULL}";
        private String _id = "";
        private Boolean _isBusy;
        /// <summary>
        /// Snapshot made with Copy when a juror is selected. Save passes it to GetChanges to
        /// describe the user's edits. Because Save reassigns SelectedJuror, the snapshot is renewed
        /// after every save, so each save only reports edits made since the previous one.
        /// </summary>
        private Juror _origJuror;
        /// <summary>
        /// True only while the SelectedJuror setter runs; a finally block resets it.
        /// UpdateNotificationlevel returns early while it is set, so the change notifications
        /// raised by the setter cannot trigger a notification-level update on the juror being
        /// loaded.
        /// </summary>
        private Boolean _settingJuror;
        private Juror _selectedJuror;
        private DateTime? _lastChedkedInDate;
        private String _processingMessage = "Processing...";
        private Int32 _failedToAppearCount = 0;
        private Int32 _postPonedCount = 0;
        private Pool _selectedPool = null;
        private ObservableCollection<Juror> _Jurors;
        private ObservableCollection<Jury.Domain.Entities.User> _users;
        private Int64 _lastJurorIDUpdated = 0;
        /// <summary>
        /// Re-entry guard for Save; a nested call returns immediately while a save is in progress.
        /// _deleting works the same way and makes Save a no-op for the duration of Delete.
        /// </summary>
        private Boolean _saving = false;
        private Boolean _deleting = false;
        private ObservableCollection<String> _states;
        private ObservableCollection<JurorStatus> _jurorStatuses;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread's message loop, so the deferred
        /// action in _timerAction can touch bound properties directly. Only one action is held at a
        /// time; starting a new delay replaces it.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        private System.Action _timerAction;
        private JurorSearchFilter _filter;
        /// <summary>
        /// Per-selection grant obtained through PromptToAllowEditDOD. The methods in this file that
        /// load, replace or clear the juror list reset it to false, so the grant does not carry
        /// over to the next juror.
        /// </summary>
        private Boolean _allowEditDOD = false;
        private Visibility _noteVisible = System.Windows.Visibility.Collapsed;
        private Visibility _HistoryVisible = System.Windows.Visibility.Collapsed;
        private Note _selectedNote;
        private History _selectedHistory;
        private Document _selectedDocument;
        /// <summary>
        /// The selected juror's current pool membership, resolved by UpdateDocumentJurorPoolId.
        /// When set, new notes and history entries are stamped with its PoolId and Id. It also
        /// drives panel info, the document window and the excusal window. It is null when the juror
        /// has no pool juror that was not moved.
        /// </summary>
        private PoolJuror _poolJuror;
        private Boolean _reschedule = false;
        private ObservableCollection<VariableType> _excuseTypes;
        /// <summary>
        /// True while a juror taken from the excuse queue is open under the current user's lock.
        /// LockJuror and GetNextInExcuseQueue set it; UnLockJuror clears it.
        /// </summary>
        private Boolean _inQ;
        /// <summary>
        /// Built once on first access from Singleton.Reports, then reused. Later changes to the
        /// report list are not reflected in it.
        /// </summary>
        private ObservableCollection<ContextMenuVM> _printList;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Event subscriptions are skipped in the designer, where the event aggregator and services
        /// are not wanted.
        /// </summary>
        public JurorsViewModel()
        {
            if (!NavigationController.IsInDesignMode) {
                this.SubScribeToEvents();
            }
        }

        #endregion

        #region Event Registration

        /// <summary>
        /// Wires three aggregator events: Closing saves pending edits, OpenJuror loads a juror by
        /// id, and RefreshSettings re-announces the properties that depend on settings. Each must
        /// have a matching Unsubscribe in UnSubscribeToEvents.
        /// </summary>
        private void SubScribeToEvents()
        {
            this.GetEvent<Closing>().Subscribe(this.Closing);
            this.GetEvent<OpenJuror>().Subscribe(this.LoadJuror);
            this.GetEvent<RefreshSettings>().Subscribe(this.RefreshSettings);
        }

        public override void UnSubscribeToEvents()
        {
            this.GetEvent<Closing>().Unsubscribe(this.Closing);
            this.GetEvent<OpenJuror>().Unsubscribe(this.LoadJuror);
            this.GetEvent<RefreshSettings>().Unsubscribe(this.RefreshSettings);
        }

        #endregion

        #region Show OMR

        public ICommand ShowOMRSumonsCommand {
            get { return new DelegateCommand(this.ShowOMRSummons); }
        }

        private void ShowOMRSummons()
        {
            NavigationController.ShowOMRSummonsWindow(null);
        }

        public bool AllowOMR {
            get { return Singleton.Setting.ShowOMRSummonsWorkspace; }
        }

        #endregion

        #region Show BarcodeStatusUpdate

        public ICommand ShowBarcodeStatusUpdateCommand {
            get { return new DelegateCommand(this.ShowBarcodeStatusUpdate); }
        }

        private void ShowBarcodeStatusUpdate()
        {
            NavigationController.ShowBarscanStatusUpdateWindow(null);
        }

        public bool AllowBarcodeStatusUpdate {
            get { return Singleton.Setting.ShowBarcodeStatusUpdate; }
        }

        #endregion

        #region UpdateNotificationlevel

        public ICommand UpdateNotificationlevelCommand {
            get { return new SimpleDelegateCommand(this.UpdateNotificationlevel); }
        }

        /// <summary>
        /// Returns early when no juror is selected, or while the SelectedJuror setter is running.
        /// In either case a bound control firing this command does not alter the juror.
        /// </summary>
        private void UpdateNotificationlevel()
        {
            if (this.SelectedJuror == null) return;
            if (_settingJuror) return;
            this.SelectedJuror.UpdateNotificationlevel();
        }

        #endregion

        #region LoadFunctionality

        /// <summary>
        /// Opens one juror in response to an OpenJuror event. Non-positive ids, a null result, or a
        /// result whose Id differs from the request are all ignored, leaving the current juror
        /// untouched. On success the list becomes that single juror, and the Edit Date of Death
        /// (DOD) permission grant is reset.
        /// </summary>
        private void LoadJuror(OpenJurorParm parm)
        {
            Int64 jurorid = parm.JurorId;
            if (jurorid <= 0) return;

            Juror j = ServiceAgent.ServiceLocator.JurorService.ById(jurorid);
            if (j == null) return;
            if (j.Id != jurorid) return;

            this.Jurors = new ObservableCollection<Juror>(new List<Juror>() { j });
            this.SelectedJuror = j;
            _allowEditDOD = false;
            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }
        }

        #endregion

        #region Closing Functionality

        /// <summary>
        /// Handler for the Closing event; the boolean argument is ignored and the current juror is
        /// saved.
        /// </summary>
        private void Closing(Boolean value)
        {
            this.Save();
        }

        #endregion

        #region IsBusy Functionality

        public Boolean IsBusy {
            get { return _isBusy; }
            set {
                _isBusy = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        #endregion

        #region SelectedJuror Command

        public Juror SelectedJuror {
            get {
                // Lazy selection: when nothing is selected but the list has jurors, the first one
                // becomes selected without going through the setter. It still resolves pool data,
                // which means reading this property can trigger service calls.
                if (_selectedJuror == null && this.Jurors != null && this.Jurors.Count > 0) {
                    _selectedJuror = this.Jurors[0];
                    UpdateDocumentJurorPoolId();
                }
                return _selectedJuror;
            }
            set {
                _settingJuror = true;
                try {
                    _selectedJuror = value;
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedJuror"));
                    PropertyChanged(this, new PropertyChangedEventArgs("JurorSelected"));
                    // Child selections are cleared so that their lazy getters pick the first note,
                    // history entry and document of the newly selected juror.
                    this.SelectedNote = null;
                    this.SelectedHistory = null;
                    this.SelectedDocument = null;

                    if (_selectedJuror == null) {
                        this.ID = "";
                        _origAddress = "{NULL}";
                    } else {
                        this.ID = _selectedJuror.Id.ToString();
                        _origAddress = _selectedJuror.FullAddress;
                        _origResAddress = _selectedJuror.FullResidentialAddress;
                        // The snapshot is taken after the address baselines and before any other
                        // work, so Save later compares against the juror exactly as it was loaded.
                        _origJuror = _selectedJuror.Copy();
                    }

                    if (_selectedJuror != null) {
                        // The new juror id is published to the report parameters through
                        // UpdateReportParms and stored in Singleton.JurorID, so other workspaces
                        // default to this juror.
                        ReportParms parms = new ReportParms("", "jurorid", _selectedJuror.Id.ToString(), false, false, false, false);
                        this.GetEvent<UpdateReportParms>().Publish(parms);
                        Jury.WPF.Utility.Singleton.JurorID = _selectedJuror.Id;
                    }

                    // Resolves _poolJuror and SelectedPool for the new juror, and fills in missing
                    // pool ids on its documents, notes and history entries. It runs for a null
                    // juror too, which clears SelectedPool.
                    UpdateDocumentJurorPoolId();
                    if (_selectedJuror == null) {
                        this.Reschedule = false;
                        this.PostPonedCount = 0;
                        this.FailedToAppearCount = 0;
                        this.LastChedkedInDate = new Nullable<DateTime>();
                    } else {
                        // The reschedule flag comes from the juror's status in the cached status
                        // list. A missing status id becomes 0 through GetValueOrDefault; if no
                        // status matches, Reschedule is false.
                        JurorStatus jj = Singleton.JurorStatuses.FirstOrDefault(t => t.Id == _selectedJuror.JurorStatusId.GetValueOrDefault());
                        if (jj == null) {
                            this.Reschedule = false;
                        } else {
                            this.Reschedule = jj.Reschedule.GetValueOrDefault();
                        }

                        // The counts look back the number of months set in Settings. For example,
                        // with PostponePrevMonths at 24, postponements from the last two years are
                        // counted. The same three calls are repeated in SaveHistory and
                        // ShowExcuseWindow to refresh the figures.
                        this.PostPonedCount = _selectedJuror.GetCustomPostPonedCount(Singleton.Setting.PostponePrevMonths, Singleton.Setting.IncludeFTAsInPostponeCount);
                        this.FailedToAppearCount = _selectedJuror.GetCustomFailedToAppearCount(Singleton.Setting.FailedToAppearPrevMonths);
                        this.LastChedkedInDate = _selectedJuror.GetLastCheckedInDate();
                    }

                    // ShowPostPonedCount and ShowFailedToAppearCount depend on whether a juror is
                    // selected, so they are re-announced here even though they have no setter.
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowPostPonedCount"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowFailedToAppearCount"));
                    if (PropertyChanged != null) {
                        PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
                    }
                } finally {
                    _settingJuror = false;
                }
            }
        }

        #endregion

        #region LastChedkedInDate Property

        public DateTime? LastChedkedInDate {
            get { return _lastChedkedInDate; }
            set {
                _lastChedkedInDate = value;
                PropertyChanged(this, new PropertyChangedEventArgs("LastChedkedInDate"));
                PropertyChanged(this, new PropertyChangedEventArgs("LastCheckInDesc"));
            }
        }

        #endregion

        #region LastCheckInDesc Property

        /// <summary>
        /// Returns an empty string when the AllowNonCheckedInJurorsOnPanel setting is on. Otherwise
        /// a null date becomes DateTime.MinValue through GetValueOrDefault and is shown as
        /// "(Unknown)"; for example, a date of 3 March 2020 is shown as 03/03/2020.
        /// </summary>
        public String LastCheckInDesc {
            get {
                DateTime? theDate = this.LastChedkedInDate;
                String description = "";

                if (Singleton.Setting.AllowNonCheckedInJurorsOnPanel) return "";

                if (theDate.GetValueOrDefault() != DateTime.MinValue) {
                    description = "Last Checked In Date for Pool Summons: " + theDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                } else {
                    description = "Last Checked In Date for Pool Summons: (Unknown)";
                }

                return description;
            }
        }

        #endregion

        #region ShowPanelInfoCommand

        public ICommand ShowPanelInfoCommand {
            get {
                return new DelegateCommand(this.ShowPanelInfo);
            }
        }

        /// <summary>
        /// Builds one text block for a message box. It holds the summoned address, then the panel's
        /// id, type, case number, courtroom, judge, status and description, the optional hold-pay
        /// line, the pool dates and the panel dates. Without a current pool juror, only "No Panel
        /// Information Found" is shown.
        /// </summary>
        private void ShowPanelInfo()
        {
            String message = "";
            if (_poolJuror == null) {
                message += "No Panel Information Found";
            } else {
                // Get summoned address
                List<AddressCheck> addressChecks = ServiceAgent.ServiceLocator.VenireService.GetAddressChecksForJuror(this.SelectedJuror.Id);
                if (addressChecks != null && addressChecks.Count > 0) {
                    // Among the juror's address checks, the one with the highest Id that belongs
                    // to the current pool juror is taken as the summoned address. Checks from
                    // other pool memberships are ignored.
                    AddressCheck address = addressChecks.OrderByDescending(t => t.Id).FirstOrDefault(t => t.PoolJurorID.GetValueOrDefault() == _poolJuror.Id);
                    if (address != null && address.Id > 0) {
                        message += "Summoned Address:\r\n" + address.LineAddress + "\r\n\r\n";
                    }
                }

                // Get Panel Info
                PanelSearchFilter filter = new PanelSearchFilter();
                filter.PoolID = _poolJuror.PoolId.GetValueOrDefault();
                filter.JurorID = this.SelectedJuror.Id;
                // Panels are searched by the current pool and the selected juror. The first result
                // is the default panel.
                ObservableCollection<Jury.Domain.Entities.Panel> panels = new ObservableCollection<Jury.Domain.Entities.Panel>(ServiceAgent.ServiceLocator.PanelManagementService.SearchPanels(filter));

                if (panels == null || panels.Count == 0) {
                    message += "No Panel Information Found";
                } else {
                    Jury.Domain.Entities.Panel panel = panels[0];
                    // With several panels, each panel's jurors are loaded. The first panel in
                    // which this juror's PanelJuror entry is seated replaces the default. If the
                    // juror is seated on none of them, panels[0] is kept.
                    if (panels.Count > 1) {
                        for (int i = 0; i < panels.Count; i++) {
                            panels[i] = ServiceAgent.ServiceLocator.PanelManagementService.LoadJurors(panels[i]);
                        }

                        // The static PanelJurorStatus.Items list is filled from Singleton before
                        // the seated checks, but only when it is empty.
                        if (PanelJurorStatus.Items == null || PanelJurorStatus.Items.Count == 0) {
                            PanelJurorStatus.Items = Singleton.PanelJurorStatuses;
                        }

                        foreach (Jury.Domain.Entities.Panel p in panels) {
                            PanelJuror panelJuror = p.PanelJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == this.SelectedJuror.Id);
                            if (panelJuror != null && panelJuror.Id > 0 && panelJuror.IsSeated) {
                                panel = p;
                                break;
                            }
                        }
                    }

                    String thetype = "Unknown";
                    String panelStatus = "Unknown";
                    String theJudge = "Unknown";
                    String thecourtRoom = "Unknown";
                    // Each id is resolved against a cached lookup list. The "Unknown" default
                    // stays when no entry matches or the match has Id 0 or less.
                    CourtRoom cr = Singleton.CourtRooms.FirstOrDefault(t => t.Id == panel.CourtRoomId.GetValueOrDefault());
                    if (cr != null && cr.Id > 0) thecourtRoom = cr.Description;
                    Judge j = Singleton.Judges.FirstOrDefault(t => t.Id == panel.JudgeId.GetValueOrDefault());
                    if (j != null && j.Id > 0) theJudge = j.JudgeName;
                    PanelStatus ps = Singleton.PanelStatuses.FirstOrDefault(t => t.Id == panel.PanelStatusId.GetValueOrDefault());
                    if (ps != null && ps.Id > 0) panelStatus = ps.Description;

                    PanelType pt = Singleton.PanelTypes.FirstOrDefault(t => t.Id == panel.PanelTypeId.GetValueOrDefault());
                    if (pt != null && pt.Id > 0) thetype = pt.Description;

                    message += string.Format("         ID: {0}", panel.Id);
                    message += "\n       Type: " + thetype;
                    message += "\n     Case #: " + panel.CaseNumber;
                    message += "\n Court Room: " + thecourtRoom;
                    message += "\n      Judge: " + theJudge;
                    message += "\n     Status: " + panelStatus;
                    message += "\nDescription: " + panel.Description;
                    // The hold-pay line appears only when the ShowHoldPanelPayOption setting is
                    // on.
                    if (Singleton.Setting.ShowHoldPanelPayOption) {
                        message += "\n   Hold Pay: " + (panel.HoldPay ? "Holding Payment" : "Not Holding Payment");
                    }
                    message += "\n";
                    Pool p1 = ServiceAgent.ServiceLocator.PoolService.ById(_poolJuror.PoolId.GetValueOrDefault());
                    if (p1 != null) {
                        message += "\n Pool Start: " + p1.StartDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                        message += "\n   Pool End: " + p1.EndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                    }
                    message += "\n";
                    // An unset panel date becomes DateTime.MinValue, which fails the greater-than
                    // test, so the label is printed with a blank value instead of 01/01/0001.
                    if (panel.StartDate.GetValueOrDefault() > DateTime.MinValue) {
                        message += "\nPanel Start: " + panel.StartDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                    } else {
                        message += "\nPanel Start: ";
                    }
                    if (panel.EndDate.GetValueOrDefault() > DateTime.MinValue) {
                        message += "\n  Panel End: " + panel.EndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                    } else {
                        message += "\n  Panel End: ";
                    }
                    
                }

            }

            this._messageBoxService.Show(message, "Panel Information", MessageboxService.GenericMessageBoxButton.Ok, null, true);
        }

        #endregion
        
        #region Settings

        /// <summary>
        /// Raised by the RefreshSettings event. Only property names are announced, so bindings
        /// re-read the getters that consult Singleton.Setting; no stored value changes here.
        /// </summary>
        private void RefreshSettings(Boolean value)
        {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs("PostponeLabel"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowPostPonedCount"));
                PropertyChanged(this, new PropertyChangedEventArgs("FailedToAppearLabel"));
                PropertyChanged(this, new PropertyChangedEventArgs("FailedToAppearCount"));

                PropertyChanged(this, new PropertyChangedEventArgs("AllowOMR"));
                PropertyChanged(this, new PropertyChangedEventArgs("AllowBarcodeStatusUpdate"));

                PropertyChanged(this, new PropertyChangedEventArgs("ShowLastSummonedDate"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowLastServedDate"));

                PropertyChanged(this, new PropertyChangedEventArgs("ShowJurorOccupation"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowJurorIdentifiesAsHispanic"));

                PropertyChanged(this, new PropertyChangedEventArgs("ResidentialVisible"));
            }
        }

        #endregion

        #region PostponeLabel

        /// <summary>
        /// Worked values: 12 gives "last year"; 36 passes the modulo test and gives "last 3 years";
        /// 1 gives "last month"; 18 gives "last 18 months". The year tests run before the
        /// single-month test, and 0 also passes the modulo test.
        /// </summary>
        public String PostponeLabel {
            get {
                if (Singleton.Setting.PostponePrevMonths == 12) {
                    return "# of Postpones / Reschedules in last year:";
                } else if ((Singleton.Setting.PostponePrevMonths % 12) == 0) {
                    return "# of Postpones / Reschedules in last " + (Singleton.Setting.PostponePrevMonths / 12).ToString() + " years:";
                } else if (Singleton.Setting.PostponePrevMonths == 1) {
                    return "# of Postpones / Reschedules in last month:";
                } else {
                    return "# of Postpones / Reschedules in last " + Singleton.Setting.PostponePrevMonths.ToString() + " months:";
                }
            }
        }

        #endregion

        #region FailedToAppearLabel

        /// <summary>
        /// Same wording rules as PostponeLabel, applied to FailedToAppearPrevMonths. For example,
        /// 24 gives "# of FTAs in last 2 years:".
        /// </summary>
        public String FailedToAppearLabel {
            get {
                if (Singleton.Setting.FailedToAppearPrevMonths == 12) {
                    return "# of FTAs in last year:";
                } else if ((Singleton.Setting.FailedToAppearPrevMonths % 12) == 0) {
                    return "# of FTAs in last " + (Singleton.Setting.FailedToAppearPrevMonths / 12).ToString() + " years:";
                } else if (Singleton.Setting.FailedToAppearPrevMonths == 1) {
                    return "# of FTAs in last month:"; 
                } else {
                    return "# of FTAs in last " + Singleton.Setting.FailedToAppearPrevMonths.ToString() + " months:";
                }
            }
        }

        #endregion

        #region FailedToAppearCount

        public Int32 FailedToAppearCount {
            get { return _failedToAppearCount; }
            set {
                _failedToAppearCount = value;
                PropertyChanged(this, new PropertyChangedEventArgs("FailedToAppearCount"));
            }
        }

        /// <summary>
        /// Reads the _selectedJuror field rather than the SelectedJuror property, so checking
        /// visibility never triggers the lazy selection and its service calls.
        /// </summary>
        public Boolean ShowFailedToAppearCount {
            get {
                return Singleton.Setting.ShowFailedToAppearCount && this._selectedJuror != null;
            }
        }

        #endregion

        #region PostPonedCount

        public Int32 PostPonedCount {
            get { return _postPonedCount; }
            set {
                _postPonedCount = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PostPonedCount"));
            }
        }

        public Boolean ShowPostPonedCount {
            get {
                return Singleton.Setting.ShowPostPonedCount && this._selectedJuror != null;
            }
        }

        #endregion

        #region JurorOccupation

        public Boolean ShowJurorOccupation {
            get { return Singleton.Setting.ShowJurorOccupation; }
        }

        public Boolean ShowJurorIdentifiesAsHispanic {
            get { return Singleton.Setting.ShowJurorIdentifiesAsHispanic; }
        }

        /// <summary>
        /// Queried and sorted by ListValue on every read; nothing is cached.
        /// </summary>
        public List<String> Occupations {
            get {
                return Singleton.LookupRetriever.GetLookups("Occupation").OrderBy(t => t.ListValue).Select(t => t.ListValue).ToList<String>();
            }
        }

        public List<String> HispanicTypes {
            get {
                List<String> theList = new List<String>();
                theList.Add("Yes");
                theList.Add("No");
                theList.Add("Unknown");
                return theList;
            }
        }

        #endregion

        #region SelectedPool

        public Pool SelectedPool {
            get { return _selectedPool; }
            set {
                _selectedPool = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
            }
        }

        #endregion

        #region Methods For Selected Pool

        /// <summary>
        /// Runs in two phases. The first fills in a missing PoolId on each document, note and
        /// history entry that has a PoolJurorId, by fetching that pool juror. The second chooses
        /// the juror's current pool juror and loads its pool into SelectedPool. Any exit with no
        /// usable pool juror sets _poolJuror and SelectedPool to null.
        /// </summary>
        private void UpdateDocumentJurorPoolId()
        {
            if (_selectedJuror == null) {
                this.SelectedPool = null;
                return;
            }

            foreach (Document doc in _selectedJuror.Documents) {
                // Only records with a positive PoolJurorId and no PoolId are fetched. Records
                // already resolved cost no service call, so selecting the same juror again stays
                // cheap.
                if (doc.PoolJurorId.GetValueOrDefault() > 0 && doc.PoolId <= 0) {
                    PoolJuror pj = ServiceAgent.ServiceLocator.PoolJurorService.ById(doc.PoolJurorId.GetValueOrDefault());
                    if (pj != null) {
                        doc.PoolId = pj.PoolId.GetValueOrDefault();
                        doc.OnPoolJurorIdChanged();
                    }
                }
            }

            foreach (Note note in _selectedJuror.Notes) {
                if (note.PoolJurorId.GetValueOrDefault() > 0 && note.PoolId <= 0) {
                    PoolJuror pj = ServiceAgent.ServiceLocator.PoolJurorService.ById(note.PoolJurorId.GetValueOrDefault());
                    if (pj != null) {
                        note.PoolId = pj.PoolId.GetValueOrDefault();
                        note.OnPoolJurorIdChanged();
                    }
                }
            }

            foreach (History history in _selectedJuror.Histories) {
                if (history.PoolJurorId.GetValueOrDefault() > 0 && history.PoolId <= 0) {
                    PoolJuror pj = ServiceAgent.ServiceLocator.PoolJurorService.ById(history.PoolJurorId.GetValueOrDefault());
                    if (pj != null) {
                        history.PoolId = pj.PoolId.GetValueOrDefault();
                        history.OnPoolJurorIdChanged();
                    }
                }
            }

            // The service returns the juror's most recent pool juror records. An empty or null
            // result means the juror has no current pool.
            List<PoolJuror> pjs = ServiceAgent.ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(_selectedJuror.Id);
            if (pjs == null || pjs.Count == 0) {
                _poolJuror = null;
                this.SelectedPool = null;
                return;
            }

            // A record whose MovedToPoolId is non-zero has been moved to another pool. If every
            // record has been moved, there is no current membership.
            if (!pjs.Any(t => t.MovedToPoolId.GetValueOrDefault() == 0)) {
                _poolJuror = null;
                this.SelectedPool = null;
                return;
            }

            // With the FindCurrentPoolJurorUsingPoolStartDate setting on, the service chooses
            // among the records. The chosen record gets back references to the juror and its pool,
            // plus the pool's start and end dates.
            if (Singleton.Setting.FindCurrentPoolJurorUsingPoolStartDate) {
                Int64 Id = ServiceAgent.ServiceLocator.JurorManagementService.GetCurrentPoolJuror(pjs);
                _poolJuror = pjs.FirstOrDefault(t => t.Id == Id);
                _poolJuror.Juror = this._selectedJuror;
                // The pool is fetched again only when its id differs from the one already
                // selected. If the fetch returns null, the method stops, leaving _poolJuror set
                // but without pool dates.
                if (this.SelectedPool?.Id != _poolJuror.PoolId) this.SelectedPool = ServiceAgent.ServiceLocator.PoolService.ById(_poolJuror.PoolId.GetValueOrDefault());
                if (this.SelectedPool == null) return;
                _poolJuror.PoolStartDate = this.SelectedPool.StartDate;
                _poolJuror.PoolEndDate = this.SelectedPool.EndDate;
                _poolJuror.Pool = this.SelectedPool;
                this.SelectedPool.OnMetricsChanged();
            } else {
                // Otherwise the highest Id among records that were not moved is chosen. For
                // example, for ids 10 (moved), 12 (not moved) and 15 (moved), record 12 becomes
                // current.
                _poolJuror = pjs.FirstOrDefault(t => t.Id == pjs.Where(r => r.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id));
                _poolJuror.Juror = this._selectedJuror;
                if (this.SelectedPool?.Id != _poolJuror.PoolId) this.SelectedPool = ServiceAgent.ServiceLocator.PoolService.ById(_poolJuror.PoolId.GetValueOrDefault());
                if (this.SelectedPool == null) return;
                _poolJuror.PoolStartDate = this.SelectedPool.StartDate;
                _poolJuror.PoolEndDate = this.SelectedPool.EndDate;
                _poolJuror.Pool = this.SelectedPool;
                this.SelectedPool.OnMetricsChanged();
            }


        }

        #endregion

        #region ID Property

        /// <summary>
        /// Text shown in the juror id box. It is rewritten to the selected juror's id, or to empty,
        /// whenever the selection changes. JurorIDChanged reads it as a search term.
        /// </summary>
        public String ID {
            get { return _id; }
            set {
                _id = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ID"));
            }
        }

        #endregion

        #region Jurors Property Definition

        /// <summary>
        /// Never returns null: after Jurors = null, the next read creates a new empty collection.
        /// </summary>
        public ObservableCollection<Juror> Jurors {
            get {
                if (_Jurors == null) {
                    _Jurors = new ObservableCollection<Juror>();
                }
                return _Jurors;
            }
            set {
                _Jurors = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Jurors"));
            }
        }

        #endregion

        #region Users Property Definition

        /// <summary>
        /// Loaded once from the user service on first read and cached after that.
        /// </summary>
        public ObservableCollection<Jury.Domain.Entities.User> Users {
            get {
                if (_users == null) {
                    _users = new ObservableCollection<Jury.Domain.Entities.User>(ServiceAgent.ServiceLocator.UserService.GetAll());
                }
                return _users;
            }
            set {
                _users = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        #endregion

        #region SaveCommand

        public ICommand SaveCommand {
            get { return new SimpleDelegateCommand(this.Save); }
        }

        /// <summary>
        /// Does nothing unless the user is logged in, no delete is running, a juror is selected and
        /// no save is already in progress. When it runs, it adds history entries for field edits
        /// and address changes, persists the juror, and publishes JurorUpdated with the saved
        /// instance.
        /// </summary>
        private void Save()
        {
            if (!Singleton.LoggedIn) return;
            if (_deleting) return;
            if (this.SelectedJuror == null) return;
            if (_saving) return;

            _saving = true;
            try {
                TraceLogging.LogInfo("Save Juror - Start " + this.SelectedJuror);

                // GetChanges compares the edited juror with the snapshot. A non-empty result
                // becomes a "Juror Edited by User" history entry. AddHistory(false) is used so
                // that adding the entry does not call Save again.
                String changes = this.SelectedJuror.GetChanges(_origJuror);
                if (!changes.IsEmpty()) {
                    this.AddHistory(false);
                    this.SelectedHistory.Description = "Juror Edited by User";
                    this.SelectedHistory.Notes = changes;
                    _lastJurorIDUpdated = this.SelectedJuror.Id;
                }

                // An address-change entry is written only when a baseline was captured and it
                // differs from the current FullAddress. Both the old and the new text go into the
                // entry's notes.
                if (_origAddress != this.SelectedJuror.FullAddress && _origAddress != "{NULL}") {
                    this.AddHistory(false);
                    this.SelectedHistory.Description = "Address Changed";
                    this.SelectedHistory.Notes = "OLD Address:\r\n" + _origAddress + "\r\n\r\nNEW Address:\r\n" + this.SelectedJuror.FullAddress;
                }

                if (_origResAddress != this.SelectedJuror.FullResidentialAddress && _origResAddress != "{NULL}") {
                    this.AddHistory(false);
                    this.SelectedHistory.Description = "Residential Address Changed";
                    this.SelectedHistory.Notes = "OLD Address:\r\n" + _origResAddress + "\r\n\r\nNEW Address:\r\n" + this.SelectedJuror.FullResidentialAddress;
                }

                // The saved instance replaces the selection through the setter. This renews the
                // snapshot and address baselines, recomputes the pool and the counts, and clears
                // the child selections.
                this.SelectedJuror = ServiceAgent.ServiceLocator.JurorManagementService.SaveJuror(this.SelectedJuror);

                TraceLogging.LogInfo("Save Juror - End");

                this.GetEvent<JurorUpdated>().Publish(new JurorUpdatedParms(this.SelectedJuror, null, null));
            } finally {
                _saving = false;
            }
        }

        #endregion

        #region AddJurorCommand

        public ICommand AddCommand {
            get { return new SimpleDelegateCommand(this.Add); }
        }

        /// <summary>
        /// Users without the Juror_Add right must pass the override window first. The current juror
        /// is saved before the new one is created.
        /// </summary>
        private void Add()
        {
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.Juror_Add)) {
                OverrideParams overrideParams = new OverrideParams() { Permissions = RightConstants.Juror_Add.ToString(), Prompt = "Add Juror" };
                NavigationController.ShowOverrideWindow(overrideParams);
                if (!overrideParams.OverrideSucceeded) return;
            }
            this.Save();

            Juror j = Juror.CreateNew();
            j.LastName = "new";

            // set default status
            JurorStatus defaultStatus = this.JurorStatuses.FirstOrDefault(t => t.Id == Singleton.Setting.DefaultJurorStatusID);
            if (defaultStatus != null && defaultStatus.Id > 0) {
                j.JurorStatusId = defaultStatus.Id;
            }

            j.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Added By User", "User Added", 0, 0, 0);
            // The juror is added through the service and then fetched again by its new Id, so the
            // list holds the server's copy. Unlike the search paths, this appends to the existing
            // list instead of replacing it.
            j = ServiceAgent.ServiceLocator.JurorService.Add(j);
            j = ServiceAgent.ServiceLocator.JurorService.ById(j.Id);

            this.Jurors.Add(j);
            this.SelectedJuror = j;
            _allowEditDOD = false;

            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }
        }

        #endregion

        #region DeleteCommand

        public ICommand DeleteCommand {
            get { return new SimpleDelegateCommand(this.Delete); }
        }

        /// <summary>
        /// Asks for confirmation, then deletes through the service while _deleting keeps Save idle.
        /// The list and the selection are both cleared afterward, so nothing remains selected.
        /// </summary>
        private void Delete()
        {
            if (this.SelectedJuror == null) return;

            if (this._messageBoxService.Show("Are you sure you want to delete: " + this.SelectedJuror.LastName + ", " + this.SelectedJuror.FirstName + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No) return;

            try {
                this._deleting = true;

                // The index is taken before the service delete, while the juror is still known to
                // be in the list. RemoveAt then removes that same entry.
                Int32 i = this.Jurors.IndexOf(this.SelectedJuror);

                ServiceAgent.ServiceLocator.JurorService.Delete(this.SelectedJuror);

                this.Jurors.RemoveAt(i);

                this.Jurors = null;
                this.SelectedJuror = null;
                _allowEditDOD = false;
                if (this.PropertyChanged != null) {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
                }

            } finally {
                _deleting = false;
            }
        }

        #endregion

        #region Show Navigation

        #region ViewAdminCommand

        public ICommand ViewAdminCommand {
            get { return new SimpleDelegateCommand(this.ViewAdmin); }
        }

        /// <summary>
        /// The current juror is saved before leaving for the Admin workspace. ShowHome, ShowMenu
        /// and GoBack follow the same save-then-navigate order.
        /// </summary>
        private void ViewAdmin()
        {
            this.Save();
            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }

        #endregion

        #region ShowHomeCommand

        public ICommand ShowHomeCommand {
            get { return new SimpleDelegateCommand(this.ShowHome); }
        }

        public void ShowHome()
        {
            this.Save();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        #endregion

        #region ShowMenuCommand

        public ICommand ShowMenuCommand {
            get { return new SimpleDelegateCommand(this.ShowMenu); }
        }

        public void ShowMenu()
        {
            this.Save();
            NavigationController.ShowNavigationMenu();
        }

        #endregion

        #endregion

        #region States
        
        public ObservableCollection<String> States {
            get {
                if (_states == null) {
                    _states = Singleton.GetStates();
                }
                return _states;
            }
            set {
                _states = value;
                PropertyChanged(this, new PropertyChangedEventArgs("States"));
            }
        }

        #endregion

        #region JurorStatus

        
        /// <summary>
        /// Loaded once from the juror status service. Add uses this list, while the SelectedJuror
        /// setter reads Singleton.JurorStatuses.
        /// </summary>
        public ObservableCollection<JurorStatus> JurorStatuses {
            get {
                if (_jurorStatuses == null) {
                    _jurorStatuses = new ObservableCollection<JurorStatus>(ServiceAgent.ServiceLocator.JurorStatusService.GetAll());
                }
                return _jurorStatuses;
            }
            set {
                _jurorStatuses = value;
                PropertyChanged(this, new PropertyChangedEventArgs("JurorStatuses"));
            }
        }

        #endregion

        #region SearchCommand

        public ICommand SearchCommand {
            get { return new DelegateCommand(this.Search); }
        }

        /// <summary>
        /// Saves, then opens the search window. A cancelled search or one without a juror leaves
        /// the current juror open. Otherwise the current juror's queue locks are released and the
        /// chosen juror is opened alone.
        /// </summary>
        private void Search()
        {
            this.Save();
            SearchJurorsParms parms = NavigationController.ShowSearchJurorsWindow(null);
            if (parms == null) return;
            if (parms.Juror == null) return;

            this.UnLockJuror(false);

            this.Jurors = new ObservableCollection<Juror>(new List<Juror>() { parms.Juror });
            this.SelectedJuror = parms.Juror;
            _allowEditDOD = false;

            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }
        }
        #endregion

        #region Search Jurors

        /// <summary>
        /// Callback for a Telerik prompt window. Blank or whitespace-only input is ignored.
        /// Otherwise a search filter is stored in _filter for SearchForJurors to read on the timer
        /// tick.
        /// </summary>
        private void OnPromptClosed(object sender, Telerik.Windows.Controls.WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty) {
                String searchText = "";

                searchText = e.PromptResult.NullSafeTrim();

                if (!searchText.IsEmpty()) {
                    _filter = new JurorSearchFilter();
                    _filter.SearchText = searchText;
                    _timerAction = new System.Action(this.SearchForJurors);
                    // The search is not run inline. IsBusy is set, the dispatcher is pumped so the
                    // busy indicator draws, and the timer runs SearchForJurors about 200 ms later
                    // on the UI thread.
                    this.IsBusy = true;
                    DoEvents();
                    this.Timer.Start();
                }
            }
        }

        #endregion

        #region ProcessingMessage

        /// <summary>
        /// Invoking an empty delegate at Background priority blocks until the dispatcher has
        /// processed every queued operation of higher priority, rendering included. This lets a
        /// just-set IsBusy appear before a synchronous call ties up the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
        }

        public String ProcessingMessage {
            get { return _processingMessage; }
            set {
                _processingMessage = value;
                if (PropertyChanged != null) {
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }

        #endregion

        #region Timer Functionality

        /// <summary>
        /// Created on first use with a 200 ms interval. Its Tick handler is attached once, at
        /// creation.
        /// </summary>
        public System.Windows.Forms.Timer Timer {
            get {
                if (_timer == null) {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += new EventHandler(TimerEvent);
                }
                return _timer;
            }
        }

        /// <summary>
        /// The timer is stopped before the action runs, so each Start runs the stored action
        /// exactly once.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            this.Timer.Stop();
            _timerAction();
        }

        private void PerformDelayedAction(System.Action action)
        {
            _timerAction = action;
            this.Timer.Start();
        }

        #endregion

        #region Search For Juror Implementation

        /// <summary>
        /// IsBusy is cleared in finally, so the busy indicator goes away even when the search
        /// throws.
        /// </summary>
        private void SearchForJurors()
        {
            try {
                this.AddJurors(new ObservableCollection<Juror>(ServiceAgent.ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(_filter)));
            } finally {
                this.IsBusy = false;
            }

        }

        /// <summary>
        /// Builds the new list in last-name order, skipping duplicate ids and id 0. For example,
        /// results with ids 7, 0, 7 and 3 keep one juror 7 and juror 3. A null or empty result
        /// shows "No Jurors found", then the current juror is unlocked and the new list replaces
        /// it, with its first entry selected.
        /// </summary>
        private void AddJurors(ObservableCollection<Juror> jurors)
        {
            ObservableCollection<Juror> newjurors = null;
            if (newjurors == null) {
                newjurors = new ObservableCollection<Juror>();
            }

            if (jurors != null) {
                foreach (Juror juror in jurors.OrderBy(t => t.LastName)) {
                    if (!JurorExists(newjurors, juror.Id)) {
                        newjurors.Add(juror);
                    }
                }
            }

            if (jurors == null || jurors.Count == 0) {
                _messageBoxService.Show("No Jurors found", "Nothing Found");
            }

            this.UnLockJuror(false);

            this.Jurors = newjurors;
            this.SelectedJuror = newjurors.Count > 0 ? newjurors[0] : null;
            _allowEditDOD = false;

            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }
        }

        /// <summary>
        /// Treats id 0 as already present, so unsaved or blank jurors are never added.
        /// </summary>
        private Boolean JurorExists(ObservableCollection<Juror> jurors, Int64 id)
        {
            if (id == 0) return true;
            foreach (Juror juror in jurors) {
                if (juror.Id == id) return true;
            }
            return false;
        }

        #endregion

        #region JurorSelected

        public Boolean JurorSelected {
            get { return this.SelectedJuror != null; }
        }

        /// <summary>
        /// True when a juror is selected and either the user holds the Juror_EditDateOfDeath right
        /// or a one-off grant was obtained through PromptToAllowEditDOD.
        /// </summary>
        public Boolean CanEditDOD {
            get { 
                if (this.SelectedJuror == null) return false;
                if (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.Juror_EditDateOfDeath)) return true;
                return _allowEditDOD;             
            }
        }

        #endregion

        #region NoteSelected

        public Boolean NoteSelected {
            get { return this.SelectedNote != null; }
        }

        #endregion

        #region Note Functionality

        public Note SelectedNote {
            get {
                // Like SelectedJuror, the getter falls back to the first note of the selected
                // juror. It is null when there is no juror or the juror has no notes.
                if (_selectedNote == null && this.SelectedJuror != null && this.SelectedJuror.Notes.Count > 0) {
                    _selectedNote = this.SelectedJuror.Notes.ElementAt(0);
                }
                return _selectedNote;
            }
            set {
                _selectedNote = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedNote"));
                PropertyChanged(this, new PropertyChangedEventArgs("NoteSelected"));
            }
        }

        #region EditNote

        public ICommand EditNoteCommand {
            get { return new SimpleDelegateCommand(this.EditNote); }
        }

        private void EditNote()
        {
            if (this.SelectedJuror == null) return;
            this.NoteVisible = System.Windows.Visibility.Visible;
        }

        #endregion

        #region Add

        public ICommand AddNoteCommand {
            get { return new SimpleDelegateCommand(this.AddNote); }
        }

        /// <summary>
        /// A new note is tied to the current pool juror when one exists. It is then added and saved
        /// at once. Because Save replaces SelectedJuror with the saved instance, the note to select
        /// is read back as the last note of that new instance.
        /// </summary>
        private void AddNote()
        {
            Note n = Note.CreateNew();

            if (_poolJuror != null) {
                n.PoolId = _poolJuror.PoolId.GetValueOrDefault();
                n.PoolJurorId = _poolJuror.Id;
                n.OnPoolJurorIdChanged();
            }

            this.SelectedJuror.Notes.Add(n);
            this.Save();
            n = this.SelectedJuror.Notes.Last();
            this.SelectedNote = n;
        }

        #endregion

        #region Delete

        public ICommand DeleteNoteCommand {
            get { return new SimpleDelegateCommand(this.DeleteNote); }
        }

        /// <summary>
        /// Only removes the note from the in-memory collection after confirmation. It is persisted
        /// by the next Save.
        /// </summary>
        private void DeleteNote()
        {
            if (this._messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No) return;
            this.SelectedJuror.Notes.Remove(this.SelectedNote);
        }

        #endregion

        #region Save

        public ICommand SaveNoteCommand {
            get { return new SimpleDelegateCommand(this.SaveNote); }
        }

        private void SaveNote()
        {
            this.Save();
            this.NoteVisible = System.Windows.Visibility.Collapsed;
        }

        #endregion

        #region NotEditingChild

        /// <summary>
        /// False while either the note editor or the history editor is open. Both visibility
        /// setters announce this property.
        /// </summary>
        public Boolean NotEditingChild {
            get {
                return this._noteVisible == Visibility.Collapsed && this._HistoryVisible == Visibility.Collapsed;
            }
        }

        #endregion

        #region Visible

        public Visibility NoteVisible {
            get { return _noteVisible; }
            set {
                _noteVisible = value;
                PropertyChanged(this, new PropertyChangedEventArgs("NoteVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotEditingChild"));
            }
        }

        #endregion

        #endregion

        #region History Functionality

        #region HistorySelected

        public Boolean HistorySelected {
            get { return this.SelectedHistory != null; }
        }

        #endregion

        #region SelectedHistory

        public History SelectedHistory {
            get {
                // Falls back to the first history entry of the selected juror when none is chosen.
                if (_selectedHistory == null && this.SelectedJuror != null && this.SelectedJuror.Histories.Count > 0) {
                    _selectedHistory = this.SelectedJuror.Histories.ElementAt(0);
                }
                return _selectedHistory;
            }
            set {
                _selectedHistory = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedHistory"));
                PropertyChanged(this, new PropertyChangedEventArgs("HistorySelected"));
            }
        }

        #endregion

        #region SelectedDocument

        public Document SelectedDocument {
            get {
                if (_selectedDocument == null && this.SelectedJuror != null && this.SelectedJuror.Documents.Count > 0) {
                    _selectedDocument = this.SelectedJuror.Documents.ElementAt(0);
                }
                return _selectedDocument;
            }
            set {
                _selectedDocument = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedDocument"));
            }
        }

        #endregion

        #region EditHistory

        public ICommand EditHistoryCommand {
            get { return new SimpleDelegateCommand(this.EditHistory); }
        }

        private void EditHistory()
        {
            if (this.SelectedJuror == null) return;
            // Editing history requires the AllowPreferencesView flag or the System_Admin right.
            // Without either, the user must pass the override window before the editor opens.
            if (!Singleton.AllowPreferencesView && !ServiceLocator.PermissionService.DoesHavePermission(RightConstants.System_Admin)) {
                OverrideParams overrideParams = new OverrideParams() { Permissions = RightConstants.System_Admin.ToString(), Prompt = "Edit Juror History" };
                NavigationController.ShowOverrideWindow(overrideParams);
                if (!overrideParams.OverrideSucceeded) return;
            }
            this.HistoryVisible = System.Windows.Visibility.Visible;
        }

        #endregion

        #region Add

        public ICommand AddHistoryCommand {
            get { return new SimpleDelegateCommand(this.AddHistory); }
        }

        private void AddHistory()
        {
            this.AddHistory(true);
        }

        /// <summary>
        /// Creates a history entry stamped with the active user and, when known, the current pool
        /// juror, then selects it. Save calls this with save false so that no save is nested; the
        /// history command passes true and then reads back the saved entry.
        /// </summary>
        private void AddHistory(Boolean save)
        {
            History h = History.CreateNew();
            h.ActivityUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;

            if (_poolJuror != null) {
                h.PoolId = _poolJuror.PoolId.GetValueOrDefault();
                h.PoolJurorId = _poolJuror.Id;
                h.OnPoolJurorIdChanged();
            }

            this.SelectedJuror.Histories.Add(h);

            if (save) this.Save();

            h = this.SelectedJuror.Histories.Last();
            this.SelectedHistory = h;
        }

        #endregion

        #region Delete

        public ICommand DeleteHistoryCommand {
            get { return new SimpleDelegateCommand(this.DeleteHistory); }
        }

        private void DeleteHistory()
        {
            if (this._messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No) return;
            this.SelectedJuror.Histories.Remove(this.SelectedHistory);
        }

        #endregion

        #region Save

        public ICommand SaveHistoryCommand {
            get { return new SimpleDelegateCommand(this.SaveHistory); }
        }

        /// <summary>
        /// Saves, closes the history editor, and recomputes the counts and last check-in date with
        /// the same calls the SelectedJuror setter uses. This keeps the displayed figures current
        /// after history edits.
        /// </summary>
        private void SaveHistory()
        {
            this.Save();
            this.HistoryVisible = System.Windows.Visibility.Collapsed;

            this.PostPonedCount = _selectedJuror.GetCustomPostPonedCount(Singleton.Setting.PostponePrevMonths, Singleton.Setting.IncludeFTAsInPostponeCount);
            this.FailedToAppearCount = _selectedJuror.GetCustomFailedToAppearCount(Singleton.Setting.FailedToAppearPrevMonths);
            this.LastChedkedInDate = _selectedJuror.GetLastCheckedInDate();
        }

        #endregion

        #region NotEditingChild

        public Boolean HistoryditingChild {
            get {
                return this._HistoryVisible == Visibility.Collapsed;
            }
        }

        #endregion

        #region Visible

        public Visibility HistoryVisible {
            get { return _HistoryVisible; }
            set {
                _HistoryVisible = value;
                PropertyChanged(this, new PropertyChangedEventArgs("HistoryVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotEditingChild"));
            }
        }

        #endregion

        #endregion

        #region ShowDocuments

        public ICommand ShowDocumentsCommand {
            get { return new DelegateCommand(this.ShowDocuments); }
        }

        /// <summary>
        /// Sends the selected juror and document to the document window, plus the current pool and
        /// pool juror ids when a current pool juror exists.
        /// </summary>
        private void ShowDocuments()
        {
            if (this.SelectedJuror == null) return;

            DocumentParms parms = new DocumentParms();
            parms.Juror = this.SelectedJuror;
            parms.SelectedDocument = SelectedDocument;

            if (_poolJuror != null) {
                parms.PoolId = _poolJuror.PoolId.GetValueOrDefault();
                parms.PoolJurorId = _poolJuror.Id;
            }

            NavigationController.ShowDocumentWindow(parms);
        }

        #endregion

        #region JurorIDChangedCommand

        public ICommand JurorIDChangedCommand {
            get { return new DelegateCommand(this.JurorIDChanged); }
        }

        private void JurorIDChanged()
        {
            if (ID.IsEmpty()) return;

            // When the text typed in the id box matches "dpv" through CompareValue, an address
            // validation (DPV lookup) runs for the open juror instead of a search. The box is then
            // restored to that juror's id.
            if (ID.CompareValue() == "dpv") {
                this.CallDPV();
                if (SelectedJuror != null) ID = SelectedJuror.Id.ToString();
                return;
            }

            String theId = this.ID;
            List<Juror> jurors = new List<Juror>();
            JurorSearchFilter filter = new JurorSearchFilter();
            filter.SearchText = this.ID;

            // Searches by id only, after saving the current juror. The service call runs between
            // IsBusy true and IsBusy false, with the dispatcher pumped so the busy state shows
            // first.
            filter.IDSearchOnly = true;
            this.Save();
            try {
                this.IsBusy = true;
                DoEvents();
                jurors = ServiceAgent.ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter);
            } finally {
                this.IsBusy = false;
            }

            // Anything other than exactly one match counts as not found, including several
            // matches. The id box is reset to the open juror's id, or emptied when no juror is
            // open.
            if (jurors.Count != 1) {
                _messageBoxService.Show("Juror ID " + theId + " Not Found.", "Juror Not Found");
                if (this.SelectedJuror == null) {
                    this.ID = "";
                } else {
                    this.ID = this.SelectedJuror.Id.ToString();
                }

                return;

            }

            this.UnLockJuror(false);

            this.Jurors = new ObservableCollection<Juror>(new List<Juror>() { jurors.ElementAt(0) });

            this.SelectedJuror = jurors.ElementAt(0);
            _allowEditDOD = false;

            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }
        }
        #endregion
      
        #region ShowJurorReportCommand

        public ICommand ShowJurorReportCommand {
            get { return new DelegateCommand(this.ShowJurorReport); }
        }

        private void ShowJurorReport()
        {
            if (this.SelectedJuror == null) {
                _messageBoxService.Show("A Juror must be open to run this report", "Juror Not Open");
                return;
            }

            this.ShowReport("juror", "jurorid", this.SelectedJuror.Id.ToString());
        }

        /// <summary>
        /// Saves, switches to the Reports workspace, and publishes OpenReportWithParms with the
        /// juror id as the report parameter. IsBusy is cleared in finally.
        /// </summary>
        private void ShowReport(String programcontrol, String param, String value)
        {
            try {
                this.IsBusy = true;
                this.Save();
                NavigationController.NavigateToWorkspace(Workspace.Reports);
                this.GetEvent<OpenReportWithParms>().Publish(ReportParms.Create(programcontrol, param, value, false, false, false, false));
            } finally {
                this.IsBusy = false;
            }
        }

        #endregion

        #region ShowExcuseWindowCommand

        public ICommand ShowExcuseWindowCommand {
            get { return new DelegateCommand(this.ShowExcuseWindow); }
        }

        public void ShowExcuseWindow()
        {
            if (this.SelectedJuror == null) {
                _messageBoxService.Show("No Jurors are selected", "Jurors Not Selected");
                return;
            }

            this.Save();

            JurorExcusalParms parms = new JurorExcusalParms();
            // The queue values come from the first excuse-queue note locked by the current user:
            // its status, postpone date and permanent flag. When no such note exists, those parms
            // keep their defaults.
            foreach (Note n in this.SelectedJuror.Notes.Where(t => t.ExcuseQueue.GetValueOrDefault() && t.LockByUserId.GetValueOrDefault() == ConnectionSingleton.Instance.ActiveConnection.UserID)) {
                parms.QueueStatusID = n.JurorStatusId;
                parms.QueuePostPoneDate = n.PostponeDate;
                parms.QueuePermanant = n.ExcusePermanent.GetValueOrDefault();
                break;
            }

            parms.SelectedPoolJurors = new ObservableCollection<PoolJuror>();
            // Without a current pool juror, a placeholder PoolJuror that carries only the juror is
            // passed, so the excusal view always receives one entry.
            if (_poolJuror == null) {
                PoolJuror p = new PoolJuror();
                p.Juror = this._selectedJuror;
                p.JurorId = this._selectedJuror.Id;
                parms.SelectedPoolJurors.Add(p);
            } else {
                parms.SelectedPoolJurors.Add(_poolJuror);
            }
            parms = NavigationController.ShowJurorExcusalView(parms);

            // The juror returned by the excusal view becomes the selection. It also replaces the
            // entry with the same Id in the list, so the list and the selection hold the same
            // instance.
            this.SelectedJuror = parms.SelectedPoolJurors[0].Juror;
            Juror original = this.Jurors.FirstOrDefault(t => t.Id == this.SelectedJuror.Id);
            if (original != null) {
                Int32 i = this.Jurors.IndexOf(original);
                this.Jurors[i] = this.SelectedJuror;
            }

            // Newly added documents are merged only when the view reports one. The counts are
            // recomputed, and the pool's metrics are refreshed when a pool is selected.
            if (parms.AddedDocument) this.CheckForNewlyAddedDocs();
            this.PostPonedCount = _selectedJuror.GetCustomPostPonedCount(Singleton.Setting.PostponePrevMonths, Singleton.Setting.IncludeFTAsInPostponeCount);
            this.FailedToAppearCount = _selectedJuror.GetCustomFailedToAppearCount(Singleton.Setting.FailedToAppearPrevMonths);

            if (this.SelectedPool != null) {
                SelectedPool.OnMetricsChanged();
            }
        }

        #endregion

        #region Reschedule

        /// <summary>
        /// Reports false whenever the RescheduleSelectedOnlyDayPriorToPool setting is off, whatever
        /// value was stored. The setter still stores the value.
        /// </summary>
        public Boolean Reschedule {
            get {
                if (!Singleton.Setting.RescheduleSelectedOnlyDayPriorToPool) return false;

                return _reschedule;
            }
            set {
                _reschedule = value;
                if (this.PropertyChanged != null) {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Reschedule"));
                }
            }
        }

        #endregion

        #region CheckForNewlyAddedDocs

        /// <summary>
        /// Fetches the selected juror again by the id in the box and adds any document whose Id is
        /// not already in the local collection. Documents already present are left as they are, and
        /// each added one gets its PoolId filled in the same way as in UpdateDocumentJurorPoolId.
        /// </summary>
        public void CheckForNewlyAddedDocs()
        {
            if (this.SelectedJuror == null) return;
            JurorSearchFilter filter = new JurorSearchFilter();
            filter.SearchText = this.ID;

            filter.IDSearchOnly = true;

            try {
                this.IsBusy = true;
                DoEvents();
                List<Juror> jurors = ServiceAgent.ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter);
                if (jurors.Count == 1) {
                    Juror updatedJuror = jurors[0];
                    Boolean found = false;

                    foreach (Document newdoc in updatedJuror.Documents) {
                        found = this.SelectedJuror.Documents.Any(t => t.Id == newdoc.Id);
                        if (!found) {
                            this.SelectedJuror.Documents.Add(newdoc);
                            if (newdoc.PoolJurorId.GetValueOrDefault() > 0 && newdoc.PoolId <= 0) {
                                PoolJuror pj = ServiceAgent.ServiceLocator.PoolJurorService.ById(newdoc.PoolJurorId.GetValueOrDefault());
                                if (pj != null) {
                                    newdoc.PoolId = pj.PoolId.GetValueOrDefault();
                                    newdoc.OnPoolJurorIdChanged();
                                }
                            }
                        }
                    }
                }
            } finally {
                this.IsBusy = false;
            }
        }

        #endregion

        #region ExcuseTypes

        /// <summary>
        /// Built once with four fixed entries, ids 0 to 3, where id 0 has a blank description.
        /// </summary>
        public ObservableCollection<VariableType> ExcuseTypes {
            get {
                if (_excuseTypes == null) {
                    _excuseTypes = new ObservableCollection<VariableType>();
                    _excuseTypes.Add(new VariableType() { Id = 0, Description = "" });
                    _excuseTypes.Add(new VariableType() { Id = 1, Description = "Submitted" });
                    _excuseTypes.Add(new VariableType() { Id = 2, Description = "Approved" });
                    _excuseTypes.Add(new VariableType() { Id = 3, Description = "Denied" });
                }
                return _excuseTypes;
            }
            set {
                _excuseTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ExcuseTypes"));
            }
        }

        #endregion

        #region UpdateExcuseStatusCommand

        public ICommand UpdateExcuseStatusCommand {
            get { return new DelegateCommand(this.UpdateExcuseStatus); }
        }

        /// <summary>
        /// When the note's ExcuseQueue flag is set, a None state is moved to Submitted and any
        /// other state is kept. When the flag is clear, the state is always reset to None.
        /// </summary>
        private void UpdateExcuseStatus()
        {
            if (this.SelectedNote == null) return;

            if (this.SelectedNote.ExcuseQueue.GetValueOrDefault()) {
                if (this.SelectedNote.ExcuseStatusState == ExcuseStatusType.None) {
                    this.SelectedNote.ExcuseStatusState = ExcuseStatusType.Submitted;
                }
            } else {
                this.SelectedNote.ExcuseStatusState = ExcuseStatusType.None;
            }

           
        }
        #endregion

        #region SetPaymentInHistoryCommand

        public ICommand SetPaymentInHistoryCommand {
            get { return new DelegateCommand(this.SetPaymentInHistory); }
        }

        /// <summary>
        /// Opens the payment search locked to the selected juror. A cancelled search or a
        /// non-positive id leaves the history entry unchanged; otherwise the chosen payment batch
        /// id is stored on the entry.
        /// </summary>
        private void SetPaymentInHistory()
        {
            if (this.SelectedHistory == null) return;

            Int64 paymentid = 0;
            SearchPaymentsParms parms = NavigationController.ShowSearchPaymentsView(new SearchPaymentsParms() { JurorID = _selectedJuror.Id, CanChangeJurorID = false });
            if (parms == null || parms.PaymentID <= 0) {
                paymentid = 0;
            } else {
                paymentid = parms.PaymentID;
            }
            if (paymentid == 0) return;


            this.SelectedHistory.PaymentBatchId = paymentid;
            this.SelectedHistory.OnPoolJurorIdChanged();
        }

        #endregion

        #region ClearPaymentIdInHistoryCommand

        public ICommand ClearPaymentIdInHistoryCommand {
            get { return new DelegateCommand(this.ClearPaymentIdInHistory); }
        }

        private void ClearPaymentIdInHistory()
        {
            if (this.SelectedHistory == null) return;

            this.SelectedHistory.PaymentBatchId = 0;
        }

        #endregion

        #region SetPaymentInNoteCommand

        public ICommand SetPaymentInNoteCommand {
            get { return new DelegateCommand(this.SetPaymentInNote); }
        }

        private void SetPaymentInNote()
        {
            if (this.SelectedNote == null) return;

            Int64 paymentid = 0;
            SearchPaymentsParms parms = NavigationController.ShowSearchPaymentsView(new SearchPaymentsParms() { JurorID = _selectedJuror.Id, CanChangeJurorID = false });
            if (parms == null || parms.PaymentID <= 0) {
                paymentid = 0;
            } else {
                paymentid = parms.PaymentID;
            }

            if (paymentid == 0) return;

            this.SelectedNote.PaymentBatchId = paymentid;
            this.SelectedNote.OnPoolJurorIdChanged();

        }

        #endregion

        #region ClearPaymentIdInNoteCommand

        public ICommand ClearPaymentIdInNoteCommand {
            get { return new DelegateCommand(this.ClearPaymentIdInNote); }
        }

        private void ClearPaymentIdInNote()
        {
            if (this.SelectedNote == null) return;

            this.SelectedNote.PaymentBatchId = 0;
        }

        #endregion

        #region SetPoolInHistoryCommand

        public ICommand SetPoolInHistoryCommand {
            get { return new DelegateCommand(this.SetPoolInHistory); }
        }

        /// <summary>
        /// The chosen pool id is always stored. The pool juror id is found by loading the pool's
        /// jurors and matching the selected juror. It stays 0 when the juror is not in that pool,
        /// so the entry can carry a PoolId with PoolJurorId 0.
        /// </summary>
        private void SetPoolInHistory()
        {
            if (this.SelectedHistory == null) return;

            Int64 poolid = 0, jurorpoolid = 0;
            poolid = this.BrowsePool();
            if (poolid == 0) return;
            Pool p = null;
            p = ServiceAgent.ServiceLocator.PoolService.ById(poolid);
            if (p != null) { p = ServiceAgent.ServiceLocator.VenireService.LoadJurors(p); }
            if (p != null) {
                PoolJuror pj = p.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == this.SelectedJuror.Id);
                if (pj != null) { jurorpoolid = pj.Id; }
            }

            this.SelectedHistory.PoolJurorId = jurorpoolid;
            this.SelectedHistory.PoolId = poolid;
            this.SelectedHistory.OnPoolJurorIdChanged();
        }

        #endregion

        #region ClearPoolIdInHistoryCommand

        public ICommand ClearPoolIdInHistoryCommand {
            get { return new DelegateCommand(this.ClearPoolIdInHistory); }
        }

        private void ClearPoolIdInHistory()
        {
            if (this.SelectedHistory == null) return;

            this.SelectedHistory.PoolJurorId = 0;
            this.SelectedHistory.PoolId = 0;
            this.SelectedHistory.OnPoolJurorIdChanged();
        }

        #endregion

        #region SetPoolInNoteCommand

        public ICommand SetPoolInNoteCommand {
            get { return new DelegateCommand(this.SetPoolInNote); }
        }

        /// <summary>
        /// Same lookup as SetPoolInHistory, applied to the selected note.
        /// </summary>
        private void SetPoolInNote()
        {
            if (this.SelectedNote == null) return;

            Int64 poolid = 0, jurorpoolid = 0;

            poolid = this.BrowsePool();
            if (poolid == 0) return;
            Pool p = null;
            p = ServiceAgent.ServiceLocator.PoolService.ById(poolid);
            if (p != null) {
                p = ServiceAgent.ServiceLocator.VenireService.LoadJurors(p);
            }
            if (p != null) {
                PoolJuror pj = p.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == this.SelectedJuror.Id);
                if (pj != null) {
                    jurorpoolid = pj.Id;
                }
            }

            this.SelectedNote.PoolJurorId = jurorpoolid;
            this.SelectedNote.PoolId = poolid;
            this.SelectedNote.OnPoolJurorIdChanged();
        }

        #endregion

        #region ClearPoolIdInNoteCommand

        public ICommand ClearPoolIdInNoteCommand {
            get { return new DelegateCommand(this.ClearPoolIdInNote); }
        }

        private void ClearPoolIdInNote()
        {
            if (this.SelectedNote == null) return;

            this.SelectedNote.PoolJurorId = 0;
            this.SelectedNote.PoolId = 0;
            this.SelectedNote.OnPoolJurorIdChanged();
        }

        #endregion

        #region BrowsePool

        /// <summary>
        /// Opens the pool search locked to the selected juror. It returns 0 when the search is
        /// cancelled or returns a non-positive id, and callers treat 0 as "no change".
        /// </summary>
        private Int64 BrowsePool()
        {
            Int64 theId = 0;

            SearchPoolsParms parms = NavigationController.ShowSearchPoolsWindow(new SearchPoolsParms() { JurorID = this._selectedJuror.Id, CanChangeJurorID = false });
            if (parms == null || parms.PoolID <= 0) {
                theId = 0;
            } else {
                theId = parms.PoolID;
            }

            return theId;
        }

        #endregion

        #region BrowseExcuseQueueCommand

        public ICommand BrowseExcuseQueueCommand {
            get { return new DelegateCommand(this.BrowseExcuseQueue); }
        }

        /// <summary>
        /// Saves, lets the user pick an excuse-queue item, releases any locks held on the current
        /// juror, opens the chosen juror, and then locks its queue notes for the current user.
        /// </summary>
        private void BrowseExcuseQueue()
        {
            this.Save();
            SearchExcuseItemsParms parms = new SearchExcuseItemsParms();
            parms = NavigationController.ShowSearchExcuseItemsParms(parms);
            if (parms == null) return;
            if (parms.Juror == null) return;

            this.UnLockJuror(false);

            this.Jurors = new ObservableCollection<Juror>(new List<Juror>() { parms.Juror });
            this.SelectedJuror = parms.Juror;
            _allowEditDOD = false;

            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }

            this.LockJuror();
        }
        #endregion

        #region GetNextInExcuseQueueCommand
        
        public ICommand GetNextInExcuseQueueCommand {
            get { return new DelegateCommand(this.GetNextInExcuseQueue); }
        }

        private void GetNextInExcuseQueue()
        {
            ExcuseQueueFilter filter = new ExcuseQueueFilter();
            // The filter asks for a single item locked by the current user.
            filter.TakeOne = true;
            filter.LockById = ConnectionSingleton.Instance.ActiveConnection.UserID;

            List<ExcuseQueueItem> items = ServiceAgent.ServiceLocator.JurorManagementService.GetItemsInExcuseQueue(filter);

            if (items == null || items.Count == 0) {
                _messageBoxService.Show("There are no more items in the excuse queue.", "No Items in Queue");
                return;
            }

            Juror j = ServiceAgent.ServiceLocator.JurorService.ById(items[0].JurorID);
            if (j == null) {
                _messageBoxService.Show("Could not find juror in the excuse queue.", "No Items in Queue");
                return;
            }
            // The fetched juror must carry an excuse-queue note locked by the current user. If it
            // does not, the method calls itself to fetch again, and it reaches the save, unlock
            // and open steps only after such a juror is found.
            Boolean found = false;
            foreach (Note n in j.Notes.Where(t => t.ExcuseQueue.GetValueOrDefault() && t.LockByUserId.GetValueOrDefault() == ConnectionSingleton.Instance.ActiveConnection.UserID)) {
                found = true;
                break;
            }

            if (!found) {
                this.GetNextInExcuseQueue();
                return;
            }

            this.Save();
            this.UnLockJuror(false);

            this.Jurors = new ObservableCollection<Juror>(new List<Juror>() { j });
            this.SelectedJuror = j;
            _allowEditDOD = false;

            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }

            // Focus moves to the note tab and InQ is set, marking that this juror was taken from
            // the queue.
            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.JurorNoteTab, this));
            this.InQ = true;
        }

        #endregion

        #region AQ

        public Boolean InQ {
            get { return _inQ; }
            set {
                _inQ = value;
                if (this.PropertyChanged != null) {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("InQ"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("NotInQ"));
                }
            }
        }

        public Boolean NotInQ {
            get { return !this.InQ; }
        }

        #endregion

        #region Lock

        public void LockJuror()
        {
            if (this.SelectedJuror == null) { return; }
            Boolean found = false;
           
            // Claims each excuse-queue note that is unlocked or already locked by the current
            // user, stamping the lock date. Notes locked by other users are left alone. Only when
            // something was claimed does it save, focus the note tab and set InQ.
            foreach (Note n in this.SelectedJuror.Notes.Where(t => t.ExcuseQueue.GetValueOrDefault() && (t.LockByUserId.GetValueOrDefault() == 0 || t.LockByUserId.GetValueOrDefault() == ConnectionSingleton.Instance.ActiveConnection.UserID))) {
                n.LockDate = DateTime.Now;
                n.LockByUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
                found = true;
            }

            if (found) { this.Save(); this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.JurorNoteTab, this)); this.InQ = true; }
        }

        /// <summary>
        /// Releases the current user's locks on excuse-queue notes. It returns false only when
        /// leavingScreen is true, a released note is in the Submitted state, and the user declines
        /// the prompt; in every other case it returns true. The prompt is shown at most once per
        /// call.
        /// </summary>
        public Boolean UnLockJuror(Boolean leavingScreen = false)
        {
            if (this.SelectedJuror == null) { return true; }
            Boolean found = false;
            Boolean releaseAcknowledged = false;
            foreach (Note n in this.SelectedJuror.Notes.Where(t => t.ExcuseQueue.GetValueOrDefault() && t.LockByUserId.GetValueOrDefault() == ConnectionSingleton.Instance.ActiveConnection.UserID)) {
                if (n.ExcuseStatusState == ExcuseStatusType.Submitted && !releaseAcknowledged) {
                    if (leavingScreen && _messageBoxService.Show("You currently have Juror: " + this.SelectedJuror.FullName + " checked out in the Excuse Queue, if you leave this screen you will release them back into the Queue.\n\nDo you want to leave this screen?", "Leave Screen and Release Juror", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No) return false;
                    releaseAcknowledged = true;
                }
                n.LockDate = null;
                n.LockByUserId = 0;
                found = true;
            }

            // When any lock was released, the juror is saved and then cleared from the list and
            // selection, so callers that load another juror next start from an empty list.
            if (found) { 
                this.Save();
                this.Jurors = null;
                this.SelectedJuror = null;
            }
            this.InQ = false;
            return true;
        }
        #endregion

        #region Back to prev

        public ICommand GoBackCommand {
            get { return new DelegateCommand(this.GoBack); }
        }

        private void GoBack()
        {
            this.Save();
            NavigationController.GoBack();
        }
        #endregion

        #region Print List

        /// <summary>
        /// Called by the PrintList menu items; it reads SelectedJuror.Id, so it expects a juror to
        /// be open.
        /// </summary>
        private void ShowReport(String programcontrol)
        {
            this.ShowReport(programcontrol, "jurorid", this.SelectedJuror.Id.ToString());
        }

        public ObservableCollection<ContextMenuVM> PrintList {
            get {
                if (_printList == null) {
                    _printList = new ObservableCollection<ContextMenuVM>();
                    foreach (Report report in Singleton.Reports.Where(t => t.IsJurorGroup).OrderBy(t => t.SimpleDescription)) {
                        // Each menu command captures its own report, because a foreach variable is
                        // a fresh variable on each pass, so every item opens its own report's
                        // ProgramControl.
                        _printList.Add(new ContextMenuVM() { Displayname = report.SimpleDescription, MyContextMenuCommand = new DelegateCommand(() => ShowReport(report.ProgramControl)) });
                    }
                }
                return _printList;
            }
        }
        
        #endregion

        #region CallDPV

        public ICommand CallDPVCommand {
            get { return new DelegateCommand(this.CallDPV); }
        }

        /// <summary>
        /// Builds a DPV lookup from the selected juror and validates it through the venire service.
        /// On error it shows ErrorDescription; otherwise it writes the result as CSV and opens it.
        /// IsBusy and the processing text are restored in finally, whether or not an error
        /// occurred.
        /// </summary>
        private void CallDPV()
        {
            if (this.SelectedJuror == null) return;

            try {
                this.IsBusy = true;
                this.ProcessingMessage = "Searching DPV...";
                DoEvents();
                Jury.Domain.Entities.DPVLookupResult dpv = new Domain.Entities.DPVLookupResult(this.SelectedJuror);
                dpv = ServiceAgent.ServiceLocator.VenireService.ValidateDPVAddress(dpv);
                if (dpv.HasError) {
                    this._messageBoxService.Show(dpv.ErrorDescription, "DPV Error");
                    return;
                }
                String csvExport = dpv.ExportToCSVString();
                // GetTempFileName creates an empty temporary file. Appending ".csv" gives a
                // different path, so any leftover file at that path is deleted before writing. The
                // resulting path is passed to Process.Start.
                string file = Path.GetTempFileName() + ".csv";
                if (File.Exists(file)) {
                    File.Delete(file);
                }
                File.WriteAllText(file, csvExport);
                Process.Start(file);

            } finally {
                this.IsBusy = false;
                _processingMessage = "Processing...";
            }
        }

        #endregion

        #region ClearJurorCommand

        public ICommand ClearJurorCommand {
            get { return new DelegateCommand(this.ClearJuror); }
        }

        /// <summary>
        /// Saves and unlocks before clearing the list, the selection and the DOD grant, then moves
        /// focus to the juror id field for the next lookup.
        /// </summary>
        private void ClearJuror()
        {
            this.Save();
            this.UnLockJuror(false);

            this.Jurors = null;
            this.SelectedJuror = null;
            _allowEditDOD = false;

            if (this.PropertyChanged != null) {
                this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
            }

            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.JurorSearch_JurorID, this));
        }

        #endregion

        #region ShowLastSummonedDate

        public Boolean ShowLastSummonedDate {
            get { return !Singleton.Setting.HideLastSummonedDate; }
        }

        #endregion

        #region ShowLastServedDate

        public Boolean ShowLastServedDate {
            get { return !Singleton.Setting.HideLastServedDate; }
        }

        #endregion

        #region PromptToAllowEditDOD


        public ICommand PromptToAllowEditDODCommand {
            get { return new DelegateCommand(this.PromptToAllowEditDOD); }
        }

        /// <summary>
        /// Does nothing when editing is already allowed or no juror is open. A permission check
        /// through NavigationController grants editing for the current selection only; loading or
        /// clearing a juror resets the grant.
        /// </summary>
        private void PromptToAllowEditDOD()
        {
            if (this.CanEditDOD) return;
            if (this.SelectedJuror == null) return;

            if (NavigationController.HasPermision(RightConstants.Juror_EditDateOfDeath, "Edit Date of Death")) {
                _allowEditDOD = true;
                if (this.PropertyChanged != null) {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditDOD"));
                }
            }
        }

        #endregion

        #region ShowAuditsCommand

        public ICommand ShowAuditsCommand {
            get { return new DelegateCommand(this.ShowAudits); }
        }

        /// <summary>
        /// Gathers the ids of the juror and of its history entries, notes and documents, keyed by
        /// entity name, and opens the audit window for all of them. Nothing opens for a missing or
        /// unsaved juror (Id of 0 or less).
        /// </summary>
        private void ShowAudits()
        {
            try {
                this.IsBusy = true;
                DoEvents();
                if (this.SelectedJuror != null && this.SelectedJuror.Id > 0) {
                    Dictionary<String, List<long>> records = new Dictionary<string, List<long>>();
                    records.Add("Juror", new List<long>() { this.SelectedJuror.Id });
                    records.Add("History", this.SelectedJuror.Histories.Select(x => x.Id).ToList<Int64>());
                    records.Add("Note", this.SelectedJuror.Notes.Select(x => x.Id).ToList<Int64>());
                    records.Add("Document", this.SelectedJuror.Documents.Select(x => x.Id).ToList<Int64>());

                    NavigationController.ShowAuditWindow(records, "Audits");
                }
            } finally {
                this.IsBusy = false;
            }

        }
        #endregion

        #region Residential

        public ICommand ShowResidentialCommand {
            get { return new DelegateCommand(this.ShowResidential); }
        }

        /// <summary>
        /// Opens the residential fields view for the selected juror, passing only the juror.
        /// </summary>
        private void ShowResidential()
        {
            EditJurorResidentialParms parms = new EditJurorResidentialParms();
            parms.Juror = SelectedJuror;
            parms = NavigationController.ShowJurorResidentialFieldsView(parms);
        }

        /// <summary>
        /// Taken from the ShowResidentialAddressFields setting and re-announced by RefreshSettings.
        /// </summary>
        public Boolean ResidentialVisible {
            get { return Singleton.Setting.ShowResidentialAddressFields; }
        }

        #endregion
    }
}
