/*
 * Backs the attendance screen for a jury panel. The user opens a panel and its pool, maintains
 * attendance dates and which jurors attended each date, and checks jurors in by a typed or scanned
 * id. Panels and pools are loaded through ServiceLocator services into SelectedPanel and
 * SelectedPool, and edits change those domain objects in memory. Save writes the panel back,
 * replaces SelectedPanel with the returned copy and re-finds the grid selections by InstanceID, so
 * most navigation and lookup actions call Save first. Juror history rows are saved straight away
 * through AddJurorHistory. Flags such as _loadingPanel and _addingAttendance stop date handlers
 * and dialogs from running again while the same action is still in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.IO;
using Jury.Domain.Entities;
using Jury.Domain;
using Jury.WPF.Utility;
using Jury.WPF.Events;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.ServiceAgent;
using Jury.WPF.Views;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Raises PropertyChanged by literal property name, so renaming a bound property means updating
    /// every matching string here. The selection getters further down also raise notifications,
    /// because they pick a default item lazily on first read.
    /// </summary>
    public class AttendanceViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors

        /// <summary>
        /// In the designer no event subscriptions are made, so the view can be previewed without
        /// the event plumbing.
        /// </summary>
        public AttendanceViewModel()
        {           
            if (!NavigationController.IsInDesignMode)
            {
                SubscribeToEvents();                
            }
        }
        #endregion
        #region Event Subscriptions
        /// <summary>
        /// Closing saves the open panel, RefreshSettings re-reads the setting-driven flags and
        /// OpenAttendance opens a panel by its id. UnSubscribeToEvents must detach the same three
        /// handlers, or the view model stays reachable from the events after it is discarded.
        /// </summary>
        public void SubscribeToEvents()
        {
            GetEvent<Closing>().Subscribe(Closing);
            GetEvent<RefreshSettings>().Subscribe(RefreshSettings);
            GetEvent<OpenAttendance>().Subscribe(OpenPanel);
        }
        public override void UnSubscribeToEvents()
        {
            GetEvent<Closing>().Unsubscribe(Closing);
            GetEvent<RefreshSettings>().Unsubscribe(RefreshSettings);
            GetEvent<OpenAttendance>().Unsubscribe(OpenPanel);
        }

        /// <summary>
        /// The bool payload is ignored. The handler only tells bindings to re-read every property
        /// backed by Singleton.Setting, because those getters read the setting live and have no
        /// backing field that could raise a change of its own.
        /// </summary>
        private void RefreshSettings(bool value)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowPartialDays"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowMiles"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowParking"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowMeals"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowLodging"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowMiscFee"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowOverridePayOption"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("LookupField"));
                this.PropertyChanged(this, new PropertyChangedEventArgs("ShowBarCodeColumn"));
            }
        }

        public bool ShowBarCodeColumn
        {
            get
            {
                return Singleton.Setting.ShowBarCodeColumn;
            }
        }

        /// <summary>
        /// When the closing event arrives, pending edits to the open panel are written before the
        /// screen goes away. The bool payload is not used.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        /// <summary>
        /// Each read of a command property builds a new DelegateCommand around the method, so no
        /// command state is kept between reads.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return new DelegateCommand(Save);
            }
        }

        /// <summary>
        /// With no panel open there is nothing to write, so the method returns at once.
        /// </summary>
        private void Save()
        {          
            if (SelectedPanel == null) return;
            try
            {
                // IsBusy turns on the busy indicator, and DoEvents lets the dispatcher render it
                // before the blocking service call below starts.
                IsBusy = true;
                DoEvents();

                // The grid's selected jurors are copied into a list first. The Clear further down
                // empties the live collection, and the copy is what allows the same jurors to be
                // re-selected afterwards.
                List<PanelAttendanceJuror> existingAtts = null;

                if (SelectedPanelAttendanceJurors != null)
                {
                    existingAtts = SelectedPanelAttendanceJurors.ToList<PanelAttendanceJuror>();
                }

                // Only the InstanceID of the current attendance is kept, because after the save
                // the panel graph comes back from the service and the old object cannot be looked
                // up in it by reference.
                var selectedattid = System.Guid.Empty;
                if (SelectedPanelAttendance != null)
                {
                    selectedattid = SelectedPanelAttendance.InstanceID;
                }


                // The returned panel replaces the current one. Through the SelectedPanel setter
                // this also resets _origStartDate and _origEndDate to the saved dates, refreshes
                // PanelID and republishes the report parameters.
                SelectedPanel = ServiceLocator.PanelService.ModifyAndUpdateDBCopy(SelectedPanel);




                // Last-served dates are pushed to jurors only when the saved panel has at least
                // one attendance day and the DateLastServedUpdatedForSeatedJurors setting is on.
                if (SelectedPanel != null & SelectedPanel.PanelAttendances != null && SelectedPanel.PanelAttendances.Count > 0
                    && Singleton.Setting.DateLastServedUpdatedForSeatedJurors)
                {
                    ServiceLocator.JurorManagementService.UpdateLastServedDate(SelectedPanel);
                }

                //return to existing selected panelattendance
                if (!selectedattid.Equals(System.Guid.Empty))
                {
                    // Goes through the saved panel's attendances and selects the one whose
                    // InstanceID matches the id captured before the save. If none matches, the
                    // previous selection object is left in place.
                    foreach (var item in SelectedPanel.PanelAttendances)
                    {
                        if (item.InstanceID.Equals(selectedattid))
                        {
                            SelectedPanelAttendance = item;
                            break;
                        }
                    }
                }

                // Rebuilds the juror selection by pairing each previously selected juror with the
                // attendance juror in the saved graph that has the same InstanceID. For example,
                // with jurors A and C selected before the save, the new A and C objects are added
                // back. Any juror with no match is dropped from the selection.
                if (existingAtts != null && existingAtts.Count > 0)
                {
                    SelectedPanelAttendanceJurors.Clear();
                    foreach (var existing in existingAtts)
                    {
                        foreach (var newjur in SelectedPanelAttendance.PanelAttendanceJurors)
                        {
                            if (existing.InstanceID.Equals(newjur.InstanceID))
                            {
                                SelectedPanelAttendanceJurors.Add(newjur);
                            }
                        }
                    }
                }          
            }
            finally
            {
                // The finally block clears the busy flag even when the save throws, so the busy
                // indicator never stays stuck on.
                IsBusy = false;
            }
        }


         private void CheckToAddPaymentChecksForAlreadyPaidDates()
        {
            try
            {
                foreach (var pa in SelectedPanel.PanelAttendances)
                {
                    foreach (var paj in pa.PanelAttendanceJurors)
                    {
                        if (paj.PaymentCheckId.GetValueOrDefault() == 0)
                        {
                            var panj = SelectedPanel.PanelJurors.FirstOrDefault(t => t.Id == paj.PanelJurorId.GetValueOrDefault());
                            if (panj != null)
                            {
                                if (panj.Id == paj.PanelJurorId.GetValueOrDefault())
                                {
                                    foreach (var pa2 in SelectedPool.PoolAttendances.Where(t => t.AttendanceDate.GetValueOrDefault().Date == pa.AttendanceDate.GetValueOrDefault().Date))
                                    {

                                        var poolj = SelectedPool.GetPoolJurorByPanelJuror(panj);
                                        if (poolj != null)
                                        {
                                            var pj2 = SelectedPool.GetPoolAttendanceJuror(pa2, poolj, true);
                                            if (pj2 != null)
                                            {
                                                if (pj2.PaymentCheckId.GetValueOrDefault() != 0)
                                                {
                                                    paj.PaymentCheckId = pj2.PaymentCheckId.GetValueOrDefault();
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch { }
        }

            


        /// <summary>
        /// Backing flag for the busy indicator. Save, OpenPanel, OpenPool, the id lookups,
        /// ShowReport and ShowPanelAudits set it to true and clear it in a finally block.
        /// </summary>
        private bool _isBusy = false;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        /// <summary>
        /// Picks a date-and-time picker when the IncludeTimeOnPanelDates setting is on and a
        /// date-only picker otherwise.
        /// </summary>
        public Telerik.Windows.Controls.InputMode DateInputMode
        {
            get
            {
                if (Singleton.Setting.IncludeTimeOnPanelDates)
                {
                    return Telerik.Windows.Controls.InputMode.DateTimePicker;
                }
                else
                {
                    return Telerik.Windows.Controls.InputMode.DatePicker;
                }
            }
        }
        public ICommand UpdateEndDateCommand
        {
            get
            {
                return new DelegateCommand(UpdateEndDate);
            }
        }
        /// <summary>
        /// Checks a panel start date that was just edited. It is rejected and restored if it is
        /// before the pool start or after the first attendance date. Otherwise, if the end date is
        /// now earlier than the start, the end date is moved forward to match. Each rule is skipped
        /// when either date involved is unset, which shows up here as MinValue.
        /// </summary>
        private void UpdateEndDate()
        {
            // _loadingPanel is true while the SelectedPanel setter raises its notifications, so a
            // binding that fires this command during a panel load returns here instead of
            // validating half-loaded values.
            if (SelectedPanel == null || _loadingPanel) return;

            // Compares calendar dates only. For example, with a pool start of 3/10 and a panel
            // start edited to 3/8, the message is shown, the start goes back to the value captured
            // when the panel was loaded, and focus is sent to the start date control.
            if (SelectedPool != null && SelectedPanel != null)
            {
                if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    if (SelectedPool.StartDate.GetValueOrDefault() > DateTime.MinValue)
                    {
                        if (SelectedPanel.StartDate.GetValueOrDefault().Date < SelectedPool.StartDate.GetValueOrDefault().Date)
                        {
                            _messageBoxService.Show("Panel Start Date cannot be before Pool Start Date: " + SelectedPool.StartDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Panel Start Date");
                            SelectedPanel.StartDate = _origStartDate;

                            GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Attendance_StartDate, this));
                            return;
                        }
                    }
                }
            }

            // Example: the first attendance is 3/12 and the start is edited to 3/15. If the
            // original start was 3/14, it is also after 3/12 and cannot be restored, so the start
            // is cleared to null. If the original start was 3/11, it is restored.
            if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
            {
                if (SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault() > DateTime.MinValue)
                {
                    if (SelectedPanel.StartDate.GetValueOrDefault().Date > SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault().Date)
                    {
                        _messageBoxService.Show("Panel Start Date cannot be after First Attendance Date: " + SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Panel Start Date");
                        if (_origStartDate.GetValueOrDefault().Date > SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault().Date)
                        {
                            SelectedPanel.StartDate = null;
                        }
                        else
                        {
                            SelectedPanel.StartDate = _origStartDate;
                        }

                        GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Attendance_StartDate, this));
                        return;
                    }
                }
            }

            // This comparison uses the full DateTime values, including any time part. For example,
            // a start of 3/12 with an end of 3/11 sets the end to 3/12.
            if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
            {
                if (SelectedPanel.EndDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    if (SelectedPanel.StartDate.GetValueOrDefault() > SelectedPanel.EndDate.GetValueOrDefault())
                    {
                        SelectedPanel.EndDate = SelectedPanel.StartDate;
                    }

                }
            }
        }
        public ICommand UpdateStartDateCommand
        {
            get
            {
                return new DelegateCommand(UpdateStartDate);
            }
        }
        /// <summary>
        /// Checks an edited end date against the panel start and then tells the view to re-read
        /// SelectedPanel, so both date pickers show the corrected values.
        /// </summary>
        private void UpdateStartDate()
        {
            if (SelectedPanel == null || _loadingPanel) return;

            // Comparing two nullable DateTimes gives false when either one is null, so a panel
            // with no start or no end date skips this check.
            if (SelectedPanel.StartDate > SelectedPanel.EndDate)
            {
                _messageBoxService.Show("End Date cannot be before Start Date: " + SelectedPanel.StartDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid End Date");
                // Example: the start is 3/12 and the end is edited to 3/11. If the original end
                // date was 3/20, the end goes back to 3/20. If it was unset or earlier than 3/12,
                // for example 3/10, the end becomes 3/12.
                if (_origEndDate.GetValueOrDefault() == DateTime.MinValue || _origEndDate.GetValueOrDefault() < SelectedPanel.StartDate.GetValueOrDefault())
                {
                    SelectedPanel.EndDate = SelectedPanel.StartDate;
                }
                else
                {
                    SelectedPanel.EndDate = _origEndDate;
                }
            }
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
            }

            
        }


       

        public ICommand ShowHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowHome);
            }
        }

        /// <summary>
        /// Saves before leaving for the home workspace, so edits are not lost when the screen
        /// changes.
        /// </summary>
        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowMenu);
            }
        }
        /// <summary>
        /// Saves before opening the navigation menu, because the menu may lead to another
        /// workspace.
        /// </summary>
        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        /// <summary>
        /// Busy-indicator caption. It starts as "Processing..." and raises its own change notice
        /// when it is set.
        /// </summary>
        private string _processingMessage = "Processing...";

        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }

        /// <summary>
        /// Synchronously runs an empty delegate at Background priority on the UI dispatcher. Work
        /// queued at a higher priority, such as layout and rendering of the busy overlay, runs
        /// first, so the UI repaints before the long call that follows.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                                  new System.Threading.ThreadStart(delegate
                                                  {
                                                  }));
        }

        private string _id = "";

        /// <summary>
        /// Text of the pool id box. The SelectedPool setter keeps it in step with the loaded pool,
        /// and PoolIDChanged reads whatever the user typed into it.
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("ID"));
            }
        }

        private string _panelid = "";

        /// <summary>
        /// Text of the panel id box. The SelectedPanel setter rewrites it with the loaded panel's
        /// id, which is why PanelIDChanged copies the typed text before calling Save.
        /// </summary>
        public string PanelID
        {
            get { return _panelid; }
            set
            {
                _panelid = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("PanelID"));
            }
        }

        private bool _loadingPool = false;
        private Pool _selectedPool;

        /// <summary>
        /// Setting the pool also refreshes CanEditPool and rewrites ID, which becomes an empty
        /// string when the value is null.
        /// </summary>
        public Pool SelectedPool
        {
            get { return _selectedPool; }
            set
            {
                _loadingPool = true;
                _selectedPool = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditPool"));
                }
                _loadingPool = false;
                if (_selectedPool == null)
                {
                    ID = "";
                }
                else
                {
                    ID = _selectedPool.Id.ToString();
                }
            }
        }

        
        /// <summary>
        /// Panel start and end dates captured when a panel is assigned. UpdateEndDate and
        /// UpdateStartDate restore them when an edit is rejected.
        /// </summary>
        private System.DateTime? _origStartDate = null;
        private System.DateTime? _origEndDate = null;
        private bool _loadingPanel = false;
        private Panel _selectedPanel;

        /// <summary>
        /// Assigning a panel records its original dates and raises change notices while
        /// _loadingPanel is set. It then syncs PanelID, and for a non-null panel it publishes the
        /// panel id to the report parameters and stores it in Singleton.PanelID. The attendance and
        /// juror selections are not reset here, and Save relies on that when it restores them.
        /// </summary>
        public Panel SelectedPanel
        {
            get { return _selectedPanel; }
            set 
            {
                // _loadingPanel is set before the notifications so any date command that bindings
                // fire during them is ignored. It is cleared before PanelID is updated.
                _loadingPanel = true;
                _selectedPanel = value;
                if (_selectedPanel == null)
                {
                    _origStartDate = null;
                    _origEndDate = null;
                }
                else
                {
                    _origStartDate = _selectedPanel.StartDate;
                    _origEndDate = _selectedPanel.EndDate;
                }
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CanEditPanel"));
                }

                _loadingPanel = false;
                if (_selectedPanel == null)
                {
                    PanelID = "";
                }
                else
                {
                    PanelID = _selectedPanel.Id.ToString();
                }
                if (_selectedPanel != null)
                {
                    GetEvent<UpdateReportParms>().Publish(new ReportParms("", "panelid", _selectedPanel.Id.ToString(), false, false, false, false));
                    Singleton.PanelID = _selectedPanel.Id;
                }

            }
        }

        private ObservableCollection<PoolType> _poolTypes = null;

        /// <summary>
        /// The lookup lists here and below are copied once from the Singleton caches on first read.
        /// Changes to the caches afterwards do not appear until a new view model is created.
        /// </summary>
        public ObservableCollection<PoolType> PoolTypes
        {
            get 
            {
                if (_poolTypes == null)
                {
                    _poolTypes = new ObservableCollection<PoolType>(Singleton.PoolTypes);
                }
                return _poolTypes; 
            }
        }


        private ObservableCollection<PanelType> _panelTypes = null;

        /// <summary>
        /// Panel types, panel juror statuses and panel statuses are sorted by Description. Pool
        /// types, judges and courtrooms keep the order of the Singleton cache.
        /// </summary>
        public ObservableCollection<PanelType> PanelTypes
        {
            get 
            {
                if (_panelTypes == null)
                {
                    _panelTypes = new ObservableCollection<PanelType>(Singleton.PanelTypes.OrderBy(T => T.Description));
                }
                return _panelTypes; 
            }
        }


        private ObservableCollection<Judge> _judges = null;

        public ObservableCollection<Judge> Judges
        {
            get 
            {
                if (_judges == null)
                {
                    _judges = new ObservableCollection<Judge>(Singleton.Judges);
                }
                return _judges; 
            }
        }
        
        private ObservableCollection<CourtRoom> _courtRooms = null;

        public ObservableCollection<CourtRoom> CourtRooms
        {
            get 
            {
                if (_courtRooms == null)
                {
                    _courtRooms = new ObservableCollection<CourtRoom>(Singleton.CourtRooms);
                }
                return _courtRooms; 
            }
        }

        private ObservableCollection<PanelJurorStatus> _panelJurorStatus = null;

        public ObservableCollection<PanelJurorStatus> PanelJurorStatuses
        {
            get 
            {
                if (_panelJurorStatus == null)
                {
                    _panelJurorStatus = new ObservableCollection<PanelJurorStatus>(Singleton.PanelJurorStatuses.OrderBy(t=>t.Description));
                }
                return _panelJurorStatus; 
            }
        }


        private ObservableCollection<PanelStatus> _panelStatuses = null;

        public ObservableCollection<PanelStatus> PanelStatuses
        {
            get
            {
                if (_panelStatuses == null)
                {
                    _panelStatuses = new ObservableCollection<PanelStatus>(Singleton.PanelStatuses.OrderBy(t=>t.Description));
                }
                return _panelStatuses;
            }
        }




        public ICommand BrowsePanelCommand
        {
            get
            {                
                return new DelegateCommand(BrowsePanel);
            }
        }

        /// <summary>
        /// Saves the current panel, lets the user pick any panel, and then opens it. SelectedPool
        /// is cleared first, and OpenPanel loads the picked panel's own pool.
        /// </summary>
        private void BrowsePanel()
        {
            Save();
            // A null result or a PanelID of 0 or less means the search window was closed without a
            // choice, and the open panel stays as it is.
            var results = NavigationController.ShowSearchPanelsWindow(null);
            if (results != null && results.PanelID > 0)
            {
                SelectedPool = null;
                OpenPanel(results.PanelID);
            }
        }

        public ICommand BrowsePoolPanelsCommand
        {
            get
            {
                return new DelegateCommand(BrowsePoolPanels);
            }
        }
        /// <summary>
        /// Same as BrowsePanel, except the search is limited to panels of the open pool, so a pool
        /// must already be selected.
        /// </summary>
        private void BrowsePoolPanels()
        {
            if (SelectedPool == null)
            {
                _messageBoxService.Show("Please select a Pool first", "Pool Not Selected");
                return;
            }
            Save(); var results = NavigationController.ShowSearchPanelsWindow(new SearchPanelsParms { PoolID = SelectedPool.Id, });
            if (results != null && results.PanelID > 0)
            {
                SelectedPool = null;
                OpenPanel(results.PanelID);
            }
        }

        /// <summary>
        /// Loads a panel and everything the grids need, in this order: the panel itself, its
        /// jurors, and its pool. Pool numbers and the links between attendance jurors and panel
        /// jurors are filled in only after the pool is there. If the panel has no PoolId, pool id 0
        /// is requested.
        /// </summary>
        private void OpenPanel(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();
                TraceLogging.LogInfo(string.Format("Open Panel Start Id={0}", Id));

                var startime = System.DateTime.Now;

                SelectedPanel = ServiceLocator.PanelService.ById(Id);
                // The jurors are loaded by a separate service call, and the panel it returns
                // replaces the one just fetched, so SelectedPanel is assigned twice.
                SelectedPanel = ServiceLocator.PanelManagementService.LoadJurors(SelectedPanel);

                //Get pool
                OpenPool(SelectedPanel.PoolId.GetValueOrDefault());
                // This step needs SelectedPool to be set, so it must stay after OpenPool.
                SelectedPanel.SetPoolNumbersOnJurors(SelectedPool);
                SelectedPanel.SetPanelJurorOnAtendanceJurors();

                var endtime = System.DateTime.Now;
                // Logs the load time. The format places milliseconds first, so a load of 1500 ms
                // logs as "1500 Miliseconds (1.5 Seconds) (0.025 Minutes)".
                var span = endtime.Subtract(startime);
                string debug = string.Format(" Open Panel Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", span.TotalSeconds, span.TotalMilliseconds, span.TotalMinutes);

                TraceLogging.LogInfo("Open Panel End");
                TraceLogging.LogInfo(debug);
                TraceLogging.LogInfo("");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand BrowsePoolCommand
        {
            get
            {
                return new DelegateCommand(BrowsePool);
            }
        }
        /// <summary>
        /// Saves, lets the user pick a pool, and loads it. Clearing SelectedPool first makes the
        /// old pool disappear from the bindings before the new one loads.
        /// </summary>
        private void BrowsePool()
        {
            Save();
            var results = NavigationController.ShowSearchPoolsWindow(null);
            if (results != null && results.PoolID > 0)
            {
                SelectedPool = null;
                OpenPool(results.PoolID);
            }
        }

        /// <summary>
        /// Loads the pool with PoolLoadLevel.ExcludeAll and times the call in the log. The nested
        /// IsBusy toggling means that, when OpenPanel calls this method, the busy flag is already
        /// false once it returns, even though OpenPanel is still running.
        /// </summary>
        private void OpenPool(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();
                TraceLogging.LogInfo(string.Format("Open Pool Start Id={0}", Id));

                var startime = System.DateTime.Now;
                SelectedPool = ServiceLocator.PanelManagementService.GetPool(Id, PoolLoadLevel.ExcludeAll);

                var endtime = System.DateTime.Now;
                var span = endtime.Subtract(startime);
                string debug = string.Format(" OpenPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", span.TotalSeconds, span.TotalMilliseconds, span.TotalMinutes);

                TraceLogging.LogInfo("Open Pool End");
                TraceLogging.LogInfo(debug);
                
            }
            finally
            {
                IsBusy = false;
            }
        }


        public ICommand PoolIDChangedCommand
        {
            get
            {
                return new DelegateCommand(PoolIDChanged);
            }
        }
        /// <summary>
        /// Runs when the user types a pool id. Text that is not a number parses to 0, and the
        /// lookup then fails with the "not found" message.
        /// </summary>
        private void PoolIDChanged()
        {
            if (ID.IsEmpty()) return;
            long tmpID = 0;
            long.TryParse(ID, out tmpID);
            // Save does not touch ID, but the number is parsed before saving anyway, so the lookup
            // uses exactly what the user typed.
            Save();

            try
            {
                IsBusy = true;
                DoEvents();

                var tmp = ServiceLocator.PanelManagementService.GetPool(tmpID, PoolLoadLevel.ExcludeAll);
                if (tmp != null && tmp.Id > 0)
                {
                    // Setting the pool to null and then to the loaded pool makes the bindings
                    // refresh even when the same pool id is entered again.
                    SelectedPool = null;
                    SelectedPool = tmp;
                }
                else
                {
                    _messageBoxService.Show("Pool ID: " + ID + " not found", "Pool ID Not Found");
                    // When the id is not found, the box goes back to the currently open pool's id,
                    // or to empty when no pool is open.
                    if (SelectedPool == null)
                    {
                        ID = "";
                    }
                    else
                    {
                        ID = SelectedPool.Id.ToString();
                    }
                }
            }
            finally
            {
                IsBusy = false;
            }

        }
        public ICommand PanelIDChangedCommand
        {
            get
            {
                return new DelegateCommand(PanelIDChanged);
            }
        }
        /// <summary>
        /// Runs when the user types a panel id. The panel is looked up once to check that it
        /// exists, and OpenPanel then loads it again in full.
        /// </summary>
        private void PanelIDChanged()
        {
            if (PanelID.IsEmpty()) return;
            // The typed text is copied here because Save assigns SelectedPanel, and that setter
            // overwrites PanelID with the saved panel's id. Without the copy, the "not found"
            // message would show the old id.
            string tmpIDs = PanelID;
            long tmpID = 0;
            long.TryParse(PanelID, out tmpID);
            Save();

            try
            {
                IsBusy = true;
                DoEvents();
                var tmp = ServiceLocator.PanelService.ById(tmpID);
                if (tmp != null && tmp.Id > 0)
                {
                    OpenPanel(tmpID);
                }
                else
                {
                    _messageBoxService.Show("Panel ID: " + tmpIDs + " not found", "Panel ID Not Found");
                    // When the lookup fails, the box is reset to the panel still open, or emptied
                    // when none is open.
                    if (SelectedPanel == null)
                    {
                        PanelID = "";
                    }
                    else
                    {
                        PanelID = SelectedPanel.Id.ToString();
                    }
                }
            }
            finally
            {
                IsBusy = false;
            }

        }

        public ICommand ShowJurorCommand
        {
            get
            {
                return new DelegateCommand(ShowJuror);
            }
        }
        /// <summary>
        /// Saves, switches to the juror admin workspace, and then publishes the ids of the selected
        /// attendance juror's panel juror. The navigation must happen first so that a subscriber is
        /// there when the OpenJuror event is raised.
        /// </summary>
        public void ShowJuror()
        {
            if (SelectedPanelAttendanceJuror == null) return;
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
            GetEvent<OpenJuror>().Publish(OpenJurorParm.Create(SelectedPanelAttendanceJuror.PanelJuror.JurorId.GetValueOrDefault(),
                SelectedPanelAttendanceJuror.PanelJuror.PoolJurorID, SelectedPanelAttendanceJuror.PanelJuror.PoolID,
                SelectedPanelAttendanceJuror.PanelJuror.Id, SelectedPanelAttendanceJuror.PanelJuror.PanelId.GetValueOrDefault()));
        }

        public ICommand ShowPanelJurorReportCommand
        {
            get
            {
                return new DelegateCommand(ShowPanelJurorReport);
            }
        }

        /// <summary>
        /// Runs the panel attendance report chosen for the pool's type. ShowReport also requires an
        /// attendance date to be selected.
        /// </summary>
        private void ShowPanelJurorReport()
        {
            if (SelectedPool == null || SelectedPanel == null)
            {
                _messageBoxService.Show("A Panel must be open to run this report", "Panel Not Open");
                return;
            }
            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "panelattendance"), "panelid", SelectedPanel.Id.ToString());
        }

        /// <summary>
        /// Opens the reports workspace with the given main parameter plus two child parameters: a
        /// comma-separated list of juror ids and the selected attendance id. The juror list is
        /// empty unless selelctedJurors is true, in which case it holds the grid selection; for
        /// example, jurors 12 and 40 give "12,40".
        /// </summary>
        private void ShowReport(string programcontrol, string param, string value, bool selelctedJurors = false)
        {
            if (SelectedPanelAttendance == null)
            {
                _messageBoxService.Show("An Attendance Date must be selected to run this report", "Attendance Date Not Selected");
                return;
            }
            try
            {
                IsBusy = true;

                // The panel is saved before the report runs so the report reads up-to-date data.
                // Navigation happens before publishing so the reports screen is there to receive
                // the parameters.
                Save();
                NavigationController.NavigateToWorkspace(Workspace.Reports);
                ReportParms parms = ReportParms.Create(programcontrol, param, value, false, false, false, false);
                if (selelctedJurors)
                {
                    parms.ChildParms = new List<ReportParms>();
                    string jurorids = "";
                    foreach (var pj in SelectedPanelAttendanceJurors)
                    {
                        if (!jurorids.IsEmpty())
                        {
                            jurorids += ",";
                        }
                        jurorids += pj.PanelJuror.JurorId.GetValueOrDefault().ToString();
                    }
                    parms.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", jurorids, false, false, true, true));

                }
                else
                {
                    parms.ChildParms = new List<ReportParms>();
                    parms.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", "", false, false, true, true));
                }

                parms.ChildParms.Add(ReportParms.Create(programcontrol, "panelattendanceid", SelectedPanelAttendance.Id.ToString(), false, false, true, true));
                GetEvent<OpenReportWithParms>().Publish(parms);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// CanEditPool and CanEditPanel are raised again by the SelectedPool and SelectedPanel
        /// setters, which lets the view enable its edit controls.
        /// </summary>
        public bool CanEditPool
        {
            get
            {
                return SelectedPool != null;
            }
        }
        public bool CanEditPanel
        {
            get
            {
                return SelectedPanel != null;
            }
        }

        public bool PoolAttendanceSelected
        {
            get
            {
                return SelectedPoolAttendance != null;
            }
        }
        public bool PoolAttendanceNotSelected
        {
            get
            {
                return !PoolAttendanceSelected;
            }
        }
        private PoolAttendance _selectedPoolAttendance = null;

        /// <summary>
        /// Reading this property with nothing selected picks the pool's first attendance and raises
        /// the three related notices from inside the getter. The Selected and NotSelected flags are
        /// always raised together so that paired visibility bindings stay opposite.
        /// </summary>
        public PoolAttendance SelectedPoolAttendance
        {
            get
            {
                if (_selectedPoolAttendance == null)
                {
                    if (SelectedPool != null && SelectedPool.PoolAttendances != null && SelectedPool.PoolAttendances.Count > 0)
                    {
                        _selectedPoolAttendance = SelectedPool.PoolAttendances.ElementAt(0);
                        PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolAttendance"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceSelected"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceNotSelected"));
                    }
                }
                return _selectedPoolAttendance;
            }
            set
            {
                _selectedPoolAttendance = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolAttendance"));
                PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceSelected"));
                PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceNotSelected"));
            }
        }

        private ObservableCollection<PoolAttendance> _selectedPoolAttendances = null;

        /// <summary>
        /// Multi-selection of pool attendances from the grid. The getter never returns null; it
        /// creates an empty collection on first read.
        /// </summary>
        public ObservableCollection<PoolAttendance> SelectedPoolAttendances
        {
            get
            {
                if (_selectedPoolAttendances == null)
                {
                    _selectedPoolAttendances = new ObservableCollection<PoolAttendance>();
                }
                return _selectedPoolAttendances;
            }
            set
            {
                _selectedPoolAttendances = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolAttendances"));
                }
            }
        }
        public ICommand NewPoolAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(NewPoolAttendanceDate);
            }
        }
        /// <summary>
        /// Asks for a date, starting at today and using the pool's default partial-day setting. If
        /// the user does not cancel, a new pool attendance is created for that date and selected.
        /// </summary>
        private void NewPoolAttendanceDate()
        {
            GetDateParms parms = new GetDateParms();

            parms.Date = System.DateTime.Now;
            parms.ShowPartialDays = ShowPartialDays;
            parms.PartialDaysChecked = Singleton.Setting.DefaultPartialDayPool;

            parms = NavigationController.ShowGetDateView(parms);
            if (parms.Selected == false) return;
            var att = PoolAttendance.CreateNew(SelectedPool, parms.Date, parms.PartialDaysChecked);
            SelectedPoolAttendance = att;
        }
        public ICommand RemovePoolAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(RemovePoolAttendanceDate);
            }
        }
        /// <summary>
        /// Removes the selected pool attendance dates after confirmation. For a single date, the
        /// prompt shows the date of SelectedPoolAttendance, the current item, rather than the entry
        /// in the selection list.
        /// </summary>
        private void RemovePoolAttendanceDate()
        {
            if (SelectedPoolAttendances == null || SelectedPoolAttendances.Count == 0)
            {
                _messageBoxService.Show("There are no Date(s) selected to remove", "Date(s) Not Selected");
                return;
            }
            if (SelectedPoolAttendances.Count == 1)
            {
                if (_messageBoxService.Show("Are you sure you want to delete this Attendance Date: " + SelectedPoolAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + "?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }
            else
            {
                if (_messageBoxService.Show("Are you sure you want to delete these Dates?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }

            // Goes over a snapshot, so changes to the selection collection while items are removed
            // from the pool cannot break the loop.
            foreach (var pa in SelectedPoolAttendances.ToList<PoolAttendance>())
            {
                SelectedPool.PoolAttendances.Remove(pa);
            }
        }

        public bool PoolAttendanceJurorSelected
        {
            get
            {
                return SelectedPoolAttendanceJuror != null;
            }
        }
        public bool PoolAttendanceJurorNotSelected
        {
            get
            {
                return !PoolAttendanceJurorSelected;
            }
        }
        private PoolAttendanceJuror _selectedPoolAttendanceJuror = null;
        /// <summary>
        /// Defaults to the first juror of the selected pool attendance, using the same
        /// lazy-selection pattern as SelectedPoolAttendance.
        /// </summary>
        public PoolAttendanceJuror SelectedPoolAttendanceJuror
        {
            get
            {
                if (_selectedPoolAttendanceJuror == null)
                {
                    if (SelectedPoolAttendance != null && SelectedPoolAttendance.PoolAttendanceJurors != null && SelectedPoolAttendance.PoolAttendanceJurors.Count > 0)
                    {
                        _selectedPoolAttendanceJuror = SelectedPoolAttendance.PoolAttendanceJurors.ElementAt(0);
                        PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolAttendanceJuror"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceJurorSelected"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceJurorNotSelected"));
                    }
                }
                return _selectedPoolAttendanceJuror;
            }
            set
            {
                _selectedPoolAttendanceJuror = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolAttendanceJuror"));
                PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceJurorSelected"));
                PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendanceJurorNotSelected"));
            }
        }
        public ICommand AddPoolJurorAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(AddPoolJurorAttendanceDate);
            }
        }
        /// <summary>
        /// Lets the user pick pool jurors for the selected pool attendance and creates an
        /// attendance juror for each one with the attendance's partial-day value. Each new row is
        /// assigned to the selection in turn, so the last one stays selected.
        /// </summary>
        private void AddPoolJurorAttendanceDate()
        {
            SelectJurorsForAttendanceParms parms = new SelectJurorsForAttendanceParms(SelectedPoolAttendance, SelectedPool);

            parms = NavigationController.ShowSelectJurorsForAttendanceView(parms);

            if (parms.Selected == false) return;

            foreach (var poolj in parms.SelectedPoolJurors)
            {
                SelectedPoolAttendanceJuror = PoolAttendanceJuror.CreateNew(SelectedPoolAttendance, poolj, SelectedPoolAttendance.PartialDay.GetValueOrDefault());
            }

        }
        public ICommand RemovePoolJurorAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(RemovePoolJurorAttendanceDate);
            }
        }
        /// <summary>
        /// Removes the selected pool attendance jurors after confirmation. The single-row prompt
        /// names the juror of SelectedPoolAttendanceJuror.
        /// </summary>
        private void RemovePoolJurorAttendanceDate()
        {
            if (SelectedPoolAttendanceJurors == null || SelectedPoolAttendanceJurors.Count == 0)
            {
                _messageBoxService.Show("There are no Jurors selected to remove", "Juror(s) Not Selected");
                return;
            }
            if (SelectedPoolAttendanceJurors.Count == 1)
            {
                if (_messageBoxService.Show("Are you sure you want to delete this Juror Attendance Date: " + SelectedPoolAttendanceJuror.PoolJuror.Juror.FullName + "?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }
            else
            {
                if (_messageBoxService.Show("Are you sure you want to delete these Jurors?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }

            foreach (var paj in SelectedPoolAttendanceJurors.ToList<PoolAttendanceJuror>())
            {
                SelectedPoolAttendance.PoolAttendanceJurors.Remove(paj);
            }
        }


        public bool PanelAttendanceSelected
        {
            get
            {
                return SelectedPanelAttendance != null;
            }
        }
        public bool PanelAttendanceNotSelected
        {
            get
            {
                return !PanelAttendanceSelected;
            }
        }
        private PanelAttendance _selectedPanelAttendance = null;

        /// <summary>
        /// Lazily defaults to the panel's first attendance. The setter also records the
        /// attendance's partial-day value as the baseline that PartialDayChanged compares against.
        /// </summary>
        public PanelAttendance SelectedPanelAttendance
        {
            get
            {
                if (_selectedPanelAttendance == null)
                {
                    if (SelectedPanel != null && SelectedPanel.PanelAttendances != null && SelectedPanel.PanelAttendances.Count > 0)
                    {
                        _selectedPanelAttendance = SelectedPanel.PanelAttendances.ElementAt(0);
                        PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelAttendance"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceSelected"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceNotSelected"));
                    }
                }
                return _selectedPanelAttendance;
            }
            set
            {
                _selectedPanelAttendance = value;
                if (_selectedPanelAttendance != null) 
                {
                    _lastPartialDayState = _selectedPanelAttendance.PartialDay.GetValueOrDefault();
                }
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelAttendance"));
                PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceSelected"));
                PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceNotSelected"));
                // A non-null attendance is published as the panelattendanceid report parameter and
                // stored in Singleton.PanelAttendanceID, so report screens opened later use this
                // date.
                if (_selectedPanelAttendance != null)
                {
                    GetEvent<UpdateReportParms>().Publish(new ReportParms("", "panelattendanceid", _selectedPanelAttendance.Id.ToString(), false, false, false, false));
                    Singleton.PanelAttendanceID = _selectedPanelAttendance.Id;
                }
            }
        }

        /// <summary>
        /// Partial-day value last applied to the jurors of the selected attendance. A difference
        /// from the attendance's current flag means the user has just toggled it.
        /// </summary>
        private bool _lastPartialDayState;
        public ICommand PartialDayChangedCommand
        {
            get
            {
                return new DelegateCommand(PartialDayChanged);
            }
        }
        private void PartialDayChanged()
        {
            if (SelectedPanelAttendance != null)
            {
                // Runs only when the bound value differs from the last recorded state. Note that
                // _lastPartialDayState is updated here only after jurors are updated, and also when an attendance is selected.
                if (SelectedPanelAttendance.PartialDay.GetValueOrDefault() != _lastPartialDayState)
                {
                    // If any juror of this attendance has already been paid, the partial-day
                    // status is locked. The checkbox is flipped back, and the baseline is left as
                    // it was.
                    bool paid = false;
                    foreach (var p in SelectedPanelAttendance.PanelAttendanceJurors)
                    {
                        if (p.IsPaid)
                        {
                            paid = true;
                            break;
                        }
                    }
                    if (paid)
                    {
                        _messageBoxService.Show("Payments have already been made, cannot change Partial Day Status", "Cannot Change Partial Day");
                        SelectedPanelAttendance.PartialDay = !SelectedPanelAttendance.PartialDay.GetValueOrDefault();
                    }
                    else
                    {
                        // The prompt wording comes from the previous state: a baseline of false
                        // (full day) asks about switching to Partial Day, and a baseline of true
                        // asks about Full Day. If the user answers No, the attendance keeps its
                        // new flag while the jurors keep the old value, and the baseline is not
                        // updated.
                        if (_messageBoxService.Show("Do you want to update all jurors to "  + (_lastPartialDayState == false ? " Partial Day" : "Full Day") + "?", "Update Jurors", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                        {
                            return;
                        }
                        foreach (var p in SelectedPanelAttendance.PanelAttendanceJurors)
                        {
                            p.PartialDay = SelectedPanelAttendance.PartialDay.GetValueOrDefault();
                        }
                        // The baseline is moved only after every juror has been updated, so a
                        // later toggle back is seen as a change and prompted again.
                        _lastPartialDayState = SelectedPanelAttendance.PartialDay.GetValueOrDefault();
                    }

                }
            }
        }
        private ObservableCollection<PanelAttendance> _selectedPanelAttendances = null;

        /// <summary>
        /// Multi-selection of panel attendances from the grid, used by RemovePanelAttendanceDate.
        /// It is never null.
        /// </summary>
        public ObservableCollection<PanelAttendance> SelectedPanelAttendances
        {
            get
            {
                if (_selectedPanelAttendances == null)
                {
                    _selectedPanelAttendances = new ObservableCollection<PanelAttendance>();
                }
                return _selectedPanelAttendances;
            }
            set
            {
                _selectedPanelAttendances = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelAttendances"));
                }
            }
        }
        public ICommand NewPanelAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(NewPanelAttendanceDate);
            }
        }
        /// <summary>
        /// Suggests a default date for a new attendance day. The starting point is the panel start
        /// date, then the pool start date, then now, and the pool is read only when the panel start
        /// is unset. If attendance days exist, the result is the day after the latest one, moved
        /// past the weekend.
        /// </summary>
        public DateTime GetNextDay()
        {
            
            var newdt = System.DateTime.Now;
            if (SelectedPanel.StartDate.GetValueOrDefault() != System.DateTime.MinValue)
            {
                newdt = SelectedPanel.StartDate.GetValueOrDefault();
            }
            else if (SelectedPool.StartDate.GetValueOrDefault() != System.DateTime.MinValue)
            {
                newdt = SelectedPool.StartDate.GetValueOrDefault();
            }
            // Only the latest attendance is used, because the loop stops after its first pass. For
            // example, a latest day on Friday 3/14 gives Saturday 3/15, plus 2 gives Monday 3/17.
            // A latest day on Saturday gives Sunday, plus 1 gives Monday.
            foreach (var item in SelectedPanel.PanelAttendances.OrderByDescending(t=>t.AttendanceDate.GetValueOrDefault()))
            { 
                newdt = item.AttendanceDate.GetValueOrDefault().AddDays(1);
                if (newdt.DayOfWeek == DayOfWeek.Saturday)
                {
                    newdt = newdt.AddDays(2);
                }
                else if (newdt.DayOfWeek == DayOfWeek.Sunday)
                {
                    newdt = newdt.AddDays(1);
                }
                
                break;
            }
            return newdt;
        }
        /// <summary>
        /// Stops NewPanelAttendanceDate from running again while its date dialog or the juror
        /// picker is still open.
        /// </summary>
        bool _addingAttendance = false;
        /// <summary>
        /// Adds a new attendance day to the open panel: it shows the date dialog, checks the chosen
        /// date, creates the attendance, selects it and writes a history entry for each juror. When
        /// the excuse type is ExcuseOnPay, the juror picker opens straight after.
        /// </summary>
        private void NewPanelAttendanceDate()
        {
            if (_addingAttendance) return;

            _addingAttendance = true;
            try
            {
                

                GetDateParms parms = new GetDateParms();

                parms.Date = GetNextDay();
                parms.ShowPartialDays = ShowPartialDays;
                parms.PartialDaysChecked = Singleton.Setting.DefaultPartialDayPanel;
                // The seated option appears in the dialog only when excuses are not handled at pay
                // time.
                if (Singleton.Setting.AttendanceExcuseTypeEnum != AttendanceExcuseType.ExcuseOnPay)
                {
                    parms.ShowSeated = true;
                }
                // For values other than 1 and 2 the seated box keeps its default from
                // GetDateParms.
                switch (Singleton.Setting.DefaultPanelSeatedJurorsOnly)
                {
                    case 1:  //allways
                        parms.SeatedChecked = true;
                        break;
                    case 2: //After first Att Day Exists
                        if (SelectedPanel.PanelAttendances.Count > 0)
                        {
                            parms.SeatedChecked = true;
                        }
                        break;
                }
                parms = NavigationController.ShowGetDateView(parms);

                if (parms.Selected == false) return;
                // When a date is rejected, the guard is cleared and the method calls itself to
                // reopen the dialog, until the user picks a valid date or cancels. The
                // SkipPanelDateRestrictions setting turns off both start-date checks. Each level
                // of this recursion also runs its own finally block, so the attendance-count
                // warning can appear once per level.
                if (parms.Date.Date < SelectedPanel.StartDate.GetValueOrDefault().Date && !Singleton.Setting.SkipPanelDateRestrictions)
                {
                    _messageBoxService.Show("Attendance date cannot be before Panel Start Date: " + SelectedPanel.StartDate.GetValueOrDefault().ToString("MM/dd/yyy"), "Invalid Date");
                    _addingAttendance = false;
                    NewPanelAttendanceDate();
                    return;
                }
                if (parms.Date.Date < SelectedPool.StartDate.GetValueOrDefault().Date && !Singleton.Setting.SkipPanelDateRestrictions)
                {
                    _messageBoxService.Show("Attendance date cannot be before Pool Start Date: " + SelectedPool.StartDate.GetValueOrDefault().ToString("MM/dd/yyy"), "Invalid Date");
                    _addingAttendance = false;
                    NewPanelAttendanceDate();
                    return;
                }              
                // Compares calendar dates only, so at most one attendance per day can exist even
                // when times are included.
                foreach (var panatt in SelectedPanel.PanelAttendances)
                {
                    if (panatt.AttendanceDate.GetValueOrDefault().Date == parms.Date.Date)
                    {
                        _messageBoxService.Show("Attendance for this day already exists.", "Cannot Add Day");
                        return;
                    }
                }           
                // Excuse statuses are copied from the pool before CreateNew, so the seated and
                // excuse choices see the pool's current state.
                SelectedPanel.UpdateExcuseStatusFromPool(SelectedPool);
                var att = PanelAttendance.CreateNew(SelectedPanel, parms.Date, parms.PartialDaysChecked,
                    parms.SeatedChecked, Singleton.Setting.AttendanceExcuseTypeEnum, SelectedPool);
                att.PartialDay = parms.PartialDaysChecked;
                SelectedPanelAttendance = att;

                // Each juror on the new day gets a history entry, and AddJurorHistory saves each
                // juror to the database one at a time.
                foreach (var juror in SelectedPanelAttendance.PanelAttendanceJurors)
                {
                    var panelj = SelectedPanel.PanelJurors.FirstOrDefault(t=>t.Id==juror.PanelJurorId.GetValueOrDefault());
                    AddJurorHistory(panelj, "Panel Attendance", "Added Attendance Date: " + SelectedPanelAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy"));
                }  

                if (Singleton.Setting.AttendanceExcuseTypeEnum == AttendanceExcuseType.ExcuseOnPay)
                {
                    AddPanelJurorAttendanceDate();
                }
            }
            finally
            {
                // Clears the guard and runs the attendance-count reminder on every exit path,
                // including cancel and a duplicate date.
                _addingAttendance = false;
                CheckForAttendanceDateWarning();
            }
        }

        /// <summary>
        /// Shows the 1099 reminder once the panel has at least the configured number of attendance
        /// days. For example, with a setting of 5, a panel with 5 or more days triggers it and one
        /// with 4 does not. A setting of 0 or less turns the reminder off.
        /// </summary>
        private void CheckForAttendanceDateWarning()
        {
            if (SelectedPanel == null || SelectedPanel.PanelAttendances.Count < Singleton.Setting.PanelAttendanceWarningCount
                || Singleton.Setting.PanelAttendanceWarningCount <= 0) return;

            _messageBoxService.Show(string.Format("There are {0} Attendance Days for this panel.\n\nIf you expect more days, you will need to ask jurors for SSNs for 1099 reporting.", SelectedPanel.PanelAttendances.Count), "SSN Reminder for 1099 Reporting");
        }
        public ICommand RemovePanelAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(RemovePanelAttendanceDate);
            }
        }
        /// <summary>
        /// Deletes the selected attendance days. If any selected day is paid, nothing is removed.
        /// History entries are saved right away, while the removal itself reaches the database only
        /// on the next Save.
        /// </summary>
        private void RemovePanelAttendanceDate()
        {
            if (SelectedPanelAttendances == null || SelectedPanelAttendances.Count == 0)
            {
                _messageBoxService.Show("There are no Date(s) selected to remove", "Date(s) Not Selected");
                return;
            }
            foreach (var item in SelectedPanelAttendances)
            {
                if (item.IsPaid)
                {
                    _messageBoxService.Show("Attendance for " + item.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " has been paid and cannot be deleted.", "Cannot Delete");
                    return;
                }
            }
            // The single-date prompt shows the date of SelectedPanelAttendance, the current item
            // of the grid.
            if (SelectedPanelAttendances.Count == 1)
            {
                if (_messageBoxService.Show("Are you sure you want to delete this Attendance Date: " + SelectedPanelAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy") + "?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }
            else
            {
                if (_messageBoxService.Show("Are you sure you want to delete these Dates?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }

            // Works from a snapshot of the selection, because removing days from the panel can
            // change the bound selection collection during the loop.
            foreach (var pa in SelectedPanelAttendances.ToList<PanelAttendance>())
            {
                foreach (var juror in pa.PanelAttendanceJurors)
                {
                    var panelj = SelectedPanel.PanelJurors.FirstOrDefault(t => t.Id == juror.PanelJurorId.GetValueOrDefault());
                    AddJurorHistory(panelj, "Panel Attendance Removed", "Removed Attendance Date: " + pa.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy"));
                }    
                
                
                
                SelectedPanel.PanelAttendances.Remove(pa);
            }
        }

        public bool PanelAttendanceJurorSelected
        {
            get
            {
                return SelectedPanelAttendanceJuror != null;
            }
        }
        public bool PanelAttendanceJurorNotSelected
        {
            get
            {
                return !PanelAttendanceJurorSelected;
            }
        }
        private PanelAttendanceJuror _selectedPanelAttendanceJuror = null;
        /// <summary>
        /// Defaults to the first juror of the selected attendance, with the same lazy pattern and
        /// paired flags as the other selections. ToggleOverridePay and ToggleSeated act on this
        /// row.
        /// </summary>
        public PanelAttendanceJuror SelectedPanelAttendanceJuror
        {
            get
            {
                if (_selectedPanelAttendanceJuror == null)
                {
                    if (SelectedPanelAttendance != null && SelectedPanelAttendance.PanelAttendanceJurors != null && SelectedPanelAttendance.PanelAttendanceJurors.Count > 0)
                    {
                        _selectedPanelAttendanceJuror = SelectedPanelAttendance.PanelAttendanceJurors.ElementAt(0);
                        PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelAttendanceJuror"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceJurorSelected"));
                        PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceJurorNotSelected"));
                    }
                }
                return _selectedPanelAttendanceJuror;
            }
            set
            {
                _selectedPanelAttendanceJuror = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelAttendanceJuror"));
                PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceJurorSelected"));
                PropertyChanged(this, new PropertyChangedEventArgs("PanelAttendanceJurorNotSelected"));
            }
        }

        /// <summary>
        /// Adds a history row to the panel juror's underlying juror, tagged with the current user
        /// and the matching pool juror's id. The juror is then saved at once, and the returned copy
        /// replaces panelj.Juror. Both panelj and its pool juror must be found, because neither
        /// lookup result is checked for null.
        /// </summary>
        private void AddJurorHistory(Jury.Domain.Entities.PanelJuror panelj, string activity, string description)
        {
            var poolj = SelectedPool.GetPoolJurorByPanelJuror(panelj);
            panelj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, activity, description, poolj.Id);
            panelj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(panelj.Juror);
        }


        /// <summary>
        /// Paid rows cannot be changed. A null flag counts as false, so the first toggle sets
        /// OverridePay to true.
        /// </summary>
        public void ToggleOverridePay()
        {
            if (SelectedPanelAttendanceJuror == null) return;
            if (SelectedPanelAttendanceJuror.IsPaid) return;
            SelectedPanelAttendanceJuror.OverridePay = !SelectedPanelAttendanceJuror.OverridePay.GetValueOrDefault();
        }

        /// <summary>
        /// Same rule as ToggleOverridePay: paid rows are left alone, and an unset Seated flag
        /// becomes true on the first toggle.
        /// </summary>
        public void ToggleSeated()
        {
            if (SelectedPanelAttendanceJuror == null) return;
            if (SelectedPanelAttendanceJuror.IsPaid) return;
            SelectedPanelAttendanceJuror.Seated = !SelectedPanelAttendanceJuror.Seated.GetValueOrDefault();
        }

        public ICommand AddPanelJurorAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(AddPanelJurorAttendanceDate);
            }
        }
        /// <summary>
        /// _addingJurorAttendance stops the picker from opening a second time. _pickFormReturned
        /// stops a nested return from the picker from checking the same selection in twice.
        /// </summary>
        bool _addingJurorAttendance = false;
        /// <summary>
        /// Opens the juror picker for the selected attendance and checks in each panel juror the
        /// user picked, with a history entry for each one. NewPanelAttendanceDate also calls this
        /// method for ExcuseOnPay.
        /// </summary>
        private void AddPanelJurorAttendanceDate()
        {
            if (_addingJurorAttendance) return;
            _addingJurorAttendance = true;
            try
            {
                SelectJurorsForAttendanceParms parms = new SelectJurorsForAttendanceParms(SelectedPanelAttendance, SelectedPanel);

                parms = NavigationController.ShowSelectJurorsForAttendanceView(parms);
                if (_pickFormReturned) return;
                _pickFormReturned = true;
                try
                {
                    if (parms.Selected == false) return;
                    foreach (var panj in parms.SelectedPanelJurors)
                    {
                        CheckinJurorForAttendance(panj);
                    }
                }
                finally
                {
                    _pickFormReturned = false;
                }
            }
            finally
            {
                _addingJurorAttendance = false;
            }

        }

        /// <summary>
        /// Creates the attendance row for one panel juror, using the attendance's partial-day value
        /// and the matching pool juror, and makes it the selected row. It then records the history
        /// entry and clears the barcode box ready for the next scan.
        /// </summary>
        private void CheckinJurorForAttendance(PanelJuror juror)
        {

            SelectedPanelAttendanceJuror = PanelAttendanceJuror.CreateNew(SelectedPanelAttendance, juror, SelectedPanelAttendance.PartialDay.GetValueOrDefault(), 
                SelectedPool.GetPoolJurorByPanelJuror(juror));

            AddJurorHistory(juror, "Panel Attendance", "Added Attendance Date: " + SelectedPanelAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy"));
            CheckInBarCodeId = "";
        }

        public ICommand RemovePanelJurorAttendanceDateCommand
        {
            get
            {
                return new DelegateCommand(RemovePanelJurorAttendanceDate);
            }
        }
        /// <summary>
        /// Removes the selected juror rows from the selected attendance. Paid rows block the whole
        /// removal, and the message names the juror only when a single row is selected.
        /// </summary>
        private void RemovePanelJurorAttendanceDate()
        {

            if (SelectedPanelAttendanceJurors == null || SelectedPanelAttendanceJurors.Count == 0)
            {
                _messageBoxService.Show("There are no Jurors selected to remove", "Juror(s) Not Selected");
                return;
            }
            if (SelectedPanelAttendanceJurors.Count == 1)
            {
                foreach (var item in SelectedPanelAttendanceJurors)
                {
                    if (item.IsPaid)
                    {
                        _messageBoxService.Show("Attendance for " + item.PanelJuror.Juror.FullName + " has been paid and cannot be deleted.", "Cannot Delete");
                        return;
                    }
                }

                if (_messageBoxService.Show("Are you sure you want to delete this Juror Attendance Date: " + SelectedPanelAttendanceJuror.PanelJuror.Juror.FullName + "?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }
            else
            {
                foreach (var item in SelectedPanelAttendanceJurors)
                {
                    if (item.IsPaid)
                    {
                        _messageBoxService.Show("Attendance for Jurors has been paid and cannot be deleted.", "Cannot Delete");
                        return;
                    }
                }
                if (_messageBoxService.Show("Are you sure you want to delete these Jurors?", "Confirm Delete", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                {
                    return;
                }
            }

            // A snapshot is used for the same reason as in the other removals. The history is
            // written before each row is removed, while its panel juror id can still be looked up.
            foreach (var juror in SelectedPanelAttendanceJurors.ToList<PanelAttendanceJuror>())
            {

                var panel = SelectedPanel.PanelJurors.FirstOrDefault(t => t.Id == juror.PanelJurorId.GetValueOrDefault());
                AddJurorHistory(panel, "Panel Attendance Removed", "Removed Attendance Date: " + SelectedPanelAttendance.AttendanceDate.GetValueOrDefault().ToString("MM/dd/yyyy"));
                SelectedPanelAttendance.PanelAttendanceJurors.Remove(juror);
            }

        }

        private ObservableCollection<PanelAttendanceJuror> _selectedPanelAttendanceJurors = null;

        /// <summary>
        /// Multi-selection of juror rows in the panel attendance grid. Save rebuilds it from
        /// InstanceIDs, and the selected-juror reports read it.
        /// </summary>
        public ObservableCollection<PanelAttendanceJuror> SelectedPanelAttendanceJurors
        {
            get
            {
                if (_selectedPanelAttendanceJurors == null)
                {
                    _selectedPanelAttendanceJurors = new ObservableCollection<PanelAttendanceJuror>();
                }
                return _selectedPanelAttendanceJurors;
            }
            set
            {
                _selectedPanelAttendanceJurors = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelAttendanceJurors"));
                }
            }
        }

        private ObservableCollection<PoolAttendanceJuror> _selectedPoolAttendanceJurors = null;

        public ObservableCollection<PoolAttendanceJuror> SelectedPoolAttendanceJurors
        {
            get
            {
                if (_selectedPoolAttendanceJurors == null)
                {
                    _selectedPoolAttendanceJurors = new ObservableCollection<PoolAttendanceJuror>();
                }
                return _selectedPoolAttendanceJurors;
            }
            set
            {
                _selectedPoolAttendanceJurors = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolAttendanceJurors"));
                }
            }
        }
        public ICommand ShowPanelCommand
        {
            get
            {
                return new DelegateCommand(ShowPanel);
            }
        }
        /// <summary>
        /// Saves, switches to the panels workspace and publishes the open panel's id so that screen
        /// loads it. A panel must be open.
        /// </summary>
        private void ShowPanel()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Panels);
            GetEvent<OpenPanel>().Publish(SelectedPanel.Id);
        }



        /// <summary>
        /// These visibility flags read Singleton.Setting on every access, and RefreshSettings
        /// raises their change notices when the settings change.
        /// </summary>
        public bool ShowPartialDays
        {
            get
            {
                return Singleton.Setting.AllowPartialDayAttendance;
            }
        }
        public bool ShowMiles
        {
            get
            {
                return Singleton.Setting.ShowMiles;
            }
        }

        public bool ShowMeals
        {
            get
            {
                return Singleton.Setting.ShowMeals;
            }
        }

        public bool ShowLodging
        {
            get
            {
                return Singleton.Setting.ShowLodging;
            }
        }

        public bool ShowParking
        {
            get
            {
                return Singleton.Setting.ShowParking;
            }
        }

        public bool ShowMiscFee
        {
            get
            {
                return Singleton.Setting.ShowMiscFee;
            }
        }

        public bool ShowOverridePayOption
        {
            get
            {
                return Singleton.Setting.ShowOverridePayOption;
            }
        }

        private void ShowReport(string programcontrol)
        {
            ShowReport(programcontrol, "panelid", SelectedPanel.Id.ToString());
        }
        private void ShowReportA(string programcontrol)
        {
            ShowReport(programcontrol, "panelattendanceid", SelectedPanelAttendance.Id.ToString());
        }

        /// <summary>
        /// Runs a report for the jurors selected in the grid and stops with a message when none are
        /// selected. The report also needs an attendance date to be selected.
        /// </summary>
        private void ShowReportSelectedJurors(string programcontrol)
        {
            if (SelectedPanelAttendanceJurors?.Count == 0)
            {
                _messageBoxService.Show("No Jurors Are Selected in Grid", "No Jurors Selected");
                return;
            }
            ShowReport(programcontrol, "panelid", SelectedPanel.Id.ToString(), true);
        }

        private ObservableCollection<ContextMenuVM> _printList;

        /// <summary>
        /// Built once from the reports in the attendance group, sorted by description. Each entry's
        /// command runs the report for the open panel.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList
        {
            get
            {
                if (_printList == null)
                {
                    _printList = new ObservableCollection<ContextMenuVM>();
                    foreach (var item in Singleton.Reports.Where(t => t.IsAttendanceGroup == true).OrderBy(t=>t.SimpleDescription))
                    {
                        // Each command captures its own copy of the report, so every menu item
                        // runs the report it shows.
                        var report = item;
                        _printList.Add(new ContextMenuVM() { Displayname = report.SimpleDescription, MyContextMenuCommand = new DelegateCommand(() => { ShowReport(report.ProgramControl); }) });
                    }
                }
                return _printList;
            }
        }

        private ObservableCollection<ContextMenuVM> _printList2;

        /// <summary>
        /// Same as PrintList, but limited to reports that take a juror parameter, and the report
        /// runs only for the jurors selected in the grid.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList2
        {
            get
            {
                if (_printList2 == null)
                {
                    _printList2 = new ObservableCollection<ContextMenuVM>();
                    foreach (var item in Singleton.Reports.Where(t => t.IsAttendanceGroup == true && t.HasJurorParameter == true).OrderBy(t => t.SimpleDescription))
                    {
                        var report = item;
                        _printList2.Add(new ContextMenuVM() { Displayname = report.SimpleDescription, MyContextMenuCommand = new DelegateCommand(() => { ShowReportSelectedJurors(report.ProgramControl); }) });
                    }
                }
                return _printList2;
            }
        }
        

        /// <summary>
        /// Label for the check-in box, and also the wording of the "not found" messages. It follows
        /// the CheckinLookupUseJurorId setting.
        /// </summary>
        public string LookupField
        {
            get
            {
                if (Singleton.Setting.CheckinLookupUseJurorId)
                {
                    return "Juror ID";
                }
                else
                {
                    return "Barcode ID";
                }

            }
        }

        public string _checkInBarCodeId = "";

        public string CheckInBarCodeId
        {
            get
            {
                return _checkInBarCodeId;
            }
            set
            {
                _checkInBarCodeId = value;
                if (PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("CheckInBarCodeId"));
                }
            }
        }
        public ICommand CheckInByBarcodeIDCommmand
        {
            get
            {
                return new DelegateCommand(CheckInByBarcodeID);
            }
        }
        /// <summary>
        /// Checks in a juror by the typed or scanned value. The value is first matched against the
        /// loaded pool's jurors, by juror id or barcode, with a DL number as a second choice for
        /// both. If nothing matches, the value is used as a database id to find the juror and pass
        /// it to BrowseJuror, which checks pool membership.
        /// </summary>
        private void CheckInByBarcodeID()
        {
            if (SelectedPool == null || SelectedPanel == null || SelectedPanelAttendance == null) return;

            long barcodeid = 0;
            // Non-numeric input leaves barcodeid at 0. The text lookups below still use the raw
            // string.
            long.TryParse(CheckInBarCodeId, out barcodeid);

            var poolj = (PoolJuror)null;
            if (Singleton.Setting.CheckinLookupUseJurorId)
            {
                poolj = SelectedPool.GetJurorByJurorIdORDLNumber(CheckInBarCodeId);
            }
            else
            {
                poolj = SelectedPool.GetJurorByBarCodeORDLNumber(CheckInBarCodeId);
            }
            if (poolj == null || poolj.Id <= 0)
            {
                if (Singleton.Setting.CheckinLookupUseJurorId)
                {
                    // In juror-id mode the number is looked up as a juror. If it exists,
                    // BrowseJuror searches the pool for that juror and reports when the juror is
                    // not in it.
                    var juror = ServiceLocator.JurorService.ById(barcodeid);
                    if (juror != null && juror.Id > 0)
                    {
                        SearchJurorsParms jparms = new SearchJurorsParms();
                        jparms.JurorID = juror.Id;
                        
                        BrowseJuror(jparms);
                        return;
                    }
                }

                else
                {
                    // In barcode mode the number is looked up as a pool juror id. For example,
                    // typing 1234 with no barcode match loads pool juror 1234 and continues with
                    // its juror id.
                    var pj = ServiceLocator.PoolJurorService.ById(barcodeid);
                    if (pj != null && pj.Id > 0)
                    {
                        SearchJurorsParms jparms = new SearchJurorsParms();
                        jparms.JurorID = pj.JurorId.GetValueOrDefault();
                        jparms.PoolJurorID = pj.Id;
                        BrowseJuror(jparms);
                        return;
                    }
                }
                // Reached when neither the pool nor the database lookup finds anything. The box is
                // cleared so the next scan starts fresh.
                _messageBoxService.Show(LookupField + ": " + CheckInBarCodeId + " Not Found", "Invalid " + LookupField);
                CheckInBarCodeId = "";
                return;
            }
            else
            {
                CheckInAttendanceThroughPoolJuror(poolj);
            }

        }
        /// <summary>
        /// Maps a pool juror to this panel by juror id and checks the juror in. A juror who is in
        /// the pool but not on this panel gets a message instead.
        /// </summary>
        private void CheckInAttendanceThroughPoolJuror(PoolJuror juror)
        {
            var panj = SelectedPanel.PanelJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == juror.JurorId.GetValueOrDefault());
            if (panj == null || panj.JurorId.GetValueOrDefault() != juror.JurorId.GetValueOrDefault())
            {
                _messageBoxService.Show(LookupField + ": " + CheckInBarCodeId + " Not Found on this Panel", "Invalid " + LookupField);
                return;
            }

            CheckinJurorForAttendance(panj);
        }

        public ICommand BrowseJurorCommand
        {
            get
            {
                return new DelegateCommand(BrowseJuror);
            }
        }
        private void BrowseJuror()
        {
           BrowseJuror(null);
        }
        /// <summary>
        /// Without parameters the juror search window opens. A result with a JurorID of 0 or less,
        /// as from a cancel, does nothing. Otherwise the first pool juror with that juror id is
        /// checked in.
        /// </summary>
        private void BrowseJuror(SearchJurorsParms jParms)
        {
            SearchJurorsParms jparms = null;
            if (jParms == null)
            {
                jparms = NavigationController.ShowSearchJurorsWindow(null);
            }
            else
            {
                jparms = jParms;
            }
            if (jparms.JurorID > 0)
            {
                foreach (var pj in SelectedPool.PoolJurors)
                {
                    if (pj.JurorId.GetValueOrDefault() == jparms.JurorID)
                    {
                        CheckInAttendanceThroughPoolJuror(pj);
                        return;
                    }
                }
                CheckInBarCodeId = "";
                _messageBoxService.Show("Juror Not Found in Pool for this Panel", "Juror Not this Panel");
            }
        }
        private bool _pickFormReturned = false;

        public ICommand ShowPanelAuditsCommand
        {
            get
            {
                return new DelegateCommand(ShowPanelAudits);
            }
        }
        /// <summary>
        /// Opens the audit window with id lists for the panel, its attendance days and its panel
        /// jurors, each under its own key. With no saved panel (Id of 0 or less) nothing opens.
        /// </summary>
        private void ShowPanelAudits()
        {
            try
            {
                IsBusy = true;
                DoEvents();
                if (SelectedPanel != null && SelectedPanel.Id > 0)
                {
                    Dictionary<string, List<long>> dict = new Dictionary<string, List<long>>()
                    {
                        { "Panel", new List<long>() { SelectedPanel.Id } },
                        { "PanelAttendance", SelectedPanel.PanelAttendances.Select(x => x.Id).ToList() },
                        { "PoolJuror", SelectedPanel.PanelJurors.Select(x => x.Id).ToList() }
                    };

                    NavigationController.ShowAuditWindow(dict, "Panel Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }

        }


        
        #endregion
    }
}
