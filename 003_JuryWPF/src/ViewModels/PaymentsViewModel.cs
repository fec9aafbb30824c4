/*
 * Backs the screen for issuing and reviewing juror payments, with a payment batch, its checks, the
 * pools behind it, and the selected juror and attendance. Commands and events funnel into Save,
 * which writes the selected batch through PaymentBatchService and then re-selects the same check,
 * pool juror and attendance in the reloaded data by InstanceID. Opening a pool, by browsing or
 * typing an ID, loads pools through PanelManagementService, fills their panels one by one and then
 * runs Search. Long synchronous steps set IsBusy and call DoEvents first, so the busy overlay and
 * progress text draw before the UI thread blocks. Permissions are read once in the constructor and
 * decide the starting PayType in AfterLoad.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Printing;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using System.Windows.Input;
using Jury.WPF.Events;
using Jury.WPF.Extentions;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using telerik = Telerik.Windows.Controls;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Constructors
        public PaymentsViewModel()
        {
            // The constructor does nothing in the designer, so no services, events or settings are
            // used there.
            if (!NavigationController.IsInDesignMode)
            {
                SubscribeToEvents();
               
                GLNumber.Items = ServiceLocator.GLNumberService.GetAll();
                // Rights are read only here, so a change in the user's permissions is not seen
                // until a new view model is built.
                _canIssueChecks = ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssuePaySingle);
                _canIssueCash = ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueCashSingle);
                _canCloseout = ServiceLocator.PermissionService.DoesHavePermission(RightConstants.CashierJSPPayment);
               
                // The flag is true only while the saved setting is copied in, so code that reads
                // it can tell this first load from a change made by the user.
                _initSkipJurorsOnSkipPaymentPanel = true;
                SkipJurorsOnSkipPaymentPanel = Properties.Settings.Default.HideHoldPayPanelJurors;
                _initSkipJurorsOnSkipPaymentPanel = false;
            }
        }
        #endregion
        #region Setup
        /// <summary>
        /// Picks the starting payment type from the rights read in the constructor. With cash
        /// allowed, a user with both rights gets checks (0), a cash-only user gets cash (1), and a
        /// user with neither gets -1. With cash turned off, only the check right counts. A user
        /// left at -1 who has the closeout right is moved to CloseOutPaymentType.
        /// </summary>
        public void AfterLoad()
        {
            if (Singleton.Setting.AllowCashPayments)
            {
                if (!_canIssueChecks && _canIssueCash)
                {
                    PayType = 1;
                }
                else if (_canIssueChecks)
                {
                    PayType = 0; //default to checks
                }
                // This check runs after both branches above, so -1 only replaces the value when
                // neither right is held.
                if (!_canIssueCash && !_canIssueChecks)
                {
                    PayType = -1; //no right to do anything
                }
            }
            else if (_canIssueChecks)
            {
                PayType = 0;// first tab
            }
            else
            {
                PayType = -1; //no right to do anything
            }


            if(PayType == -1 && _canCloseout)
            {
                PayType = CloseOutPaymentType;
            }
           
        }
        #endregion

        #region Event Subscription
        /// <summary>
        /// Each subscription here has a matching Unsubscribe in UnSubscribeToEvents, so the
        /// handlers stop firing once the view model is torn down.
        /// </summary>
        public void SubscribeToEvents()
        {
            GetEvent<Closing>().Subscribe(Closing);
            GetEvent<RefreshSettings>().Subscribe(RefreshSettings);
            GetEvent<RefreshFees>().Subscribe(RefreshFees);
            GetEvent<OpenPayment>().Subscribe(OpenPayment);
            GetEvent<OpenCash>().Subscribe(OpenCash);
        }
        public override void UnSubscribeToEvents()
        {
            GetEvent<Closing>().Unsubscribe(Closing);
            GetEvent<RefreshSettings>().Unsubscribe(RefreshSettings);
            GetEvent<RefreshFees>().Unsubscribe(RefreshFees);
            GetEvent<OpenPayment>().Unsubscribe(OpenPayment);
            GetEvent<OpenCash>().Unsubscribe(OpenCash);

            // Besides dropping the event handlers, teardown also stops the listening started by
            // the cash payment control's own view model.
            var cpc = Views.CashPaymentControl.GetInstance().DataContext as CashPaymentViewModel;
            cpc.StopListening();
        }
        #endregion

        #region Properties
        public bool CanIssueChecks
        {
            get { return _canIssueChecks; }
        }
        public bool CanIssueCash
        {
            get { return _canIssueCash; }
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Subscribed to RefreshFees, but the handler does no work.
        /// </summary>
        private void RefreshFees(bool value)
        {
        }
        /// <summary>
        /// Settings are read straight from Singleton.Setting on every get, so raising change
        /// notifications is enough to make bindings pick up new values; nothing is cached here.
        /// </summary>
        private void RefreshSettings(bool value)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("ShowPartialDays"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowVoucher"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowVoucherColumn"));
                PropertyChanged(this, new PropertyChangedEventArgs("UserEntersCheckNumber"));
                PropertyChanged(this, new PropertyChangedEventArgs("SystemGeneratesCheckNumber"));
                PropertyChanged(this, new PropertyChangedEventArgs("AllowCashPayments"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowApproveButton"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowHoldPay"));
                PropertyChanged(this, new PropertyChangedEventArgs("HoldPayDesc"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowCashedCheckColumn"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowUnclaimedFunds"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayWithDebitCard"));
                PropertyChanged(this, new PropertyChangedEventArgs("AllowDigitalPayments"));
                PropertyChanged(this, new PropertyChangedEventArgs("ShowBarCodeColumn"));

            }
        }

        /// <summary>
        /// False whenever the bar code column is hidden. When it is shown, the result is true with
        /// no batch selected and otherwise follows the batch's IsNotUCF flag.
        /// </summary>
        public bool IsNotUCFAndShowBarCode
        {
            get
            { 
                if(!this.ShowBarCodeColumn)
                {
                    return false;
                }
                if(SelectedPaymentBatch==null)
                {
                    return true;
                }
                return SelectedPaymentBatch.IsNotUCF;
            }
        }

        public bool ShowBarCodeColumn
        {
            get { return Singleton.Setting.ShowBarCodeColumn; }
        }

        public bool AllowDigitalPayments
        {
            get { return Singleton.Setting.AllowDigitalPayments; }
        }

        public bool PayWithDebitCard
        {
            get { return Singleton.Setting.AllowPayWithDebitCard; }
        }
        public bool ShowCashedCheckColumn
        {
            get
            {
                return Singleton.Setting.ShowCashedCheckColumn;
            }
        }
        #endregion

        #region Closing
        /// <summary>
        /// The Closing event saves the current batch, so edits are written before the screen goes
        /// away.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }
        public ICommand SaveCommand
        {
            get
            {
                // A new DelegateCommand is made on every get; the command holds no state of its
                // own.
                return new DelegateCommand(Save);
            }
        }
        /// <summary>
        /// Saving returns the batch's database copy as new objects, so the current selections would
        /// point at stale instances. The Guids of the selected check, pool juror and attendance are
        /// taken first; Guid.Empty means nothing was selected. After the reload the same items are
        /// found again by InstanceID and set back.
        /// </summary>
        private void Save()
        {
            if (SelectedPaymentBatch == null)
            {
                return;
            }
            try
            {
                // IsBusy then DoEvents lets the busy indicator render before the blocking service
                // call below.
                IsBusy = true;
                DoEvents();
                Guid pcInstanceID = Guid.Empty;
                if (SelectedPaymentCheck != null)
                {
                    pcInstanceID = SelectedPaymentCheck.InstanceID;
                }

                Guid pjInstanceID = Guid.Empty;
                if (SelectedPoolJuror != null)
                {
                    pjInstanceID = SelectedPoolJuror.InstanceID;
                }

                Guid caInstanceID = Guid.Empty;
                if (SelectedCommonAttendance != null)
                {
                    caInstanceID = SelectedCommonAttendance.InstanceID;
                }

                // The batch returned by the service replaces the selected one, and the pool list
                // and first pool are taken from that returned batch.
                SelectedPaymentBatch = ServiceLocator.PaymentBatchService.ModifyAndUpdateDBCopy(SelectedPaymentBatch);
                this.SelectedPools = SelectedPaymentBatch.Pools;
                this.SelectedPool = SelectedPaymentBatch.FirstPool;

                // These three steps run on the freshly loaded batch and before the selections are
                // restored, so the lookups below see jurors already attached to the checks.
                UpdateJurorOnUCFCheck();

                SelectedPaymentBatch.SetPoolJurorsOnChecks();

                RefreshPaymentBatchPaymentType();

                // First pass: find the saved check, then the saved attendance among that check's
                // pool juror's attendances.
                if (!pcInstanceID.Equals(Guid.Empty))
                {
                    foreach (PaymentCheck pc in SelectedPaymentBatch.PaymentChecks)
                    {
                        if (pc.InstanceID.Equals(pcInstanceID))
                        {
                            SelectedPaymentCheck = pc;
                            if (SelectedPaymentCheck.PoolJuror != null && SelectedPaymentCheck.PoolJuror.CommonAttendances != null)
                            {
                                foreach (CommonAttendance ca in SelectedPaymentCheck.PoolJuror.CommonAttendances)
                                {
                                    if (ca.InstanceID==caInstanceID)
                                    {
                                        SelectedCommonAttendance = ca;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }

                // This is a second pass over PoolJurors. If the attendance is also found here, it
                // replaces the one restored from the check. SelectedPoolJuror.CommonAttendances is
                // null-checked in this loop, as in the check pass above.
                if (!pjInstanceID.Equals(Guid.Empty))
                {
                    foreach (PoolJuror pj in PoolJurors)
                    {
                        if (pj.InstanceID.Equals(pjInstanceID))
                        {
                            SelectedPoolJuror = pj;

                            if (SelectedPoolJuror.CommonAttendances != null)
                            {
                                foreach(CommonAttendance ca in SelectedPoolJuror.CommonAttendances)
                                {
                                    if(ca.InstanceID == caInstanceID)
                                    {
                                        SelectedCommonAttendance = ca;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                // The finally clears the busy flag even if the service call throws, so the screen
                // is not left looking blocked.
                IsBusy = false;
            }
        }
        #endregion

        #region IsBusy
        private bool _isBusy = false;
        /// <summary>
        /// The getter reports busy only while CheckAreaVisible is also true, so the overlay appears
        /// only when the check area is on screen. The setter raises both IsBusy and NotBusy,
        /// because NotBusy is derived from it.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy && CheckAreaVisible;
            }
            set
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotBusy"));
            }
        }
        public bool NotBusy
        {
            get
            {
                return !IsBusy;
            }
        }
        #endregion

        #region Home Commands
        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(ShowHome); }
        }
        /// <summary>
        /// Both navigation commands save first, so leaving the screen does not drop unsaved batch
        /// edits.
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
        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }
        #endregion

        #region Select Processing Message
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
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }
        /// <summary>
        /// Default text for the busy overlay. DisplayMessage overwrites it and nothing in this
        /// class sets it back.
        /// </summary>
        private string _processingMessage = "Processing...";
        /// <summary>
        /// Queues an empty delegate at Background priority and waits for it. The dispatcher first
        /// handles work of higher priority, such as rendering, so pending UI updates like the busy
        /// overlay are drawn before the caller's long synchronous work continues. It must run where
        /// Application.Current has a dispatcher.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(
                  DispatcherPriority.Background,
                  new ThreadStart(delegate
                  {
                  }));
        }
        /// <summary>
        /// Used for progress text inside long loops. It sets IsBusy again and yields, so each new
        /// message is drawn at once.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            IsBusy = true;
            DoEvents();
        }
        #endregion

        #region Browse Pool
        public ICommand BrowsePoolCommand
        {
            get { return new DelegateCommand(BrowsePool); }
        }
        /// <summary>
        /// Saves before the search window opens. A cancelled search, or a pool ID of zero or less,
        /// leaves the current pool as it is.
        /// </summary>
        private void BrowsePool()
        {
            Save();

            SearchPoolsParms parms = NavigationController.ShowSearchPoolsWindow(null);
            if (parms == null || parms.PoolID <= 0)
                return;

            // The old selection is cleared only once a valid pool has been chosen, before the new
            // one loads.
            SelectedPools = null;
            SelectedPool = null;
            OpenPool(parms.PoolID);
        }
        #endregion
        /// <summary>
        /// Loads every pool that matches the outstanding payment filter, with PoolIdForLoad set to
        /// the requested Id, then selects the requested pool when it is among the results and
        /// otherwise the first one. For example, asking for 42 when the service returns pools 17
        /// and 23 selects 17 and sets ID to "17". The _selectedPool field is set directly, so the
        /// SelectedPool setter's change notifications are not raised here, though ID is still
        /// updated.
        /// </summary>
        private void OpenPool(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();
                TraceLogging.LogInfo(string.Format("Open Pool Start Id={0}", Id));
                OutstandingPaymentFilter filter = GetoutstandingPaymentFilter();
                filter.PoolIdForLoad = Id;
                SelectedPools = ServiceLocator.PanelManagementService.GetPoolsByPaymentFilter(filter,PoolLoadLevel.Detail);
                if (SelectedPools != null && SelectedPools.Count > 0)
                {
                    if (SelectedPools.Any(t=>t.Id==Id))
                    {
                        _selectedPool = SelectedPools.FirstOrDefault(t => t.Id == Id);
                        ID = Id.ToString();
                    }
                    else
                    {
                        _selectedPool = SelectedPools[0];
                        ID = _selectedPool.Id.ToString();
                    }
                }
                // Panels are filled before Search runs, so the search works on fully loaded pools.
                UpdatePanelsOnPools();
                Search(false, false);
            }
            finally
            {
                IsBusy = false;
                TraceLogging.LogInfo("Open Pool End");
            }
        }

        /// <summary>
        /// Loads only the pool as seen for SelectedJuror, which must be set first because its Id is
        /// read here. The pool becomes a one-item SelectedPools list, and Search gets true as its
        /// second argument, unlike OpenPool.
        /// </summary>
        private void OpenPoolForOneJuror(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();
                TraceLogging.LogInfo(string.Format("Open Pool Start Id={0}", Id));
                 SelectedPool = ServiceLocator.PanelManagementService.GetPoolForJuror(Id, SelectedJuror.Id, PoolLoadLevel.Detail);
                SelectedPools = new List<Pool>() { SelectedPool };

                UpdatePanelsOnPoolsForSelectedJuror();
                Search(false, true);
            }
            finally
            {
                IsBusy = false;
                TraceLogging.LogInfo("Open Pool End");
            }
        }        
        public List<Pool> SelectedPools
        {
            get
            {
                return _selectedPools;
            }
            set
            {

                _selectedPools = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPools"));
                }
            }
        }
        #region Selected Pool
        private List<Pool> _selectedPools;

        private bool _loadingPool = false;
        private Pool _selectedPool;
        /// <summary>
        /// _loadingPool is true only while the change notifications are raised, so handlers that
        /// run during them can tell a pool switch is in progress. ID always follows the pool: its
        /// Id as text, or an empty string when the pool is null.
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
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPool"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanEditPool"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanIssuePayment"));
                    PropertyChanged(this, new PropertyChangedEventArgs("OutstandingPaymentFound"));
                    PropertyChanged(this, new PropertyChangedEventArgs("NoOutStandingPaymentsFound"));
                    PropertyChanged(this, new PropertyChangedEventArgs("OutstandingZeroPaymentFound"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsPrintOutstandingPoolAvailable"));
                }
                _loadingPool = false;
                if (_selectedPool == null)
                {
                    ID = "";
                    return;
                }
                ID = _selectedPool.Id.ToString();
            }
        }
        public bool CanEditPool
        {
            get
            {
                return SelectedPool != null;
            }
        }
        #endregion
        #region Selected Pool Juror
        PoolJuror _selectedPoolJuror;
        public PoolJuror SelectedPoolJuror
        {
            get { return _selectedPoolJuror; }
            set
            {
                _selectedPoolJuror = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJuror"));
                    PropertyChanged(this, new PropertyChangedEventArgs("PoolJurorSeleted"));
                }
            }
        }
        #endregion
        #region Selected Payment Check
        PaymentCheck _selectedPaymentCheck;
        public PaymentCheck SelectedPaymentCheck
        {
            get { return _selectedPaymentCheck; }
            set { _selectedPaymentCheck = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPaymentCheck"));
                }
            }
        }
        #endregion
        #region Selected Payment Checks
        private ObservableCollection<PaymentCheck> _selectedPaymentChecks;
        /// <summary>
        /// The getter makes an empty collection when none exists, so bindings never see null even
        /// after the setter was given null.
        /// </summary>
        public ObservableCollection<PaymentCheck> SelectedPaymentChecks
        {
            get {
                if(_selectedPaymentChecks==null)
                {
                    _selectedPaymentChecks = new ObservableCollection<PaymentCheck>();
                }
                return _selectedPaymentChecks;
            }
            set { _selectedPaymentChecks = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPaymentChecks"));
                }
            }
        }

        #endregion
        #region Selected Common Attendance
        public bool ShowMiles
        {
            get
            {
                return Singleton.Setting.ShowMiles && Singleton.Setting.ShowExtraPaymentFieldsForPools;
            }
        }

        private CommonAttendance _selectedCommonAttendance;
        public CommonAttendance SelectedCommonAttendance
        {
            get { return _selectedCommonAttendance; }
            set
            {
                _selectedCommonAttendance = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedCommonAttendance"));
                }
            }
        }
        /// <summary>
        /// Opens the screen behind the selected attendance: check-in for a pool and attendance for
        /// a panel. The attendance is captured before Save, because Save may replace
        /// SelectedCommonAttendance with a reloaded instance. When both PoolId and PanelId are
        /// positive, both navigations run and the Attendance workspace is opened last.
        /// </summary>
        public void ShowPoolPanel()
        {
            if (SelectedCommonAttendance == null)
                return;

            CommonAttendance ca = SelectedCommonAttendance;
            Save();
            if (ca == null)
            {
                return;
            }

            if (ca.PoolId>0)
            {
                NavigationController.NavigateToWorkspace(Workspace.CheckIn);
                GetEvent<OpenCheckin>().Publish(ca.PoolId);
            }
            if(ca.PanelId>0)
            {
                NavigationController.NavigateToWorkspace(Workspace.Attendance);
                GetEvent<OpenAttendance>().Publish(ca.PanelId);
            }
        }
        #endregion
        #region Show Juror
        public ICommand ShowJurorCommand
        {
            get { return new DelegateCommand(ShowJuror); }
        }
        /// <summary>
        /// Which selection drives the juror lookup depends on CanEditPaymentBatch: the selected
        /// check when it is true, the selected pool juror when it is false. Save runs only after a
        /// selection has been confirmed, and nullable ids are sent as 0 through GetValueOrDefault.
        /// </summary>
        public void ShowJuror()
        {
            if (CanEditPaymentBatch)
            {
                if (this.SelectedPaymentCheck == null)
                {
                    return;
                }
                Save();
                NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
                GetEvent<OpenJuror>().Publish(OpenJurorParm.Create(this.SelectedPaymentCheck.JurorId.GetValueOrDefault(), this.SelectedPaymentCheck.PoolJurorId.GetValueOrDefault(), 0, 0, 0));
            }
            else
            {
                if (this.SelectedPoolJuror == null)
                {
                    return;
                }
                Save();
                NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
                GetEvent<OpenJuror>().Publish(OpenJurorParm.Create(this.SelectedPoolJuror.Juror.Id, this.SelectedPoolJuror.Id, this.SelectedPoolJuror.PoolId.GetValueOrDefault(), 0, 0));
            }
        }
        #endregion
        public ICommand ShowCalcLogCommand
        {
            get { return new DelegateCommand(ShowCalcLog); }
        }
        /// <summary>
        /// Shows the stored calculation text, taken from the check or the pool juror following the
        /// same CanEditPaymentBatch rule as ShowJuror. Nothing is shown while
        /// DoNotShowExtraPaymentColumns is true.
        /// </summary>
        public void ShowCalcLog()
        {
            if (DoNotShowExtraPaymentColumns)
            {
                return;
            }
            if (CanEditPaymentBatch)
            {
                if (this.SelectedPaymentCheck == null)
                {
                    return;
                }
                _messageBoxService.Show(this.SelectedPaymentCheck.CalcLog, "Payment Calculation");
            }
            else
            {
                if (this.SelectedPoolJuror == null)
                {
                    return;
                }
                _messageBoxService.Show(this.SelectedPoolJuror.CalcLog, "Payment Calculation");
            }
        }
        /// <summary>
        /// Does nothing when no check is selected or its ProcessResult is empty by the IsEmpty
        /// extension.
        /// </summary>
        public void ShowProcessLog()
        {
            if (this.SelectedPaymentCheck == null || this.SelectedPaymentCheck.ProcessResult.IsEmpty())
            {
                return;
            }
            _messageBoxService.Show(this.SelectedPaymentCheck.ProcessResult, "Process Log");

        }
      
        /// <summary>
        /// Built once from Singleton.PoolTypes on first read, so pool types added later are not
        /// picked up by this view model.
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
        private ObservableCollection<PoolType> _poolTypes;

        #region Pool ID
        private bool _useNewPaymentCalcLogic = false;

        private string _id = "";
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ID"));
                }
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
        /// Loads the pool typed into ID. Text that is not a number leaves id at 0, which is then
        /// handled like an unknown pool: a message is shown and ID goes back to the current pool's
        /// Id, or to an empty string if no pool is selected. Save runs before any lookup.
        /// </summary>
        private void PoolIDChanged()
        {
            if (ID.IsEmpty())
                return;

            long id = 0;
            long.TryParse(ID, out id);
            Save();
            try
            {
                IsBusy = true;
                DoEvents();
                // This first lookup only checks that the pool exists; OpenPool then does the full
                // load through the payment filter.
                Pool pool = ServiceLocator.PanelManagementService.GetPool(id, PoolLoadLevel.Detail);
                if (pool != null && pool.Id > 0)
                {

                    SelectedPools = null;
                    SelectedPool = null;
                    OpenPool(pool.Id);
                }
                else
                {
                    _messageBoxService.Show("Pool ID: " + this.ID + " not found", "Pool ID Not Found");
                    if (SelectedPool == null)
                    {
                        ID = "";
                        return;
                    }
                    ID = SelectedPool.Id.ToString();
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion


        /// <summary>
        /// For each selected pool, fetches its panels and then swaps each returned panel for the
        /// full object from PanelService.ById, matched by Id. The loop variable is named
        /// SelectedPool, so inside the loop it is the pool being filled, not the SelectedPool
        /// property. Progress text such as "Stage 2 - Load Item #: 3 of 5" is shown only while
        /// IsBusy is true.
        /// </summary>
        private void UpdatePanelsOnPools()
        {
            int total = SelectedPools.Count;
            int count = 0;
            foreach (Pool SelectedPool in SelectedPools)
            {
                count++;
                if (IsBusy)
                {
                    DisplayMessage(string.Format("Stage 2 - Load Item #: {0} of {1}",count,total));
                }
                if (SelectedPool != null)
                {
                    SelectedPool.Panels =
                        ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter()
                        { PoolID = SelectedPool.Id, PassedPools = SelectedPools });

                    Panel panel = null;
                    for (int i = 0; i <= SelectedPool.Panels.Count - 1; i++)
                    {
                        panel = ServiceLocator.PanelService.ById(SelectedPool.Panels.ElementAt(i).Id);

                        var panelfind = SelectedPool.Panels.FirstOrDefault(t => t.Id == panel.Id);
                        if (panelfind != null)
                        {
                            int j = SelectedPool.Panels.IndexOf(panelfind);
                            SelectedPool.Panels[j] = panel;
                        }
                    }
                }
            }
            // PoolJurors is set to null after the panels change, so the jurors built from the old
            // panels are no longer held.
            this.PoolJurors = null;
        }


        /// <summary>
        /// Same panel loading as UpdatePanelsOnPools, but the search is narrowed by
        /// SelectedJuror.Id and no progress text is shown.
        /// </summary>
        private void UpdatePanelsOnPoolsForSelectedJuror()
        {
            foreach (Pool SelectedPool in SelectedPools)
            {
                SelectedPool.Panels = ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter() { PoolID = SelectedPool.Id, PassedPools = SelectedPools, JurorID = SelectedJuror.Id });
                Panel panel = null;
                for (int i = 0; i <= SelectedPool.Panels.Count - 1; i++)
                {
                    panel = ServiceLocator.PanelService.ById(SelectedPool.Panels.ElementAt(i).Id);

                    var panelfind = SelectedPool.Panels.FirstOrDefault(t => t.Id == panel.Id);
                    if (panelfind != null)
                    {
                        int j = SelectedPool.Panels.IndexOf(panelfind);
                        SelectedPool.Panels[j] = panel;
                    }
                }
            }
            this.PoolJurors = null;
        }

 
        private string _paymentid = "";

        private string _prefix = "";

        #region Search
        /// <summary>
        /// The search starts in pool mode, with the pool and date options shown and the panel and
        /// juror options hidden.
        /// </summary>
        private string _selectedSearchType = "Pool";

        private bool _showPoolSearchOptions = true;

        private bool _showDateSearchOptions = true;

        private string _panelid = "";

        private string _jurorId = "";

        private bool _showPanelSearchOptions = false;
        private bool _showJurorSearchOptions = false;

        private Panel _selectedPanel = null;

        private Juror _selectedJuror = null;

        private bool _initSkipJurorsOnSkipPaymentPanel = false;

        private bool _skipJurorsOnSkipPaymentPanel;

        private  ObservableCollection<PoolJuror> _selectedPoolJurors;

        private  ObservableCollection<ContextMenuVM> _printList;

        private ObservableCollection<ContextMenuVM> _printList2;

        private  ObservableCollection<ContextMenuVM> _printList3;

 
        private ObservableCollection<string> _searchtypes;
        #endregion



        #region Payments
        private ObservableCollection<ContextMenuVM> _printList4;

        private ObservableCollection<PoolJuror> _poolJurors;

        /// <summary>
        /// Holds the PayType chosen in AfterLoad: 0 for checks, 1 for cash, -1 when the user has no
        /// right to issue either.
        /// </summary>
        private int _payType = 0;

        /// <summary>
        /// Permission flags, set once in the constructor and read by AfterLoad and the CanIssue
        /// properties.
        /// </summary>
        private bool _canIssueCash;
        private bool _canIssueChecks;
        private bool _canCloseout;


        private bool _openUpEdits;


        private bool _paymentTypeSelectionVisible;

        private long _chosenNumber;

        private bool _appoving;

        private bool _notAllCheckNumbersAssigned;

        private bool _showExtraPaymentColumns = false;

        PaymentBatch _selectedPaymentBatch;

        DateTime? _startDate;
        DateTime? _endDate;
        /// <summary>
        /// Holds an outstanding payment filter. OpenPool gets its filter from
        /// GetoutstandingPaymentFilter and sets PoolIdForLoad on it before loading pools.
        /// </summary>
        private OutstandingPaymentFilter _outstandingPaymentFilter;
        #endregion

    }
}
