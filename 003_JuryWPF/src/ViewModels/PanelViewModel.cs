/*
 * Backs the panel workspace, where a user opens a pool and one of its panels, draws or hand-picks
 * jurors onto the panel, edits the panel's dates and lookups, acts on selected jurors, moves a
 * panel to another pool, and launches reports or other workspaces. Most state flows through
 * SelectedPool and SelectedPanel. Their setters rebuild the pool group and attendance lists, reset
 * the cached juror grid list, resync the lookup combo lists and publish report parameters.
 * OpenPanel loads a panel, then its pool, then copies pool numbers onto the panel jurors. Most
 * navigation commands call Save first, so pending panel edits go through PanelService before the
 * selection changes. The _loadingPanel, _resettingPool and _addingJurors flags keep handlers from
 * acting while selections are being rebuilt.
 */
namespace Jury.WPF.ViewModels
{
    using Jury.Application.CRUD;
    using Jury.Domain;
    using Jury.Domain.Entities;
    using Jury.Infrastructure.Crosscutting.Utility;
    using Jury.ServiceAgent;
    using Jury.WPF.ClientServices.MessageboxService;
    using Jury.WPF.Events;
    using Jury.WPF.Messages;
    using Jury.WPF.Properties;
    using Jury.WPF.Utility;
    using Jury.WPF.Views;
    using SAPBusinessObjects.WPF.Viewer;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Linq;
    using System.IO;
    using System.Windows;
    using System.Threading;
    using System.Windows.Threading;

    /// <summary>
    /// The view binds to the properties and ICommand getters declared here. Each command getter
    /// builds a new DelegateCommand or SimpleDelegateCommand on every read, so the commands hold no
    /// state of their own.
    /// </summary>
    public class PanelViewModel : ViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// IsBusy, ID, PanelID and Questionnaires, along with a few command paths, raise this event
        /// without a null check, so they expect a bound view to have subscribed first; other
        /// setters test for null before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _isBusy;

        /// <summary>
        /// Re-entry guard for AddJurorsToPanel, which pumps the dispatcher and shows modal dialogs
        /// partway through. It is set at the start of the draw and cleared in its outer finally.
        /// </summary>
        private bool _addingJurors = false;
        /// <summary>
        /// True while ResetPool reloads the pool. It makes SetupPoolGroupsAndAttendances return
        /// early, so the reload does not discard the user's group and attendance choice before
        /// ResetPool restores it.
        /// </summary>
        private bool _resettingPool = false;

        /// <summary>
        /// Text for the busy overlay. DisplayMessage overwrites it while a panel reports progress,
        /// and AddJurorsToPanel puts this default back in its finally.
        /// </summary>
        private string _processingMessage = "Processing...";

        /// <summary>
        /// Cache for DefaultPanelStatusId: null means not yet worked out, 0 means no usable default
        /// was found.
        /// </summary>
        private long? _defaultPanelStatusId = null;

        public PanelViewModel()
        {
            // Event subscriptions are skipped under the designer, where no event aggregator is
            // running.
            if (!NavigationController.IsInDesignMode)
            {
                SubscribeToEvents();
            }
            // This goes through the ShowSeatedJurorsOnly setter, which also writes the value back
            // to user settings and saves them.
            ShowSeatedJurorsOnly = Settings.Default.ShowOnlyActivePanelJurors;
        }

        /// <summary>
        /// Closing saves the open panel, RefreshSettings re-raises the setting-driven properties,
        /// and OpenPanel loads a panel whose id another workspace publishes.
        /// </summary>
        public void SubscribeToEvents()
        {
            this.GetEvent<Events.Closing>().Subscribe(Closing);
            this.GetEvent<Events.RefreshSettings>().Subscribe(RefreshSettings);
            this.GetEvent<Events.OpenPanel>().Subscribe(OpenPanel);
        }

        /// <summary>
        /// Detaches the same three handlers that SubscribeToEvents attached. The pairs must stay in
        /// step, or the aggregator keeps calling into a discarded view model.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
            this.GetEvent<Events.Closing>().Unsubscribe(Closing);
            this.GetEvent<Events.RefreshSettings>().Unsubscribe(RefreshSettings);
            this.GetEvent<Events.OpenPanel>().Unsubscribe(OpenPanel);
        }

        /// <summary>
        /// The bool payload is ignored. The method re-raises PropertyChanged for properties whose
        /// getters read Singleton.Setting, so bound controls re-read them after settings are
        /// edited. A new setting-driven property must be added to this list, or the view keeps its
        /// old value until reload.
        /// </summary>
        private void RefreshSettings(bool value)
        {
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs("ShowAttendanceDate"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowPresentMetric"));
            PropertyChanged(this, new PropertyChangedEventArgs("DateInputMode"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowPanelManualAddJurors"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowAgeInGrids"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowOptionToWaivePayment"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowMoreFieldsVisible"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowHoldPay"));
            PropertyChanged(this, new PropertyChangedEventArgs("CaseEventsVisible"));
            PropertyChanged(this, new PropertyChangedEventArgs("AllowedStartDate"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowQuestionnaireReturned"));
            PropertyChanged(this, new PropertyChangedEventArgs("PayWithDebitCard"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowNotifyBy"));
            PropertyChanged(this, new PropertyChangedEventArgs("ShowBarCodeColumn"));
        }

        /// <summary>
        /// These one-line getters read Singleton.Setting each time, so they carry no change
        /// notification of their own and rely on RefreshSettings.
        /// </summary>
        public bool ShowBarCodeColumn
        {
            get
            {
                return Singleton.Setting.ShowBarCodeColumn;
            }
        }

        public bool ShowNotifyBy
        {
            get
            {
                return Singleton.Setting.ShowNotifyByColumninPoolAndPanelGrids;
            }
        }

        public bool PayWithDebitCard
        {
            get
            {
                return Singleton.Setting.AllowPayWithDebitCard;
            }
        }

        /// <summary>
        /// Prompts for a new debit card id for the selected panel juror and stores it on the
        /// matching pool juror. The card id lives on the pool juror record, and the panel juror
        /// only mirrors it for display.
        /// </summary>
        public void EditDebitCardID()
        {
            if (SelectedPanelJuror == null) return;
            // If the panel juror has no matching pool juror in the open pool, there is nothing to
            // edit and the method returns.
            var pj = SelectedPool.GetPoolJurorByPanelJuror(SelectedPanelJuror);
            if (pj == null) return;
            // Once the pool juror is paid, the card id is frozen.
            if (pj.IsPaid)
            {
                _messageBoxService.Show("Juror has already been paid, cannot change number", "Already Paid");
                return;
            }
            string newdata = Singleton.InputBox("Debit Card ID", "Enter the Debit Card ID", pj.DebitCardID);
            // An empty answer normally means the dialog was cancelled. Singleton.ClearedInputBox
            // tells it apart from a deliberate clear, and in that case the empty id is saved,
            // which unlinks the card.
            if (newdata.IsEmpty() && (!Singleton.ClearedInputBox)) return;
            // Looks up every pool juror already holding the trimmed id, across all pools.
            IList<PoolJuror> list = ServiceLocator.VenireService.GetPoolJurorsFromDebitCardId(newdata.NullSafeTrim());
            // It counts as a clash only when a different juror (JurorId above 0 and not this
            // juror's) holds the card. The same juror keeping the card in another pool is allowed.
            // For example, a card held by juror 42 in pool 9 blocks juror 17 but not juror 42.
            if (list != null && list.Count > 0 && list.Any(t => t.JurorId > 0 && t.JurorId != pj.JurorId))
            {
                var usedJuror = list.FirstOrDefault(t => t.JurorId > 0 && t.JurorId != pj.JurorId);
                _messageBoxService.Show(string.Format("Debit Card ID Already In Use by Juror ID: {0} on Pool: {1}", usedJuror.JurorId.GetValueOrDefault(), usedJuror.PoolId.GetValueOrDefault()), "Debit Card ID Already In Use");
                return;
            }
            pj.DebitCardID = newdata;
            // The pool juror is written to the database at once rather than on the next Save of
            // the panel.
            ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
            // Copies the id onto the panel juror and raises its pool-number notifications, so the
            // grid shows the change without a reload.
            SelectedPanelJuror.DebitCardID = pj.DebitCardID;
            SelectedPanelJuror.OnPoolNumbersChanged();
            AddJurorHistory(SelectedPanelJuror, "Linked Debit Card", "Debit Card ID = " + newdata);

        }

        public bool ShowQuestionnaireReturned
        {
            get
            {
                return Singleton.Setting.ShowQuestionnaireReturned;
            }
        }
        public bool ShowHoldPay
        {
            get
            {
                return Singleton.Setting.ShowHoldPanelPayOption;
            }
        }

        public bool ShowPanelManualAddJurors
        {
            get
            {
                return Singleton.Setting.ShowPanelManualAddJurors;
            }
        }

        /// <summary>
        /// ShowAttendanceDate and ShowPresentMetric are both the inverse of
        /// AllowNonCheckedInJurorsOnPanel. They show only when jurors must be checked in before
        /// they can join a panel.
        /// </summary>
        public bool ShowAttendanceDate
        {
            get
            {
                return (!Singleton.Setting.AllowNonCheckedInJurorsOnPanel);
            }
        }

        public bool ShowPresentMetric
        {
            get
            {
                return (!Singleton.Setting.AllowNonCheckedInJurorsOnPanel);
            }
        }

        public bool ShowAgeInGrids
        {
            get
            {
                return Singleton.Setting.ShowAgeInGrids;
            }
        }

        /// <summary>
        /// Height for the metrics area. It takes the larger of its two values when
        /// ShowPresentMetric is on, because an extra metric is then displayed.
        /// </summary>
        public long MetricHeight
        {
            get
            {
                if (ShowPresentMetric) return 148;
                return 128;
            }
        }

        /// <summary>
        /// Runs on the application Closing event, so edits to the open panel are persisted before
        /// shutdown.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            // Raised without a null check, and every busy section sets this in a try/finally, so
            // the overlay is cleared even when the work throws.
            set { _isBusy = value; PropertyChanged(this, new PropertyChangedEventArgs("IsBusy")); }
        }

        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(ShowHome); }
        }

        /// <summary>
        /// Saves before leaving, because navigating away does not persist the panel otherwise.
        /// </summary>
        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new SimpleDelegateCommand(ShowMenu); }
        }

        /// <summary>
        /// Saves first for the same reason as ShowHome, then opens the navigation menu.
        /// </summary>
        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }

        /// <summary>
        /// Handler for the selected panel's PanelMessage event, which the SelectedPanel setter
        /// attaches. It pushes the text to the overlay and pumps the dispatcher, so progress
        /// appears during long synchronous panel work.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            DoEvents();
        }

        public static void DoEvents()
        {
            // Runs an empty delegate at Background priority. Invoke blocks until the dispatcher
            // has worked through higher-priority queued work such as layout, rendering and binding
            // updates, so the UI repaints before the caller continues on the UI thread.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        public bool CanEditPool { get { return (SelectedPool != null); } }

        public bool CanEditPanel { get { return (SelectedPanel != null); } }

        /// <summary>
        /// True only for an open panel that has no jurors yet. It changes when jurors are drawn or
        /// added, so those paths raise CanModifyPanel by hand.
        /// </summary>
        public bool CanModifyPanel { get { return ((CanEditPanel) && (SelectedPanel.PanelJurors.Count == 0)); } }

        public ICommand SaveCommand
        {
            get { return new DelegateCommand(Save); }
        }

        /// <summary>
        /// Persists the selected panel through PanelService and swaps in the returned panel, while
        /// keeping the user's multi-row selection. Many commands call it before changing selection
        /// or workspace.
        /// </summary>
        private void Save()
        {
            if (SelectedPanel == null) return;
            try
            {
                IsBusy = true;
                DoEvents();
                // Copies the selection first, because replacing SelectedPanel and clearing
                // PanelJurors rebinds the grid and empties the bound selection.
                List<PanelJuror> sel = null;
                if (SelectedPanelJurors != null)
                {
                    sel = SelectedPanelJurors.ToList();
                }

                PanelJurors = null;
                // ModifyAndUpdateDBCopy returns the panel object to use from now on. Assigning it
                // runs the SelectedPanel setter again, which re-hooks PanelMessage, resets the
                // original-date baselines, republishes report parameters and resyncs the lookups.
                SelectedPanel = ServiceLocator.PanelService.ModifyAndUpdateDBCopy(SelectedPanel);
                // Forces the lazy PanelJurors getter to rebuild from the returned panel the next
                // time the grid asks.
                PanelJurors = null;

                if (sel != null && sel.Count > 0)
                {
                    // Reselects jurors in the saved panel by InstanceID rather than by reference,
                    // because the saved panel's juror objects may be different instances. For
                    // example, if jurors A and C were selected, the loop adds the saved panel's
                    // entries whose InstanceID equals A's and C's.
                    SelectedPanelJurors.Clear();
                    foreach (PanelJuror newsel in sel)
                    {
                        foreach (PanelJuror pj in SelectedPanel.PanelJurors)
                        {
                            if (newsel.InstanceID.Equals(pj.InstanceID))
                            {
                                SelectedPanelJurors.Add(pj);
                            }
                        }
                    }
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        public ICommand CreatePanelCommand
        {
            get { return new DelegateCommand(CreatePanel); }
        }

        /// <summary>
        /// Creates a new panel in the open pool, fills in default types and status, saves it twice,
        /// and reopens it by id so it is fully loaded.
        /// </summary>
        private void CreatePanel()
        {
            // With master and service pools enabled, panels belong only to service pools.
            if ((SelectedPool != null) && SelectedPool.IsMasterPool && Singleton.Setting.EnableMasterAndServicePools)
            {
                _messageBoxService.Show("Panels can only be created for Service Pools", "Cannot Create Panel");
                return;
            }
            // Saves the panel being replaced before SelectedPanel is overwritten.
            Save();
            SelectedPanel = Panel.CreateNew();
            SelectedPanel.PoolId = SelectedPool.Id;
            SetDefaultPoolType();
            SetDefaultPanelType();
            // The default panel status is the first status whose ProgramControl CompareValue
            // equals "new". It is used only if it has a real id.
            var defaultpanelstatus = Singleton.PanelStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "new");
            if ((defaultpanelstatus != null) && (defaultpanelstatus.Id > 0))
            {
                SelectedPanel.PanelStatusId = defaultpanelstatus.Id;
            }
            // This save gives the new panel its database Id, which OpenPanel needs to reload it
            // with jurors and pool.
            Save();
            OpenPanel(SelectedPanel.Id);
            // Optionally asks straight away which case event the panel is for. ShowCaseEventWindow
            // then copies its details onto the panel.
            if (Singleton.Setting.PromptForCaseEventWhenCreatingPanel)
            {
                ShowCaseEventWindow();
            }
        }

        /// <summary>
        /// Fills in the pool's type only when it has none (null or 0). It uses the first entry of
        /// PoolTypes, which keeps Singleton.PoolTypes' order.
        /// </summary>
        private void SetDefaultPoolType()
        {
            if (PoolTypes.Count > 0)
            {
                if (SelectedPool.PoolTypeId.GetValueOrDefault() == 0)
                {
                    SelectedPool.PoolTypeId = PoolTypes[0].Id;
                }
            }
        }

        /// <summary>
        /// Picks the panel type and the questionnaire that goes with it. It starts with the first
        /// active type by Description. If Singleton.Setting.DefaultPanelTypeId names a type that is
        /// in the active PanelTypes list, that type and its questionnaire replace the first pick.
        /// For example, a default id of an inactive type is not in the list, so the alphabetical
        /// first stays.
        /// </summary>
        private void SetDefaultPanelType()
        {
            if (PanelTypes.Count > 0)
            {
                SelectedPanel.PanelTypeId = PanelTypes[0].Id;
                var pt = PanelTypes.FirstOrDefault(t => t.Id == SelectedPanel.PanelTypeId);
                if (pt != null)
                {
                    SelectedPanel.QuestionnaireId = pt.DefaultQuestionaireId;
                }

                if (Singleton.Setting.DefaultPanelTypeId > 0)
                {
                    var spt = PanelTypes.FirstOrDefault(t => t.Id == Singleton.Setting.DefaultPanelTypeId);
                    if ((spt != null) && (spt.Id > 0))
                    {
                        SelectedPanel.PanelTypeId = spt.Id;
                        SelectedPanel.QuestionnaireId = spt.DefaultQuestionaireId;
                    }
                }
            }
        }

        /// <summary>
        /// Reading Questionnaires here triggers its lazy load from QuestionnaireService.
        /// </summary>
        public bool ShowQuestionnaire
        {
            get { return ((Questionnaires != null) && (Questionnaires.Count > 0)); }
        }

        public ICommand DeletePanelCommand
        {
            get { return new DelegateCommand(DeletePanel); }
        }

        /// <summary>
        /// Deletes the selected panel once the user confirms. Panels with attendance records are
        /// refused. Each panel juror's pool juror is made active again so the juror returns to the
        /// pool's available count. The panel row is deleted only if it was ever saved.
        /// </summary>
        private void DeletePanel()
        {
            if (SelectedPanel == null) return;
            // Attendance records block deletion outright, before the confirmation is shown.
            if (SelectedPanel.PanelAttendances.Count > 0)
            {
                _messageBoxService.Show("This Panel has Attendance records and cannot be deleted.", "Cannot Delete");
                return;
            }
            if (_messageBoxService.Show("Are you sure you want to delete this Panel?", "Confirm Delete", Jury.WPF.ClientServices.MessageboxService.GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No) return;

            try
            {
                IsBusy = true;
                DoEvents();
                Pool masterpool = null;
                PoolJuror masterpooljuror = null;
                bool synchmasterpool = false;
                if (synchmasterpool && SelectedPool.IsServicePool)
                {
                    masterpool = ServiceLocator.PoolService.ById(SelectedPool.MasterPoolId.GetValueOrDefault());
                    masterpool = ServiceLocator.VenireService.LoadJurors(masterpool);
                }
                // Panel jurors are matched to pool jurors by JurorId. The inner loop breaks after
                // the first match, so each panel juror reactivates one pool juror.
                foreach (PanelJuror panj in SelectedPanel.PanelJurors)
                {
                    foreach (PoolJuror pj in SelectedPool.PoolJurors)
                    {
                        if (pj.JurorId == panj.JurorId)
                        {
                            pj.Active = true;
                            // Each reactivated pool juror is saved at once, before the panel
                            // itself is deleted.
                            ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                            panj.ActiveInPool = pj.Active.GetValueOrDefault();
                            panj.OnPoolNumbersChanged();
                            // The history text includes the panel description only when the grid
                            // setting shows descriptions.
                            AddJurorHistory(panj, "Panel Deleted", "Panel Deleted " + SelectedPanel.Id.ToString() + (Singleton.Setting.ShowPanelDescriptionInGrid ? " " + SelectedPanel.Description.NullSafeTrim() : ""));
                            if (synchmasterpool && SelectedPool.IsServicePool)
                            {
                                masterpooljuror = masterpool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());
                                if (masterpooljuror != null)
                                {
                                    masterpooljuror.Active = pj.Active;
                                    ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(masterpooljuror);
                                }
                            }
                            break;
                        }
                    }
                }
                // A panel that was never saved (Id 0) has no row to delete. Clearing the selection
                // is enough.
                if (SelectedPanel.Id > 0)
                {
                    ServiceLocator.PanelService.Delete(SelectedPanel);
                }
                SelectedPanel = null;
                // Availability counts changed because jurors were reactivated, so the pool metrics
                // are re-raised.
                SelectedPool.OnMetricsChanged();
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand BrowsePoolCommand
        {
            get { return new DelegateCommand(BrowsePool); }
        }

        /// <summary>
        /// Lets the user pick a pool from the search window and opens it. A cancelled search or a
        /// non-positive id leaves everything as it was.
        /// </summary>
        private void BrowsePool()
        {
            Save();
            SearchPoolsParms ret = NavigationController.ShowSearchPoolsWindow(null);
            if (ret == null || ret.PoolID <= 0) return;
            // Clearing first runs the SelectedPool setter with null, which empties the group and
            // attendance lists before the new pool loads.
            SelectedPool = null;
            OpenPool(ret.PoolID);
        }

        /// <summary>
        /// Loads a pool at full detail through PanelManagementService, passing the current panel
        /// along, and logs how long the load took.
        /// </summary>
        private void OpenPool(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();

                Jury.Domain.TraceLogging.LogInfo(string.Format("Open Pool Start Id={0}", Id));
                DateTime s = DateTime.Now;

                SelectedPool = ServiceLocator.PanelManagementService.GetPool(Id, PoolLoadLevel.Full, SelectedPanel);
                // Keeps the current panel only if it belongs to the pool just loaded. Otherwise
                // the panel is deselected.
                if ((SelectedPool != null) && (SelectedPanel != null))
                {
                    //if id is different set selelected panel to null
                    if (SelectedPanel.PoolId.GetValueOrDefault() != SelectedPool.Id)
                    {
                        SelectedPanel = null;
                    }
                }
                DateTime e = DateTime.Now;
                TimeSpan timeDiff = e.Subtract(s);
                // Format slots are filled as {0} seconds, {1} milliseconds and {2} minutes. The
                // same pattern is used by the other timing logs in this class.
                string sTime = string.Format(" OpenPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", timeDiff.TotalSeconds, timeDiff.TotalMilliseconds, timeDiff.TotalMinutes);
                Jury.Domain.TraceLogging.LogInfo("Open Pool End");
                Jury.Domain.TraceLogging.LogInfo(sTime);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand AddJurorsToPanelCommand
        {
            get { return new DelegateCommand(AddJurorsToPanel); }
        }


        /// <summary>
        /// Draws random jurors onto the selected panel. The first draw fills the panel's Size.
        /// Later draws ask how many more to add and whether to fill seat gaps. The method checks
        /// that enough jurors are available for the chosen group, seeds the random service, runs
        /// DrawJurors, then reloads the pool so the drawn jurors stop counting as available.
        /// </summary>
        private void AddJurorsToPanel()
        {
            // Modal dialogs and DoEvents below pump the dispatcher, so a second click could start
            // a second draw on the same panel. The flag turns that second call into a logged
            // no-op.
            if (_addingJurors)
            {
                Jury.Domain.TraceLogging.LogInfo("AddJurorsToPanel - re-Entry detected - exiting call");
                return;
            }
            try
            {
                _addingJurors = true;
                DateTime s = DateTime.Now;
                if (SelectedPanel != null) Jury.Domain.TraceLogging.LogInfo(string.Format("AddJurorsToPanel Start PanelId={0}", SelectedPanel?.Id));
                // Early returns here and below still go through the outer finally, so
                // _addingJurors is always cleared.
                if (SelectedPool == null || SelectedPanel == null) return;
                if (SelectedPoolGroup == null)
                {
                    _messageBoxService.Show("Please select which Pool Group to Draw Jurors From", "Pool Group Not Selected");
                    return;
                }
                // Unless non-checked-in jurors are allowed, the draw needs an attendance so that
                // only checked-in jurors are eligible.
                if (!(Singleton.Setting.AllowNonCheckedInJurorsOnPanel) && (SelectedPoolAttendance == null))
                {
                    _messageBoxService.Show("Please select which Pool Attendance to Draw Jurors From", "Pool Attendance Not Selected");
                    return;
                }
                // Refreshes the pool's date-based metrics first, because the availability figures
                // read next depend on them.
                UpdateMetrics();
                long jurorsavailable = 0;
                // The synthetic All group uses the pool-wide count. A real group uses the count
                // for that group only.
                if (SelectedPoolGroup.ALL)
                {
                    jurorsavailable = SelectedPool.MetricJurorsAvailableForNewPanel;
                }
                else
                {
                    jurorsavailable = SelectedPool.MetricGroupJurorsAvailableForNewPanel;
                }

                // First draw on an empty panel: the whole Size must be available. For example,
                // Size 40 with 35 available shows the message and draws nothing.
                if (SelectedPanel.PanelJurors.Count == 0)
                {
                    if (SelectedPanel.Size > jurorsavailable)
                    {
                        _messageBoxService.Show("Panel Juror Size cannot exceed number of available jurors: " + jurorsavailable.ToString(), "Juror Size Exceeded");
                        return;
                    }
                }
                // Persists the panel before the draw, so the draw works on a saved panel with an
                // Id.
                Save();
                // A panel that already has jurors asks how many more to add. The answer is checked
                // against the same availability, then stored on the panel for DrawJurors.
                if (SelectedPanel.PanelJurors.Count > 0)
                {
                    //Call the add juror view
                    AddJurorsParms add = new AddJurorsParms();
                    add.ShowFillInGaps = true;
                    add.ShowJurorsAvailable = true;
                    add.JurorsAvailable = jurorsavailable;
                    add = NavigationController.ShowAddJurorsView(add);
                    if (!add.Selected) return;
                    if (add.NumberToAdd > jurorsavailable)
                    {
                        _messageBoxService.Show("Panel Juror Size cannot exceed number of available jurors: " + jurorsavailable.ToString(), "Juror Size Exceeded");
                        return;
                    }
                    SelectedPanel.DrawAdditionalJurorCount = add.NumberToAdd;
                    SelectedPanel.DrawFillInGaps = add.FillInGaps;
                }

                try
                {
                    IsBusy = true;
                    DoEvents();
                    // If the panel needs seeds and the random service cannot supply them, the user
                    // types a seed. Cancelling that dialog returns, and the inner finally still
                    // clears IsBusy.
                    if (SelectedPanel.NeedsSeeds)
                    {
                        Seeds useseeds = ServiceLocator.RandomService.GetSeeds();
                        if (useseeds.FailedToSeed)
                        {
                            GetSeedsParms getseed = NavigationController.ShowGetSeedsView();
                            if (!getseed.Selected) return;
                            SelectedPanel.Seed(getseed.Seed);
                        }
                        else
                        {
                            SelectedPanel.Seed(useseeds);
                        }
                    }
                    // Tells DrawJurors which group and attendance to draw from. A null attendance
                    // is passed through when non-checked-in jurors are allowed.
                    SelectedPanel.PoolGroupForDraw = SelectedPoolGroup;
                    SelectedPanel.PoolAttendanceForDraw = SelectedPoolAttendance;

                    DateTime drawstartdte = DateTime.Now;
                    Jury.Domain.TraceLogging.LogInfo(string.Format("AddJurorsToPanel.DrawJurors Start PanelId={0}", SelectedPanel?.Id));
                    // DrawJurors returns the panel to use from here on. Assigning it runs the
                    // SelectedPanel setter.
                    SelectedPanel = ServiceLocator.PanelManagementService.DrawJurors(SelectedPanel);
                    DateTime drawenddte = DateTime.Now;
                    TimeSpan drawtimeDiff = drawenddte.Subtract(drawstartdte);
                    string drawsTime = string.Format(" AddJurorsToPanel.DrawJurors Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", drawtimeDiff.TotalSeconds, drawtimeDiff.TotalMilliseconds, drawtimeDiff.TotalMinutes);
                    Jury.Domain.TraceLogging.LogInfo("AddJurorsToPanel.DrawJurors End");
                    Jury.Domain.TraceLogging.LogInfo(drawsTime);
                    Jury.Domain.TraceLogging.LogInfo("");

                    DateTime reloadstartdte = DateTime.Now;
                    Jury.Domain.TraceLogging.LogInfo(string.Format("AddJurorsToPanel.ReLoadAfterDraw Start PanelId={0}", SelectedPanel?.Id));
                    // Reloads the pool so the newly seated jurors drop out of its available
                    // counts, while keeping the chosen group and attendance.
                    ResetPool();
                    // Needs the reloaded pool: it copies each juror's pool numbers onto the panel
                    // jurors for the grid.
                    SelectedPanel.SetPoolNumbersOnJurors(SelectedPool);
                    SelectedPanel.OnMetricsChanged();
                    // The panel now has jurors, so CanModifyPanel has usually turned false.
                    PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPanel"));
                    DateTime reloadenddte = DateTime.Now;
                    TimeSpan reloadtimeDiff = reloadenddte.Subtract(reloadstartdte);
                    string reloadsTime = string.Format(" AddJurorsToPanel.ReLoadAfterDraw Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", reloadtimeDiff.TotalSeconds, reloadtimeDiff.TotalMilliseconds, reloadtimeDiff.TotalMinutes);
                    Jury.Domain.TraceLogging.LogInfo("AddJurorsToPanel.ReLoadAfterDraw End");
                    Jury.Domain.TraceLogging.LogInfo(reloadsTime);
                    Jury.Domain.TraceLogging.LogInfo("");
                }
                catch (Exception e)
                {
                    try
                    {
                        // On failure, reloads the panel from the database by the id in PanelID,
                        // passing false so the in-memory panel is not saved first. If that reload
                        // also fails, the panel is deselected. Either way the original exception
                        // is rethrown.
                        PanelIDChanged(false);
                    }
                    catch
                    {

                        SelectedPanel = null;
                    }
                    throw e;
                }
                finally
                {
                    // Puts back the default overlay text that DisplayMessage may have replaced
                    // during the draw.
                    ProcessingMessage = "Processing...";
                    IsBusy = false;
                    DateTime e = DateTime.Now;
                    TimeSpan timeDiff = e.Subtract(s);
                    string sTime = string.Format(" AddJurorsToPanel Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", timeDiff.TotalSeconds, timeDiff.TotalMilliseconds, timeDiff.TotalMinutes);
                    Jury.Domain.TraceLogging.LogInfo("AddJurorsToPanel End");
                    Jury.Domain.TraceLogging.LogInfo(sTime);
                    Jury.Domain.TraceLogging.LogInfo("");
                }
            }
            finally
            {
                _addingJurors = false;
            }
        }

        public ICommand UpdateMetricsCommand
        {
            get { return new DelegateCommand(UpdateMetrics); }
        }

        /// <summary>
        /// Recalculates the pool's start and end dates, but only when non-checked-in jurors are
        /// allowed and master/service pools are off. It uses the panel's start date, or the pool's
        /// own dates if the panel has none. It is skipped while a panel is loading, so bindings
        /// firing during a load do not trigger it.
        /// </summary>
        private void UpdateMetrics()
        {
            if (SelectedPanel == null) return;
            if (_loadingPanel) return;
            if (Singleton.Setting.AllowNonCheckedInJurorsOnPanel && !Singleton.Setting.EnableMasterAndServicePools)
            {
                if (SelectedPanel.StartDate.GetValueOrDefault() == DateTime.MinValue)
                {
                    SelectedPool.UpdatePoolStartEndDates(SelectedPool);
                }
                else
                {
                    SelectedPool.UpdatePoolStartEndDates(SelectedPanel);
                }
                SelectedPool.OnMetricsChanged();
            }
        }

        /// <summary>
        /// Reloads the selected panel's pool and restores the user's pool group and attendance
        /// choice, then feeds them to the pool's metric inputs. Both choices are remembered by
        /// InstanceID before the reload.
        /// </summary>
        private void ResetPool()
        {
            _resettingPool = true;
            try
            {
                Guid id = Guid.Empty;
                bool groupisall = false;
                if (SelectedPoolGroup != null)
                {
                    id = SelectedPoolGroup.InstanceID;
                    groupisall = SelectedPoolGroup.ALL;
                }
                Guid id2 = Guid.Empty;
                if (SelectedPoolAttendance != null)
                {
                    id2 = SelectedPoolAttendance.InstanceID;
                }
                // With _resettingPool set, the SelectedPool setter does not rebuild PoolGroups or
                // PoolAttendances. PoolGroups therefore still holds the list built earlier, and
                // the group is matched there.
                OpenPool(SelectedPanel.PoolId.GetValueOrDefault());
                if (!id.Equals(Guid.Empty))
                {
                    foreach (PoolGroup pg in PoolGroups)
                    {
                        // The synthetic All item is matched by its ALL flag instead of by
                        // InstanceID.
                        if (groupisall)
                        {
                            if (pg.ALL)
                            {
                                SelectedPoolGroup = pg;
                                break;
                            }
                        }
                        else if (pg.InstanceID.Equals(id))
                        {
                            SelectedPoolGroup = pg;
                            break;
                        }
                    }
                }
                if (!id2.Equals(Guid.Empty))
                {
                    // The attendance is matched against the reloaded pool's own PoolAttendances.
                    foreach (PoolAttendance pa in SelectedPool.PoolAttendances)
                    {
                        if (pa.InstanceID.Equals(id2))
                        {
                            SelectedPoolAttendance = pa;
                            break;
                        }
                    }
                }
                if (SelectedPool != null)
                {
                    // Tells the pool which group, attendance and check-in rule its metric
                    // properties should use, then raises them.
                    SelectedPool.SelectedGroupForMetric = SelectedPoolGroup;
                    SelectedPool.SelectedAttendanceForMetric = SelectedPoolAttendance;
                    SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
                    SelectedPool.OnMetricsChanged();
                }
            }
            finally
            {
                _resettingPool = false;
            }
        }

        public ICommand AddJurorsManuallyCommand
        {
            get { return new DelegateCommand(AddJurorsManually); }
        }

        /// <summary>
        /// Adds the jurors the user picks in the selection dialog to the panel. Each gets the
        /// default juror status and a seat, and its pool juror is made inactive at once. The panel
        /// itself is persisted only on the next Save.
        /// </summary>
        private void AddJurorsManually()
        {
            SelectJurorsForAttendanceParms parms = new SelectJurorsForAttendanceParms(SelectedPool, SelectedPanel, SelectedPoolAttendance, SelectedPoolGroup, true, true, true);

            parms = NavigationController.ShowSelectJurorsForAttendanceView(parms);
            if (!parms.Selected) return;

            // Finds the highest seat held by a seated, pending or status-not-set juror. Jurors
            // with other statuses do not hold seats here.
            int highestseatnum = 0;
            foreach (PanelJuror panj in SelectedPanel.PanelJurors)
            {
                if ((panj.IsSeated || panj.StatusNotSet || panj.IsPending) && highestseatnum < panj.Seat.GetValueOrDefault())
                {
                    highestseatnum = panj.Seat.GetValueOrDefault();
                }
            }
            List<int> gapSeats = new List<int>();
            PanelJuror existing = null;
            // With FillSeats on, every seat number below the highest that no seat-holding juror
            // uses becomes a gap. For example, seats 1, 2, 4 and 7 give the gaps 3, 5 and 6.
            if (parms.FillSeats)
            {
                for (int i = 1; i < highestseatnum; i++)
                {
                    existing = SelectedPanel.PanelJurors.FirstOrDefault(t => (t.IsSeated || t.StatusNotSet || t.IsPending) && t.Seat.GetValueOrDefault() == i);
                    if ((existing == null) || (existing.Seat.GetValueOrDefault() != i))
                    {
                        gapSeats.Add(i);
                    }
                }
            }
            foreach (PoolJuror pj in parms.SelectedPoolJurors)
            {
                PanelJuror panj = PanelJuror.CreateNew();
                panj.JurorId = pj.JurorId;
                panj.Juror = pj.Juror;
                panj.PanelJurorStatusId = DefaultPanelStatusId;
                // Gaps are used lowest first, then seats continue above the highest. In the
                // example above, four new jurors get seats 3, 5, 6 and 8.
                if (gapSeats.Count > 0)
                {
                    panj.Seat = gapSeats[0];
                    gapSeats.Remove(gapSeats[0]);
                }
                else
                {
                    highestseatnum++;
                    panj.Seat = highestseatnum;
                }
                SelectedPanel.PanelJurors.Add(panj);
                // Deactivates the pool juror and saves it immediately, so the juror no longer
                // counts as available in the pool.
                pj.Active = false;
                ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                AddJurorHistory(panj, "Juror Manually Added to Panel", "Added to Panel " + SelectedPanel.Id.ToString() + (Singleton.Setting.ShowPanelDescriptionInGrid ? " " + SelectedPanel.Description.NullSafeTrim() : "") + "; Juror Seat " + panj.Seat.GetValueOrDefault().ToString());
            }
            // Reloads the pool and refreshes numbers, metrics and the grid list so the new jurors
            // appear.
            ResetPool();
            SelectedPanel.SetPoolNumbersOnJurors(SelectedPool);
            SelectedPanel.OnMetricsChanged();
            PanelJurors = null;
            SelectedPool.OnMetricsChanged();
            PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPanel"));
        }

        /// <summary>
        /// Adds a history entry to the panel juror's Juror for the current user, tagged with the
        /// matching pool juror's Id. It then saves the juror at once and keeps the returned copy.
        /// The panel juror needs a matching pool juror in SelectedPool, because pj.Id is read
        /// without a check.
        /// </summary>
        private void AddJurorHistory(PanelJuror panelj, string activity, string description)
        {
            var pj = SelectedPool.GetPoolJurorByPanelJuror(panelj);
            panelj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, activity, description, pj.Id, 0, 0);
            panelj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(panelj.Juror);
        }

        /// <summary>
        /// Works out the configured default panel juror status once per view model. The setting's
        /// id is used only if it appears in PanelJurorStatus.Items. Otherwise the result is 0,
        /// meaning no status. Settings changed later are not seen by this instance.
        /// </summary>
        private long DefaultPanelStatusId
        {
            get
            {
                if (_defaultPanelStatusId == null)
                {
                    _defaultPanelStatusId = 0;
                    if ((Singleton.Setting.DefaultPanelJurorStatusID > 0) && (PanelJurorStatus.Items != null) && (PanelJurorStatus.Items.Count > 0))
                    {
                        var psi = PanelJurorStatus.Items.FirstOrDefault(t => t.Id == Singleton.Setting.DefaultPanelJurorStatusID);
                        if ((psi != null) && (psi.Id == Singleton.Setting.DefaultPanelJurorStatusID))
                        {
                            _defaultPanelStatusId = Singleton.Setting.DefaultPanelJurorStatusID;
                        }
                    }
                }
                return _defaultPanelStatusId.GetValueOrDefault();
            }
        }

        private Pool _selectedPool;
        private bool _showAllGroups;

        private ObservableCollection<Questionnaire> _questionnaires;
        private ObservableCollection<PoolGroup> _poolGroups;
        private PoolGroup _selectedPoolGroup;

        private ObservableCollection<PoolAttendance> _poolAttendances;
        private PoolAttendance _selectedPoolAttendance;

        /// <summary>
        /// Setting a pool re-raises the pool-dependent properties, writes its id into the ID text
        /// box (empty for null) and rebuilds the group and attendance lists.
        /// </summary>
        public Pool SelectedPool
        {
            get { return _selectedPool; }
            set
            {
                // _loadingPool is set only while the notifications are raised.
                _loadingPool = true;
                _selectedPool = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanEditPool"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AllowedStartDate"));
                }
                _loadingPool = false;
                if (_selectedPool == null)
                    ID = "";
                else
                    ID = _selectedPool.Id.ToString();

                SetupPoolGroupsAndAttendances();
            }
        }

        public ICommand ToggleShowAllGroupsCommand
        {
            get { return new DelegateCommand(ToggleShowAllGroups); }
        }

        /// <summary>
        /// Switches between hiding and showing called-off pool groups, then rebuilds the lists.
        /// </summary>
        private void ToggleShowAllGroups()
        {
            _showAllGroups = !_showAllGroups;
            SetupPoolGroupsAndAttendances();
        }

        /// <summary>
        /// Builds the group and attendance choices for the selected pool. A synthetic All entry is
        /// added first when the pool has more than one group or attendance. Called-off groups are
        /// left out when HideCalledOffJurors is on, unless the user toggled to show all. When
        /// exactly one entry results, it is selected automatically; otherwise the selection is
        /// cleared.
        /// </summary>
        private void SetupPoolGroupsAndAttendances()
        {
            if (_resettingPool) return;
            if (_selectedPool == null)
            {
                PoolGroups = null;
                PoolAttendances = null;
                SelectedPoolGroup = null;
                SelectedPoolAttendance = null;
            }
            else
            {
                PoolGroups = new ObservableCollection<PoolGroup>();
                if (Singleton.Setting.HideCalledOffJurors && (!_showAllGroups))
                {
                    // The count uses only groups not called off, so the All entry appears only
                    // when two or more remain. For example, three groups with one called off give
                    // All plus two groups, and nothing is preselected.
                    int allgroupscnt = _selectedPool.PoolGroups.Count(t => !(t.CalledOffByPhone.GetValueOrDefault()));
                    if (allgroupscnt > 1)
                    {
                        PoolGroups.Add(PoolGroup.GetItemForAllPoolGroup());
                    }
                    foreach (PoolGroup pg in _selectedPool.PoolGroups.Where(t => !(t.CalledOffByPhone.GetValueOrDefault())))
                    {
                        PoolGroups.Add(pg);
                    }
                }
                else
                {
                    int allgroupscnt = _selectedPool.PoolGroups.Count;
                    if (allgroupscnt > 1)
                    {
                        PoolGroups.Add(PoolGroup.GetItemForAllPoolGroup());
                    }
                    foreach (PoolGroup pg in _selectedPool.PoolGroups)
                    {
                        PoolGroups.Add(pg);
                    }
                }

                // A single entry can only be a real group, because All is added only alongside two
                // or more.
                if (PoolGroups.Count == 1)
                {
                    SelectedPoolGroup = PoolGroups[0];
                }
                else
                {
                    SelectedPoolGroup = null;
                }
                PoolAttendances = new ObservableCollection<PoolAttendance>();
                // Same rule for attendances: All appears only with two or more, and a single
                // attendance is preselected.
                if (_selectedPool.PoolAttendances.Count > 1)
                {
                    PoolAttendances.Add(PoolAttendance.GetItemForAllPoolAttendance());
                }
                foreach (PoolAttendance pa in _selectedPool.PoolAttendances)
                {
                    PoolAttendances.Add(pa);
                }
                if (PoolAttendances.Count == 1)
                {
                    SelectedPoolAttendance = PoolAttendances[0];
                }
                else
                {
                    SelectedPoolAttendance = null;
                }
            }
        }

        public ICommand RefreshListCommand
        {
            get { return new DelegateCommand(RefreshList); }
        }

        /// <summary>
        /// Pushes the current group, attendance and check-in rule into the pool's metric inputs and
        /// re-raises its metrics. MetricWidth is re-raised too, because it depends on whether a
        /// specific group is selected.
        /// </summary>
        private void RefreshList()
        {
            if (SelectedPool != null)
            {
                SelectedPool.SelectedGroupForMetric = SelectedPoolGroup;
                SelectedPool.SelectedAttendanceForMetric = SelectedPoolAttendance;
                SelectedPool.AllowNonCheckedInJurorsOnPanelForMetric = Singleton.Setting.AllowNonCheckedInJurorsOnPanel;
                SelectedPool.OnMetricsChanged();
            }
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("MetricWidth"));
            }
        }

        /// <summary>
        /// Group metrics show only when the choice is a specific group from a list with two or more
        /// entries. No selection, or the All entry, hides them.
        /// </summary>
        public bool ShowGroupMetrics
        {
            get
            {
                if ((PoolGroups == null) || (PoolGroups.Count <= 1)
                    || (SelectedPoolGroup == null)
                    || ((SelectedPoolGroup != null) && SelectedPoolGroup.ALL))
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// The metrics area uses the wider of its two values when group metrics are shown.
        /// </summary>
        public long MetricWidth
        {
            get
            {
                if (ShowGroupMetrics) return 449;
                return 242;
            }
        }

        public ICommand PanelTypeChangedCommand
        {
            get { return new DelegateCommand(PanelTypeChanged); }
        }
        /// <summary>
        /// When the user picks a panel type, the panel's questionnaire is replaced by that type's
        /// default, which may be null. It does nothing while a panel is loading, so opening a panel
        /// keeps its stored questionnaire.
        /// </summary>
        private void PanelTypeChanged()
        {
            if (_loadingPanel || SelectedPanel == null || PanelSelectedPanelType == null) return;
            SelectedPanel.QuestionnaireId = PanelSelectedPanelType?.DefaultQuestionaireId;
        }
        /// <summary>
        /// Looks the type up in Singleton.PanelTypes, which includes inactive types, rather than in
        /// the filtered PanelTypes list.
        /// </summary>
        private PanelType PanelSelectedPanelType
        {
            get
            {
                if ((SelectedPanel == null) || (SelectedPanel.PanelTypeId.GetValueOrDefault() == 0)) return null;
                return Singleton.PanelTypes.FirstOrDefault(t => t.Id == SelectedPanel.PanelTypeId);
            }
        }

        public ObservableCollection<Questionnaire> Questionnaires
        {
            get
            {
                if (_questionnaires == null)
                {

                    // Loaded once on first read and kept for the life of the view model, sorted by
                    // Description.
                    _questionnaires = new ObservableCollection<Questionnaire>(ServiceLocator.QuestionnaireService.GetAll().OrderBy(t => t.Description));
                }
                return _questionnaires;
            }
            set
            {
                _questionnaires = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Questionnaires"));
            }
        }

        public ObservableCollection<PoolGroup> PoolGroups
        {
            get { return _poolGroups; }
            set
            {
                _poolGroups = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PoolGroups"));
                }
            }
        }

        public PoolGroup SelectedPoolGroup
        {
            get { return _selectedPoolGroup; }
            set
            {
                _selectedPoolGroup = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolGroup"));
                }
            }
        }

        public ObservableCollection<PoolAttendance> PoolAttendances
        {
            get { return _poolAttendances; }
            set
            {
                _poolAttendances = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PoolAttendances"));
                }
            }
        }

        public PoolAttendance SelectedPoolAttendance
        {
            get { return _selectedPoolAttendance; }
            set
            {
                _selectedPoolAttendance = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolAttendance"));
                }
            }
        }

        private Panel _selectedPanel;

        private DateTime? _origStartDate;
        private DateTime? _origEndDate;
        private DateTime? _origVoireDireStartDate;
        private DateTime? _origVoireDireEndDate;
        private bool _loadingPool;
        private bool _loadingPanel;

        /// <summary>
        /// Selecting a panel re-hooks PanelMessage, records its original dates, raises the
        /// panel-dependent properties, updates the PanelID text box, publishes the panel id for
        /// reports, and resyncs the lookup lists so inactive values the panel uses can still be
        /// displayed.
        /// </summary>
        public Panel SelectedPanel
        {
            get
            {
                return _selectedPanel;
            }
            set
            {
                //handle changes to property we need to track
                _loadingPanel = true;
                if (_selectedPanel != null)
                {
                    // Detaches from the previous panel, so its progress messages no longer update
                    // this view model.
                    _selectedPanel.PanelMessage -= new Panel.PanelMessageHandler(DisplayMessage);
                }
                if (value != null)
                {
                    value.PanelMessage += new Panel.PanelMessageHandler(DisplayMessage);
                }
                _selectedPanel = value;
                if (_selectedPanel == null)
                {
                    _origStartDate = null;
                    _origEndDate = null;
                    _origVoireDireStartDate = null;
                    _origVoireDireEndDate = null;
                }
                else
                {
                    // These originals are the baseline that the date handlers restore when the
                    // user enters an invalid date.
                    _origStartDate = _selectedPanel.StartDate;
                    _origEndDate = _selectedPanel.EndDate;
                    _origVoireDireStartDate = _selectedPanel.VoireDireBeginDate;
                    _origVoireDireEndDate = _selectedPanel.VoireDireEndDate;
                }
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanEditPanel"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPanel"));
                }
                _loadingPanel = false;
                if (_selectedPanel == null)
                    PanelID = "";
                else
                    PanelID = _selectedPanel.Id.ToString();
                if (_selectedPanel != null)
                {
                    //ok to set the report variables
                    this.GetEvent<UpdateReportParms>().Publish(new ReportParms("", "panelid", _selectedPanel.Id.ToString()));
                    // The panel id is shared through Singleton for code elsewhere that needs the
                    // current panel.
                    Singleton.PanelID = _selectedPanel.Id;
                    CheckToUpdatePanelTypes();
                    CheckToUpdateCourtRooms();
                    CheckToUpdateJudges();
                    CheckToUpdatePanelJurorStatuss();
                    CheckToUpdatePanelStatuses();
                }
                // Clears the cached grid list. It is rebuilt lazily for the new panel.
                PanelJurors = null;
            }
        }

        /// <summary>
        /// Keeps the PanelTypes combo list showing active types, plus the current panel's type even
        /// if it is inactive. An inactive type added for an earlier panel is removed, unless the
        /// current panel also uses an inactive type. The current panel's type is then added if it
        /// is missing. For example, after panel A with inactive type 5 is opened, opening panel B
        /// with an active type removes type 5 again. Only the SelectedPanel setter calls this, and
        /// only when a panel is selected.
        /// </summary>
        private void CheckToUpdatePanelTypes()
        {
            if (PanelTypes.Any(t => !t.Active.GetValueOrDefault()))
            {
                if ((SelectedPanel == null) || (SelectedPanel.PanelTypeId.GetValueOrDefault() == 0))
                {
                    while (PanelTypes.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        PanelTypes.Remove(PanelTypes.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
                var pt = Singleton.PanelTypes.FirstOrDefault(t => t.Id == SelectedPanel.PanelTypeId.GetValueOrDefault());
                if ((pt == null) || (pt.Active == true))
                {
                    while (PanelTypes.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        PanelTypes.Remove(PanelTypes.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
            }
            if ((SelectedPanel == null) || (SelectedPanel.PanelTypeId.GetValueOrDefault() == 0)) return;
            var pts = Singleton.PanelTypes.FirstOrDefault(t => t.Id == SelectedPanel.PanelTypeId.GetValueOrDefault());
            if (pts == null) return;
            if (!PanelTypes.Any(t => t.Id == pts.Id))
            {
                PanelTypes.Add(pts);
            }
            // Re-raises SelectedPanel so the combo re-reads the panel's type against the updated
            // list.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
        }

        /// <summary>
        /// Same add and remove rule as CheckToUpdatePanelTypes, applied to the panel's status and
        /// the PanelStatuses list.
        /// </summary>
        private void CheckToUpdatePanelStatuses()
        {
            if (PanelStatuses.Any(t => !t.Active.GetValueOrDefault()))
            {
                if ((SelectedPanel == null) || (SelectedPanel.PanelStatusId.GetValueOrDefault() == 0))
                {
                    while (PanelStatuses.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        PanelStatuses.Remove(PanelStatuses.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
                var pt = Singleton.PanelStatuses.FirstOrDefault(t => t.Id == SelectedPanel.PanelStatusId.GetValueOrDefault());
                if ((pt == null) || (pt.Active == true))
                {
                    while (PanelStatuses.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        PanelStatuses.Remove(PanelStatuses.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
            }
            if ((SelectedPanel == null) || (SelectedPanel.PanelStatusId.GetValueOrDefault() == 0)) return;
            var pts = Singleton.PanelStatuses.FirstOrDefault(t => t.Id == SelectedPanel.PanelStatusId.GetValueOrDefault());
            if (pts == null) return;
            if (!PanelStatuses.Any(t => t.Id == pts.Id))
            {
                PanelStatuses.Add(pts);
            }
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
        }

        /// <summary>
        /// Same rule applied to the panel's courtroom and the CourtRooms list.
        /// </summary>
        private void CheckToUpdateCourtRooms()
        {
            if (CourtRooms.Any(t => !t.Active.GetValueOrDefault()))
            {
                if ((SelectedPanel == null) || (SelectedPanel.CourtRoomId.GetValueOrDefault() == 0))
                {
                    while (CourtRooms.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        CourtRooms.Remove(CourtRooms.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
                var pt = Singleton.CourtRooms.FirstOrDefault(t => t.Id == SelectedPanel.CourtRoomId.GetValueOrDefault());
                if ((pt == null) || (pt.Active == true))
                {
                    while (CourtRooms.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        CourtRooms.Remove(CourtRooms.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
            }
            if ((SelectedPanel == null) || (SelectedPanel.CourtRoomId.GetValueOrDefault() == 0)) return;
            var pts = Singleton.CourtRooms.FirstOrDefault(t => t.Id == SelectedPanel.CourtRoomId.GetValueOrDefault());
            if (pts == null) return;
            if (!CourtRooms.Any(t => t.Id == pts.Id))
            {
                CourtRooms.Add(pts);
            }
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
        }

        /// <summary>
        /// Same rule applied to the panel's judge and the Judges list.
        /// </summary>
        private void CheckToUpdateJudges()
        {
            if (Judges.Any(t => !t.Active.GetValueOrDefault()))
            {
                if ((SelectedPanel == null) || (SelectedPanel.JudgeId.GetValueOrDefault() == 0))
                {
                    while (Judges.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        Judges.Remove(Judges.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
                var pt = Singleton.Judges.FirstOrDefault(t => t.Id == SelectedPanel.JudgeId.GetValueOrDefault());
                if ((pt == null) || (pt.Active == true))
                {
                    while (Judges.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        Judges.Remove(Judges.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
            }
            if ((SelectedPanel == null) || (SelectedPanel.JudgeId.GetValueOrDefault() == 0)) return;
            var pts = Singleton.Judges.FirstOrDefault(t => t.Id == SelectedPanel.JudgeId.GetValueOrDefault());
            if (pts == null) return;
            if (!Judges.Any(t => t.Id == pts.Id))
            {
                Judges.Add(pts);
            }
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
        }

        /// <summary>
        /// True if any panel juror's status id matches a known status that is inactive. Ids that
        /// match no known status are ignored.
        /// </summary>
        private bool PanelHasInactivePanelJurorStatuses()
        {
            if ((SelectedPanel == null) || (SelectedPanel.PanelJurors == null))
            {
                return false;
            }
            PanelJurorStatus psi = null;
            foreach (PanelJuror pj in SelectedPanel.PanelJurors)
            {
                psi = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Id == pj.PanelJurorStatusId.GetValueOrDefault());
                if ((psi != null))
                {
                    if (psi.Id == pj.PanelJurorStatusId.GetValueOrDefault())
                    {
                        if (!psi.Active.GetValueOrDefault())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True if any panel juror carries a status id found in Singleton.PanelJurorStatuses.
        /// </summary>
        private bool PanelHasPanelJurorStatuses()
        {
            if ((SelectedPanel == null) || (SelectedPanel.PanelJurors == null))
            {
                return false;
            }
            PanelJurorStatus psi = null;
            foreach (PanelJuror pj in SelectedPanel.PanelJurors)
            {
                psi = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Id == pj.PanelJurorStatusId.GetValueOrDefault());
                if ((psi != null))
                {
                    if (psi.Id == pj.PanelJurorStatusId.GetValueOrDefault())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Statuses are set per juror, so unlike the single-value lookups this list may need
        /// several inactive entries. Inactive entries are dropped when no juror uses one. Then
        /// every status used by any juror is added back if it is missing.
        /// </summary>
        private void CheckToUpdatePanelJurorStatuss()
        {
            if (PanelJurorStatuses.Any(t => !t.Active.GetValueOrDefault()))
            {
                if ((SelectedPanel == null) || (!PanelHasPanelJurorStatuses()))
                {
                    while (PanelJurorStatuses.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        PanelJurorStatuses.Remove(PanelJurorStatuses.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
                if (!(PanelHasInactivePanelJurorStatuses()))
                {
                    while (PanelJurorStatuses.Any(t => !t.Active.GetValueOrDefault()))
                    {
                        PanelJurorStatuses.Remove(PanelJurorStatuses.FirstOrDefault(t => !t.Active.GetValueOrDefault()));
                    }
                }
            }
            if ((SelectedPanel == null) || !(PanelHasPanelJurorStatuses())) return;
            PanelJurorStatus psi = null;
            foreach (PanelJuror pj in SelectedPanel.PanelJurors)
            {
                psi = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Id == pj.PanelJurorStatusId.GetValueOrDefault());
                if ((psi != null))
                {
                    if (psi.Id == pj.PanelJurorStatusId.GetValueOrDefault())
                    {
                        if (!PanelJurorStatuses.Any(t => t.Id == psi.Id))
                        {
                            PanelJurorStatuses.Add(psi);
                        }
                    }
                }
            }
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
        }

        private ObservableCollection<PanelJuror> _PanelJurors;

        /// <summary>
        /// Lazily built from the selected panel, filtered by ShowSeatedJurorsOnly. It stays null
        /// while no panel is selected. Assigning null is how the rest of the class forces a
        /// rebuild.
        /// </summary>
        public ObservableCollection<PanelJuror> PanelJurors
        {
            get
            {
                if (_PanelJurors == null)
                {
                    if (SelectedPanel != null)
                    {
                        _PanelJurors = SelectedPanel.GetPanelJurors(ShowSeatedJurorsOnly);
                    }
                }
                return _PanelJurors;
            }
            set
            {
                _PanelJurors = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PanelJurors"));
            }
        }

        private bool _showSeatedJurorsOnly = false;
        /// <summary>
        /// Each change is saved to user settings right away and clears the grid list, so the filter
        /// takes effect and is remembered on the next start.
        /// </summary>
        public bool ShowSeatedJurorsOnly
        {
            get
            {
                return _showSeatedJurorsOnly;
            }
            set
            {
                _showSeatedJurorsOnly = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("ShowSeatedJurorsOnly"));
                PanelJurors = null;
                Settings.Default.ShowOnlyActivePanelJurors = value;
                Settings.Default.Save();
            }
        }

        private PanelJuror _selectedPanelJuror;

        public bool ShowOptionToWaivePayment
        {
            get { return Singleton.Setting.ShowOptionToWaivePayment; }
        }

        public ICommand BrowsePanelCommand
        {
            get { return new DelegateCommand(BrowsePanel); }
        }

        /// <summary>
        /// Opens a panel chosen in the search window. The pool is cleared first, and OpenPanel then
        /// loads the panel's own pool.
        /// </summary>
        private void BrowsePanel()
        {
            Save();
            SearchPanelsParms ret = NavigationController.ShowSearchPanelsWindow(null);
            if (ret == null || ret.PanelID <= 0) return;
            SelectedPool = null;
            OpenPanel(ret.PanelID);
        }

        public ICommand BrowsePoolPanelsCommand
        {
            get { return new DelegateCommand(BrowsePoolPanels); }
        }

        /// <summary>
        /// Same as BrowsePanel, but the search is limited to the open pool, which is therefore
        /// required.
        /// </summary>
        private void BrowsePoolPanels()
        {
            if (SelectedPool == null)
            {
                _messageBoxService.Show("Please select a Pool first", "Pool Not Selected");
                return;
            }
            Save();
            SearchPanelsParms ret = NavigationController.ShowSearchPanelsWindow(new SearchPanelsParms { PoolID = SelectedPool.Id });
            if (ret == null || ret.PanelID <= 0) return;
            SelectedPool = null;
            OpenPanel(ret.PanelID);
        }

        /// <summary>
        /// Loads a panel in dependency order. The panel row comes first, then its jurors, then its
        /// pool, which keeps the panel because their ids match. Pool numbers are copied onto jurors
        /// only once the pool is loaded. Child-panel status text is built last, because it reads
        /// the loaded jurors.
        /// </summary>
        private void OpenPanel(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();
                Jury.Domain.TraceLogging.LogInfo(string.Format("Open Panel Start Id={0}", Id));
                DateTime s = DateTime.Now;
                // SelectedPanel is assigned twice, and its setter runs both times. The second
                // object, with jurors loaded, is the one kept.
                SelectedPanel = ServiceLocator.PanelService.ById(Id);
                SelectedPanel = ServiceLocator.PanelManagementService.LoadJurors(SelectedPanel);
                OpenPool(SelectedPanel.PoolId.GetValueOrDefault());
                SelectedPanel.SetPoolNumbersOnJurors(SelectedPool);
                UpdateJurorStatus();
                DateTime e = DateTime.Now;
                TimeSpan timeDiff = e.Subtract(s);
                string sTime = string.Format(" Open Panel Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", timeDiff.TotalSeconds, timeDiff.TotalMilliseconds, timeDiff.TotalMinutes);
                Jury.Domain.TraceLogging.LogInfo("Open Panel End");
                Jury.Domain.TraceLogging.LogInfo(sTime);
                Jury.Domain.TraceLogging.LogInfo("");
            }
            finally
            {
                IsBusy = false;
            }
        }

        public PanelJuror SelectedPanelJuror
        {
            get
            {
                return _selectedPanelJuror;
            }
            set
            {
                _selectedPanelJuror = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelJuror"));
            }
        }

        private ObservableCollection<PanelJuror> _selectedPanelJurors;
        /// <summary>
        /// Never returns null. An empty collection is created on first read, so callers can Add and
        /// Clear without checking.
        /// </summary>
        public ObservableCollection<PanelJuror> SelectedPanelJurors
        {
            get
            {
                if (_selectedPanelJurors == null)
                {
                    _selectedPanelJurors = new ObservableCollection<PanelJuror>();
                }
                return _selectedPanelJurors;
            }
            set
            {
                _selectedPanelJurors = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelJurors"));
            }
        }

        private ObservableCollection<PoolType> _poolTypes;
        private ObservableCollection<PanelType> _panelTypes;
        private ObservableCollection<Judge> _judges;
        private ObservableCollection<CourtRoom> _courtRooms;
        private ObservableCollection<PanelJurorStatus> _panelJurorStatus;
        private ObservableCollection<PanelStatus> _panelStatuses;

        /// <summary>
        /// Pool types are not filtered by Active, unlike the other lookup lists.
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

        /// <summary>
        /// These lookup lists start with active entries only, sorted for display. Because each is
        /// cached, entries the CheckToUpdate methods add or remove carry over from one panel to the
        /// next.
        /// </summary>
        public ObservableCollection<PanelType> PanelTypes
        {
            get
            {
                if (_panelTypes == null)
                {
                    _panelTypes = new ObservableCollection<PanelType>(Singleton.PanelTypes.Where(t => t.Active.GetValueOrDefault()).OrderBy(T => T.Description));
                }
                return _panelTypes;
            }
        }

        public ObservableCollection<Judge> Judges
        {
            get
            {
                if (_judges == null)
                {
                    _judges = new ObservableCollection<Judge>(Singleton.Judges.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.JudgeName));
                }
                return _judges;
            }
        }
        public ObservableCollection<CourtRoom> CourtRooms
        {
            get
            {
                if (_courtRooms == null)
                {
                    _courtRooms = new ObservableCollection<CourtRoom>(Singleton.CourtRooms.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.Description));
                }
                return _courtRooms;
            }
        }

        public ObservableCollection<PanelJurorStatus> PanelJurorStatuses
        {
            get
            {
                if (_panelJurorStatus == null)
                {
                    _panelJurorStatus = new ObservableCollection<PanelJurorStatus>(Singleton.PanelJurorStatuses.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.Description));
                }
                return _panelJurorStatus;
            }
        }
        public ObservableCollection<PanelStatus> PanelStatuses
        {
            get
            {
                if (_panelStatuses == null)
                {
                    _panelStatuses = new ObservableCollection<PanelStatus>(Singleton.PanelStatuses.Where(t => t.Active.GetValueOrDefault()).OrderBy(t => t.Description));
                }
                return _panelStatuses;
            }
        }

        public ICommand UpdateVoireDireEndDateCommand
        {
            get { return new DelegateCommand(UpdateVoireDireEndDate); }
        }

        /// <summary>
        /// Runs after the voir dire start date is edited. The date must not fall before the panel
        /// start date or before the pool's allowed start. If it does, the user is told, the date is
        /// reverted and focus returns to the field. If it is valid, a voir dire end date earlier
        /// than the start is moved up to the start.
        /// </summary>
        private void UpdateVoireDireEndDate()
        {
            if (SelectedPanel == null) return;
            if (_loadingPanel) return;
            if (SelectedPanel != null)
            {
                if (SelectedPanel.VoireDireBeginDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
                    {
                        if (SelectedPanel.VoireDireBeginDate.GetValueOrDefault().Date < SelectedPanel.StartDate.GetValueOrDefault().Date)
                        {
                            _messageBoxService.Show("Panel Voire Dire Start Date cannot be before Panel Start Date: " + SelectedPanel.StartDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Panel Vore Dire Start Date");
                            // The date reverts to the original voir dire start only if that is on
                            // or after the panel start; otherwise it is cleared. For example, an
                            // original start two days before the panel start is cleared.
                            if (_origVoireDireStartDate.GetValueOrDefault() >= SelectedPanel.StartDate.GetValueOrDefault())
                            {
                                SelectedPanel.VoireDireBeginDate = _origVoireDireStartDate;
                            }
                            else
                            {
                                SelectedPanel.VoireDireBeginDate = null;
                            }
                            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Panel_VoireDire_StartDate, this));
                            return;
                        }
                    }
                }
            }
            if ((SelectedPool != null) && (SelectedPanel != null))
            {
                if (SelectedPanel.VoireDireBeginDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    if (AllowedStartDate.GetValueOrDefault() > DateTime.MinValue)
                    {
                        // Only the date parts are compared, so the time of day does not matter. A
                        // null AllowedStartDate skips this check.
                        if (SelectedPanel.VoireDireBeginDate.GetValueOrDefault().Date < AllowedStartDate.GetValueOrDefault().Date)
                        {
                            _messageBoxService.Show("Panel Voire Dire Start Date cannot be before Pool Start Date: " + AllowedStartDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Panel Vore Dire Start Date");
                            if (_origVoireDireStartDate.GetValueOrDefault() >= SelectedPanel.StartDate.GetValueOrDefault())
                            {
                                SelectedPanel.VoireDireBeginDate = _origVoireDireStartDate;
                            }
                            else
                            {
                                SelectedPanel.VoireDireBeginDate = null;
                            }
                            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Panel_VoireDire_StartDate, this));
                            return;
                        }
                    }
                }
            }
            if (SelectedPanel.VoireDireBeginDate.GetValueOrDefault() > DateTime.MinValue)
            {
                if (SelectedPanel.VoireDireEndDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    if (SelectedPanel.VoireDireBeginDate.GetValueOrDefault() > SelectedPanel.VoireDireEndDate.GetValueOrDefault())
                    {
                        SelectedPanel.VoireDireEndDate = SelectedPanel.VoireDireBeginDate;
                    }
                }
            }
        }

        public ICommand UpdateEndDateCommand
        {
            get { return new DelegateCommand(UpdateEndDate); }
        }

        /// <summary>
        /// Runs after the panel start date is edited. The new start is checked against blackout
        /// dates, the pool's allowed start and the panel's first attendance date. If it passes, the
        /// pool type's defaults fill in the start time, the description and the end date. Finally
        /// the end and voir dire dates are kept on or after the start, and the metrics are updated.
        /// </summary>
        private void UpdateEndDate()
        {
            if (SelectedPanel == null) return;
            if (_loadingPanel) return;
            if (Singleton.IsBackOutDate(SelectedPanel.StartDate.GetValueOrDefault()))
            {
                _messageBoxService.Show("This date is a " + Singleton.BackOutDateType(SelectedPanel.StartDate.GetValueOrDefault()) + " and cannot be used.", "Blackout Date Chosen");
                // A blackout start date reverts to the value the panel had when it was selected.
                SelectedPanel.StartDate = _origStartDate;
                return;
            }
            if ((SelectedPool != null) && (SelectedPanel != null))
            {
                if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    if (AllowedStartDate.GetValueOrDefault() > DateTime.MinValue)
                    {
                        if (SelectedPanel.StartDate.GetValueOrDefault().Date < AllowedStartDate.GetValueOrDefault().Date)
                        {
                            _messageBoxService.Show("Panel Start Date cannot be before Pool Start Date: " + AllowedStartDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Panel Start Date");
                            SelectedPanel.StartDate = _origStartDate;
                            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Panel_StartDate, this));
                            return;
                        }
                    }
                }
            }
            if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
            {
                if (SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault() > DateTime.MinValue)
                {
                    if (SelectedPanel.StartDate.GetValueOrDefault().Date > SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault().Date)
                    {
                        _messageBoxService.Show("Panel Start Date cannot be after First Attendance Date: " + SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Panel Start Date");
                        // If the original start also falls after the first attendance, reverting
                        // would still be invalid, so the start is cleared instead.
                        if (_origStartDate.GetValueOrDefault().Date > SelectedPanel.GetFirstAttendanceDate().GetValueOrDefault().Date)
                        {
                            SelectedPanel.StartDate = null;
                        }
                        else
                        {
                            SelectedPanel.StartDate = _origStartDate;
                        }
                        this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Attendance_StartDate, this));
                        return;
                    }
                }
            }
            string strPoolTypeDefaultStartTime = "";
            string strPoolTypeDefaultEndTime = "";
            string strPanelDescriptionFormat = "";
            if ((PoolSelectedPoolType != null) && (!PoolSelectedPoolType.DefaultStartTime.IsEmpty()))
            {
                strPoolTypeDefaultStartTime = PoolSelectedPoolType.DefaultStartTime.NullSafeTrim();
            }
            if ((PoolSelectedPoolType != null) && (!PoolSelectedPoolType.DefaultEndTime.IsEmpty()))
            {
                strPoolTypeDefaultEndTime = PoolSelectedPoolType.DefaultEndTime.NullSafeTrim();
            }
            if ((PoolSelectedPoolType != null) && (!PoolSelectedPoolType.PanelDescriptionFormat.IsEmpty()))
            {
                strPanelDescriptionFormat = PoolSelectedPoolType.PanelDescriptionFormat.NullSafeTrim();
            }
            // The pool type's default start time is applied only when the hour is 0, meaning no
            // time was set. The date is formatted as text, a space and the time are appended, and
            // the result is parsed back. A failed parse leaves dt at its default value, whose date
            // differs, so the start stays unchanged.
            if (SelectedPanel.StartDate.GetValueOrDefault().Hour == 0)
            {
                if (SelectedPanel.StartDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    DateTime dt;
                    DateTime.TryParse(SelectedPanel.StartDate.GetValueOrDefault().Date.ToString("MM/dd/yyyy") + " " + strPoolTypeDefaultStartTime, out dt);
                    if (dt.Date == SelectedPanel.StartDate.GetValueOrDefault().Date)
                    {
                        SelectedPanel.StartDate = dt;
                    }
                }
            }
            if (!strPanelDescriptionFormat.IsEmpty())
            {
                // The "yyyyww" format builds the year of the panel start followed by a two-digit
                // week of the pool start. For example, 2 becomes "02". Any other format is passed
                // to DateTime.ToString, and a format it rejects leaves the description unchanged.
                if (strPanelDescriptionFormat.CompareValue() == "yyyyww")
                {
                    int WeekNo = Singleton.Setting.GetWeekOfYear(SelectedPool.StartDate.GetValueOrDefault());
                    int Yr = SelectedPanel.StartDate.GetValueOrDefault().Year;
                    string desc = Yr.ToString() + WeekNo.ToString("00");
                    SelectedPanel.Description = desc.ToUpper();
                }
                else
                {
                    try
                    {
                        SelectedPanel.Description = SelectedPanel.StartDate.GetValueOrDefault().ToString(strPanelDescriptionFormat).ToUpper();
                    }
                    catch
                    {

                    }
                }
            }
            string strPoolTypeEnddate = "";
            if (PoolSelectedPoolType != null)
            {
                strPoolTypeEnddate = PoolSelectedPoolType.PanelEndDateDefault;
            }
            // PanelEndDateDefault is a number with an optional unit letter: m for months, w for
            // weeks, d for days. A bare number counts as days. The letter is stripped before the
            // number is parsed. Text that will not parse falls back to CheckEndDate and ends here.
            if (!strPoolTypeEnddate.IsEmpty())
            {
                if (SelectedPanel.StartDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    bool daterulesmonth = false;
                    bool daterulesweek = false;
                    bool daterulesday = false;
                    if (strPoolTypeEnddate.CompareValue().Contains("m"))
                    {
                        daterulesmonth = true;
                        strPoolTypeEnddate = strPoolTypeEnddate.Replace("m", "").NullSafeTrim();
                    }
                    if (strPoolTypeEnddate.CompareValue().Contains("w"))
                    {
                        daterulesweek = true;
                        strPoolTypeEnddate = strPoolTypeEnddate.Replace("w", "").NullSafeTrim();
                    }
                    if (strPoolTypeEnddate.CompareValue().Contains("d"))
                    {
                        daterulesday = true;
                        strPoolTypeEnddate = strPoolTypeEnddate.Replace("d", "").NullSafeTrim();
                    }
                    if ((!daterulesmonth) && (!daterulesweek)) daterulesday = true;

                    int Durationvalue = 0;
                    if (int.TryParse(strPoolTypeEnddate, out Durationvalue) == false)
                    {
                        CheckEndDate();
                        return;
                    }
                    // A duration of 0 makes the end equal to the start, and the day rule below
                    // then adds 0 days.
                    if (Durationvalue == 0)
                    {
                        SelectedPanel.EndDate = SelectedPanel.StartDate;
                    }
                    if (daterulesday)
                    {
                        // Day rule: for example, "3" or "3d" puts the end three days after the
                        // start.
                        SelectedPanel.EndDate = SelectedPanel.StartDate.GetValueOrDefault().AddDays(Durationvalue);
                    }
                    if (daterulesweek)
                    {
                        // Week rule with a Friday start: 1 week ends on the start itself. N weeks
                        // end (N-1)*7 days later, moved off blackout dates by
                        // GetNextNonBlackOutDate.
                        if (SelectedPanel.StartDate.GetValueOrDefault().DayOfWeek == DayOfWeek.Friday)
                        {
                            if (Durationvalue <= 1)
                            {
                                SelectedPanel.EndDate = SelectedPanel.StartDate;
                            }
                            else
                            {
                                SelectedPanel.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPanel.StartDate.GetValueOrDefault().AddDays((Durationvalue - 1) * 7));
                            }
                        }
                        else
                        {
                            // Otherwise the end first steps forward to the Friday, skipping
                            // blackout dates. For more than one week it is then replaced by start
                            // plus (N-1)*7 days. For example, a Wednesday start with "2w" ends on
                            // the next Wednesday, or the first non-blackout day after it.
                            SelectedPanel.EndDate = SelectedPanel.StartDate.GetValueOrDefault();
                            while (SelectedPanel.EndDate.GetValueOrDefault().DayOfWeek != DayOfWeek.Friday)
                            {
                                SelectedPanel.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPanel.EndDate.GetValueOrDefault().AddDays(1));
                            }
                            if (Durationvalue > 1)
                            {
                                SelectedPanel.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPanel.StartDate.GetValueOrDefault().AddDays((Durationvalue - 1) * 7));
                            }
                        }
                    }
                    if (daterulesmonth)
                    {
                        // Month rule: start plus N months minus one day. For example, "1m" from
                        // the 10th ends on the 9th of the next month, moved off blackout dates.
                        SelectedPanel.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPanel.StartDate.GetValueOrDefault().AddMonths(Durationvalue).AddDays(-1));
                    }
                }
            }
            if (!strPoolTypeDefaultEndTime.IsEmpty())
            {
                if (SelectedPanel.EndDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    DateTime dt;
                    // Applies the pool type's default end time the same way as the start time.
                    // Here a failed parse falls back to CheckEndDate and skips the later steps.
                    if (DateTime.TryParse(SelectedPanel.EndDate.GetValueOrDefault().Date.ToString("MM/dd/yyyy") + " " + strPoolTypeDefaultEndTime, out dt) == false)
                    {
                        CheckEndDate();
                        return;
                    }
                    SelectedPanel.EndDate = dt;
                }
            }
            if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
            {
                if (SelectedPanel.EndDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    // An end before the start is pulled up to the start, and a voir dire start
                    // before the panel start is pushed to the start.
                    if (SelectedPanel.StartDate.GetValueOrDefault() > SelectedPanel.EndDate.GetValueOrDefault())
                    {
                        SelectedPanel.EndDate = SelectedPanel.StartDate;
                    }
                }
            }
            if (SelectedPanel.StartDate.GetValueOrDefault() > DateTime.MinValue)
            {
                if (SelectedPanel.VoireDireBeginDate.GetValueOrDefault() > DateTime.MinValue)
                {
                    if (SelectedPanel.StartDate.GetValueOrDefault() > SelectedPanel.VoireDireBeginDate.GetValueOrDefault())
                    {
                        SelectedPanel.VoireDireBeginDate = SelectedPanel.StartDate;
                    }
                }
            }
            UpdateMetrics();
        }

        /// <summary>
        /// If the start is after the end, the start is set to the end. With either date null the
        /// lifted comparison is false, so nothing changes. SelectedPanel is re-raised so the
        /// pickers refresh.
        /// </summary>
        private void CheckEndDate()
        {
            if (SelectedPanel == null) return;
            if (_loadingPanel) return;
            if (SelectedPanel.StartDate > SelectedPanel.EndDate)
            {
                _messageBoxService.Show("Start Date cannot be after End Date: " + SelectedPanel.EndDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Start Date");
                SelectedPanel.StartDate = SelectedPanel.EndDate;
            }
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
        }
        public ICommand UpdateStartDateCommand
        {
            get { return new DelegateCommand(UpdateStartDate); }
        }

        /// <summary>
        /// Runs after the panel end date is edited. A blackout end reverts to the original. An end
        /// before the start becomes the original end if that is still valid; otherwise it becomes
        /// the start itself. The finally updates metrics even on the early returns.
        /// </summary>
        private void UpdateStartDate()
        {
            try
            {
                if (SelectedPanel == null) return;
                if (_loadingPanel) return;
                if (Singleton.IsBackOutDate(SelectedPanel.EndDate.GetValueOrDefault()))
                {
                    _messageBoxService.Show("This date is a " + Singleton.BackOutDateType(SelectedPanel.EndDate.GetValueOrDefault()) + " and cannot be used.", "Blackout Date Chosen");
                    SelectedPanel.EndDate = _origEndDate;
                }
                if (SelectedPanel.StartDate > SelectedPanel.EndDate)
                {
                    _messageBoxService.Show("End Date cannot be before Start Date: " + SelectedPanel.StartDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid End Date");
                    // Example: an original end that was empty, or that is earlier than the current
                    // start, cannot be restored, so the end is set equal to the start.
                    if ((_origEndDate.GetValueOrDefault() == DateTime.MinValue) || (_origEndDate.GetValueOrDefault() < SelectedPanel.StartDate.GetValueOrDefault()))
                    {
                        SelectedPanel.EndDate = SelectedPanel.StartDate;
                    }
                    else
                    {
                        SelectedPanel.EndDate = _origEndDate;
                    }
                }
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
            }
            finally
            {
                UpdateMetrics();
            }
        }

        public ICommand UpdateVoireDireStartDateCommand
        {
            get { return new DelegateCommand(UpdateVoireDireStartDate); }
        }

        /// <summary>
        /// Same correction for the voir dire end date: an end before the voir dire start becomes
        /// the original end if that is still valid, otherwise the voir dire start.
        /// </summary>
        private void UpdateVoireDireStartDate()
        {
            try
            {
                if (SelectedPanel == null) return;
                if (_loadingPanel) return;
                if (SelectedPanel.VoireDireBeginDate > SelectedPanel.VoireDireEndDate)
                {
                    _messageBoxService.Show("Voire Dire End Date cannot be before Voire Dire Start Date: " + SelectedPanel.VoireDireBeginDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Voire Dire End Date");
                    if ((_origVoireDireEndDate.GetValueOrDefault() == DateTime.MinValue) || (_origVoireDireEndDate.GetValueOrDefault() < SelectedPanel.VoireDireBeginDate.GetValueOrDefault()))
                    {
                        SelectedPanel.VoireDireEndDate = SelectedPanel.VoireDireBeginDate;
                    }
                    else
                    {
                        SelectedPanel.VoireDireEndDate = _origVoireDireEndDate;
                    }
                }
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
            }
            finally
            {
                UpdateMetrics();
            }
        }

        /// <summary>
        /// The open pool's type, looked up in Singleton.PoolTypes. It is null when no pool is open
        /// or the pool has no type.
        /// </summary>
        private PoolType PoolSelectedPoolType
        {
            get
            {
                if ((SelectedPool == null) || (SelectedPool.PoolTypeId.GetValueOrDefault() == 0)) return null;

                return Singleton.PoolTypes.FirstOrDefault(t => t.Id == SelectedPool.PoolTypeId.GetValueOrDefault());
            }
        }

        public ICommand ShowPanelJurorReportCommand
        {
            get { return new DelegateCommand(ShowPanelJurorReport); }
        }

        /// <summary>
        /// Runs the pool type's panel list report for the open panel.
        /// </summary>
        private void ShowPanelJurorReport()
        {
            if (SelectedPool == null || SelectedPanel == null)
            {
                _messageBoxService.Show("A Panel must be open to run this report", "Panel Not Open");
                return;
            }
            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "panellist"), "panelid", SelectedPanel.Id.ToString());
        }
        /// <summary>
        /// Saves, switches to the Reports workspace and publishes the report request. The request
        /// always carries a child "jurorid" parameter. With selelctedJurors it is a comma list of
        /// the selected jurors' ids, such as "12,15,20"; otherwise it is empty. The event is
        /// published after navigating, so the reports workspace is active when it receives the
        /// request.
        /// </summary>
        private void ShowReport(string programcontrol, string param, string value, bool selelctedJurors = false)
        {
            try
            {
                IsBusy = true;
                Save();
                NavigationController.NavigateToWorkspace(Workspace.Reports);
                ReportParms ret = ReportParms.Create(programcontrol, param, value);
                if (selelctedJurors)
                {
                    string jurids = "";
                    ret.ChildParms = new List<ReportParms>();
                    foreach (PanelJuror pj in SelectedPanelJurors)
                    {
                        if (!jurids.IsEmpty()) jurids += ",";
                        jurids += pj.JurorId.GetValueOrDefault().ToString();
                    }
                    ret.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", jurids, false, false, true, true));
                }
                else
                {
                    ret.ChildParms = new List<ReportParms>();
                    ret.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", "", false, false, true, true));
                }
                this.GetEvent<Events.OpenReportWithParms>().Publish(ret);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand PrintSummonsCommand
        {
            get { return new DelegateCommand(PrintSummons); }
        }

        private void PrintSummons()
        {
            if (SelectedPool == null)
            {
                _messageBoxService.Show("A Pool must be open to run this report", "Pool Not Open");
                return;
            }
            // Both pool reports pick their program control from the pool's type and pass the pool
            // id.
            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "summons"), "poolid", SelectedPool.Id.ToString());
        }

        public ICommand PrintVenireListCommand
        {
            get { return new DelegateCommand(PrintVenireList); }
        }

        private void PrintVenireList()
        {
            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "venirelist"), "poolid", SelectedPool.Id.ToString());
        }

        public ICommand ShowJurorCommand
        {
            get { return new DelegateCommand(ShowJuror); }
        }

        /// <summary>
        /// Saves and opens the selected juror in the juror admin workspace, passing the juror, pool
        /// juror, pool, panel juror and panel ids so that screen can show the same context.
        /// </summary>
        public void ShowJuror()
        {
            if (SelectedPanelJuror == null) return;
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
            this.GetEvent<Events.OpenJuror>().Publish(OpenJurorParm.Create(SelectedPanelJuror.Juror.Id, SelectedPanelJuror.PoolJurorID, SelectedPanelJuror.PoolID, SelectedPanelJuror.Id, SelectedPanelJuror.PanelId.GetValueOrDefault()));
        }

        public ICommand PerformActionCommand
        {
            get { return new DelegateCommand(PerformAction); }
        }

        public void PerformAction()
        {
            PerformAction(false);
        }

        /// <summary>
        /// Opens the juror action dialog for the selected jurors, then restores the selection and
        /// refreshes metrics and status text. If the action moved jurors to another panel, that
        /// panel is opened.
        /// </summary>
        public void PerformAction(bool setStatus)
        {
            if ((SelectedPanel == null) || (SelectedPanelJurors == null) || (SelectedPanelJurors.Count == 0))
            {
                _messageBoxService.Show("Please select one or more jurors to perform an action upon", "Juror(s) Not Selected");
                return;
            }
            PanelJurorActionsParms ret = new PanelJurorActionsParms();
            // Reloads the pool's panel list before the dialog opens, so actions that target
            // another panel see the current panels.
            SelectedPool.Panels = ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter { PoolID = SelectedPool.Id, PassedPools = new List<Pool> { SelectedPool } });
            //set stuff
            ret.SetStatus = setStatus;
            ret.Pool = SelectedPool;
            ret.Panel = SelectedPanel;
            ret.SelectedPanelJurors = SelectedPanelJurors;

            ret = NavigationController.ShowPanelJurorActionWindow(ret);
            //needed to make a copy before we refresh the selected panel jurors because setting panel jurors to null loses the selection
            List<PanelJuror> sel = null;
            if (SelectedPanelJurors != null)
            {
                sel = SelectedPanelJurors.ToList();
            }
            //setting panel jurors to null is needed for reselection of panel jurors to work
            PanelJurors = null;

            if (sel != null && sel.Count > 0)
            {
                foreach (PanelJuror someone in sel)
                {
                    foreach (PanelJuror pj in SelectedPanel.PanelJurors)
                    {
                        if (someone.InstanceID.Equals(pj.InstanceID))
                        {
                            SelectedPanelJurors.Add(pj);
                        }
                    }
                }
            }
            // The action may have changed statuses or membership, so pool and panel metrics,
            // CanModifyPanel and the child-panel text are all refreshed.
            SelectedPool.OnMetricsChanged();
            SelectedPanel.OnMetricsChanged();
            PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPanel"));
            UpdateJurorStatus();
            if ((ret.ActionPerformed == PanelJurorActionType.MoveToOtherPanel) && (ret.NewPanelID > 0))
            {
                // After a move, the current panel is saved, the pool is cleared, and the
                // destination panel and its pool are opened.
                Save();
                SelectedPool = null;
                OpenPanel(ret.NewPanelID);
            }
        }

        public ICommand UpdatePanelMetricsCommand
        {
            get { return new DelegateCommand(UpdatePanelMetrics); }
        }

        /// <summary>
        /// Raises the panel's metrics after a juror edit. Unless bypassed by a setting, it also
        /// copies the selected juror's seated status into attendance. When the grid shows seated
        /// jurors only, it rebuilds the list, because a status change can hide or reveal a row.
        /// </summary>
        private void UpdatePanelMetrics()
        {
            if (SelectedPanel != null)
            {
                SelectedPanel.OnMetricsChanged();
            }
            if ((SelectedPanelJuror != null) && (!Singleton.Setting.ByPassSynchingSeatedJurorAttendance))
            {
                SelectedPanelJuror.SynchSeatedStatusToAttendance();
            }
            if (ShowSeatedJurorsOnly)
            {
                PanelJurors = null;
            }
        }

        public ICommand ReOrderJurorsCommand
        {
            get { return new DelegateCommand(ReOrderJurors); }
        }

        private void ReOrderJurors()
        {
            if (SelectedPanel != null)
            {
                // The reorder and the shuffle are both done by the panel. The grid list is then
                // rebuilt so the new order shows.
                SelectedPanel.ReOrderJurors();
                PanelJurors = null;
            }
        }

        public ICommand ShuffleJurorsCommand
        {
            get { return new DelegateCommand(ShuffleJurors); }
        }

        private void ShuffleJurors()
        {
            if (SelectedPanel != null)
            {
                SelectedPanel.ShuffleJurors();
                PanelJurors = null;
            }
        }

        private string _id = "";
        private string _panelid = "";

        /// <summary>
        /// Text of the pool-id box. The SelectedPool setter writes it, and a user edit triggers
        /// PoolIDChanged.
        /// </summary>
        public string ID
        {
            get { return _id; }
            set
            {
                _id = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ID"));
            }
        }

        public ICommand PoolIDChangedCommand
        {
            get { return new DelegateCommand(PoolIDChanged); }
        }

        /// <summary>
        /// Opens the pool whose id was typed in the box, loaded at PoolLoadLevel.Empty. Text that
        /// will not parse leaves newid at 0, which fails the Id &gt; 0 test and shows not found.
        /// When not found, the box is reset to the open pool's id, or emptied.
        /// </summary>
        private void PoolIDChanged()
        {
            if (ID.IsEmpty()) return;
            string origid = ID;
            long newid = 0;
            long.TryParse(ID, out newid);
            Save();
            try
            {
                IsBusy = true;
                DoEvents();
                Jury.Domain.TraceLogging.LogInfo(string.Format("Open Pool Start Id={0}", newid));
                DateTime s = DateTime.Now;
                Pool refind = ServiceLocator.PanelManagementService.GetPool(newid, PoolLoadLevel.Empty);
                if ((refind != null) && (refind.Id > 0))
                {
                    // Setting null first runs the setter's clearing path before the new pool's
                    // lists are built.
                    SelectedPool = null;
                    SelectedPool = refind;
                    if ((SelectedPool != null) && (SelectedPanel != null))
                    {
                        //if id is different set selelected panel to null
                        if (SelectedPanel.PoolId.GetValueOrDefault() != SelectedPool.Id)
                        {
                            SelectedPanel = null;
                        }
                    }
                }
                else
                {
                    _messageBoxService.Show("Pool ID: " + origid + " not found", "Pool ID Not Found");
                    if (SelectedPool == null)
                    {
                        ID = "";
                    }
                    else
                    {
                        ID = SelectedPool.Id.ToString();
                    }
                }
                DateTime e = DateTime.Now;
                TimeSpan timeDiff = e.Subtract(s);
                string sTime = string.Format(" OpenPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", timeDiff.TotalSeconds, timeDiff.TotalMilliseconds, timeDiff.TotalMinutes);
                Jury.Domain.TraceLogging.LogInfo("Open Pool End");
                Jury.Domain.TraceLogging.LogInfo(sTime);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public string PanelID
        {
            get { return _panelid; }
            set
            {
                _panelid = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PanelID"));
            }
        }

        public ICommand RefreshScreenCommand
        {
            get { return new DelegateCommand(RefreshScreen); }
        }

        /// <summary>
        /// Reloads what is open: the panel if there is one (which also reloads its pool), otherwise
        /// just the pool.
        /// </summary>
        private void RefreshScreen()
        {
            if (SelectedPanel != null)
            {
                PanelIDChanged();
                return;
            }
            if (SelectedPool != null)
            {
                PoolIDChanged();
                return;
            }
        }

        public ICommand PanelIDChangedCommand
        {
            get { return new DelegateCommand(PanelIDChanged); }
        }
        private void PanelIDChanged()
        {
            PanelIDChanged(true);
        }

        /// <summary>
        /// Opens the panel whose id was typed in the box. Typing "shuffle" instead shuffles the
        /// open panel's jurors and puts its id back in the box. With save false, the current panel
        /// is not saved first. An id that does not exist shows a message and puts back the open
        /// panel's id, or empties the box.
        /// </summary>
        private void PanelIDChanged(bool save = true)
        {
            if (PanelID.IsEmpty()) return;
            if (PanelID.CompareValue() == "shuffle")
            {
                PanelID = SelectedPanel.Id.ToString();
                ShuffleJurors();
                return;
            }
            long newid = 0;
            string origid = PanelID;
            long.TryParse(PanelID, out newid);
            if (save)
            {
                Save();
            }
            try
            {
                IsBusy = true;
                DoEvents();
                Panel refind = ServiceLocator.PanelService.ById(newid);
                if ((refind != null) && (refind.Id > 0))
                {
                    OpenPanel(newid);
                }
                else
                {
                    _messageBoxService.Show("Panel ID: " + origid + " not found", "Panel ID Not Found");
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

        public ICommand ShowPanelAttendanceCommand
        {
            get { return new DelegateCommand(ShowPanelAttendance); }
        }

        /// <summary>
        /// Saves, then asks the Attendance workspace to open this panel.
        /// </summary>
        private void ShowPanelAttendance()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Attendance);
            this.GetEvent<Events.OpenAttendance>().Publish(SelectedPanel.Id);
        }

        public ICommand ShowPoolCommand
        {
            get { return new DelegateCommand(ShowPool); }
        }

        /// <summary>
        /// Saves, then asks the Pools workspace to open this pool.
        /// </summary>
        private void ShowPool()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Pools);
            this.GetEvent<Events.OpenPool>().Publish(SelectedPool.Id);
        }

        /// <summary>
        /// Finds panels whose MasterPanelID is the selected panel and loads each one with its
        /// jurors. For every juror in the selected panel it then builds JurorStatus text listing
        /// those panels that also contain the juror, for example "Panel: 12 (SEATED), Panel: 15".
        /// The text is reset to empty first, so jurors on no such panel end up blank.
        /// </summary>
        private void UpdateJurorStatus()
        {
            List<Panel> masterpanels = null;
            List<Panel> allmasterpanels = null;
            masterpanels = ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter { MasterPanelID = SelectedPanel.Id });
            allmasterpanels = new List<Panel>();
            foreach (Panel maspan in masterpanels)
            {
                allmasterpanels.Add(ServiceLocator.PanelManagementService.LoadJurors(ServiceLocator.PanelService.ById(maspan.Id)));
            }
            foreach (PanelJuror panelj in SelectedPanel.PanelJurors)
            {
                panelj.JurorStatus = "";
                foreach (Panel maspan in allmasterpanels)
                {
                    foreach (PanelJuror paneljmas in maspan.PanelJurors)
                    {
                        if (paneljmas.JurorId.GetValueOrDefault() == panelj.JurorId.GetValueOrDefault())
                        {
                            //found
                            if (!panelj.JurorStatus.IsEmpty()) panelj.JurorStatus += ", ";
                            // The panel description is included only when the grid setting shows
                            // descriptions.
                            if (Singleton.Setting.ShowPanelDescriptionInGrid)
                            {
                                panelj.JurorStatus += "Panel: " + maspan.Id.ToString() + " " + maspan.Description.NullSafeTrim() + " " + (paneljmas.IsSeated ? " (SEATED)" : "");
                            }
                            else
                            {
                                panelj.JurorStatus += "Panel: " + maspan.Id.ToString() + (paneljmas.IsSeated ? " (SEATED)" : "");
                            }
                        }
                    }
                }
            }
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("HasMasterPanel"));
                PropertyChanged(this, new PropertyChangedEventArgs("HasChildPanels"));
            }
            UpdateMetrics();
        }


        public ICommand ShowPanelCommand
        {
            get { return new DelegateCommand(ShowPanel); }
        }

        /// <summary>
        /// Opens the first panel the selected juror is seated on, if there is one.
        /// </summary>
        public void ShowPanel()
        {
            if (SelectedPanelJuror.GetFirstSeatedPanelID() > 0)
            {
                Save();
                OpenPanel(SelectedPanelJuror.GetFirstSeatedPanelID());
            }
        }

        public ICommand OpenMasterPanelCommand
        {
            get { return new DelegateCommand(OpenMasterPanel); }
        }

        /// <summary>
        /// Saves and opens the panel named by the selected panel's MasterPanelId. It does nothing
        /// when there is none.
        /// </summary>
        private void OpenMasterPanel()
        {
            if ((SelectedPanel == null) || (SelectedPanel.MasterPanelId.GetValueOrDefault() == 0)) return;
            Save();
            OpenPanel(SelectedPanel.MasterPanelId.GetValueOrDefault());
        }

        public bool HasMasterPanel
        {
            get
            {
                if (SelectedPanel == null) return false;
                return SelectedPanel.MasterPanelId.GetValueOrDefault() > 0;
            }
        }

        /// <summary>
        /// Worked out from the JurorStatus text that UpdateJurorStatus builds, so it is true only
        /// when at least one juror also appears on a panel that names this one as master.
        /// </summary>
        public bool HasChildPanels
        {
            get
            {
                if (SelectedPanel == null) return false;

                foreach (PanelJuror panelj in SelectedPanel.PanelJurors)
                {
                    if (!panelj.JurorStatus.IsEmpty())
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        private void ShowReport(string programcontrol)
        {
            ShowReport(programcontrol, "panelid", SelectedPanel.Id.ToString());
        }

        /// <summary>
        /// Runs a report for the selected jurors only. The `?.Count == 0` test is false for null,
        /// but SelectedPanelJurors never returns null.
        /// </summary>
        private void ShowReportSelectedJurors(string programcontrol)
        {
            if (SelectedPanelJurors?.Count == 0)
            {
                _messageBoxService.Show("No Jurors Are Selected in Grid", "No Jurors Selected");
                return;
            }
            ShowReport(programcontrol, "panelid", SelectedPanel.Id.ToString(), true);
        }

        private ObservableCollection<ContextMenuVM> _printList;
        /// <summary>
        /// Built once from reports flagged IsPanelGroup, sorted by name. Each foreach iteration has
        /// its own report variable, so every menu command runs its own report.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList
        {
            get
            {
                if (_printList == null)
                {
                    _printList = new ObservableCollection<ContextMenuVM>();
                    foreach (Report report in Singleton.Reports.Where(t => t.IsPanelGroup).OrderBy(t => t.SimpleDescription))
                    {
                        _printList.Add(new ContextMenuVM { Displayname = report.SimpleDescription, MyContextMenuCommand = new DelegateCommand(() => ShowReport(report.ProgramControl)) });
                    }
                }
                return _printList;
            }
        }

        private ObservableCollection<ContextMenuVM> _printList2;
        /// <summary>
        /// Same as PrintList, limited to reports that take a juror parameter, and run for the
        /// selected jurors.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList2
        {
            get
            {
                if (_printList2 == null)
                {
                    _printList2 = new ObservableCollection<ContextMenuVM>();
                    foreach (Report report in Singleton.Reports.Where(t => t.IsPanelGroup && t.HasJurorParameter).OrderBy(t => t.SimpleDescription))
                    {
                        _printList2.Add(new ContextMenuVM { Displayname = report.SimpleDescription, MyContextMenuCommand = new DelegateCommand(() => ShowReportSelectedJurors(report.ProgramControl)) });
                    }
                }
                return _printList2;
            }
        }

        /// <summary>
        /// Switches the panel date pickers between date only and date with time, following
        /// IncludeTimeOnPanelDates.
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

        public ICommand ShowDocumentsCommand
        {
            get { return new DelegateCommand(ShowDocuments); }
        }

        /// <summary>
        /// Opens the document window for the selected juror, then saves the juror with any document
        /// changes. Before that, documents tied to a pool juror but lacking a pool id get one: the
        /// open pool if the pool juror is this one, otherwise the pool of the pool juror looked up
        /// by id.
        /// </summary>
        public void ShowDocuments()
        {
            if (SelectedPanelJuror == null)
            {
                _messageBoxService.Show("Please select a Juror.", "Juror Not Selected");
                return;
            }

            DocumentParms ret = new DocumentParms();
            ret.Juror = SelectedPanelJuror.Juror;
            ret.PoolId = SelectedPool.Id;
            ret.PoolJurorId = SelectedPanelJuror.PoolJurorID;
            foreach (Document doc in ret.Juror.Documents)
            {
                if ((doc.PoolJurorId.GetValueOrDefault() > 0) && (doc.PoolId <= 0))
                {
                    if (doc.PoolJurorId.GetValueOrDefault() == SelectedPanelJuror.PoolJurorID)
                    {
                        doc.PoolId = SelectedPool.Id;
                    }
                    else
                    {
                        PoolJuror pj = ServiceLocator.PoolJurorService.ById(doc.PoolJurorId.GetValueOrDefault());
                        if (pj != null)
                        {
                            doc.PoolId = pj.PoolId.GetValueOrDefault();
                            doc.OnPoolJurorIdChanged();
                        }
                    }
                }
            }
            NavigationController.ShowDocumentWindow(ret);
            try
            {
                IsBusy = true;
                DoEvents();
                // SaveJuror returns the juror to keep, which replaces the panel juror's reference
                // before the grid is told to refresh.
                SelectedPanelJuror.Juror = ServiceLocator.JurorManagementService.SaveJuror(ret.Juror);
            }
            finally
            {
                IsBusy = false;
            }
            SelectedPanelJuror.OnPoolNumbersChanged();
        }

        public bool ShowMoreFieldsVisible
        {
            get { return Singleton.Setting.ShowAdditionalPanelFields; }
        }

        public ICommand ShowExtraPanelFieldsCommand
        {
            get { return new DelegateCommand(ShowExtraPanelFields); }
        }

        /// <summary>
        /// Opens the extra panel fields window on the open pool and panel.
        /// </summary>
        private void ShowExtraPanelFields()
        {
            ExtraPanelFieldsParms parms = new ExtraPanelFieldsParms();
            parms.Pool = SelectedPool;
            parms.Panel = SelectedPanel;
            NavigationController.ShowExtraPanelFieldWindow(parms);
        }

        public bool CaseEventsVisible
        {
            get { return Singleton.Setting.ShowCaseEvents; }
        }
        public ICommand ShowCaseEventWindowCommand
        {
            get { return new DelegateCommand(ShowCaseEventWindow); }
        }

        /// <summary>
        /// Lets the user pick a case event and links it to the panel. The event's panel id is
        /// updated through VenireService. Case number, judge, courtroom, description and start date
        /// are copied onto the panel, and the end date is cleared. These panel changes are
        /// persisted on the next Save.
        /// </summary>
        private void ShowCaseEventWindow()
        {
            SearchCaseEventsParms parms = new SearchCaseEventsParms();
            parms.Pool = SelectedPool;
            parms.Panel = SelectedPanel;
            parms = NavigationController.ShowSearchCaseEventsWindow(parms);
            if (parms.CaseEvent != null)
            {
                parms.CaseEvent.PanelId = SelectedPanel.Id;
                ServiceLocator.VenireService.UpdatePanelIdOnCaseEvent(parms.CaseEvent);
                SelectedPanel.CaseNumber = parms.CaseEvent.CaseNumber;
                SelectedPanel.JudgeId = parms.CaseEvent.JudgeId.GetValueOrDefault();
                SelectedPanel.CourtRoomId = parms.CaseEvent.CourtRoomId.GetValueOrDefault();
                SelectedPanel.Description = parms.CaseEvent.Description;
                SelectedPanel.StartDate = parms.CaseEvent.EventDate;
                SelectedPanel.EndDate = null;
                if (!parms.CaseEvent.EventType.IsEmpty())
                {
                    // The panel type is matched to the event type by description. An event type
                    // with no matching type leaves the panel type unchanged.
                    PanelType pt = Singleton.PanelTypes.FirstOrDefault(t => t.Description.CompareValue() == parms.CaseEvent.EventType.CompareValue());
                    if ((pt != null) && (pt.Id > 0))
                    {
                        SelectedPanel.PanelTypeId = pt.Id;
                    }
                }
                // The size is set only before any jurors are drawn. Jurors supplied is used when
                // above 0, otherwise jurors requested.
                if (SelectedPanel.PanelJurors.Count == 0)
                {
                    if (parms.CaseEvent.JurorsSupplied.GetValueOrDefault() > 0)
                    {
                        SelectedPanel.Size = parms.CaseEvent.JurorsSupplied.GetValueOrDefault();
                    }
                    else
                    {
                        SelectedPanel.Size = parms.CaseEvent.JurorsRequested.GetValueOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Earliest date a panel or voir dire start may take: the pool's start date. It is null
        /// when the setting skips panel date restrictions or no pool is open. The date handlers
        /// then skip the pool check, because they require a value above MinValue.
        /// </summary>
        public DateTime? AllowedStartDate
        {
            get
            {
                if (Singleton.Setting.SkipPanelDateRestrictions) return null;
                if (SelectedPool != null)
                {
                    return SelectedPool.StartDate;
                }
                return null;
            }
        }

        public ICommand MovePanelCommand
        {
            get { return new DelegateCommand(MovePanel); }
        }
        /// <summary>
        /// Moves the selected panel to a pool the user picks. For each panel juror the target pool
        /// either gains a new pool juror record or has its existing one reused. The juror's record
        /// in the current pool is then made inactive with MovedToPoolId set. Finally the panel's
        /// PoolId is changed, the target pool becomes selected and the panel is saved.
        /// </summary>
        private void MovePanel()
        {
            if (SelectedPanel == null) return;
            SearchPoolsParms answer = NavigationController.ShowSearchPoolsWindow(null);
            if (answer == null || answer.PoolID <= 0) return;
            Jury.Domain.TraceLogging.LogInfo(string.Format("Move Panel Start Panel Id={0} Move from Pool Id={1} to Pool Id={2}", SelectedPanel.Id, SelectedPanel.PoolId.GetValueOrDefault(), answer.PoolID));
            DateTime s = DateTime.Now;
            Pool newpool = ServiceLocator.PanelManagementService.GetPool(answer.PoolID, PoolLoadLevel.Empty);
            foreach (PanelJuror pand in SelectedPanel.PanelJurors)
            {
                // A matching pool juror whose JurorId is 0 is treated as no match.
                PoolJuror pj = newpool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pand.JurorId.GetValueOrDefault());
                if (pj != null)
                {
                    if (pj.JurorId.GetValueOrDefault() == 0)
                    {
                        pj = null;
                    }
                }
                PoolJuror origpj = SelectedPool.GetPoolJurorByPanelJuror(pand);
                if (pj == null)
                {
                    //we do not add a pool juror so create one for this pool
                    Juror juror = ServiceLocator.JurorService.ById(pand.JurorId.GetValueOrDefault());
                    // New pool juror in the target pool, built from the juror and copying pay,
                    // donation, address, custom and debit card fields from the original pool
                    // juror. An empty employer-paid-days value falls back to the configured
                    // default.
                    PoolJuror newpj = PoolJuror.CreateNew(juror);
                    newpj.Juror = juror;
                    newpj.PoolStartDate = newpool.StartDate;
                    newpj.PoolEndDate = newpool.EndDate;
                    newpj.JurorId = pand.JurorId.GetValueOrDefault();
                    newpj.EmployeerPaidDays = origpj.EmployeerPaidDays;
                    if (newpj.EmployeerPaidDays == null) newpj.EmployeerPaidDays = Singleton.Setting.DefaultEmployerPaidDays;
                    newpj.EmployeerPaid = origpj.EmployeerPaid;
                    newpj.DonatePay = origpj.DonatePay;
                    newpj.DonatePayToId = origpj.DonatePayToId;
                    newpj.DoesNotWantToReceivePayment = origpj.DoesNotWantToReceivePayment;

                    newpj.MovedFromPoolId = SelectedPanel.PoolId.GetValueOrDefault();
                    // The new record starts inactive, since the juror is already on the moved
                    // panel. It is flagged as a panel move.
                    newpj.Active = false;
                    newpj.SentToAddressCheck = true;
                    newpj.SkipFTA = true;
                    newpj.Address1 = origpj.Address1;
                    newpj.Address2 = origpj.Address2;
                    newpj.City = origpj.City;
                    newpj.State = origpj.State;
                    newpj.Zip = origpj.Zip;
                    newpj.Custom1 = origpj.Custom1;
                    newpj.Custom2 = origpj.Custom2;
                    newpj.Custom3 = origpj.Custom3;
                    newpj.DebitCardID = origpj.DebitCardID;

                    newpj.Excused = newpj.IsExcused;
                    newpj.ExcusedNotPaid = newpj.IsExcusedAndNotPaid;
                    newpj.ExcuseDesc = newpj.GetExcuseDesc();
                    if (newpj.Excused.GetValueOrDefault()) { newpj.PoolJurorStatusId = newpj.StatusId; }
                    //MOVED Panel
                    newpj.PanelMove = true;
                    // OrigPoolId keeps the first pool in a chain of moves. For example, a juror
                    // moved from pool 3 to 5 and then to 8 still records 3.
                    if (origpj.OrigPoolId.GetValueOrDefault() == 0)
                    {
                        newpj.OrigPoolId = newpj.MovedFromPoolId;
                    }
                    else
                    {
                        newpj.OrigPoolId = origpj.OrigPoolId.GetValueOrDefault();
                    }
                    newpool.PoolJurors.Add(newpj);
                    // The new juror number is one above the highest in the target pool, counted
                    // after the new record is added. For example, a highest number of 57 gives 58.
                    int MaxJurorNumber = 0;
                    foreach (PoolJuror ju in newpool.PoolJurors)
                    {
                        if (ju.JurorNumber.GetValueOrDefault() > MaxJurorNumber)
                        {
                            MaxJurorNumber = ju.JurorNumber.GetValueOrDefault();
                        }
                    }
                    MaxJurorNumber += 1;
                    newpj.JurorNumber = MaxJurorNumber;
                    newpj.PoolId = newpool.Id;
                    // The pool juror is saved first, because the history entry written next
                    // records its new Id.
                    newpj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(newpj);
                    juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + SelectedPanel.PoolId.GetValueOrDefault().ToString() + " To Pool " + newpool.Id.ToString() + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + newpool.Description.NullSafeTrim() : "") + "; Juror Number " + newpj.JurorNumber.GetValueOrDefault().ToString(), newpj.Id, 0, 0);
                    newpj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
                    origpj.Active = false;
                    origpj.MovedToPoolId = newpool.Id;
                    ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(origpj);
                    SelectedPool.OnMetricsChanged();
                }
                else
                {
                    // A juror who already has a record in the target pool has that record
                    // reactivated, detached from any earlier move and given the target pool's
                    // dates. Its pool juror status is kept only if the juror is excused; otherwise
                    // it is reset to 0.
                    pj.Active = true;
                    pj.MovedToPoolId = null;
                    pj.PoolStartDate = newpool.StartDate;
                    pj.PoolEndDate = newpool.EndDate;
                    pj.Excused = pj.IsExcused;
                    pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
                    pj.ExcuseDesc = pj.GetExcuseDesc();
                    if (pj.Excused.GetValueOrDefault())
                    {
                        pj.PoolJurorStatusId = pj.StatusId;
                    }
                    else
                    {
                        pj.PoolJurorStatusId = 0;
                    }
                    pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                    origpj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + SelectedPool.Id.ToString() + " To Pool " + newpool.Id.ToString() + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + SelectedPool.Description.NullSafeTrim() : "") + "; Juror Number " + pj.JurorNumber.GetValueOrDefault().ToString(), pj.Id, 0, 0);
                    pj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(origpj.Juror);
                    pj.OnIsExcusedChanged();
                    origpj.Active = false;
                    origpj.MovedToPoolId = newpool.Id;
                    ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(origpj);
                    SelectedPool.OnMetricsChanged();
                }
            }
            // The panel's new pool is persisted by Save only after every juror has been handled.
            SelectedPanel.PoolId = newpool.Id;
            SelectedPool = newpool;
            Save();
            DateTime e = DateTime.Now;
            TimeSpan timeDiff = e.Subtract(s);
            string sTime = string.Format(" Move Panel Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", timeDiff.TotalSeconds, timeDiff.TotalMilliseconds, timeDiff.TotalMinutes);
            Jury.Domain.TraceLogging.LogInfo("Move Panel End");
            Jury.Domain.TraceLogging.LogInfo(sTime);
            Jury.Domain.TraceLogging.LogInfo("");
        }


        public ICommand ShowPanelAuditsCommand
        {
            get { return new DelegateCommand(ShowPanelAudits); }
        }

        /// <summary>
        /// Opens the audit window for the persisted panel, passing the ids of the panel, its
        /// attendance records and its panel jurors, keyed by entity name. A panel that was never
        /// saved shows nothing.
        /// </summary>
        private void ShowPanelAudits()
        {
            try
            {
                IsBusy = true;
                DisplayMessage("Processing...");
                if ((SelectedPanel != null) && (SelectedPanel.Id > 0))
                {
                    var daudit = new Dictionary<string, List<long>>
                    {
                        { "Panel", new List<long>{SelectedPanel.Id} },
                        {
                            "PanelAttendance", SelectedPanel.PanelAttendances.Select(x => x.Id).ToList()
                        },
                        {
                            "PoolJuror", SelectedPanel.PanelJurors.Select(x => x.Id).ToList()
                        }
                    };
                    NavigationController.ShowAuditWindow(daudit, "Panel Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
