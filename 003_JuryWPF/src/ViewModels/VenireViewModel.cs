/*
 * Backs the pool workspace. It holds the open Pool in SelectedPool and exposes settings-driven
 * flags, permission checks and ICommand properties to load, save, create, delete and browse pools.
 * The commands also draw or hand-add jurors, move jurors between pools, split jurors into random
 * groups, derive default pool dates and open reports, documents and excusals. Almost every command
 * reads or replaces SelectedPool, whose setter moves the PoolMessage handler, resets ID, publishes
 * the pool id for reports and reloads master pool info, pool types and jurisdictions. Most
 * commands that leave the pool call Save first. Long operations set IsBusy and call DoEvents so
 * the busy state and ProcessingMessage can repaint before the blocking call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using RandomOps;


namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Raises its own PropertyChanged event for each bindable change. The computed flags have no
    /// backing fields, so a binding only refreshes them when some method raises their names
    /// explicitly, as RefreshSettings and the SelectedPool setter do.
    /// </summary>
    public class VenireViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructor

        /// <summary>
        /// Event subscriptions are made only at runtime; in design mode the view model stays
        /// passive.
        /// </summary>
        public VenireViewModel()
        {
            if (!NavigationController.IsInDesignMode)
            {
                SubscribeToEvents();
            }
        }

        /// <summary>
        /// Each subscription here has a matching Unsubscribe in UnSubscribeToEvents. Add and remove
        /// handlers in pairs so a discarded view model stops reacting to Closing, settings,
        /// open-pool and juror-updated messages.
        /// </summary>
        public void SubscribeToEvents()
        {
            GetEvent<Closing>().Subscribe(Closing);
            GetEvent<RefreshSettings>().Subscribe(RefreshSettings);
            GetEvent<OpenPool>().Subscribe(OpenPool);
            GetEvent<JurorUpdated>().Subscribe(JurorUpdated);
        }

        /// <summary>
        /// Mirrors SubscribeToEvents handler for handler, using the same method groups so each
        /// removal matches its subscription.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
            GetEvent<Closing>().Unsubscribe(Closing);
            GetEvent<RefreshSettings>().Unsubscribe(RefreshSettings);
            GetEvent<OpenPool>().Unsubscribe(OpenPool);
            GetEvent<JurorUpdated>().Unsubscribe(JurorUpdated);
        }

        /// <summary>
        /// Every listed property reads Singleton.Setting on each get, so raising its name is enough
        /// for bindings to pick up changed settings. The bool argument is not used. A new
        /// settings-driven property that should react to a settings refresh has to be added to this
        /// list, or the screen keeps showing its old value.
        /// </summary>
        private void RefreshSettings(bool value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("EnableMasterAndServicePools"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowJurisdiction"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowAgeInGrids"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotifyReportingStatusVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("CaseEventsVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowCheckoutDate"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowMilesInPoolWorkspace"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowMiles"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowUpdateMiles"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowWaivePayInPoolWorkspace"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowEmployerPaidInPoolWorkspace"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowAddJurorManual"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowQuestionnaireReturned"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowCreateRandomGroups"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowNotifyBy"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowBarCodeColumn"));

            }
        }

        /// <summary>
        /// Like the other Show* flags, this re-reads the setting on every get but is only
        /// re-queried by bindings when RefreshSettings raises its name.
        /// </summary>
        public bool ShowBarCodeColumn
        {
            get { return Singleton.Setting.ShowBarCodeColumn; }
        }

        public bool ShowNotifyBy
        {
            get { return Singleton.Setting.ShowNotifyByColumninPoolAndPanelGrids; }
        }

        public bool ShowCreateRandomGroups
        {
            get { return Singleton.Setting.ShowCreateRandomGroups; }
        }


        /// <summary>
        /// Loaded from the user service the first time Users is read and kept afterwards; later
        /// server changes are seen only if the collection is replaced through the setter.
        /// </summary>
        private ObservableCollection<User> _users;
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = new ObservableCollection<User>(ServiceLocator.UserService.GetAll());
                }

                return _users;
            }
            set
            {
                _users = value;

                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        /// <summary>
        /// Reads the same setting that OpenPool, ReloadPool and PoolIDChanged pass to GetPool, so
        /// the column tracks the option used when the pool was loaded.
        /// </summary>
        public bool ShowLastExcusedColumn
        {
            get { return Singleton.Setting.ShowJuorExcusedByColumnInPoolWorkspace; }
        }

        public bool ShowCheckoutDate
        {
            get { return Singleton.Setting.ShowCheckoutDate; }
        }

        public bool NotifyReportingStatusVisible
        {
            get { return Singleton.Setting.NotifyJurorReportingStatus; }
        }

        #endregion

        #region Juror

        /// <summary>
        /// Merges a juror edited elsewhere into the open pool without reloading it. Unsaved jurors
        /// (Id &lt;= 0), a missing open pool and jurors that are not in the open pool are ignored.
        /// </summary>
        private void JurorUpdated(JurorUpdatedParms parms)
        {
            Juror juror = parms.Juror;
            PoolJuror poolJuror = parms.PoolJuror;

            if (juror == null || juror.Id <= 0)
                return;

            if (SelectedPool == null || SelectedPool.PoolJurors == null)
                return;

            // Rows are matched on JurorId; if a juror appeared on two rows only the first would be
            // updated.
            PoolJuror pj = SelectedPool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == juror.Id);

            if (pj == null || pj.JurorId.GetValueOrDefault() != juror.Id)
                return;

            // The open pool's id is stamped on the incoming juror before it replaces the row's
            // Juror object.
            juror.LoadedPoolID = SelectedPool.Id;
            pj.Juror = juror;

            // Raises the row's own change notifications so grid cells bound to age and juror
            // fields refresh.
            pj.OnAgeChanged();
            pj.OnJurorChanged();

            // When the publisher sent no PoolJuror, the current record is fetched by the row's Id;
            // the excusal fields below are copied from whichever record is used.
            if (poolJuror == null)
            {
                poolJuror = ServiceLocator.PoolJurorService.ById(pj.Id);
            }

            // Only excusal and status fields are copied; the row's other fields keep the values
            // they were loaded with.
            pj.Excused = poolJuror.Excused;
            pj.ExcusedNotPaid = poolJuror.ExcusedNotPaid;
            pj.ExcuseDesc = poolJuror.ExcuseDesc;
            pj.PoolJurorStatusId = poolJuror.PoolJurorStatusId;
            pj.OnIsExcusedChanged();

            // Pool metrics depend on the excusal fields just copied, so they are recalculated
            // last.
            SelectedPool.OnMetricsChanged();
        }
        #endregion

        #region JurorRoom

        public string JurorRoomToolTip
        {
            get { return "Show Juror Room View\n(Press Ctrl+F4 to Close Juror Room View Window)"; }
        }

        public ICommand ShowJurorRoomViewCommand
        {
            get { return new DelegateCommand(ShowJurorRoomView); }
        }

        /// <summary>
        /// The juror room view is keyed by PoolID, so a pool that has not yet been saved (Id &lt;=
        /// 0) is refused with a message.
        /// </summary>
        private void ShowJurorRoomView()
        {
            if (SelectedPool == null || SelectedPool.Id <= 0)
            {
                _messageBoxService.Show("Please Open a Pool First", "Pool Not Open");
                return;
            }

            JurorRoomParms parms = new JurorRoomParms {PoolID = SelectedPool.Id};

            parms = NavigationController.ShowJurorRoomView(parms);
        }

        public bool ShowMilesInPoolWorkspace
        {
            get { return Singleton.Setting.ShowMilesInPoolWorkspace; }
        }

        public bool ShowWaivePayInPoolWorkspace
        {
            get { return Singleton.Setting.ShowWaivePayInPoolWorkspace; }
        }

        /// <summary>
        /// True only when both the global waive-payment option and the workspace waive-pay column
        /// setting are on.
        /// </summary>
        public bool ShowOptionToWaivePayment
        {
            get { return Singleton.Setting.ShowOptionToWaivePayment && ShowWaivePayInPoolWorkspace; }
        }

        public bool ShowEmployerPaidInPoolWorkspace
        {
            get { return Singleton.Setting.ShowEmployerPaidInPoolWorkspace; }
        }

        /// <summary>
        /// Flips DoesNotWantToReceivePayment on the selected row and saves it at once; a null value
        /// counts as false, so the first toggle sets it to true. Rows that are already paid are
        /// left unchanged. SelectedPoolJuror must be set before this runs.
        /// </summary>
        public void ToggleWaivePay()
        {
            if (SelectedPoolJuror.IsPaid)
                return;

            PoolJuror pj = SelectedPoolJuror;
            SelectedPoolJuror.DoesNotWantToReceivePayment = !SelectedPoolJuror.DoesNotWantToReceivePayment.GetValueOrDefault();

            // The object returned by the save call becomes the new selection, so bindings see the
            // stored state.
            pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);

            SelectedPoolJuror = pj;
        }

        public bool ShowQuestionnaireReturned
        {
            get { return Singleton.Setting.ShowQuestionnaireReturned; }
        }

        /// <summary>
        /// Needs three settings at once: the workspace miles column, ShowMiles and
        /// ShowExtraPaymentFieldsForPools.
        /// </summary>
        public bool ShowMiles
        {
            get { return ShowMilesInPoolWorkspace && Singleton.Setting.ShowMiles && Singleton.Setting.ShowExtraPaymentFieldsForPools; }
        }

        public bool ShowUpdateMiles
        {
            get { return ShowMilesInPoolWorkspace && Singleton.Setting.ShowUpdateMiles; }
        }


        /// <summary>
        /// True when any loaded report has program control jurorroomscreen (after
        /// NullSafeTrimToLower) and is Active; a null Active counts as inactive.
        /// </summary>
        public bool JurorRoomScreenVisible
        {
            get
            {
                return
                    Singleton.Reports.Any(
                        t => t.ProgramControl.NullSafeTrimToLower() == "jurorroomscreen" && t.Active.GetValueOrDefault());
            }
        }

        public bool JurorRoomScreenNotVisible
        {
            get { return !JurorRoomScreenVisible; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Saves the open pool when the Closing event is published; the bool argument is not used.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        private bool _isBusy;
        /// <summary>
        /// While _updatingPools is set, every assignment is ignored. Each accepted assignment
        /// resets ProcessingMessage, so a caller that wants its own text must set it after IsBusy,
        /// as the DisplayMessage calls after IsBusy = true do.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                if (_updatingPools)
                {
                    return;
                }

                _isBusy = value;

                // Resetting the text here keeps a message from the previous operation from showing
                // during the next one.
                ProcessingMessage = "Processing...";

                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(ShowHome); }
        }

        /// <summary>
        /// Saves first so edits to the open pool are stored before the workspace changes.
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
        /// Saves first, as ShowHome does, so pending pool edits are stored before the menu opens.
        /// </summary>
        public void ShowMenu()
        {
            Save();

            NavigationController.ShowNavigationMenu();
        }

        private string _processingMessage = "Processing...";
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
        /// The SelectedPool setter subscribes this to the open pool's PoolMessage event, so
        /// progress text raised by the Pool object shows at once; DoEvents lets the screen repaint
        /// before control returns to the busy caller.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;

            DoEvents();
        }

        /// <summary>
        /// Calling Invoke on the dispatcher's own thread with Background priority first processes
        /// queued work of higher priority, including input, layout and rendering, and only then
        /// runs the empty delegate and returns. This is what lets busy text appear during a
        /// blocking call.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(() => { }));
        }

        #endregion

        #region Permissions

        public bool CanEditPool
        {
            get { return SelectedPool != null; }
        }

        /// <summary>
        /// Checked in order: no open pool gives false; no PoolEdit right gives false; a pool with
        /// no jurors gives true; otherwise the cached PoolModifyAfterJurors right decides. Example:
        /// a user with PoolEdit but without PoolModifyAfterJurors gets true on an empty pool and
        /// false once a draw has added jurors.
        /// </summary>
        public bool CanModifyPool
        {
            get
            {
                if (!CanEditPool)
                    return false;

                if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolEdit))
                {
                    return false;
                }

                if (SelectedPool.PoolJurors.Count == 0)
                    return true;

                return CanModifyPoolAfterJurorsAdded;
            }
        }

        /// <summary>
        /// Same first two checks as CanModifyPool, but the after-jurors right is never consulted:
        /// true only while the pool has no jurors. AddJurorsToPool and AddJurorToPoolManually raise
        /// this name after adding jurors so bindings flip to false.
        /// </summary>
        public bool CanModifyPoolWhenJurorsAdded
        {
            get
            {
                if (!CanEditPool)
                    return false;

                if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolEdit))
                {
                    return false;
                }

                if (SelectedPool.PoolJurors.Count == 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Looked up once and cached for the life of this view model, so a change to the user's
        /// rights made later is not seen here.
        /// </summary>
        private bool? _canModifyPoolAfterJurorsAdded;
        public bool CanModifyPoolAfterJurorsAdded
        {
            get
            {
                if (!_canModifyPoolAfterJurorsAdded.HasValue)
                {
                    _canModifyPoolAfterJurorsAdded = ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolModifyAfterJurors);
                }

                return _canModifyPoolAfterJurorsAdded.Value;
            }
        }

        #endregion

        #region Commands - Pool

        public ICommand SaveCommand
        {
            get { return new DelegateCommand(Save); }
        }

        /// <summary>
        /// Saves only the pool record: SkipSavePoolJurors and SkipSavePoolAttendances are set for
        /// the call and cleared in finally even if it throws. The save returns a replacement Pool
        /// that is assigned to SelectedPool. The selected group and jurors still reference objects
        /// of the old pool, so they are captured by InstanceID first and matched against the new
        /// objects afterwards.
        /// </summary>
        private void Save()
        {
            if (SelectedPool == null)
                return;

            try
            {
                IsBusy = true;
                DoEvents();

                // Guid.Empty stands for no group being selected.
                Guid savedPoolGroupGuid = Guid.Empty;
                if (SelectedPoolGroup != null)
                {
                    savedPoolGroupGuid = SelectedPoolGroup.InstanceID;
                }

                //remember selected jurors first
                List<PoolJuror> tempJurorSelection = null;
                // ToList takes a snapshot, because SelectedPoolJurors itself is cleared and
                // refilled further down.
                if (SelectedPoolJurors != null)
                {
                    tempJurorSelection = SelectedPoolJurors.ToList();
                }

                //update the first group's appearance date before saving
                SelectedPool.UpdateFirstGroupAppearenceDate();

                try
                {
                    // Both flags are set on the object handed to the save call.
                    SelectedPool.SkipSavePoolJurors = true;
                    SelectedPool.SkipSavePoolAttendances = true;
                    // Assigning through the property runs the whole SelectedPool setter: handler
                    // rewiring, ID text, report parameter publishing, master pool info and the
                    // pool type and jurisdiction list checks.
                    SelectedPool = ServiceLocator.PoolService.ModifyAndUpdateDBCopy(SelectedPool);
                }
                finally
                {
                    // By now SelectedPool is the returned pool, so the flags are cleared on it; if
                    // the save threw, they are cleared on the original pool instead.
                    SelectedPool.SkipSavePoolJurors = false;
                    SelectedPool.SkipSavePoolAttendances = false;
                }


                //re-select group
                if (!savedPoolGroupGuid.Equals(Guid.Empty))
                {
                    // Matching by InstanceID picks the equivalent group object in the returned
                    // pool; if none matches, SelectedPoolGroup is left as it was.
                    foreach (PoolGroup poolGroup in SelectedPool.PoolGroups)
                    {
                        if (poolGroup.InstanceID.Equals(savedPoolGroupGuid))
                        {
                            SelectedPoolGroup = poolGroup;
                            break;
                        }
                    }
                }

                //re-select jurors
                if (tempJurorSelection != null && tempJurorSelection.Count > 0)
                {
                    // The same collection instance is cleared and refilled, so bindings to
                    // SelectedPoolJurors keep their reference. Each snapshot juror is matched by
                    // InstanceID against every row of the returned pool.
                    SelectedPoolJurors.Clear();
                    foreach (PoolJuror tempJuror in tempJurorSelection)
                    {
                        foreach (PoolJuror pj in SelectedPool.PoolJurors)
                        {
                            if (tempJuror.InstanceID.Equals(pj.InstanceID))
                            {
                                SelectedPoolJurors.Add(pj);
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

        public ICommand CreatePoolCommand
        {
            get { return new DelegateCommand(CreatePool); }
        }

        /// <summary>
        /// Asks for a PoolAdd override if the user lacks the right, saves the current pool, and
        /// when master/service pools are enabled makes the user pick a master pool first.
        /// Cancelling the picker stops the command before anything is created. Then a new pool is
        /// created, given the default type, linked to the master and saved.
        /// </summary>
        private void CreatePool()
        {
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolAdd))
            {
                OverrideParams parms = new OverrideParams();
                parms.Permissions = RightConstants.PoolAdd.ToString();
                parms.Prompt = "Add Pool";

                NavigationController.ShowOverrideWindow(parms);

                if (!parms.OverrideSucceeded)
                {
                    return;
                }
            }
            // Stores the pool that is open now before SelectedPool is replaced by the new one.
            Save();

            Pool masterPool = null;

            if (EnableMasterAndServicePools)
            {
                masterPool = GetMasterPool();

                if (masterPool == null)
                {
                    return;
                }
            }

            // The new pool exists only in memory until the Save at the end of this method.
            SelectedPool = Pool.CreateNew();

            SetDefaultPoolType();

            if (EnableMasterAndServicePools)
            {
                // SetMasterPool writes to SelectedPool, so it has to come after CreateNew has
                // replaced it.
                SetMasterPool(masterPool);
            }

            Save();
        }

        public ICommand CreateMasterPoolCommand
        {
            get { return new DelegateCommand(CreateMasterPool); }
        }

        /// <summary>
        /// Same steps as CreatePool without picking a master pool, so the new pool has no
        /// MasterPoolId, which IsMasterPool treats as a master pool.
        /// </summary>
        private void CreateMasterPool()
        {
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolAdd))
            {
                OverrideParams parms = new OverrideParams();
                parms.Permissions = RightConstants.PoolAdd.ToString();
                parms.Prompt = "Add Pool";

                NavigationController.ShowOverrideWindow(parms);

                if (!parms.OverrideSucceeded)
                {
                    return;
                }
            }
            Save();

            SelectedPool = Pool.CreateNew();

            SetDefaultPoolType();

            Save();
        }

        /// <summary>
        /// Defaults come in two steps. First the first entry of PoolTypes and its default
        /// questionnaire are applied. Then, if the setting names a type found in PoolTypes, that
        /// type overrides both. Example: sorted list [A(3), B(7)] with DefaultPoolTypeID 7 gives
        /// PoolTypeId 7 and B's questionnaire; DefaultPoolTypeID 9, not in the list, leaves 3.
        /// </summary>
        private void SetDefaultPoolType()
        {
            if (PoolTypes.Count > 0)
            {
                SelectedPool.PoolTypeId = PoolTypes[0].Id;
                PoolType pt = PoolTypes.FirstOrDefault(t => t.Id == SelectedPool.PoolTypeId);

                if (pt != null)
                {
                    SelectedPool.QuestionnaireId = pt.DefaultQuestionaireId;
                }
            }

            if (Singleton.Setting.DefaultPoolTypeID > 0)
            {
                // Searched in PoolTypes, which starts with active types only, so a default type
                // that is not in that list has no effect.
                PoolType pt = PoolTypes.FirstOrDefault(t => t.Id == Singleton.Setting.DefaultPoolTypeID);
                if (pt != null && pt.Id > 0)
                {
                    SelectedPool.PoolTypeId = pt.Id;
                    SelectedPool.QuestionnaireId = pt.DefaultQuestionaireId;
                }
            }

            // Taken from settings whether or not a pool type was found.
            SelectedPool.PullFromReScheduledJurors = Singleton.Setting.DefaultPoolReschedulesOn;
        }

        /// <summary>
        /// A getter with side effects. Each read without the PoolEdit right opens the override
        /// window and returns whether the override succeeded. Read it only at the moment an edit is
        /// about to happen; a binding that evaluates it would show the prompt.
        /// </summary>
        public bool CanDoMainEdits
        {
            get
            {
                if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolEdit))
                {
                    OverrideParams parms = new OverrideParams();
                    parms.Permissions = RightConstants.PoolEdit.ToString();
                    parms.Prompt = "Edit Pool";

                    NavigationController.ShowOverrideWindow(parms);

                    if (!parms.OverrideSucceeded)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Same prompting pattern as CanDoMainEdits, for the PoolGroupEdit right; EditChildren
        /// reads it before opening the group editor.
        /// </summary>
        public bool CanDoGroupEdits
        {
            get
            {
                if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolGroupEdit))
                {
                    OverrideParams parms = new OverrideParams();
                    parms.Permissions = RightConstants.PoolGroupEdit.ToString();
                    parms.Prompt = "Edit Pool Group";

                    NavigationController.ShowOverrideWindow(parms);

                    if (!parms.OverrideSucceeded)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public ICommand DeletePoolCommand
        {
            get { return new DelegateCommand(DeletePool); }
        }

        /// <summary>
        /// Refuses deletion when the pool has attendance records, has panels, or, for pools that
        /// are not service pools, is the master of service pools. Only after those checks does it
        /// ask for confirmation and then for a PoolDelete override, so nobody is asked for
        /// credentials on a pool that cannot be deleted.
        /// </summary>
        private void DeletePool()
        {
            if (SelectedPool == null)
                return;

            if (SelectedPool.PoolAttendances.Count > 0)
            {
                _messageBoxService.Show("This Pool has Attendance records and cannot be deleted.", "Cannot Delete");
                return;
            }

            // A server search run on every delete attempt, filtered by the open pool's id.
            List<Panel> panels =
                ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter() {PoolID = SelectedPool.Id});

            if (panels != null && panels.Count > 0)
            {
                _messageBoxService.Show("This Pool has Panels and cannot be deleted.", "Cannot Delete");
                return;
            }

            // Service pools skip the search for pools that name this pool as their master.
            if (!SelectedPool.IsServicePool)
            {
                //check to see if it has service pools
                List<Pool> pools =
                    ServiceLocator.VenireService.SearchPools(new PoolSearchFilter() { MasterPoolID = SelectedPool.Id });

                if (pools != null && pools.Count > 0)
                {
                    _messageBoxService.Show("This Master Pool has Service Pools and cannot be deleted.", "Cannot Delete");
                    return;
                }
            }
            

            if (_messageBoxService.Show("Are you sure you want to delete this Pool?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) ==
                MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }

            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolDelete))
            {
                OverrideParams parms = new OverrideParams();
                parms.Permissions = RightConstants.PoolDelete.ToString();
                parms.Prompt = "Delete Pool";

                NavigationController.ShowOverrideWindow(parms);

                if (!parms.OverrideSucceeded)
                {
                    return;
                }
            }

            try
            {
                IsBusy = true;
                DoEvents();

                // An unsaved pool (Id <= 0) is only dropped from the screen. A saved one has its
                // jurors' last-summoned date updated first and is then deleted.
                if (SelectedPool.Id > 0)
                {
                    // Deleting is set on the pool before either service call receives it.
                    SelectedPool.Deleting = true;
                    
                    //update jurors
                    ServiceLocator.JurorManagementService.UpdateLastSummonedDate(SelectedPool);

                    ServiceLocator.PoolService.Delete(SelectedPool);
                }

                // Clearing SelectedPool runs its setter, which detaches DisplayMessage and blanks
                // ID.
                SelectedPool = null;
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
        /// Saves first, then lets the user search. A null result or PoolID &lt;= 0 means nothing
        /// was chosen. SelectedPool is cleared before OpenPool, so if loading throws no earlier
        /// pool is left open.
        /// </summary>
        private void BrowsePool()
        {
            Save();

            SearchPoolsParms parms = NavigationController.ShowSearchPoolsWindow();

            if (parms == null || parms.PoolID <= 0)
            {
                return;
            }

            SelectedPool = null;
            OpenPool(parms.PoolID);
        }

        public ICommand BrowseServicePoolCommand
        {
            get { return new DelegateCommand(BrowseServicePool); }
        }

        /// <summary>
        /// Only works from an open master pool; the search window is pre-filtered by MasterPoolID
        /// so it lists that master's service pools.
        /// </summary>
        private void BrowseServicePool()
        {
            if (SelectedPool == null || !SelectedPool.IsMasterPool)
            {
                return;
            }

            Save();

            SearchPoolsParms parms = NavigationController.ShowSearchPoolsWindow(new SearchPoolsParms { MasterPoolID = SelectedPool.Id });

            if (parms == null || parms.PoolID <= 0)
            {
                return;
            }

            SelectedPool = null;
            OpenPool(parms.PoolID);
        }

        /// <summary>
        /// Loads the pool at PoolLoadLevel.LoadPoolJurorsOnly and replaces SelectedPool without
        /// saving the current one; callers that need the old pool stored call Save first. After
        /// assignment it fills the miles column, clears the venire grid filters and fills
        /// moved-from/to descriptions, then logs the elapsed time. Also handles the OpenPool event.
        /// </summary>
        private void OpenPool(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();

                TraceLogging.LogInfo(string.Format("Open Pool Start Id={0}", Id));
                DateTime start = DateTime.Now;

                SelectedPool = ServiceLocator.PanelManagementService.GetPool(Id, PoolLoadLevel.LoadPoolJurorsOnly,
                    Singleton.Setting.ShowJuorExcusedByColumnInPoolWorkspace);

                UpdateJurorMilesColumn();

                GetEvent<ClearGridFilters>().Publish(GridToClear.Venire);

                UpdateMovedJurorDesc();

                DateTime end = DateTime.Now;
                TimeSpan duration = end.Subtract(start);

                // Arguments are passed as seconds, milliseconds, minutes while the text uses {1},
                // {0}, {2}, so each number lands in the slot with its label.
                string logging = string.Format(" OpenPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", duration.TotalSeconds, duration.TotalMilliseconds, duration.TotalMinutes);
                TraceLogging.LogInfo("Open Pool End");
                TraceLogging.LogInfo(logging);
                TraceLogging.LogInfo("");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Keeps the pool type drop-down consistent with the open pool. If the list holds inactive
        /// types, they are all removed unless the open pool itself uses an inactive type. Then the
        /// open pool's own type is added back if missing, even when inactive, so the combo box can
        /// still show it. Example: list [A, B inactive] with the pool on A removes B; opening a
        /// pool on inactive C appends C.
        /// </summary>
        private void CheckToUpdatePoolTypes()
        {
            //first check to see if there are any bad poolTypes in the list
            if (PoolTypes.Any(t => t.Active.GetValueOrDefault() == false))
            {
                PoolType current = null;

                if (SelectedPool != null && SelectedPool.PoolTypeId.GetValueOrDefault() != 0)
                {
                    current = Singleton.PoolTypes.FirstOrDefault(t => t.Id == SelectedPool.PoolTypeId.GetValueOrDefault());
                }

                if (current == null || current.Active.GetValueOrDefault())
                {
                    // Removes one inactive entry per pass until none are left; each Remove raises
                    // its own collection change.
                    while (PoolTypes.Any(t => t.Active.GetValueOrDefault() == false))
                    {
                        this.PoolTypes.Remove(this.PoolTypes.FirstOrDefault(t => t.Active.GetValueOrDefault() == false));
                    }
                }
            }

            if (SelectedPool == null || SelectedPool.PoolTypeId.GetValueOrDefault() == 0)
                return;

            PoolType pt = Singleton.PoolTypes.FirstOrDefault(t => t.Id == SelectedPool.PoolTypeId.GetValueOrDefault());

            if (pt == null)
                return;

            if (this.PoolTypes.Any(t => t.Id == pt.Id) == false)
            {
                // Appended at the end, so this entry is not in description order.
                this.PoolTypes.Add(pt);
            }

            // Raising SelectedPool lets the combo box match the pool's type against the updated
            // list.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
            }
        }

        /// <summary>
        /// Same rules as CheckToUpdatePoolTypes, applied to Jurisdictions and the pool's
        /// JurisdictionId.
        /// </summary>
        private void CheckToUpdateJurisdictions()
        {
            //first check to see if there are any bad jurisdictions in the list
            if (Jurisdictions.Any(t => t.Active.GetValueOrDefault() == false))
            {
                Jurisdiction current = null;

                if (SelectedPool != null && SelectedPool.JurisdictionId.GetValueOrDefault() != 0)
                {
                    current = Singleton.Jurisdictions.FirstOrDefault(t => t.Id == SelectedPool.JurisdictionId.GetValueOrDefault());
                }

                if (current == null || current.Active.GetValueOrDefault())
                {
                    while (Jurisdictions.Any(t => t.Active.GetValueOrDefault() == false))
                    {
                        Jurisdictions.Remove(Jurisdictions.FirstOrDefault(t => t.Active.GetValueOrDefault() == false));
                    }
                }
            }

            if (SelectedPool == null || SelectedPool.JurisdictionId.GetValueOrDefault() == 0)
                return;

            Jurisdiction jur = Singleton.Jurisdictions.FirstOrDefault(t => t.Id == SelectedPool.JurisdictionId.GetValueOrDefault());

            if (jur == null)
                return;

            if (this.Jurisdictions.Any(t => t.Id == jur.Id) == false)
            {
                this.Jurisdictions.Add(jur);
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
            }
        }

        /// <summary>
        /// Runs only when ShowPoolDescriptionInGrid is on. For each row with a moved-from or
        /// moved-to pool id, it looks up that pool's Description and caches it by id, so a pool
        /// shared by many rows is fetched once. A pool that is not found is not cached and leaves
        /// the row's text unset; both directions share the one cache.
        /// </summary>
        private void UpdateMovedJurorDesc()
        {
            if (SelectedPool == null)
                return;

            if (!Singleton.Setting.ShowPoolDescriptionInGrid)
                return;

            Dictionary<long, string> poolDescriptions = new Dictionary<long, string>();

            foreach (PoolJuror pj in SelectedPool.PoolJurors.Where(t => t.MovedFromPoolId.GetValueOrDefault() > 0 || t.MovedToPoolId.GetValueOrDefault() > 0))
            {
                //first get the moved from desc
                long poolId = 0;
                poolId = pj.MovedFromPoolId.GetValueOrDefault();

                if (poolId > 0)
                {
                    if (poolDescriptions.ContainsKey(poolId))
                    {
                        pj.MovedFromToPoolDesc = poolDescriptions[poolId];
                    }
                    else
                    {
                        Pool pool = ServiceLocator.PoolService.ById(poolId);

                        if (pool != null)
                        {
                            pj.MovedFromToPoolDesc = pool.Description;
                            poolDescriptions.Add(poolId, pool.Description);
                        }
                    }
                }

                //next get the moved to 
                poolId = pj.MovedToPoolId.GetValueOrDefault();

                if (poolId > 0)
                {
                    if (poolDescriptions.ContainsKey(poolId))
                    {
                        pj.MovedToPoolDesc = poolDescriptions[poolId];
                    }
                    else
                    {
                        Pool pool = ServiceLocator.PoolService.ById(poolId);

                        if (pool != null)
                        {
                            pj.MovedToPoolDesc = pool.Description;
                            poolDescriptions.Add(poolId, pool.Description);
                        }
                    }
                }

            }
        }

        public ICommand AddJurorsToPoolCommand
        {
            get { return new DelegateCommand(AddJurorsToPool); }
        }


        /// <summary>
        /// Re-entry guard. DoEvents processes queued input, so the command can fire again while a
        /// draw is running; a second call is logged and ignored until the outer finally clears the
        /// flag.
        /// </summary>
        private bool _addingJurors;
        /// <summary>
        /// Checks come in order: master dates for service pools, service pool size against master
        /// availability before the first draw, start and end dates present and ordered, a
        /// description, then the edit right or an override. It then saves, asks for an additional
        /// count when jurors already exist, seeds the random generator if needed, and has the
        /// service draw the jurors.
        /// </summary>
        private void AddJurorsToPool()
        {
            if (_addingJurors)
            {
                TraceLogging.LogInfo("AddJurorsToPool - re-Entry detected - exiting call");
                return;
            }

            try
            {
                _addingJurors = true;

                if (SelectedPool == null)
                    return;

                // The master pool's dates are updated from this service pool before any check
                // reads the master's metrics.
                if (SelectedPool.IsServicePool)
                {
                    //update master pool date information first
                    SelectedPool.MasterPool.UpdatePoolStartEndDates(SelectedPool);
                }

                //check to see if there are enough jurors in master if being called from service pool
                if (SelectedPool.IsServicePool && SelectedPool.PoolJurors.Count == 0)
                {
                    // Example: Size 40 with MetricAvailableForService 35 stops here with a
                    // message; Size 35 passes.
                    if (SelectedPool.Size.GetValueOrDefault() > SelectedPool.MasterPool.MetricAvailableForService)
                    {
                        _messageBoxService.Show("Service Pool Juror Size cannot exceed # of Jurors Available for Service in Master Pool: " + SelectedPool.MasterPool.MetricAvailableForService, "Juror Size Exceeds Available Jurors");
                        return;
                    }
                }

                //check to see if there are enough jurors in master if being called from service pool
                if (SelectedPool.IsServicePool && SelectedPool.PoolJurors.Count == 0) //only check if they haven't been selected, coming from a modify service pool
                {
                    if (SelectedPool.MasterPool.MetricAvailableForService < SelectedPool.Size.GetValueOrDefault())
                    {
                        _messageBoxService.Show("Service Pool Juror Size cannot exceed # of Jurors Available for Service in Master Pool: " + SelectedPool.MasterPool.MetricAvailableForService, "Juror Size Exceeds Available Jurors");
                        return;
                    }
                }

                // A null date reads as DateTime.MinValue, so unset dates are caught here too.
                if (SelectedPool.StartDate.GetValueOrDefault() == DateTime.MinValue || SelectedPool.EndDate.GetValueOrDefault() == DateTime.MinValue)
                {
                    _messageBoxService.Show("Pool must have Start and End Dates entered before Jurors can be selected", "Start/End Dates Not Entered");
                    return;
                }

                if (SelectedPool.EndDate.GetValueOrDefault() < SelectedPool.StartDate.GetValueOrDefault())
                {
                    _messageBoxService.Show("Pool End Date cannot be less than Start Date", "Invalid Dates");

                    return;
                }

                if (SelectedPool.Description.IsEmpty())
                {
                    _messageBoxService.Show("Please enter a Description before assigning Jurors.", "Description Empty");

                    return;
                }

                // Reading CanDoMainEdits may open the override window.
                if (!CanDoMainEdits)
                {
                    return;
                }

                // The pool is saved before the draw so the service gets the pool as stored.
                Save();

                // A first draw uses the pool Size. Later draws ask the user for an additional
                // count, and the dialog is given JurorsAvailable: the master's availability for
                // service pools, otherwise 100000.
                if (SelectedPool.PoolJurors.Count > 0)
                {
                    AddJurorsParms parms = new AddJurorsParms();
                    parms.ShowFillInGaps = false;

                    //if only pull from qualified jurors is on
                    if (Singleton.Setting.OnlyPullQualifiedJurorsForServicePool && SelectedPool.IsServicePool)
                    {
                        // Both settings are put on the master pool object before its
                        // MetricAvailableForService is read on the next line.
                        SelectedPool.MasterPool.OnlyPullQualifiedJurorsForServicePool = Singleton.Setting.OnlyPullQualifiedJurorsForServicePool;
                        SelectedPool.MasterPool.EnableMasterAndServicePools = Singleton.Setting.EnableMasterAndServicePools;

                        parms.JurorsAvailable = SelectedPool.MasterPool.MetricAvailableForService;
                        parms.ShowJurorsAvailable = true;
                    }
                    else if (SelectedPool.IsServicePool)
                    {
                        parms.JurorsAvailable = SelectedPool.MasterPool.MetricAvailableForService;
                        parms.ShowJurorsAvailable = true;
                    }
                    else
                    {
                        parms.JurorsAvailable = 100000; //high number so it allows many entries
                    }

                    parms = NavigationController.ShowAddJurorsView(parms);

                    // Cancelling the count dialog ends the command before IsBusy is set.
                    if (!parms.Selected)
                        return;

                    SelectedPool.DrawAdditionalJurorCount = parms.NumberToAdd;
                }

                try
                {
                    IsBusy = true;
                    DoEvents();

                    // Seeds come from RandomService. If it reports FailedToSeed, the user enters a
                    // seed in a dialog; cancelling that dialog stops the draw, and the finally
                    // blocks still clear IsBusy and the re-entry guard.
                    if (SelectedPool.NeedsSeeds)
                    {
                        Seeds seeds = ServiceLocator.RandomService.GetSeeds();

                        if (seeds.FailedToSeed)
                        {
                            GetSeedsParms getSeedResult = NavigationController.ShowGetSeedsView();

                            if (!getSeedResult.Selected)
                                return;

                            SelectedPool.Seed(getSeedResult.Seed);
                        }
                        else
                        {
                            SelectedPool.Seed(seeds);
                        }
                    }

                    // Used only for the log line: Size on a first draw, or the additional count
                    // once one was entered. Example: Size 50 with DrawAdditionalJurorCount 10 logs
                    // 10.
                    long numOfJurorsToAdd = SelectedPool.Size.GetValueOrDefault();

                    if (SelectedPool.DrawAdditionalJurorCount > 0)
                        numOfJurorsToAdd = SelectedPool.DrawAdditionalJurorCount;

                    TraceLogging.LogInfo("VenireViewModel.AddJurorsToPool: Start - JurorsToAdd: " + numOfJurorsToAdd);

                    DateTime start = DateTime.Now;

                    // The pool returned by DrawJurors replaces SelectedPool, running the full
                    // setter.
                    SelectedPool = ServiceLocator.VenireService.DrawJurors(SelectedPool);

                    // A returned pool with a null DBSynch triggers a full reload through
                    // ReloadPool.
                    if (SelectedPool.DBSynch == null)
                    {
                        ReloadPool();
                    }

                    // Jurors now exist, so bindings on CanModifyPoolWhenJurorsAdded must be
                    // re-read.
                    PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPoolWhenJurorsAdded"));
                    TraceLogging.LogInfo("VenireViewModel.AddJurorsToPool: End");

                    DateTime end = DateTime.Now;
                    TimeSpan duration = end.Subtract(start);

                    string logging = string.Format("VenireViewModel.AddJurorsToPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", duration.TotalSeconds, duration.TotalMilliseconds, duration.TotalMinutes);
                    TraceLogging.LogInfo(logging);
                    TraceLogging.LogInfo("");
                }
                catch (Exception ex)
                {
                    // On failure the pool is reloaded so the screen shows what is stored; if the
                    // reload also fails the pool is closed. The original exception is rethrown in
                    // both cases.
                    try
                    {
                        ReloadPool();
                    }
                    catch
                    {
                        SelectedPool = null;
                    }

                    throw ex;
                }
                finally
                {
                    IsBusy = false;
                }
            }
            finally
            {
                // Cleared on every exit path, including the early returns inside the outer try.
                _addingJurors = false;
            }
        }

        /// <summary>
        /// Re-fetches SelectedPool by id at the same load level OpenPool uses and repeats its
        /// post-load steps. A pool that is not found, or has Id &lt;= 0, leaves the current pool
        /// open unchanged.
        /// </summary>
        private void ReloadPool()
        {
            try
            {
                IsBusy = true;
                DoEvents();

                Pool pool = ServiceLocator.PanelManagementService.GetPool(SelectedPool.Id, PoolLoadLevel.LoadPoolJurorsOnly,
                    Singleton.Setting.ShowJuorExcusedByColumnInPoolWorkspace);
                if (pool != null && pool.Id > 0)
                {
                    // SelectedPool passes through null before the new pool is assigned, so
                    // bindings see the pool closed and then opened.
                    SelectedPool = null;
                    SelectedPool = pool;
                    UpdateJurorMilesColumn();

                    GetEvent<ClearGridFilters>().Publish(GridToClear.Venire);

                    UpdateMovedJurorDesc();
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// True only while the SelectedPool setter raises its notifications. PoolTypeChanged,
        /// UpdateEndDate, UpdateStartDate and CheckEndDate return early while it is set, so values
        /// pushed by bindings during a pool switch are not handled as user edits.
        /// </summary>
        private bool _loading;
        private Pool _selectedPool;
        /// <summary>
        /// Captured on every non-null assignment, including the one after each Save, so they hold
        /// the dates as last loaded or saved. UpdateEndDate and UpdateStartDate use them to restore
        /// a blackout choice and to detect a moved start date.
        /// </summary>
        private DateTime? _loadedStartDate, _loadedEndDate;
        public Pool SelectedPool
        {
            get { return _selectedPool; }
            // The PoolMessage handler moves from the old pool to the new one before the field
            // changes, so DisplayMessage receives messages from one pool only.
            set
            {
                _loading = true;

                if (_selectedPool != null)
                {
                    _selectedPool.PoolMessage -= DisplayMessage;
                }

                if (value != null)
                {
                    value.PoolMessage += DisplayMessage;
                }

                _selectedPool = value;

                if (_selectedPool != null)
                {
                    _loadedStartDate = _selectedPool.StartDate;
                    _loadedEndDate = _selectedPool.EndDate;
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));

                    PropertyChanged(this, new PropertyChangedEventArgs("CanEditPool"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPool"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanRenumber"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPoolWhenJurorsAdded"));
                }

                _loading = false;

                // ID shows the open pool's id, or an empty string when no pool is open.
                if (_selectedPool == null)
                {
                    ID = "";
                }
                else
                {
                    ID = _selectedPool.Id.ToString();
                }
                
                //publish for reports, needed for Call Outs because the called is pulled before selecting pool
                if (_selectedPool != null)
                {
                    // Published with an empty program control and the poolid parameter, and
                    // Singleton.PoolID is updated alongside.
                    GetEvent<UpdateReportParms>().Publish(new ReportParms("", "poolid", _selectedPool.Id.ToString()));
                    Singleton.PoolID = _selectedPool.Id;
                }

                // Runs for a null pool too, where it only clears MasterPoolInfo.
                UpdateMasterPoolInfo();

                if (_selectedPool != null)
                {
                    CheckToUpdatePoolTypes();
                    CheckToUpdateJurisdictions();
                }
            }
        }


        public ICommand PoolTypeChangedCommand
        {
            get { return new DelegateCommand(PoolTypeChanged); }
        }

        /// <summary>
        /// When the user picks another pool type, the questionnaire resets to that type's default,
        /// which may be null. Ignored during a pool switch, with no open pool, and when the type id
        /// is 0 or not found in Singleton.PoolTypes.
        /// </summary>
        private void PoolTypeChanged()
        {
            if (_loading || SelectedPool == null)
                return;

            if (PoolSelectedPoolType == null)
                return;

            SelectedPool.QuestionnaireId = PoolSelectedPoolType?.DefaultQuestionaireId;
        }

        /// <summary>
        /// Reading this triggers the first load of Questionnaires.
        /// </summary>
        public bool ShowQuestionnaire
        {
            get
            {
                return Questionnaires != null && Questionnaires.Count > 0;
            }
        }

        private PoolJuror _selectedPoolJuror;
        public PoolJuror SelectedPoolJuror
        {
            get { return _selectedPoolJuror; }
            set
            {
                _selectedPoolJuror = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJuror"));
                }
            }
        }

        /// <summary>
        /// Built once from Singleton.PoolTypes, active types only, sorted by description;
        /// CheckToUpdatePoolTypes later edits this same collection in place.
        /// </summary>
        private ObservableCollection<PoolType> _poolTypes;
        public ObservableCollection<PoolType> PoolTypes
        {
            get
            {
                if (_poolTypes == null)
                {
                    _poolTypes = new ObservableCollection<PoolType>(Singleton.PoolTypes.Where(t => t.Active.GetValueOrDefault()).OrderBy(T => T.Description));
                }

                return _poolTypes;
            }
            set
            {
                _poolTypes = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PoolTypes"));
                }
            }
        }

        public ICommand UpdateEndDateCommand
        {
            get { return new DelegateCommand(UpdateEndDate); }
        }

        /// <summary>
        /// Searches the full Singleton.PoolTypes list, not the drop-down list, so an inactive type
        /// is still found. Null when no pool is open, the type id is 0 or the id is unknown. Every
        /// read repeats the search.
        /// </summary>
        private PoolType PoolSelectedPoolType
        {
            get
            {
                if (SelectedPool == null)
                    return null;

                if (SelectedPool.PoolTypeId.GetValueOrDefault() == 0)
                    return null;

                return Singleton.PoolTypes.FirstOrDefault(t => t.Id == SelectedPool.PoolTypeId.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Runs when the start date changes. A blackout start date is rejected and the loaded start
        /// restored. Jurors' last-summoned dates are updated if the start moved. A midnight start
        /// gets the type's start time, the description is rebuilt from the type's format, and the
        /// end date comes from the type's end-date rule plus its end time. With no rule, a count
        /// that will not parse, or no end time, CheckEndDate runs to keep start &lt;= end.
        /// </summary>
        private void UpdateEndDate()
        {
            if (SelectedPool == null)
                return;

            if (_loading)
                return;

            if (SelectedPool.StartDate.GetValueOrDefault() == DateTime.MinValue)
            {
                //this fires before this gets set sometimes, so we just exit
                return;
            }

            if (Singleton.IsBackOutDate(SelectedPool.StartDate.GetValueOrDefault()))
            {
                _messageBoxService.Show("This date is a " + Singleton.BackOutDateType(SelectedPool.StartDate.GetValueOrDefault()) + " and cannot be used.", "Blackout Date Chosen");
                SelectedPool.StartDate = _loadedStartDate;
                return;
            }

            // Compared with _loadedStartDate, so the update runs only when the start differs from
            // the value last loaded or saved.
            if (SelectedPool.PoolJurors.Count > 0)
            {
                if (SelectedPool.StartDate.GetValueOrDefault() != _loadedStartDate.GetValueOrDefault())
                {
                    ServiceLocator.JurorManagementService.UpdateLastSummonedDate(SelectedPool);
                }
            }

            //first see if they entered a start time for this pool type
            string startTime = "";
            string endTime = "";
            string poolDescFormat = "";


            if (PoolSelectedPoolType != null && !PoolSelectedPoolType.DefaultStartTime.IsEmpty())
            {
                startTime = PoolSelectedPoolType.DefaultStartTime.NullSafeTrim();
            }

            if (PoolSelectedPoolType != null && !PoolSelectedPoolType.DefaultEndTime.IsEmpty())
            {
                endTime = PoolSelectedPoolType.DefaultEndTime.NullSafeTrim();
            }

            if (PoolSelectedPoolType != null && !PoolSelectedPoolType.PoolDescriptionFormat.IsEmpty())
            {
                poolDescFormat = PoolSelectedPoolType.PoolDescriptionFormat.NullSafeTrim();
            }


            // Prefix the start view with the start time
            if (SelectedPool.StartDate.GetValueOrDefault().Hour == 0)
            {
                // Only a midnight start (hour 0) gets the type's default time. The date is
                // re-parsed as MM/dd/yyyy plus the time text. A failed parse sets ret to
                // DateTime.MinValue, whose date never matches, so the start is left alone.
                // Example: a midnight start with default time 8:30 AM becomes 8:30 on the same
                // day.
                DateTime ret = SelectedPool.StartDate.GetValueOrDefault();
                DateTime.TryParse(SelectedPool.StartDate.GetValueOrDefault().Date.ToString("MM/dd/yyyy") + " " + startTime, out ret);

                if (ret.Date == SelectedPool.StartDate.GetValueOrDefault().Date)
                {
                    SelectedPool.StartDate = ret;
                }
            }

            //if the format is empty, we can't set the description
            if (!poolDescFormat.IsEmpty())
                {
                // The yyyyww format builds the year followed by the two-digit week from
                // Singleton.Setting.GetWeekOfYear; week 5 gives the year followed by 05. Any other
                // format goes to DateTime.ToString, and a format that throws leaves the
                // description unchanged.
                if (poolDescFormat.CompareValue() == "yyyyww")
                {
                    int weekOfYear = Singleton.Setting.GetWeekOfYear(SelectedPool.StartDate.GetValueOrDefault());
                    string description = SelectedPool.StartDate.GetValueOrDefault().Year.ToString() + weekOfYear.ToString("00");

                    SelectedPool.Description = description.ToUpper();
                }
                else
                {
                    try
                    {
                        SelectedPool.Description = SelectedPool.StartDate.GetValueOrDefault().ToString(poolDescFormat).ToUpper();
                    }
                    catch
                    {
                    }
                }
            }


            //now set end date
            string endDateDefault = "";

            // Service pools and master pools each use their own end-date rule from the pool type.
            if (SelectedPool.IsServicePool)
            {
                if (PoolSelectedPoolType != null)
                {
                    endDateDefault = PoolSelectedPoolType.ServicePoolEndDateDefault;
                }
            }
            else
            {
                if (PoolSelectedPoolType != null)
                {
                    endDateDefault = PoolSelectedPoolType.MasterPoolEndDateDefault;
                }
            }

            if (endDateDefault.IsEmpty())
            {
                CheckEndDate();
                return;
            }


            //see if it has a default value for the end date, use that in place of the end date if so
            bool isMonths, isWeeks, isDays;
            // The rule text is a number with an optional unit letter: m for months, w for weeks, d
            // for days, and no letter for days. Each unit letter found is removed before parsing.
            // Example: 2w gives weeks with numberOf 2; 10 gives days with numberOf 10.
            isMonths = false; isWeeks = false; isDays = false;

            if (endDateDefault.CompareValue().Contains("m"))
            {
                isMonths = true;
                endDateDefault = endDateDefault.Replace("m", "").NullSafeTrim();
            }

            if (endDateDefault.CompareValue().Contains("w"))
            {
                isWeeks = true;
                endDateDefault = endDateDefault.Replace("w", "").NullSafeTrim();
            }

            if (endDateDefault.CompareValue().Contains("d"))
            {
                isDays = true;
                endDateDefault = endDateDefault.Replace("d", "").NullSafeTrim();
            }


            if (!isMonths && !isWeeks)
            {
                isDays = true;
            }


            int numberOf = 0;
            // A rule that is not a whole number after stripping, such as 1.5m, skips the end-date
            // calculation.
            if (!int.TryParse(endDateDefault, out numberOf))
            {
                CheckEndDate();
                return;
            }

            //if the number is zero, set the end date to the start date
            if (numberOf == 0)
            {
                SelectedPool.EndDate = SelectedPool.StartDate;
            }


            // Days: start plus numberOf days, passed through GetNextNonBlackOutDate. Example: rule
            // 3 on a Monday start gives the Thursday, before the blackout adjustment.
            if (isDays)
            {
                SelectedPool.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPool.StartDate.GetValueOrDefault().AddDays(numberOf));
            }

            // Weeks. A Friday start with numberOf up to 1 ends that same day, and larger counts
            // end (numberOf - 1) * 7 days later. Any other weekday first walks forward a day at a
            // time to the next Friday; for numberOf above 1 that is then replaced by start plus
            // (numberOf - 1) * 7 days. Example: a Wednesday start with 1w ends on that Friday; 3w
            // ends 14 days after the start.
            if (isWeeks)
            {
                //if the start date is on Friday, set it to the same day
                if (SelectedPool.StartDate.GetValueOrDefault().DayOfWeek == DayOfWeek.Friday)
                {
                    if (numberOf <= 1)
                    {
                        SelectedPool.EndDate = SelectedPool.StartDate;
                    }
                    else
                    {
                        SelectedPool.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPool.StartDate.GetValueOrDefault().AddDays((numberOf - 1) * 7));
                    }
                }
                else
                {
                    SelectedPool.EndDate = SelectedPool.StartDate.GetValueOrDefault();

                    while (SelectedPool.EndDate.GetValueOrDefault().DayOfWeek != DayOfWeek.Friday)
                    {
                        SelectedPool.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPool.EndDate.GetValueOrDefault().AddDays(1));
                    }

                    if (numberOf > 1)
                    {
                        SelectedPool.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPool.StartDate.GetValueOrDefault().AddDays((numberOf - 1) * 7));
                    }
                }
            }

            // Months: start plus numberOf months minus one day, then adjusted by
            // GetNextNonBlackOutDate. Example: 1m from the 15th gives the 14th of the next month.
            if (isMonths)
            {
                SelectedPool.EndDate = Singleton.GetNextNonBlackOutDate(SelectedPool.StartDate.GetValueOrDefault().AddMonths(numberOf).AddDays(-1));
            }

            //update end date to save time
            if (endTime.IsEmpty())
            {
                CheckEndDate();
                return;
            }

            // The end time is applied with the same MM/dd/yyyy plus time re-parse used for the
            // start; with no end time, or one that will not parse, the computed date stays and
            // only CheckEndDate runs.
            DateTime eDate = SelectedPool.EndDate.GetValueOrDefault();

            // Apply the end time to the end date
            if (!DateTime.TryParse(eDate.Date.ToString("MM/dd/yyyy") + " " + endTime, out eDate))
            {
                CheckEndDate();
                return;
            }

            SelectedPool.EndDate = eDate;
        }

        /// <summary>
        /// Checks the end date after an edit. An end before the start is set to the start. A
        /// blackout end date is put back to the loaded end date, or to the start date when no end
        /// date was loaded.
        /// </summary>
        private void UpdateStartDate()
        {
            if (SelectedPool == null)
                return;

            if (_loading)
                return;


            // A lifted comparison of nullable dates is false when either is null, so nothing
            // changes then.
            if (SelectedPool.StartDate > SelectedPool.EndDate)
            {
                _messageBoxService.Show("End Date cannot be before Start Date: " + SelectedPool.StartDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid End Date");
                SelectedPool.EndDate = SelectedPool.StartDate;
            }


            if (Singleton.IsBackOutDate(SelectedPool.EndDate.GetValueOrDefault()))
            {
                _messageBoxService.Show("This date is a " + Singleton.BackOutDateType(SelectedPool.EndDate.GetValueOrDefault()) + " and cannot be used.", "Blackout Date Chosen");

                if (!_loadedEndDate.HasValue)
                {
                    SelectedPool.EndDate = SelectedPool.StartDate;
                }
                else
                {
                    SelectedPool.EndDate = _loadedEndDate;
                }
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
            }
        }

        public ICommand UpdateStartDateCommand
        {
            get { return new DelegateCommand(UpdateStartDate); }
        }
               
        /// <summary>
        /// The reverse correction: a start after the end is moved back to the end date.
        /// UpdateEndDate calls it when it computes no end date or no end time.
        /// </summary>
        private void CheckEndDate()
        {
            if (SelectedPool == null)
                return;

            if (_loading)
                return;

            if (SelectedPool.StartDate > SelectedPool.EndDate)
            {
                _messageBoxService.Show("Start Date cannot be after End Date: " + SelectedPool.EndDate.GetValueOrDefault().ToString("M/d/yyyy"), "Invalid Start Date");
                SelectedPool.StartDate = SelectedPool.EndDate;
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
            }
        }

        /// <summary>
        /// Saves, switches to the Reports workspace and publishes the request. A child jurorid
        /// parameter is attached in both branches: with selected jurors it holds their JurorIds as
        /// comma-separated text, otherwise an empty string. Example: jurors 12 and 40 give 12,40.
        /// The four bool flags on the child are defined by ReportParms.Create.
        /// </summary>
        private void ShowReport(string programcontrol, string param, string value, bool selelctedJurors = false)
        {
            try
            {
                IsBusy = true;
                Save();
                NavigationController.NavigateToWorkspace(Workspace.Reports);
                ReportParms parms = ReportParms.Create(programcontrol, param, value);

                if (selelctedJurors)
                {
                    parms.ChildParms = new List<ReportParms>();

                    string csv = "";
                    // A selected row with no JurorId adds 0 to the list.
                    foreach (PoolJuror pj in SelectedPoolJurors)
                    {
                        if (!csv.IsEmpty())
                            csv += ",";
                        csv += pj.JurorId.GetValueOrDefault().ToString();
                    }

                    parms.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", csv, false, false, true, true));
                }
                else
                {
                    parms.ChildParms = new List<ReportParms>();
                    parms.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", "", false, false, true, true));
                }

                GetEvent<OpenReportWithParms>().Publish(parms);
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

        /// <summary>
        /// Service pools prefer summons2. If the pool-type mapping leaves that name as it is and no
        /// report with that program control exists, or its Id is 0, it falls back to summons. The
        /// final name goes through GetReportProgramControlForPoolType once more before the report
        /// opens.
        /// </summary>
        private void PrintSummons()
        {
            if (SelectedPool == null)
            {
                _messageBoxService.Show("A Pool must be open to run this report", "Pool Not Open");
                return;
            }

            if (SelectedPool.IsServicePool)
            {
                string prog = "summons2";

                if (Singleton.GetReportProgramControlForPoolType(SelectedPool, prog) == prog)
                {
                    //check to see if summons2 report exist, if not send summons
                    Report report = Singleton.Reports.FirstOrDefault(t => t.ProgramControl.CompareValue() == prog);

                    if (report == null || report.Id == 0)
                    {
                        prog = "summons";
                    }
                }

                ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, prog), "poolid", SelectedPool.Id.ToString());
            }
            else
            {
                ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "summons"), "poolid", SelectedPool.Id.ToString());
            }
        }

        public ICommand PrintVenireListCommand
        {
            get { return new DelegateCommand(PrintVenireList); }
        }

        private void PrintVenireList()
        {

            if (SelectedPool == null)
            {
                _messageBoxService.Show("A Pool must be open to run this report", "Pool Not Open");
                return;
            }

            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPool, "venirelist"), "poolid", SelectedPool.Id.ToString());
        }

        public ICommand ShowJurorCommand
        {
            get { return new DelegateCommand(ShowJuror); }
        }

        /// <summary>
        /// The juror id is captured before Save; the pool-juror and pool ids are read from
        /// SelectedPoolJuror after it, when the juror workspace is told what to open.
        /// </summary>
        public void ShowJuror()
        {
            if (SelectedPoolJuror == null || SelectedPoolJuror.Juror == null)
                return;

            long id = SelectedPoolJuror.Juror.Id;

            Save();

            NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);

            GetEvent<OpenJuror>().Publish(OpenJurorParm.Create(id, SelectedPoolJuror.Id, SelectedPoolJuror.PoolId.GetValueOrDefault()));
        }

        #endregion

        #region Commands - PoolGroup

        public bool ChildSelected
        {
            get { return SelectedPoolGroup != null; }
        }

        private PoolGroup _selectedPoolGroup;
        /// <summary>
        /// The first read with nothing selected defaults to the open pool's first group and raises
        /// the change itself; the setter raises both the group and ChildSelected.
        /// </summary>
        public PoolGroup SelectedPoolGroup
        {
            get
            {
                if (_selectedPoolGroup == null && SelectedPool != null && SelectedPool.PoolGroups != null && SelectedPool.PoolGroups.Count > 0)
                {
                    _selectedPoolGroup = SelectedPool.PoolGroups.ElementAt(0);

                    PropertyChanged(this, new PropertyChangedEventArgs("ChildSelected"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolGroup"));
                }

                return _selectedPoolGroup;
            }
            set
            {
                _selectedPoolGroup = value;

                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolGroup"));
                PropertyChanged(this, new PropertyChangedEventArgs("ChildSelected"));
            }
        }

        public ICommand CreateRandomGroupsCommand
        {
            get { return new DelegateCommand(CreateRandomGroups); }
        }

        /// <summary>
        /// Rebuilds the groups so jurors are placed at random. After confirming when more than one
        /// group exists and asking for a total, it resets every juror to group 0 and adds or
        /// deletes groups to match. It then fills each group with numberPerGroup random unassigned
        /// jurors and deals the leftovers round-robin from the first group. Example: 23 jurors in 4
        /// groups gives 5 each, then the 3 leftovers go to groups 1 to 3, giving 6, 6, 6, 5.
        /// </summary>
        private void CreateRandomGroups()
        {
            if (SelectedPool == null)
                return;

            if (SelectedPool.PoolGroups.Count > 1)
            {
                if (_messageBoxService.Show("You already have groups created, if you proceed,\nthose groups will be deleted and new ones created.\n\nDo you want to proceed?", "Confirm Delete and Create Random Groups", MessageboxService.GenericMessageBoxButton.YesNo) ==
                    MessageboxService.GenericMessageBoxResult.No)
                {
                    return;
                }
            }

            // Zero or negative input ends the command.
            int numberOfGroups = Singleton.InputBoxAsInt("Create Random Groups", "How many total groups do you want?", "");

            if (numberOfGroups <= 0)
                return;

            // At least one juror per group is needed.
            if (numberOfGroups > SelectedPool.PoolJurors.Count)
            {
                _messageBoxService.Show("Cannot add groups - not enough jurors", "Cannot Add Groups");
                return;
            }

            IsBusy = true;
            DisplayMessage("Processing...");

            try
            {
                //loop through all and set the juror group number to zero
                foreach (PoolJuror poolJuror in SelectedPool.PoolJurors)
                {
                    poolJuror.GroupNumber = 0;
                }

                // AddChild saves the pool each time, so growing the count costs one save per new
                // group.
                while (SelectedPool.PoolGroups.Count() < numberOfGroups)
                {
                    AddChild();
                }

                // Groups are removed from the end with no prompt. Every juror was reset to group 0
                // above, so the juror and paid checks in DeleteChild find nobody in these groups.
                while (SelectedPool.PoolGroups.Count() > numberOfGroups)
                {
                    SelectedPoolGroup = SelectedPool.PoolGroups[SelectedPool.PoolGroups.Count - 1];
                    DeleteChild(false);
                }


                int numberPerGroup = SelectedPool.PoolJurors.Count() / numberOfGroups;

                //now go randomly thru the groups and assign a random juror to the group
                MersenneTwister mt = new MersenneTwister((uint)DateTime.Now.Millisecond);

                foreach (PoolGroup pg in SelectedPool.PoolGroups)
                {
                    // SelectedPoolGroup is set because ChangeJurorGroupNumber reads the target
                    // group from it.
                    SelectedPoolGroup = pg;

                    // Draws random rows until GroupCount reaches numberPerGroup. Rows that already
                    // have a group are skipped, so draws repeat until an unassigned juror is hit.
                    // Each assignment saves that juror's history and row at once.
                    while (SelectedPool.GroupCount(pg.GroupNumber.GetValueOrDefault()) < numberPerGroup)
                    {
                        int index = mt.Index(SelectedPool.PoolJurors.Count());

                        PoolJuror pj = SelectedPool.PoolJurors[index];

                        if (pj.GroupNumber.GetValueOrDefault() == 0)
                        {
                            ChangeJurorGroupNumber(pj);
                        }
                    }
                }

                //now put remaining jurors into groups starting w/first group
                int groupIndex = 0;

                foreach (var pj in SelectedPool.PoolJurors.Where(t => t.GroupNumber.GetValueOrDefault() == 0))
                {
                    SelectedPoolGroup = SelectedPool.PoolGroups[groupIndex];
                    ChangeJurorGroupNumber(pj);

                    groupIndex++;

                    if (groupIndex > SelectedPool.PoolGroups.Count() - 1)
                        groupIndex = 0;
                }

                // Group counts are recalculated once after all assignments.
                SelectedPool.UpdatePoolGroupCounts();
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Moves the juror to SelectedPoolGroup and writes a history entry with the group number, a
        /// called-off marker and the group description. For a called-off group with the
        /// date-last-served setting on, a juror not moved in from another pool also gets
        /// DateLastServed set to the group's appearance date, with a From/T0 entry showing old and
        /// new values, or (BLANK). That entry is saved with the last AddJurorHistory, and then the
        /// row is saved.
        /// </summary>
        private void ChangeJurorGroupNumber(PoolJuror juror)
        {
            juror.GroupNumber = this.SelectedPoolGroup.GroupNumber;

            //add them to history
            string ActivityText = "Changed Group Number";
            string NotesText = "Group Number: " + juror.GroupNumber;

            if (SelectedPoolGroup.CalledOffByPhone.GetValueOrDefault())
            {
                NotesText += " (Called Off By Phone)";
            }

            if (!SelectedPoolGroup.Description.IsEmpty())
            {
                NotesText += "  " + SelectedPoolGroup.Description;
            }

            //update last summoned to be the same in Call Off screen
            if (SelectedPoolGroup.CalledOffByPhone.GetValueOrDefault() && Singleton.Setting.DateLastServedUpdatedCheckedInORCalledOffJurors)
            {
                if ((juror.MovedFromPoolId.GetValueOrDefault() == 0))
                {
                    string strFrom = "From: ";
                    if (juror.Juror.DateLastServed.GetValueOrDefault() != DateTime.MinValue)
                    {
                        strFrom += juror.Juror.DateLastServed.GetValueOrDefault().ToString("MM/dd/yyyy");
                    }
                    else
                    {
                        strFrom += "(BLANK)";
                    }

                    strFrom += " T0: " + SelectedPoolGroup.AppearanceDate.GetValueOrDefault().ToString("MM/dd/yyyy");

                    AddJurorHistory(juror, "Date Last Served Changed", strFrom, false);
                    juror.Juror.DateLastServed = SelectedPoolGroup.AppearanceDate.GetValueOrDefault();
                }
            }

            AddJurorHistory(juror, ActivityText, NotesText);

            ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(juror);
        }
        #endregion

        #region Commands - Child

        public ICommand EditChildrenCommand
        {
            get { return new SimpleDelegateCommand(EditChildren); }
        }

        /// <summary>
        /// Opens the group editor after the PoolGroupEdit check. It refreshes the first group's
        /// appearance date and the group counts, then records which groups are already called off
        /// by phone. SaveChild compares against that list so only newly called-off groups write
        /// history.
        /// </summary>
        private void EditChildren()
        {
            if (!CanDoGroupEdits)
            {
                return;
            }

            //calculate date for group if applicable
            SelectedPool.UpdateFirstGroupAppearenceDate();

            //make sure counts are right
            SelectedPool.UpdatePoolGroupCounts();

            ChildVisible = System.Windows.Visibility.Visible;

            if (_prevCalledOffGroups == null)
            {
                _prevCalledOffGroups = new List<PoolGroup>();
            }
            else
            {
                _prevCalledOffGroups.Clear();
            }

            foreach (PoolGroup pg in SelectedPool.PoolGroups.Where(t => t.CalledOffByPhone.GetValueOrDefault()))
            {
                _prevCalledOffGroups.Add(pg);
            }
        }
        public ICommand AddChildCommand
        {
            get { return new SimpleDelegateCommand(AddChild); }
        }

        /// <summary>
        /// The new group number is the current count plus 1; with groups 1 to 3 it gets 4. The
        /// appearance date is copied from the highest-numbered group when that has one. The pool is
        /// saved at once and the group is read back as the last entry of the returned pool.
        /// </summary>
        private void AddChild()
        {
            PoolGroup pg = PoolGroup.CreateNew();

            //set the group number
            pg.GroupNumber = SelectedPool.PoolGroups.Count + 1;

            if (SelectedPool.PoolGroups.Count > 0)
            {
                //default the group reporting time to be the same as the last group
                PoolGroup prevPg = SelectedPool.PoolGroups.OrderByDescending(t => t.GroupNumber.GetValueOrDefault()).First();

                if (prevPg.AppearanceDate.HasValue)
                {
                    pg.AppearanceDate = prevPg.AppearanceDate.Value;
                }
            }

            SelectedPool.PoolGroups.Add(pg);

            //save once to make sure it is good
            Save();

            //need to reselect to get the right group number generated in the DB
            pg = SelectedPool.PoolGroups.Last();

            SelectedPoolGroup = pg;
        }

        public ICommand DeleteChildCommand
        {
            get { return new SimpleDelegateCommand(DeleteChild); }
        }

        private void DeleteChild()
        {
            DeleteChild(true);
        }

        /// <summary>
        /// Blocks deleting group 1 and any group that still has jurors; when attendance exists it
        /// also blocks groups with paid jurors. Only then does it confirm, if prompt is true. The
        /// group is only removed from SelectedPool.PoolGroups; nothing is saved here.
        /// </summary>
        private void DeleteChild(bool prompt)
        {
            if (SelectedPoolGroup == null)
                return;

            if (SelectedPoolGroup.GroupNumber == 1)
            {
                _messageBoxService.Show("Group Number 1 cannot be deleted.", "Cannot Delete");
                return;
            }

            //Check for Jurors
            foreach (PoolJuror pj in SelectedPool.PoolJurors)
            {
                if (pj.GroupNumber.GetValueOrDefault() == SelectedPoolGroup.GroupNumber.GetValueOrDefault())
                {
                    _messageBoxService.Show("Cannot Delete Group while Jurors are assigned to it, move Jurors first.", "Cannot Delete");
                    return;
                }
            }

            //Check for any jury pay
            if (SelectedPool.PoolAttendances.Count > 0)
            {
                foreach (PoolJuror poolJuror in SelectedPool.PoolJurors.Where(t => t.GroupNumber.GetValueOrDefault() == SelectedPoolGroup.GroupNumber.GetValueOrDefault()))
                {
                    foreach (PoolAttendance pa in SelectedPool.PoolAttendances)
                    {
                        foreach (PoolAttendanceJuror paj in pa.PoolAttendanceJurors.Where(t => t.PoolJurorId.GetValueOrDefault() == poolJuror.Id))
                        {
                            if (paj.IsPaid)
                            {
                                _messageBoxService.Show("This Group has Jurors that have been paid and cannot be deleted.", "Cannot Delete");
                                return;
                            }
                        }
                    }
                }
            }

            if (prompt)
            {
                if (_messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) ==
                    MessageboxService.GenericMessageBoxResult.No)
                {
                    return;
                }
            }

            SelectedPool.PoolGroups.Remove(SelectedPoolGroup);
        }

        public ICommand SaveChildCommand
        {
            get { return new SimpleDelegateCommand(SaveChild); }
        }

        private List<PoolGroup> _prevCalledOffGroups;
        /// <summary>
        /// Hides the editor. For each group now called off by phone that is not in the list built
        /// by EditChildren, it writes Group Called Off history for that group's jurors. Under the
        /// same setting and moved-from rule as ChangeJurorGroupNumber, it first updates their
        /// DateLastServed to the group's appearance date. Matching uses List.Contains against that
        /// list.
        /// </summary>
        private void SaveChild()
        {
            ChildVisible = System.Windows.Visibility.Collapsed;

            foreach (var pg in SelectedPool.PoolGroups.Where(t=> t.CalledOffByPhone.GetValueOrDefault()))
            {
                if (!_prevCalledOffGroups.Contains(pg))
                {
                    foreach (PoolJuror poolj in SelectedPool.PoolJurors.Where(t => t.GroupNumber.GetValueOrDefault() == pg.GroupNumber.GetValueOrDefault()))
                    {
                        //update last summoned to be the same in Call Off screen
                        if (Singleton.Setting.DateLastServedUpdatedCheckedInORCalledOffJurors)
                        {
                            if ((poolj.MovedFromPoolId.GetValueOrDefault() == 0))
                            {
                                string strFrom = "From: ";
                                if (poolj.Juror.DateLastServed.GetValueOrDefault() != DateTime.MinValue)
                                {
                                    strFrom += poolj.Juror.DateLastServed.GetValueOrDefault().ToString("MM/dd/yyyy");
                                }
                                else
                                {
                                    strFrom += "(BLANK)";
                                }

                                strFrom += " T0: " + pg.AppearanceDate.GetValueOrDefault().ToString("MM/dd/yyyy");

                                AddJurorHistory(poolj, "Date Last Served Changed", strFrom, false);
                                poolj.Juror.DateLastServed = pg.AppearanceDate.GetValueOrDefault();
                            }

                        }

                        AddJurorHistory(poolj, "Group Called Off", "Group was Called Off");
                    }
                }
            }
        }

        private System.Windows.Visibility _childVisible = System.Windows.Visibility.Collapsed;
        /// <summary>
        /// Derived from the same field as ChildVisible, which is why the ChildVisible setter raises
        /// both names.
        /// </summary>
        public bool NotEditingChild
        {
            get { return _childVisible == System.Windows.Visibility.Collapsed; }
        }

        public Visibility ChildVisible
        {
            get { return _childVisible; }
            set
            {
                _childVisible = value;

                PropertyChanged(this, new PropertyChangedEventArgs("ChildVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotEditingChild"));
            }
        }

        #endregion
        
        #region Commands - PoolJuror

        /// <summary>
        /// The inverse and an alias of CanChangePool; each read asks the permission service again
        /// and never prompts.
        /// </summary>
        public bool CanNotChangePool
        {
            get { return !CanChangePool; }
        }

        public bool CanDoChangePool
        {
            get { return CanChangePool; }
        }

        public bool CanChangePool
        {
            get
            {
                return ServiceLocator.PermissionService.DoesHavePermission(RightConstants.PoolEdit);
            }
        }

        public ICommand ChangeGroupCommand
        {
            get { return new DelegateCommand(ChangeGroup); }
        }

        /// <summary>
        /// The dialog gets the live pool and the live selection and applies the change itself;
        /// afterwards only the metrics are refreshed, and the returned parms are not read.
        /// </summary>
        private void ChangeGroup()
        {

            if (SelectedPool == null || SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
            {
                _messageBoxService.Show("Please select one or more jurors to move", "Juror(s) Not Selected");
                return;
            }

            ChangeGroupNumberParms parms = new ChangeGroupNumberParms();
            parms.Pool = SelectedPool;
            parms.SelectedPoolJurors = SelectedPoolJurors;

            parms = NavigationController.ShowChangeGroupNumberView(parms);

            SelectedPool.OnMetricsChanged();
        }

        /// <summary>
        /// The getter never returns null. Save clears and refills this same instance to restore the
        /// selection after a reload.
        /// </summary>
        private ObservableCollection<PoolJuror> _selectedPoolJurors;
        public ObservableCollection<PoolJuror> SelectedPoolJurors
        {
            get
            {
                if (_selectedPoolJurors == null)
                {
                    _selectedPoolJurors = new ObservableCollection<PoolJuror>();
                }

                return _selectedPoolJurors;
            }
            set
            {
                _selectedPoolJurors = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJurors"));
                }
            }
        }

        private string _id = "";
        /// <summary>
        /// Holds the open pool's id, set by the SelectedPool setter, and also whatever text
        /// PoolIDChanged reads, including keyword commands.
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
        /// Reads the ID text. fta and ftat run the service check with or without time. Listed
        /// service method names are passed through and the open pool is reopened. The renumber
        /// spellings renumber jurors and then fall through to the open-by-id path. ncoa and
        /// ncoaupdate start the delayed lookup. Anything else is parsed as a pool id and opened if
        /// found; otherwise excuse starts the batch update, and other text reports not found and
        /// restores ID.
        /// </summary>
        private void PoolIDChanged()
        {
            if (ID.IsEmpty())
                return;

            if (ID.CompareValue() == "fta")
            {
                ID = "";
                RunServiceFTA();
                return;
            }

            if (ID.CompareValue() == "ftat")
            {
                ID = "";
                RunServiceFTA(true);
                return;
            }
            
            if (ID.CompareValue() == "checktosendreportingstatus" ||
                ID.CompareValue() == "checktomarkftas" ||
                ID.CompareValue() == "checktomarkftastime" ||
                ID.CompareValue() == "ncoacheck" ||
                ID.CompareValue() == "ncoachecktime" ||
                ID.CompareValue() == "checktosendnotifications" ||
                ID.CompareValue() == "checktosendnotificationstime")                
            {
                // ID is cleared after the call and, if a pool is open, set back to its id before
                // the pool is reopened so the refreshed data shows.
                RunServiceMethod(ID);
                ID = "";

                if (SelectedPool != null)
                {
                    ID = SelectedPool.Id.ToString();
                    OpenPool(SelectedPool.Id);
                }

                return;
            }
            
            if (ID.CompareValue() == "re number" || ID.CompareValue() == "re-number" || ID.CompareValue() == "renumber")
            {
                ReNumberPoolJurors();
            }

            if (ID.CompareValue() == "ncoa")
            {
                NCOA();

                if (SelectedPool != null)
                {
                    ID = SelectedPool.Id.ToString();
                    OpenPool(SelectedPool.Id);
                }

                return;
            }

            if (ID.CompareValue() == "ncoaupdate")
            {
                NCOAUpdate();

                if (SelectedPool != null)
                {
                    ID = SelectedPool.Id.ToString();
                    OpenPool(SelectedPool.Id);
                }

                return;
            }

            string checkId = ID;

            long poolId = 0;
            // Text that is not a number leaves poolId at 0.
            long.TryParse(ID, out poolId);

            // The current pool is saved before the lookup, even when the id turns out not to
            // exist.
            Save();

            try
            {
                IsBusy = true;
                DoEvents();

                TraceLogging.LogInfo(string.Format("Open Pool Start Id={0}", poolId));

                DateTime start = DateTime.Now;

                Pool tempPool = ServiceLocator.PanelManagementService.GetPool(poolId, PoolLoadLevel.LoadPoolJurorsOnly,
                    Singleton.Setting.ShowJuorExcusedByColumnInPoolWorkspace);
                if (tempPool != null && tempPool.Id > 0)
                {
                    SelectedPool = null;
                    SelectedPool = tempPool;
                    UpdateJurorMilesColumn();

                    GetEvent<ClearGridFilters>().Publish(GridToClear.Venire);

                    UpdateMovedJurorDesc();
                }
                else
                {
                    // The excuse keyword is only reached here, after it failed to open as a pool
                    // id.
                    if (checkId.CompareValue() == "excuse")
                    {
                        UpdateAllPoolsExcuseColumns();
                    }
                    else
                    {
                        _messageBoxService.Show("Pool ID: " + checkId + " not found", "Pool ID Not Found");
                    }

                    if (SelectedPool == null)
                    {
                        ID = "";
                    }
                    else
                    {
                        ID = SelectedPool.Id.ToString();
                    }
                }

                DateTime end = DateTime.Now;
                TimeSpan duration = end.Subtract(start);

                string logging = string.Format(" OpenPool Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", duration.TotalSeconds, duration.TotalMilliseconds, duration.TotalMinutes);
                TraceLogging.LogInfo("Open Pool End");
                TraceLogging.LogInfo(logging);
                TraceLogging.LogInfo("");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Copies MilesAway into Miles for rows with a positive MilesAway when the workspace miles
        /// column is on; other rows keep the Miles they loaded with. SelectedPool must be set.
        /// </summary>
        private void UpdateJurorMilesColumn()
        {
            if (!ShowMilesInPoolWorkspace)
                return;

            foreach (PoolJuror pj in SelectedPool.PoolJurors.Where(t => t.MilesAway.GetValueOrDefault() > 0))
            {
                pj.Miles = pj.MilesAway.GetValueOrDefault();
            }
        }

        public ICommand ReNumberPoolJurorsCommand
        {
            get { return new DelegateCommand(ReNumberPoolJurors); }
        }

        /// <summary>
        /// Renumbering is done by the service; the pool is then reopened so the grid shows the
        /// numbers it assigned.
        /// </summary>
        private void ReNumberPoolJurors()
        {
            if (SelectedPool == null || SelectedPool.PoolJurors.Count == 0)
                return;

            ServiceLocator.VenireService.RenumberPoolJurors(SelectedPool);

            OpenPool(SelectedPool.Id);
        }

        /// <summary>
        /// True when the juror numbers, sorted ascending, are not exactly 1 to N. The numbers are
        /// joined as text with no separator and compared as strings. Example: 1, 2, 4 gives 124
        /// against 123, so true; 1, 2, 3 gives false. A null number adds an empty string.
        /// </summary>
        public bool CanRenumber
        {
            get
            {
                if (SelectedPool == null || SelectedPool.PoolJurors.Count == 0)
                    return false;

                string currentNumbers = "";
                string newNumbers = "";

                SelectedPool.PoolJurors.OrderBy(t => t.JurorNumber.GetValueOrDefault()).ToList().ForEach(t =>
                {
                    currentNumbers += t.JurorNumber.ToString();
                });

                for (int i = 1; i <= SelectedPool.PoolJurors.Count; i++)
                {
                    newNumbers += i.ToString();
                }

                return (currentNumbers != newNumbers);
            }
        }

        #endregion

        #region Batch Updates

        /// <summary>
        /// True only for the duration of UpdateAllPoolsExcuseColumns; the IsBusy setter ignores
        /// assignments while it is set.
        /// </summary>
        private bool _updatingPools;

        /// <summary>
        /// Batch run started by the excuse keyword. It opens every pool found for a fixed start/end
        /// filter in turn, recomputes the excusal columns from the juror data without a message,
        /// and saves each one. Progress text comes from DisplayMessage.
        /// </summary>
        private void UpdateAllPoolsExcuseColumns()
        {
            Save();

            List<Pool> pools = ServiceLocator.VenireService.SearchPools(new PoolSearchFilter() {StartDate = new DateTime(2014, 1, 1), EndDate = new DateTime(2017, 1, 1)});

            long i = 0;
            long total = pools.Count;

            try
            {
                // Set before IsBusy, so the IsBusy assignments right after it and inside OpenPool
                // and Save are all ignored; finally clears the flag first so the closing IsBusy =
                // false takes effect.
                _updatingPools = true;
                IsBusy = true;

                foreach (var pool in pools)
                {
                    i++;

                    DisplayMessage("Updating " + i + " of " + total);
                    SelectedPool = null;
                    OpenPool(pool.Id);
                    UpdateExcuseColumn(false);
                    Save();
                }
            }
            finally
            {
                _updatingPools = false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Overwrites the stored Excused, ExcusedNotPaid and ExcuseDesc with the values computed by
        /// IsExcused, IsExcusedAndNotPaid and GetExcuseDesc. MetricJurorsExcused is read before and
        /// after for the optional message. Nothing is saved here; the caller saves.
        /// </summary>
        private void UpdateExcuseColumn(bool showmessage)
        {
            string before = SelectedPool.MetricJurorsExcused.ToString();
            foreach (PoolJuror pj in SelectedPool.PoolJurors)
            {
                pj.Excused = pj.IsExcused;
                pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
                pj.ExcuseDesc = pj.GetExcuseDesc();
                pj.OnIsExcusedChanged();
            }
            string after = SelectedPool.MetricJurorsExcused.ToString();

            if (showmessage)
            {
                _messageBoxService.Show("Excuses Updated:\r\n\r\nBefore=" + before + "\r\n\r\nAfter=" + after, "Updated");
            }
        }
        #endregion

        #region Master-Service Pools

        private void UpdateMasterPoolInfo()
        {
            UpdateMasterPoolInfo(null);
        }

        /// <summary>
        /// Clears MasterPoolInfo, then for a pool with a MasterPoolId takes the given master or
        /// fetches it by id, loads its jurors and attaches it as SelectedPool.MasterPool.
        /// AddJurorsToPool reads SelectedPool.MasterPool for service pool checks. Passing the
        /// master avoids fetching it again.
        /// </summary>
        private void UpdateMasterPoolInfo(Pool master)
        {
            MasterPoolInfo = "";

            if (SelectedPool == null || SelectedPool.MasterPoolId.GetValueOrDefault() <= 0)
                return;

            Pool masterPool = null;
            if (master == null)
            {
                masterPool = ServiceLocator.PoolService.ById(SelectedPool.MasterPoolId.GetValueOrDefault());
            }
            else
            {
                masterPool = master;
            }

            if (masterPool == null)
                return;

            // A master whose Id does not match the pool's MasterPoolId is not attached.
            if (masterPool.Id != SelectedPool.MasterPoolId.GetValueOrDefault())
                return;

            masterPool = ServiceLocator.VenireService.LoadJurors(masterPool);

            MasterPoolInfo = masterPool.SimpleInfo;

            SelectedPool.MasterPool = masterPool;
        }

        public string CreatePoolText
        {
            get
            {
                if (EnableMasterAndServicePools)
                    return "Create New Service Pool";

                return "Create New Pool";
            }
        }

        #endregion

        private string _masterPoolInfo = "";
        /// <summary>
        /// The setter also raises the visibility flag, the qualified-metric flag, MetricHeight and
        /// IsMasterPool, because UpdateMasterPoolInfo runs on every pool switch and those values
        /// depend on the open pool.
        /// </summary>
        public string MasterPoolInfo
        {
            get { return _masterPoolInfo; }
            set
            {
                _masterPoolInfo = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("MasterPoolInfo"));
                    PropertyChanged(this, new PropertyChangedEventArgs("MasterPoolInfoVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowReturnAndQualifiedMetric"));
                    PropertyChanged(this, new PropertyChangedEventArgs("MetricHeight"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsMasterPool"));
                }
            }
        }

        /// <summary>
        /// True only for an open pool with no MasterPoolId and only while
        /// OnlyPullQualifiedJurorsForServicePool is on.
        /// </summary>
        public bool ShowReturnAndQualifiedMetric
        {
            get
            {
                //only show the qualified metrics on master pool screen if
                //we are only pulling qualified jurors
                if (SelectedPool != null)
                {
                    if (SelectedPool.MasterPoolId.GetValueOrDefault()  == 0)
                    {
                        return Singleton.Setting.OnlyPullQualifiedJurorsForServicePool;
                    }
                }

                return false;
            }
        }

        public long MetricHeight
        {
            get { return (ShowReturnAndQualifiedMetric ? 150 : 125); }
        }

        public bool MasterPoolInfoVisible
        {
            get { return !MasterPoolInfo.IsEmpty(); }
        }

        /// <summary>
        /// A pool counts as master when the feature is on and its MasterPoolId is null or 0;
        /// CreateMasterPool makes such pools.
        /// </summary>
        public bool IsMasterPool
        {
            get
            {
                if (EnableMasterAndServicePools && SelectedPool != null)
                {
                    return SelectedPool.MasterPoolId.GetValueOrDefault() == 0;
                }

                return false;
            }
        }

        public bool EnableMasterAndServicePools
        {
            get { return Singleton.Setting.EnableMasterAndServicePools; }
        }

        public bool DoNotEnableMasterAndServicePools
        {
            get { return !EnableMasterAndServicePools; }
        }

        /// <summary>
        /// Shows the master pool picker with masterId preselected, 0 for none, and returns the
        /// chosen pool, or null when the picker is cancelled or nothing was chosen.
        /// </summary>
        private Pool GetMasterPool(long masterId = 0)
        {
            SelectMasterPoolParms poolParms = new SelectMasterPoolParms();
            poolParms.Pools = null;
            poolParms.CurrentId = masterId;

            poolParms = NavigationController.ShowSelectMasterPoolView(poolParms);

            if (!poolParms.Selected || poolParms.SelectedPool == null)
            {
                return null;
            }

            return poolParms.SelectedPool;
        }

        /// <summary>
        /// Passing the chosen pool lets UpdateMasterPoolInfo skip fetching it. Nothing is saved
        /// here: CreatePool saves right after, while ChangeMasterPool leaves it to the next Save.
        /// </summary>
        private void SetMasterPool(Pool masterPool)
        {
            SelectedPool.MasterPoolId = masterPool.Id;

            UpdateMasterPoolInfo(masterPool);
        }

        public ICommand ChangeMasterPoolCommand
        {
            get { return new DelegateCommand(ChangeMasterPool); }
        }
        

        private void ChangeMasterPool()
        {
            if (SelectedPool == null)
                return;

            Pool pool = GetMasterPool(SelectedPool.MasterPoolId.GetValueOrDefault());

            if (pool == null)
            {
                return;
            }

            SetMasterPool(pool);
        }

        /// <summary>
        /// Built once from active jurisdictions sorted by description; CheckToUpdateJurisdictions
        /// edits this same collection in place.
        /// </summary>
        private ObservableCollection<Jurisdiction> _jurisdictions;
        public ObservableCollection<Jurisdiction> Jurisdictions
        {
            get
            {
                if (_jurisdictions == null)
                {
                    _jurisdictions = new ObservableCollection<Jurisdiction>(Singleton.Jurisdictions.Where(t=> t.Active.GetValueOrDefault()).OrderBy(t=> t.Description));
                }

                return _jurisdictions;
            }
            set
            {
                _jurisdictions = value;

                PropertyChanged(this, new PropertyChangedEventArgs("Jurisdictions"));
            }
        }

        public bool ShowJurisdiction
        {
            get { return Singleton.Setting.ShowJurisdiction; }
        }

        public bool ShowAgeInGrids
        {
            get { return Singleton.Setting.ShowAgeInGrids; }
        }

        public ICommand ShowCaseEventWindowCommand
        {
            get { return new DelegateCommand(ShowCaseEventWindow); }
        }

        private void ShowCaseEventWindow()
        {
            CaseEventParms parms = new CaseEventParms();

            parms = NavigationController.ShowCaseEventWindow(parms);
        }

        public bool CaseEventsVisible
        {
            get { return Singleton.Setting.ShowCaseEvents; }
        }

        public ICommand ShowExcuseWindowCommand
        {
            get { return new DelegateCommand(ShowExcuseWindow); }
        }

        /// <summary>
        /// After the excusal dialog, which works on the live pool and selection, metrics are
        /// refreshed. If the dialog added a document, each selected juror is fetched again by id
        /// and any document whose Id is not already on the row's juror is appended.
        /// </summary>
        public void ShowExcuseWindow()
        {
            if (!CanDoMainEdits)
            {
                return;
            }

            if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
            {
                _messageBoxService.Show("No Jurors are selected", "Jurors Not Selected");

                return;
            }

            JurorExcusalParms parms = new JurorExcusalParms();
            parms.Pool = SelectedPool;
            parms.SelectedPoolJurors = SelectedPoolJurors;

            parms = NavigationController.ShowJurorExcusalView(parms);

            SelectedPool.OnMetricsChanged();

            if (parms.AddedDocument)
            {
                foreach (PoolJuror pj in SelectedPoolJurors)
                {
                    JurorSearchFilter filter = new JurorSearchFilter();
                    filter.SearchText = pj.JurorId.GetValueOrDefault().ToString();
                    filter.IDSearchOnly = true;

                    try
                    {
                        IsBusy = true;
                        DoEvents();

                        List<Juror> jurors = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter);

                        // Only a single exact match is merged; no result or several leave the row
                        // unchanged.
                        if (jurors.Count == 1)
                        {
                            Juror juror = jurors[0];

                            bool found = false;
                            foreach (Document newdoc in juror.Documents)
                            {
                                found = pj.Juror.Documents.Any(t => t.Id == newdoc.Id);

                                if (!found)
                                {
                                    pj.Juror.Documents.Add(newdoc);

                                    // A document tied to a pool-juror but without a PoolId gets
                                    // the open pool's id.
                                    if (newdoc.PoolJurorId.GetValueOrDefault() > 0 && newdoc.PoolId <= 0)
                                    {
                                        newdoc.PoolId = SelectedPool.Id;
                                        newdoc.OnPoolJurorIdChanged();
                                    }
                                }
                            }

                            pj.OnDocumentStateChanged();
                        }
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
        }

        public ICommand ShowPanelCommand
        {
            get { return new DelegateCommand(ShowPanel); }
        }

        /// <summary>
        /// Prefers the first seated panel and opens it in the Panels workspace; otherwise opens the
        /// first seated pool here. When neither id is positive nothing happens. SelectedPoolJuror
        /// must be set.
        /// </summary>
        public void ShowPanel()
        {
            if (SelectedPoolJuror.GetFirstSeatedPanelID() > 0)
            {
                Save();

                NavigationController.NavigateToWorkspace(Workspace.Panels);

                GetEvent<OpenPanel>().Publish(SelectedPoolJuror.GetFirstSeatedPanelID());
            }
            else
            {
                if (SelectedPoolJuror.GetFirstSeatedPoolID() > 0)
                {
                    Save();

                    OpenPool(SelectedPoolJuror.GetFirstSeatedPoolID());
                }
            }
        }

        public ICommand OpenMasterPoolCommand
        {
            get { return new DelegateCommand(OpenMasterPool); }
        }

        private void OpenMasterPool()
        {
            if (SelectedPool == null)
                return;

            if (SelectedPool.MasterPoolId.GetValueOrDefault() <= 0)
                return;

            Save();

            OpenPool(SelectedPool.MasterPoolId.GetValueOrDefault());
        }

        public ICommand UpdatePoolMetricsCommand
        {
            get { return new DelegateCommand(UpdatePoolMetrics); }
        }

        /// <summary>
        /// Refreshes the metrics and, when a row is selected, saves that row and selects the object
        /// the save call returns.
        /// </summary>
        private void UpdatePoolMetrics()
        {
            if (SelectedPool != null)
            {
                SelectedPool.OnMetricsChanged();
            }

            if (SelectedPoolJuror == null)
                return;

           SelectedPoolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(SelectedPoolJuror);
        }

        public ICommand ShowDocumentsCommand
        {
            get { return new DelegateCommand(ShowDocuments); }
        }


        /// <summary>
        /// Reloads the juror before opening the document window and fills PoolId on documents tied
        /// to a pool-juror but missing one. For this row it uses the row's PoolId; for other rows
        /// it looks up that pool-juror by id. After the window closes the juror is saved through
        /// JurorManagementService and the row's document state is refreshed.
        /// </summary>
        public void ShowDocuments()
        {
            if (!CanDoMainEdits)
            {
                return;
            }

            if (SelectedPoolJuror == null)
            {
                _messageBoxService.Show("Please select a Juror.", "Juror Not Selected");
                return;
            }

            DocumentParms parms = new DocumentParms();
            SelectedPoolJuror.Juror = ServiceLocator.JurorService.ById(SelectedPoolJuror.JurorId.GetValueOrDefault());
            parms.Juror = SelectedPoolJuror.Juror;
            parms.PoolId = SelectedPoolJuror.PoolId.GetValueOrDefault();
            parms.PoolJurorId = SelectedPoolJuror.Id;

            //make sure these are the right poolid associations
            //when viewing a panel, causes issue otherwise
            foreach (Document doc in parms.Juror.Documents)
            {
                if (doc.PoolJurorId.GetValueOrDefault() > 0 && doc.PoolId <= 0)
                {
                    if (doc.PoolJurorId.GetValueOrDefault() == SelectedPoolJuror.Id)
                    {
                        doc.PoolId = SelectedPoolJuror.PoolId.GetValueOrDefault();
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

            NavigationController.ShowDocumentWindow(parms);

            try
            {
                IsBusy = true;
                DoEvents();

                SelectedPoolJuror.Juror = ServiceLocator.JurorManagementService.SaveJuror(parms.Juror);
            }
            finally
            {
                IsBusy = false;
            }


            SelectedPoolJuror.OnDocumentStateChanged();
        }

        public bool ShowAddJurorManual
        {
            get { return Singleton.Setting.ShowAddJurorManual; }
        }

        public ICommand AddJurorToPoolManuallyCommand
        {
            get { return new DelegateCommand(AddJurorToPoolManually); }
        }

        /// <summary>
        /// Adds one juror picked in the search window; JurorID 0 and jurors already in the pool are
        /// refused. The new row gets the pool dates, default employer-paid days when none are set,
        /// excusal fields and the next juror number. After saving, the unsaved object in PoolJurors
        /// is swapped for the returned one. Two history entries are written, DateLastSummoned is
        /// set to the pool start date, and the juror is saved.
        /// </summary>
        private void AddJurorToPoolManually()
        {
            if (SelectedPool == null)
                return;

            if (!CanDoMainEdits)
            {
                return;
            }



            SearchJurorsParms jurorParms = NavigationController.ShowSearchJurorsWindow();

            if (jurorParms.JurorID == 0)
                return;

            if (SelectedPool.PoolJurors.Any(t => t.JurorId.GetValueOrDefault() == jurorParms.JurorID))
            {
                _messageBoxService.Show("This Juror already exists in this pool.", "Cannot Add Juror");
                return;
            }

            Juror juror = ServiceLocator.JurorService.ById(jurorParms.JurorID);

            PoolJuror poolJuror = PoolJuror.CreateNew(juror);
            poolJuror.Juror = juror;
            poolJuror.PoolStartDate = SelectedPool.StartDate;
            poolJuror.PoolEndDate = SelectedPool.EndDate;
            poolJuror.JurorId = jurorParms.JurorID;
            // Only a null value is replaced by the default from settings.
            if (!poolJuror.EmployeerPaidDays.HasValue)
            {
                poolJuror.EmployeerPaidDays = Singleton.Setting.DefaultEmployerPaidDays;
            }

            poolJuror.Excused = poolJuror.IsExcused;
            poolJuror.ExcusedNotPaid = poolJuror.IsExcusedAndNotPaid;
            poolJuror.ExcuseDesc = poolJuror.GetExcuseDesc();

            if (poolJuror.Excused.GetValueOrDefault())
            {
                poolJuror.PoolJurorStatusId = poolJuror.StatusId;
            }

            //add the juror to the pool
            SelectedPool.PoolJurors.Add(poolJuror);

            //calc the next jurornumber
            int num = 0;
            // Juror number is the highest existing number plus 1; rows numbered 1, 2 and 5 give 6.
            // The new row is already in the list without a number, so it counts as 0.
            foreach (PoolJuror pj in SelectedPool.PoolJurors)
            {
                if (pj.JurorNumber.GetValueOrDefault() > num)
                    num = pj.JurorNumber.GetValueOrDefault();
            }

            num++;

            poolJuror.JurorNumber = num;
            poolJuror.PoolId = SelectedPool.Id;

            // Removal uses the reference kept before the save, since the returned object is the
            // one that goes into the list.
            PoolJuror unsavedJuror = poolJuror;
            poolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);
            SelectedPool.PoolJurors.Remove(unsavedJuror);
            SelectedPool.PoolJurors.Add(poolJuror);

            //add them to history
            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Manually Added To Pool", "Added to Pool " + SelectedPool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + SelectedPool.Description.NullSafeTrim() : "") + "; Juror Number " + poolJuror.JurorNumber.GetValueOrDefault(), pooljurorid: poolJuror.Id);
            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Summons Address & DL", poolJuror.LineAddressAndDL, pooljurorid: poolJuror.Id);
            poolJuror.Juror.DateLastSummoned = SelectedPool.StartDate;
            poolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);

            SelectedPool.OnMetricsChanged();

            PropertyChanged(this, new PropertyChangedEventArgs("CanModifyPoolWhenJurorsAdded"));
        }


        public ICommand MoveJurorsCommand
        {
            get { return new DelegateCommand(MoveJurors); }
        }

        /// <summary>
        /// Pulls a juror picked in the search window into the open pool. A row here that was moved
        /// out makes that pool the source and is reactivated, a move back; a row here that was not
        /// moved out blocks the move. Otherwise the user picks a source pool the juror has not
        /// moved out of. The source must differ from the open pool and pass PassesCheckToMovePool.
        /// The source row is then made inactive and pointed at the open pool.
        /// </summary>
        public void MoveJurors()
        {
            if (SelectedPool == null)
                return;

            if (!CanDoMainEdits)
            {
                return;
            }

            SearchJurorsParms jurorParms = NavigationController.ShowSearchJurorsWindow();

            if (jurorParms.JurorID == 0)
                return;

            long poolId = 0;
            PoolJuror hasJuror = null;

            foreach (var poolj in SelectedPool.PoolJurors)
            {
                if (poolj.JurorId.GetValueOrDefault() == jurorParms.JurorID)
                {
                    if (poolj.MovedToPoolId.GetValueOrDefault() > 0)
                    {
                        if (
                            !PassesCheckToMovePool(jurorParms.JurorID,
                                poolj.MovedToPoolId.GetValueOrDefault()))
                        {
                            return;
                        }

                        if (_messageBoxService.Show("Are you sure you want to move this juror back to this pool?",
                            "Confirm move back",
                            MessageboxService.GenericMessageBoxButton.YesNo) ==
                        MessageboxService.GenericMessageBoxResult.No)
                        {
                            return;
                        }

                        poolId = poolj.MovedToPoolId.GetValueOrDefault();
                        hasJuror = poolj;
                        break;
                    }
                    else
                    {
                        _messageBoxService.Show("This Juror already exists in this pool.", "Cannot Add Juror");
                        return;
                    }
                }
            }

            // No move back was found, so the user picks the source pool, limited to pools for this
            // juror.
            if (poolId == 0)
            {
                SearchPoolsParms poolParms = NavigationController.ShowSearchPoolsWindow(new SearchPoolsParms
                {
                    JurorID = jurorParms.JurorID,
                    CanChangeJurorID = false,
                    ShowOnlyPoolsJurorsHasNotMoved = true
                });

                poolId = poolParms.PoolID;
            }

            if (poolId == 0)
            {
                return;
            }

            if (poolId == SelectedPool.Id)
            {
                _messageBoxService.Show("Cannot select the same pool", "Same Pool Chosen");
                return;
            }

            TraceLogging.LogInfo("MoveJuror: Start: jurorid=" + jurorParms.JurorID);
            DateTime start = DateTime.Now;

            if (!PassesCheckToMovePool(jurorParms.JurorID, poolId))
            {
                TraceLogging.LogInfo("MoveJuror: End - Move Not Allowed");
                return;
            }

            // The source row is found by pool id among the juror's latest pool rows and has to be
            // there; its payment, address, custom and debit card fields are copied to the new row.
            List<PoolJuror> poolJurors = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(jurorParms.JurorID);
            PoolJuror prevPoolJuror = poolJurors.FirstOrDefault(t => t.PoolId.GetValueOrDefault() == poolId);

            Juror juror = ServiceLocator.JurorService.ById(jurorParms.JurorID);
            if (hasJuror == null)
            {
                PoolJuror poolJuror = PoolJuror.CreateNew(juror);
                poolJuror.Juror = juror;
                poolJuror.PoolStartDate = SelectedPool.StartDate;
                poolJuror.PoolEndDate = SelectedPool.EndDate;
                poolJuror.JurorId = jurorParms.JurorID;

                poolJuror.EmployeerPaidDays = prevPoolJuror.EmployeerPaidDays;
                if (!poolJuror.EmployeerPaidDays.HasValue)
                {
                    poolJuror.EmployeerPaidDays = Singleton.Setting.DefaultEmployerPaidDays;
                }

                //only possible if this single juror selection is used by single juror payment screen
                poolJuror.EmployeerPaid = prevPoolJuror.EmployeerPaid;
                poolJuror.DonatePay = prevPoolJuror.DonatePay;
                poolJuror.DonatePayToId = prevPoolJuror.DonatePayToId;
                poolJuror.DoesNotWantToReceivePayment = prevPoolJuror.DoesNotWantToReceivePayment;
                poolJuror.MovedFromPoolId = poolId;

                poolJuror.Address1 = prevPoolJuror.Address1;
                poolJuror.Address2 = prevPoolJuror.Address2;
                poolJuror.City = prevPoolJuror.City;
                poolJuror.State = prevPoolJuror.State;
                poolJuror.Zip = prevPoolJuror.Zip;

                poolJuror.Custom1 = prevPoolJuror.Custom1;
                poolJuror.Custom2 = prevPoolJuror.Custom2;
                poolJuror.Custom3 = prevPoolJuror.Custom3;

                poolJuror.DebitCardID = prevPoolJuror.DebitCardID;

                poolJuror.Excused = poolJuror.IsExcused;
                poolJuror.ExcusedNotPaid = poolJuror.IsExcusedAndNotPaid;
                poolJuror.ExcuseDesc = poolJuror.GetExcuseDesc();

                if (poolJuror.Excused.GetValueOrDefault())
                {
                    poolJuror.PoolJurorStatusId = poolJuror.StatusId;
                }

                // OrigPoolId keeps the first pool of a chain of moves: the source's OrigPoolId
                // when set, otherwise the source itself. Example: moves 10 to 20 to 30 leave the
                // row in 30 with MovedFromPoolId 20 and OrigPoolId 10.
                if (prevPoolJuror.OrigPoolId.GetValueOrDefault() == 0)
                {
                    poolJuror.OrigPoolId = poolJuror.MovedFromPoolId;
                }
                else
                {
                    poolJuror.OrigPoolId = prevPoolJuror.OrigPoolId.GetValueOrDefault();
                }

                //add the juror to the pool
                SelectedPool.PoolJurors.Add(poolJuror);

                //calc the next jurornumber
                int num = 0;
                foreach (PoolJuror pj in SelectedPool.PoolJurors)
                {
                    if (pj.JurorNumber.GetValueOrDefault() > num)
                        num = pj.JurorNumber.GetValueOrDefault();
                }

                num++;

                poolJuror.JurorNumber = num;
                poolJuror.PoolId = SelectedPool.Id;

                PoolJuror unsavedJuror = poolJuror;
                poolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);
                SelectedPool.PoolJurors.Remove(unsavedJuror);
                SelectedPool.PoolJurors.Add(poolJuror);

                //add them to history
                juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + poolId + " To Pool " + SelectedPool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + SelectedPool.Description.NullSafeTrim() : "") + "; Juror Number " + poolJuror.JurorNumber.GetValueOrDefault(), pooljurorid: poolJuror.Id);
                poolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);


                //Update previous poolJuror
                prevPoolJuror.Active = false;
                // The source row stays stored but inactive, with MovedToPoolId pointing here;
                // PassesCheckToMovePool and MoveMultiJurorsToAnotherPool refuse rows that have
                // MovedToPoolId set.
                prevPoolJuror.MovedToPoolId = SelectedPool.Id;
                prevPoolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(prevPoolJuror);
                SelectedPool.OnMetricsChanged();

            }
            else
            {
                // Move back: the existing row is reactivated, its moved-to link cleared and its
                // dates taken from the open pool. Its status is set from its excusal state, or 0
                // when not excused.
                hasJuror.Active = true;
                hasJuror.MovedToPoolId = null;

                //these may have changed pool dates and such, so we can't assume they are the same
                //keep this for back moving jurors, but update this for move by panel/jury summons panel
                hasJuror.PoolStartDate = SelectedPool.StartDate;
                hasJuror.PoolEndDate = SelectedPool.EndDate;

                hasJuror.Excused = hasJuror.IsExcused;
                hasJuror.ExcusedNotPaid = hasJuror.IsExcusedAndNotPaid;
                hasJuror.ExcuseDesc = hasJuror.GetExcuseDesc();

                if (hasJuror.Excused.GetValueOrDefault())
                {
                    hasJuror.PoolJurorStatusId = hasJuror.StatusId;
                }
                else
                {
                    hasJuror.PoolJurorStatusId = 0;
                }


                hasJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(hasJuror);
                juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + poolId + " To Pool " + SelectedPool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + SelectedPool.Description.NullSafeTrim() : "") + "; Juror Number " + hasJuror.JurorNumber.GetValueOrDefault(), pooljurorid: hasJuror.Id);
                hasJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);

                hasJuror.OnIsExcusedChanged();

                //Update previous poolJuror
                prevPoolJuror.Active = false;
                prevPoolJuror.MovedToPoolId = SelectedPool.Id;
                prevPoolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(prevPoolJuror);
                SelectedPool.OnMetricsChanged();
            }

            DateTime end = DateTime.Now;
            TimeSpan duration = end.Subtract(start);

            string logging = string.Format(" MoveJuror: Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", duration.TotalSeconds, duration.TotalMilliseconds, duration.TotalMinutes);
            TraceLogging.LogInfo("MoveJuror: End");
            TraceLogging.LogInfo(logging);
            TraceLogging.LogInfo("");
        }

        public ICommand MoveMultiJurorsToAnotherPoolCommand
        {
            get { return new DelegateCommand(MoveMultiJurorsToAnotherPool); }
        }

        /// <summary>
        /// Pushes the selected rows out of the open pool into a chosen target, the reverse of
        /// MoveJurors. Any selected row already moved out stops the whole operation before a target
        /// is chosen. The target is loaded at SummaryOnly level to see which jurors it already has.
        /// A row there is reactivated as a move back; otherwise a new row is built from the source
        /// row. Each juror is saved separately, so a failure midway leaves earlier jurors moved.
        /// </summary>
        private void MoveMultiJurorsToAnotherPool()
        {
            if (SelectedPool == null)
                return;

            if (!CanDoMainEdits)
            {
                return;
            }

            if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
            {
                _messageBoxService.Show("No Jurors Selected to Move", "Cannot Move Jurors");
                return;
            }


            //check to make sure none of the selected jurors have already been
            //moved
            foreach (PoolJuror pj in SelectedPoolJurors)
            {
                if (pj.MovedToPoolId.GetValueOrDefault() != 0)
                {
                    _messageBoxService.Show("Cannot move Juror Number: " + pj.JurorNumber + " since they were already moved to another pool (PoolID " + pj.MovedToPoolId.GetValueOrDefault().ToString() + " ).", "Cannot Move Jurors");
                    return;
                }
            }

            SearchPoolsParms poolParms = NavigationController.ShowSearchPoolsWindow();

            if (poolParms == null || poolParms.PoolID <= 0)
            {
                return;
            }

            if (poolParms.PoolID == SelectedPool.Id)
            {
                _messageBoxService.Show("Jurors are already on this Pool, please select another Pool.", "Cannot Move Jurors");
                return;
            }
            TraceLogging.LogInfo("MoveMultiJurors: Start");
            DateTime start = DateTime.Now;

            //get the current pool by its ID
            //the tempPool is not the updated version, we need to fetch the Pool
            //from the servicelocator to see the latest info so we know who is already there
            //in order to move back and to prevent moving to the same pool twice
            var tempPool = ServiceLocator.PanelManagementService.GetPool(poolParms.PoolID, PoolLoadLevel.SummaryOnly);

            // Iterates a copy of the selection.
            foreach (PoolJuror pj in SelectedPoolJurors.ToList())
            {
                PoolJuror hasJuror = tempPool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault());

                if (hasJuror != null)
                {
                    if (hasJuror.JurorId.GetValueOrDefault() == 0)
                    {
                        hasJuror = null;
                    }
                }

                if (hasJuror == null)
                {
                    PoolJuror poolJuror = PoolJuror.CreateNew(pj.Juror);
                    poolJuror.Juror = pj.Juror;
                    poolJuror.PoolStartDate = tempPool.StartDate;
                    poolJuror.PoolEndDate = tempPool.EndDate;
                    poolJuror.JurorId = pj.JurorId.GetValueOrDefault();

                    poolJuror.EmployeerPaidDays = pj.EmployeerPaidDays;

                    if (!poolJuror.EmployeerPaidDays.HasValue)
                    {
                        poolJuror.EmployeerPaidDays = Singleton.Setting.DefaultEmployerPaidDays;
                    }

                    //only possible if this single juror selection is used by single juror payment screen
                    poolJuror.EmployeerPaid = pj.EmployeerPaid;
                    poolJuror.DonatePay = pj.DonatePay;
                    poolJuror.DonatePayToId = pj.DonatePayToId;
                    poolJuror.DoesNotWantToReceivePayment = pj.DoesNotWantToReceivePayment;
                    poolJuror.MovedFromPoolId = SelectedPool.Id;

                    poolJuror.Address1 = pj.Address1;
                    poolJuror.Address2 = pj.Address2;
                    poolJuror.City = pj.City;
                    poolJuror.State = pj.State;
                    poolJuror.Zip = pj.Zip;
                    poolJuror.Custom1 = pj.Custom1;
                    poolJuror.Custom2 = pj.Custom2;
                    poolJuror.Custom3 = pj.Custom3;
                    poolJuror.DebitCardID = pj.DebitCardID;

                    poolJuror.Excused = poolJuror.IsExcused;
                    poolJuror.ExcusedNotPaid = poolJuror.IsExcusedAndNotPaid;
                    poolJuror.ExcuseDesc = poolJuror.GetExcuseDesc();

                    if (poolJuror.Excused.GetValueOrDefault())
                    {
                        poolJuror.PoolJurorStatusId = poolJuror.StatusId;
                    }

                    if (pj.OrigPoolId.GetValueOrDefault() == 0)
                    {
                        poolJuror.OrigPoolId = poolJuror.MovedFromPoolId;
                    }
                    else
                    {
                        poolJuror.OrigPoolId = pj.OrigPoolId.GetValueOrDefault();
                    }

                    //add the juror to the pool
                    tempPool.PoolJurors.Add(poolJuror);

                    //calc the next jurornumber
                    int num = 0;
                    // New rows are added to tempPool.PoolJurors before numbering, so jurors moved
                    // in one batch get consecutive numbers after the target's highest. Example:
                    // target maximum 30 and three jurors moved gives 31, 32 and 33.
                    foreach (PoolJuror tpj in tempPool.PoolJurors)
                    {
                        if (tpj.JurorNumber.GetValueOrDefault() > num)
                            num = tpj.JurorNumber.GetValueOrDefault();
                    }

                    num++;

                    poolJuror.JurorNumber = num;
                    poolJuror.PoolId = tempPool.Id;

                    poolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);

                    //add them to history
                    pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + SelectedPool.Id + " To Pool " + tempPool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + tempPool.Description.NullSafeTrim() : "") + "; Juror Number " + poolJuror.JurorNumber.GetValueOrDefault(), pooljurorid: poolJuror.Id);
                    poolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);


                    //Update previous poolJuror
                    pj.Active = false;
                    pj.MovedToPoolId = tempPool.Id;
                    ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                    SelectedPool.OnMetricsChanged();
                }
                else
                {
                    hasJuror.Active = true;

                    hasJuror.MovedToPoolId = null;

                    //these may have changed pool dates and such, so we can't assume they are the same
                    //keep this for back moving jurors, but update this for move by panel/jury summons panel
                    hasJuror.PoolStartDate = tempPool.StartDate;
                    hasJuror.PoolEndDate = tempPool.EndDate;

                    hasJuror.Excused = hasJuror.IsExcused;
                    hasJuror.ExcusedNotPaid = hasJuror.IsExcusedAndNotPaid;
                    hasJuror.ExcuseDesc = hasJuror.GetExcuseDesc();

                    if (hasJuror.Excused.GetValueOrDefault())
                    {
                        hasJuror.PoolJurorStatusId = hasJuror.StatusId;
                    }
                    else
                    {
                        hasJuror.PoolJurorStatusId = 0;
                    }

                    hasJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(hasJuror);
                    pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + SelectedPool.Id + " To Pool " + tempPool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + tempPool.Description.NullSafeTrim() : "") + "; Juror Number " + hasJuror.JurorNumber.GetValueOrDefault(), pooljurorid: hasJuror.Id);
                    hasJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);
                    hasJuror.OnIsExcusedChanged();

                    //Update previous poolJuror
                    pj.Active = false;
                    pj.MovedToPoolId = tempPool.Id;
                    ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                    SelectedPool.OnMetricsChanged();
                }
            }


            DateTime end = DateTime.Now;
            TimeSpan duration = end.Subtract(start);

            string logging = string.Format(" MoveMultiJurors: Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", duration.TotalSeconds, duration.TotalMilliseconds, duration.TotalMinutes);
            TraceLogging.LogInfo("MoveMultiJurors: End");
            TraceLogging.LogInfo(logging);
            TraceLogging.LogInfo("");
        }

        /// <summary>
        /// Adds a history entry to the row's juror under the connection's user id, tagged with the
        /// pool-juror id. With save false the entry stays in memory until a later call saves the
        /// juror; ChangeJurorGroupNumber and SaveChild use this to write two entries with one save.
        /// </summary>
        private void AddJurorHistory(PoolJuror poolj, string activity, string description, bool save = true)
        {
            poolj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, activity, description, pooljurorid: poolj.Id);

            if (save)
            {
                poolj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(poolj.Juror);
            }
        }

        /// <summary>
        /// The title argument is not passed to the dialog. Returns null when the dialog is
        /// cancelled; the dialog's Activity becomes the history description and its Description the
        /// notes.
        /// </summary>
        private History GetHistory(string title)
        {
            AddCustomHistoryParms parms = new AddCustomHistoryParms();

            parms = NavigationController.ShowAddCustomHistoryView(parms);

            if (!parms.Selected)
            {
                return null;
            }

            History h = History.CreateNew();
            h.ActivityUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
            h.Description = parms.Activity;
            h.Notes = parms.Description;

            return h;
        }

        public ICommand AddCustomHistoryToPoolCommand
        {
            get { return new DelegateCommand(AddCustomHistoryToPool); }
        }

        /// <summary>
        /// Requires an open pool and the AddCustomHistory right or an override, then writes the
        /// chosen entry for the whole pool in one service call.
        /// </summary>
        private void AddCustomHistoryToPool()
        {
            if (SelectedPool == null)
            {
                _messageBoxService.Show("Pool is not opened.", "Pool Not Open");
                return;
            }

            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AddCustomHistory))
            {
                OverrideParams parms = new OverrideParams();
                parms.Permissions = RightConstants.AddCustomHistory.ToString();
                parms.Prompt = "Add Custom Juror History";

                NavigationController.ShowOverrideWindow(parms);

                if (!parms.OverrideSucceeded)
                {
                    return;
                }
            }


            History selHist = GetHistory("Add History to Entire Pool");

            if (selHist == null)
            {
                return;
            }

            try
            {
                IsBusy = true;
                DisplayMessage("Adding History Records...");

                ServiceLocator.VenireService.AddCustomHistoryForPool(SelectedPool, selHist);
            }
            finally
            {
                IsBusy = false;
            }

        }

        public ICommand AddCustomHistoryToSelectedJurorsCommand
        {
            get { return new DelegateCommand(AddCustomHistoryToSelectedJurors); }
        }

        /// <summary>
        /// Same steps as AddCustomHistoryToPool, but the entry goes only to the rows selected in
        /// the grid.
        /// </summary>
        private void AddCustomHistoryToSelectedJurors()
        {
            if (SelectedPool == null || SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
            {
                _messageBoxService.Show("There are no Jurors Selected, please select at least one Juror.", "Nothing Selected");
                return;
            }

            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AddCustomHistory))
            {
                OverrideParams parms = new OverrideParams();
                parms.Permissions = RightConstants.AddCustomHistory.ToString();
                parms.Prompt = "Add Custom Juror History";

                NavigationController.ShowOverrideWindow(parms);

                if (!parms.OverrideSucceeded)
                {
                    return;
                }
            }

            History selHist = GetHistory("Add History to Selected Jurors");

            if (selHist == null)
            {
                return;
            }

            try
            {
                IsBusy = true;
                DisplayMessage("Adding History Records...");

                ServiceLocator.VenireService.AddCustomHistoryForJurors(SelectedPoolJurors.ToList(), selHist);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Finds the juror's row in poolId among the juror's latest pool rows, which must contain
        /// one. If that row already has a MovedToPoolId, the move is refused with a message;
        /// otherwise it passes.
        /// </summary>
        private bool PassesCheckToMovePool(long jurorId, long poolId)
        {
            //make sure this juror hasn't been previously moved to this pool
            //if it was moved to this pool, they cannot be move again until
            //the previous move is undone
            List<PoolJuror> poolJurors = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(jurorId);

            PoolJuror prevPoolJuror = poolJurors.FirstOrDefault(t => t.PoolId.GetValueOrDefault() == poolId);

            //allow the move back but not to any in the middle
            if (prevPoolJuror.MovedToPoolId.GetValueOrDefault() != 0)
            {
                _messageBoxService.Show(string.Format("Cannot move Juror Number: {0} since they were already moved to another pool.", prevPoolJuror.JurorNumber), "Cannot Move Jurors");
                return false;
            }

            return true;
        }


        public ICommand EditJurorCommand
        {
            get
            {
                return new DelegateCommand(EditJuror);
            }
        }

        /// <summary>
        /// Reloads the juror into the selected row before the dialog, then takes the dialog's juror
        /// back and refreshes the notify-by column.
        /// </summary>
        private void EditJuror()
        {
            if (!CanDoMainEdits)
            {
                return;
            }

            if (SelectedPoolJuror == null)
            {
                _messageBoxService.Show("Please select a Juror", "No Juror Selected");
                return;
            }

            EditJurorParms parms = new EditJurorParms();
            parms.PoolJuror = SelectedPoolJuror;
            parms.PoolJuror.Juror = ServiceLocator.JurorService.ById(SelectedPoolJuror.JurorId.GetValueOrDefault());

            parms = NavigationController.ShowEditJurorView(parms);

            SelectedPoolJuror.Juror = parms.PoolJuror.Juror;

            SelectedPoolJuror.OnNotifyByChanged();
        }

        #region Reports

        private void ShowReport(string programcontrol)
        {
            ShowReport(programcontrol, "poolid", SelectedPool.Id.ToString());
        }

        private void ShowReportSelectedJurors(string programcontrol)
        {
            // Only an empty selection is warned about; otherwise the report gets the selected
            // JurorIds through ShowReport.
            if (SelectedPoolJurors?.Count == 0)
            {
                _messageBoxService.Show("No Jurors Are Selected in Grid", "No Jurors Selected");
                return;
            }

            ShowReport(programcontrol, "poolid", SelectedPool.Id.ToString(), true);
        }

        private ObservableCollection<ContextMenuVM> _printList;
        /// <summary>
        /// Built once from Singleton.Reports flagged IsPoolGroup, sorted by description; each entry
        /// opens its report for the open pool. Reports loaded later are not added.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList
        {
            get
            {
                if (_printList == null)
                {
                    _printList = new ObservableCollection<ContextMenuVM>();

                    foreach (var report in Singleton.Reports.Where(t=> t.IsPoolGroup).OrderBy(t => t.SimpleDescription))
                    {
                        _printList.Add(new ContextMenuVM
                        {
                            Displayname = report.SimpleDescription,
                            MyContextMenuCommand = new DelegateCommand(() =>
                            {
                                ShowReport(report.ProgramControl);
                            })
                        });
                    }
                }

                return _printList;
            }
        }

        private ObservableCollection<ContextMenuVM> _printList2;
        /// <summary>
        /// Same as PrintList, limited to reports with a juror parameter, and each entry passes the
        /// grid selection.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList2
        {
            get
            {
                if (_printList2 == null)
                {
                    _printList2 = new ObservableCollection<ContextMenuVM>();

                    foreach (var report in Singleton.Reports.Where(t=> t.IsPoolGroup && t.HasJurorParameter).OrderBy(t => t.SimpleDescription))
                    {
                        _printList2.Add(new ContextMenuVM
                        {
                            Displayname = report.SimpleDescription,
                            MyContextMenuCommand = new DelegateCommand(() =>
                            {
                                ShowReportSelectedJurors(report.ProgramControl);
                            })
                        });
                    }
                }

                return _printList2;
            }
        }
        #endregion
        #region Email/Texts

        public ICommand EmailAttendanceReportsCommand
        {
            get { return new DelegateCommand(EmailAttendanceReports); }
        }

        /// <summary>
        /// DisplayMessage follows IsBusy = true so the custom text is not reset by the IsBusy
        /// setter.
        /// </summary>
        private void EmailAttendanceReports()
        {
            if (SelectedPool == null)
                return;

            try
            {
                IsBusy = true;
                DisplayMessage("Sending Emails...");
                DoEvents();

                ServiceLocator.JuryWindowsService.SendAttendanceLetterToJurors(SelectedPool);
            }
            finally
            {
                IsBusy = false;
                _processingMessage = "Processing...";
            }
        }

        public ICommand SendReportingStatusCommand
        {
            get { return new DelegateCommand(SendReportingStatus); }
        }

        private void SendReportingStatus()
        {
            if (SelectedPool == null)
                return;

            try
            {
                IsBusy = true;
                DisplayMessage("Sending Emails/Texts...");
                DoEvents();

                ServiceLocator.JuryWindowsService.SendReportingStatus(SelectedPool);
            }
            finally
            {
                IsBusy = false;
                _processingMessage = "Processing...";
            }
        }

        #endregion

        #region Juror Miles

        public ICommand GetJurorMilesCommand
        {
            get { return new DelegateCommand(GetJurorMiles); }
        }

        private void GetJurorMiles()
        {
            if (SelectedPool == null)
                return;

            try
            {
                IsBusy = true;
                DisplayMessage("Getting Juror Miles...");
                DoEvents();

                ServiceLocator.VenireService.UpdateJurorMiles(SelectedPool);
            }
            finally
            {
                IsBusy = false;
                _processingMessage = "Processing...";
            }
        }

        #endregion

        #region Service Method Calls

        /// <summary>
        /// ftat maps to the service method checktomarkftastime and fta to checktomarkftas; both
        /// names can also be typed directly into ID.
        /// </summary>
        private void RunServiceFTA(bool skiptime = false)
        {
            try
            {
                IsBusy = true;
                DisplayMessage("Checking for FTAs...");
                DoEvents();

                if (skiptime)
                {
                    ServiceLocator.JuryWindowsService.RunServiceMethod("checktomarkftastime");        
                }
                else
                {
                    ServiceLocator.JuryWindowsService.RunServiceMethod("checktomarkftas");
                }
                
            }
            finally
            {
                IsBusy = false;
                _processingMessage = "Processing...";
            }
        }

        private void RunServiceMethod(string method)
        {
            try
            {
                IsBusy = true;
                DisplayMessage("Running Service Method...");
                DoEvents();

                ServiceLocator.JuryWindowsService.RunServiceMethod(method);
            }
            finally
            {
                IsBusy = false;
                _processingMessage = "Processing...";
            }
        }
        #endregion

        #region NCOA

        private ObservableCollection<Questionnaire> _questionnaires;
        public ObservableCollection<Questionnaire> Questionnaires
        {
            get
            {
                if (_questionnaires == null)
                {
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

        public ICommand NCOACommand
        {
            get { return new DelegateCommand(NCOA); }
        }

        /// <summary>
        /// Sets the busy state and message now, then defers the lookup through the 200 ms timer so
        /// the screen can paint them before the blocking work starts.
        /// </summary>
        private void NCOA()
        {
            IsBusy = true;
            DisplayMessage("Looking up NCOA...");

            PerformDelayedAction(() =>
            {
                NCOAExecute();
            });
        }

        private void NCOAUpdate()
        {
            IsBusy = true;
            DisplayMessage("Looking up NCOA...");

            PerformDelayedAction(() =>
            {
                NCOAExecute(true);
            });
        }

        /// <summary>
        /// Builds a lookup request from the pool and sends it to the service. On success the result
        /// is written as CSV and opened; on error the message is shown and nothing is written.
        /// updateJurors is passed through as TestModeUpdateJurorAddresses. A closed pool or an
        /// empty juror list clears IsBusy and returns.
        /// </summary>
        private void NCOAExecute(bool updateJurors = false)
        {
            if (SelectedPool == null || SelectedPool.PoolJurors.Count == 0)
            {
                IsBusy = false;
                return;
            }

            AddressLookupResult parm = SelectedPool.GetAddressLookup();
            parm.TestModeUpdateJurorAddresses = updateJurors;

            try
            {
                IsBusy = true;
                DisplayMessage("Searching NCOA...");

                parm = ServiceLocator.VenireService.ValidateAddresses(parm);

                if (parm.HasError)
                {
                    _messageBoxService.Show(parm.ErrorDescription, "NCOA Error");
                    return;
                }

                string csv = parm.ExportToCSVString();
                // GetTempFileName creates an empty file at the path it returns; appending .csv
                // gives a different path, so the delete only runs if that name already exists.
                string f = System.IO.Path.GetTempFileName() + ".csv";

                if (System.IO.File.Exists(f))
                {
                    System.IO.File.Delete(f);
                }

                System.IO.File.WriteAllText(f, csv);

                // Opens the CSV file with the application associated with its extension.
                System.Diagnostics.Process.Start(f);
            }
            finally
            {
                IsBusy = false;
                _processingMessage = "Processing...";
            }


        }
        #endregion

        #region Timer

        /// <summary>
        /// Created on first use with a 200 ms interval; a WinForms timer raises Tick on the thread
        /// that created it, here the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += TimerEvent;
                }

                return _timer;
            }
        }

        /// <summary>
        /// Stopped first so each PerformDelayedAction runs its action once.
        /// </summary>
        private void TimerEvent(Object sender, EventArgs e)
        {
            Timer.Stop();

            _timerAction();
        }

        private Action _timerAction;
        /// <summary>
        /// Only one action can be pending; a second call before the tick replaces the first.
        /// </summary>
        private void PerformDelayedAction(Action action)
        {
            _timerAction = action;

            Timer.Start();
        }

        #endregion

        #region Audit

        public ICommand ShowPoolAuditsCommand
        {
            get { return new DelegateCommand(ShowPoolAudits); }
        }

        /// <summary>
        /// Collects the ids of the pool and its attendance, group and juror records, keyed by
        /// entity name, for the audit window; an unsaved pool (Id &lt;= 0) shows nothing.
        /// </summary>
        private void ShowPoolAudits()
        {
            try
            {
                IsBusy = true;
                DisplayMessage("Processing...");
                
                if (SelectedPool != null && SelectedPool.Id > 0)
                {
                    Dictionary<string, List<long>> audits = new Dictionary<string, List<long>>
                        {
                            {"Pool", new List<long> {SelectedPool.Id}},
                            {"PoolAttendance", SelectedPool.PoolAttendances.Select(x=> x.Id).ToList()},
                            {"PoolGroup", SelectedPool.PoolGroups.Select(x=> x.Id).ToList()},
                            {"PoolJuror", SelectedPool.PoolJurors.Select(x=> x.Id).ToList()}

                        };

                    NavigationController.ShowAuditWindow(audits, "Pool Audits");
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
