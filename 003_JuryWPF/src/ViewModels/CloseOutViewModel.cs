/*
 * Drives a daily cash close-out screen. It loads the close-outs for a chosen date from the payment
 * service and lets a cashier or chief cashier pick one, view its payments, edit, save and
 * reconcile it, and open reports, audits and payment batches. Data loads lazily: reading CloseOuts
 * fetches the list, the first item becomes SelectedCloseOut, and reading CloseOutPayments fetches
 * that close-out's payments. Changing the date, the mode or the list clears everything after it by
 * setting CloseOuts, SelectedCloseOut and CloseOutPayments to null in turn, so the next binding
 * read reloads. Whenever a service returns an updated close-out, the list entry with the same Id
 * is replaced, so the list and the selection hold the same object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Utility;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using System.Threading;
using System.Windows.Threading;
using Jury.Domain;
using System.Linq;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Most state is lazy: a null backing field means "not loaded yet", so assigning null to a
    /// collection property is how a reload is requested.
    /// </summary>
    public class CloseOutViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        #region Propeties

        /// <summary>
        /// Default text for the busy indicator until DisplayMessage replaces it.
        /// </summary>
        String _processingMessage = "Processing...";
        private bool _isBusy;
        List<RightConstants> _sessionRights = new List<RightConstants>();
        /// <summary>
        /// Starts at the current date and time; the time part is passed to GetCloseOuts as it is,
        /// and AddDays keeps it when moving between days.
        /// </summary>
        private DateTime _selectedDate = DateTime.Now;
        CloseOutParms _parms;
        private bool _isChiefCashier;
        private bool _chiefCashierMode;
        private ObservableCollection<CloseOut> _closeOuts;
        private CloseOut _selectedCloseOut;
        /// <summary>
        /// True only while the SelectedCloseOut setter runs; Reconcile checks it so that binding
        /// updates fired by that setter's notifications do not send a reconcile to the service.
        /// </summary>
        private bool _settingCloseout;
        private CloseOutPayment _selectedCloseOutPayment;
        /// <summary>
        /// Guards the CloseOutPayments getter against re-entry: a load assigns SelectedCloseOut,
        /// whose setter and notifications can read CloseOutPayments again before the first load has
        /// finished.
        /// </summary>
        private bool _loadingPayments;
        private ObservableCollection<CloseOutPayment> _closeOutPayments;
        private ObservableCollection<User> _Users;
        private ObservableCollection<ContextMenuVM> _printList;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        public CloseOutViewModel()
        {
            // Skips the permission service in the designer, leaving both flags false.
            if (!NavigationController.IsInDesignMode)
            {
                IsChiefCashier = ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ChiefCashier);
                if (IsChiefCashier)
                {
                    // Chief cashiers start in chief mode, which loads every cashier's close-outs
                    // rather than only their own; the setter also clears the selection and the
                    // list, which are still null at this point.
                    ChiefCashierMode = true;
                }
            }
        }
        #endregion

        #region Public Methods

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }

        /// <summary>
        /// Synchronously invokes an empty delegate at Background priority; rendering and input run
        /// at higher priorities, so Invoke returns only after the dispatcher has handled them, and
        /// the busy indicator and message get drawn before long-running work continues on the UI
        /// thread.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(
                    DispatcherPriority.Background,
                    new ThreadStart(delegate { }));
        }

        /// <summary>
        /// Sets IsBusy only if it is not already set, so an existing busy state is not announced
        /// again, then updates the text and pumps the dispatcher so it shows at once.
        /// </summary>
        public void DisplayMessage(String message)
        {
            if (!IsBusy)
            {
                IsBusy = true;
            }
            ProcessingMessage = message;
            DoEvents();
        }

        public CloseOutParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));
                }
            }
        }

        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                // Save runs before the date changes so edits to the current selection are written
                // while it still belongs to the old date; assigning the same date, as Refresh and
                // ReLoad do, therefore saves and reloads.
                Save();
                _selectedDate = value;
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedDate"));
                // Clearing the list also clears the selection and the payments; nothing is fetched
                // until a binding reads CloseOuts again.
                CloseOuts = null;
            }
        }

        /// <summary>
        /// Returns true when the user holds the right. Otherwise, and always when forceOverride is
        /// true, it shows the override window with the right's name and the prompt, and returns
        /// whether the override succeeded.
        /// </summary>
        bool HasPermision(RightConstants right, string rightDescription, bool forceOverride = false)
        {
            if (!ServiceLocator.PermissionService.DoesHavePermission(right) | forceOverride)
            {
                OverrideParams parms = new OverrideParams();
                parms.Permissions = right.ToString();
                parms.Prompt = rightDescription;
                NavigationController.ShowOverrideWindow(parms);
                if (!parms.OverrideSucceeded)
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsChiefCashier
        {
            get { return _isChiefCashier; }
            set
            {
                _isChiefCashier = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsChiefCashier"));
                }
            }
        }

        public bool ChiefCashierMode
        {
            get { return _chiefCashierMode; }
            set
            {
                _chiefCashierMode = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ChiefCashierMode"));
                }
                // Switching mode changes which close-outs are visible (own or all), so the
                // selection and list are dropped and fetched again with the new filter.
                SelectedCloseOut = null;
                CloseOuts = null;
            }
        }

        public ObservableCollection<CloseOut> CloseOuts
        {
            get
            {
                // If nothing gets loaded, because of another pay type or a null service result,
                // the getter returns null and tries again on the next read.
                if (_closeOuts == null)
                {
                    try
                    {
                        IsBusy = true;
                        DoEvents();

                        // Loads only when the view model behind PaymentsView has PayType 99; for
                        // any other value the list stays null.
                        if ((Views.PaymentsView.GetInstance().DataContext as PaymentsViewModel).PayType == 99)
                        {
                            if (ServiceLocator.PaymentService.GetCloseOuts(_selectedDate) != null)
                            {
                                // Outside chief mode, only close-outs whose CashierUserId equals
                                // the logged-in connection's UserID are kept; with user 7 and
                                // close-outs for users 7, 7 and 12, the list gets two items.
                                if (!this.ChiefCashierMode)
                                {
                                    List<CloseOut> values = ServiceLocator.PaymentService.GetCloseOuts(_selectedDate);
                                    _closeOuts = new ObservableCollection<CloseOut>();
                                    foreach (var val in values)
                                    {
                                        if (val.CashierUserId == ConnectionSingleton.Instance.ActiveConnection.UserID)
                                        {
                                            _closeOuts.Add(val);
                                        }
                                    }
                                }
                                else
                                {
                                    _closeOuts = new ObservableCollection<CloseOut>(ServiceLocator.PaymentService.GetCloseOuts(_selectedDate));
                                }
                            }
                        }

                    }
                    finally
                    {
                        // Busy is cleared even if the service throws, so the indicator does not
                        // stay on; the exception still reaches the caller.
                        IsBusy = false;
                    }
                }
                return _closeOuts;
            }
            set
            {
                _closeOuts = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CloseOuts"));
                }
                // A new or cleared list makes the old selection stale; the SelectedCloseOut getter
                // then picks the new first item.
                SelectedCloseOut = null;
            }
        }

        public CloseOut SelectedCloseOut
        {
            get
            {
                // Auto-selects the first loaded close-out. It reads the field, not CloseOuts, so
                // it never starts a fetch itself and returns null until the list has been loaded.
                if (_selectedCloseOut == null)
                    if (_closeOuts != null)
                        if (_closeOuts.Count > 0)
                            SelectedCloseOut = _closeOuts[0];
                return _selectedCloseOut;
            }
            set
            {
                _settingCloseout = true;
                _selectedCloseOut = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedCloseOut"));
                    // Reconciled, the edit flags and CloseoutSelected all depend on the selected
                    // close-out, so the view rereads them whenever it changes.
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Reconciled"));
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CanEditCloseout"));
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CanEditReconciled"));
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CloseoutSelected"));
                }
                if (_selectedCloseOut != null)
                {
                    // Tells the report screen which close-out to use: Id 42 gives the parameter
                    // closeoutid = "42". The Id is also recorded in Singleton.CloseOutID.
                    GetEvent<UpdateReportParms>().Publish(new Events.ReportParms("", "closeoutid", _selectedCloseOut.Id.ToString(), false, false, false,false));
                    Jury.WPF.ViewModels.Singleton.CloseOutID = _selectedCloseOut.Id;
                }

                // The payments belong to the previous selection, so they are cleared here and
                // fetched lazily for the new one.
                SelectedCloseOutPayment = null;
                CloseOutPayments = null;
                _settingCloseout = false;
            }
        }

        public CloseOutPayment SelectedCloseOutPayment
        {
            get { return _selectedCloseOutPayment; }
            set
            {
                _selectedCloseOutPayment = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedCloseOutPayment"));
                }
            }
        }

        public ObservableCollection<CloseOutPayment> CloseOutPayments
        {
            get
            {
                // Fetches only when nothing is cached, a close-out is selected and no fetch is in
                // progress.
                if ((_closeOutPayments == null) && (_selectedCloseOut != null && !_loadingPayments))
                {
                    _loadingPayments = true;
                    CloseOutReturn val = ServiceLocator.PaymentService.GetCloseOutPayments(_selectedCloseOut);
                    if (val != null && val.CloseOut != null)
                    {
                        // The service also returns a fresh copy of the close-out. Assigning it
                        // clears _closeOutPayments through the setters, which is why the payments
                        // are stored only afterwards.
                        SelectedCloseOut = val.CloseOut;
                        // Update In Closeout List
                        CloseOut UpdateVal = CloseOuts.FirstOrDefault(t => t.Id == _selectedCloseOut.Id);
                        if (UpdateVal != null)
                        {
                            int idx = CloseOuts.IndexOf(UpdateVal);
                            // Replaces the stale list entry with the fresh copy at the same index,
                            // so the list and the selection hold the same object.
                            CloseOuts[idx] = SelectedCloseOut;
                        }
                    }
                    if (val != null && val.CloseOutPayments != null)
                    {
                        // If the service returns no payments, the cache stays null and the next
                        // read fetches again.
                        _closeOutPayments = new ObservableCollection<CloseOutPayment>(val.CloseOutPayments);
                    }
                    _loadingPayments = false;
                }
                return _closeOutPayments;
            }
            set
            {
                _closeOutPayments = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CloseOutPayments"));
                }
            }
        }

        public ObservableCollection<User> Users
        {
            get
            {
                if (this._Users == null)
                {
                    // Loaded once from the user service on first read and kept until the setter
                    // replaces it.
                    _Users = new ObservableCollection<User>(ServiceLocator.UserService.GetAll());
                }
                return this._Users;
            }
            set
            {
                this._Users = value;
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Users"));
            }
        }



        public ICommand SaveCommand
        {
            get
            {
                // Each read of a command property creates a new command instance wrapping the
                // method.
                return new SimpleDelegateCommand(Save);
            }
        }

        /// <summary>
        /// Does nothing without a selection. The service returns the stored copy, which becomes the
        /// selection (clearing any loaded payments) and replaces the list entry with the same Id.
        /// </summary>
        private void Save()
        {
            if (SelectedCloseOut == null)
                return;
            TraceLogging.LogInfo("Save CloseOut - Start " + SelectedCloseOut?.ToString());
            SelectedCloseOut = ServiceLocator.CloseOutService.ModifyAndUpdateDBCopy(_selectedCloseOut);
            CloseOut val = CloseOuts.FirstOrDefault(t => t.Id == _selectedCloseOut.Id);
            if (val != null)
            {
                int idx = _closeOuts.IndexOf(val);
                CloseOuts[idx] = SelectedCloseOut;
            }
            TraceLogging.LogInfo("Save CloseOut - End");
        }

        public ICommand RefreshCommand
        {
            get
            {
                return new SimpleDelegateCommand(Refresh);
            }
        }

        private void Refresh()
        {
            // Reassigning the current date runs the SelectedDate setter, so the selection is saved
            // and the list reloads on its next read.
            SelectedDate = _selectedDate;
        }

        public ICommand UpdateTotalsCommand
        {
            get
            {
                return new SimpleDelegateCommand(UpdateTotals);
            }
        }

        private void UpdateTotals()
        {
            if (SelectedCloseOut == null)
                return;
            // Totals are recomputed on the close-out object itself; nothing is sent to the service
            // until Save.
            SelectedCloseOut.UpdateTotals();
        }

        public ICommand NextCommand
        {
            get
            {
                return new SimpleDelegateCommand(Next);
            }
        }

        private void Next()
        {
            // Goes through the setter, so the current close-out is saved before moving one day
            // forward; Prev does the same one day back.
            SelectedDate = SelectedDate.AddDays(1);
        }

        public ICommand PrevCommand
        {
            get
            {
                return new SimpleDelegateCommand(Prev);
            }
        }

        private void Prev()
        {
            SelectedDate = SelectedDate.AddDays(-1);
        }

        public ICommand ReconcileCommand
        {
            get
            {
                return new DelegateCommand(Reconcile);
            }
        }

        /// <summary>
        /// Shows the supervisor flag in chief mode and the cashier flag otherwise; a null flag
        /// reads as false.
        /// </summary>
        public bool Reconciled
        {
            get
            {
                if (SelectedCloseOut == null)
                    return false;
                if (ChiefCashierMode)
                    return SelectedCloseOut.SupervisorReconciled.GetValueOrDefault();
                else
                    return SelectedCloseOut.CashierReconciled.GetValueOrDefault();
            }
            set
            {
                if (SelectedCloseOut == null)
                    return;
                // The setter ignores the value passed and flips the flag for the current mode, so
                // each assignment from the view toggles it.
                if (ChiefCashierMode)
                    SelectedCloseOut.SupervisorReconciled = !SelectedCloseOut.SupervisorReconciled.GetValueOrDefault();
                else
                    SelectedCloseOut.CashierReconciled = !SelectedCloseOut.CashierReconciled.GetValueOrDefault();
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Reconciled"));
            }
        }

        private void Reconcile()
        {
            // Skips calls triggered while a new selection is being set, so only a change made by
            // the user is sent.
            if (_settingCloseout)
                return;
            if (SelectedCloseOut == null)
                return;

            // Prompt User to reconcile the Cashier if it is not.
            if (this.ChiefCashierMode)
            {
                // When supervisor reconciliation is now on but cashier reconciliation is not, the
                // chief cashier is asked whether to continue. Answering No undoes the supervisor
                // flag, user and date locally and tells the view.
                if (SelectedCloseOut.SupervisorReconciled.GetValueOrDefault())
                {
                    if (!SelectedCloseOut.CashierReconciled.GetValueOrDefault())
                    {
                        if (_messageBoxService.Show("This closeout is not user reconciled.\nCloseouts cannot be finance reconciled until they are user reconciled.\nDo you want to reconcile the user closeout now?",
                            "Reconcile User Closeout", Jury.WPF.ClientServices.MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
                        {
                            SelectedCloseOut.SupervisorReconciled = false;
                            SelectedCloseOut.SupervisorUserId = 0;
                            SelectedCloseOut.SupervisorReconciledDate = null;
                            this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Reconciled"));
                            return;

                        }
                    }
                }
            }
            // Sends the flag for the current mode to the service and takes the returned close-out
            // as the new selection; it is then swapped into the list by Id.
            if (ChiefCashierMode)
                SelectedCloseOut = ServiceLocator.PaymentService.SetCloseoutReconciled(SelectedCloseOut, SelectedCloseOut.SupervisorReconciled.GetValueOrDefault(), ChiefCashierMode);
            else
                SelectedCloseOut = ServiceLocator.PaymentService.SetCloseoutReconciled(SelectedCloseOut, SelectedCloseOut.CashierReconciled.GetValueOrDefault(), ChiefCashierMode);

            CloseOut val = CloseOuts.FirstOrDefault(t => t.Id == _selectedCloseOut.Id);
            if (val != null)
            {
                int idx = CloseOuts.IndexOf(val);
                CloseOuts[idx] = SelectedCloseOut;
            }
            // Reconciling locks or unlocks editing, so both edit flags are announced again.
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CanEditCloseout"));
            PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CanEditReconciled"));
        }

        /// <summary>
        /// Editing stops once the close-out is reconciled at the current level: supervisor
        /// reconciliation in chief mode, cashier reconciliation otherwise.
        /// </summary>
        public bool CanEditCloseout
        {
            get
            {
                if (SelectedCloseOut == null)
                    return false;
                if (this.ChiefCashierMode)
                {
                    if (SelectedCloseOut.SupervisorReconciled.GetValueOrDefault())
                        return false;
                }
                if (!this.ChiefCashierMode)
                {
                    if (SelectedCloseOut.CashierReconciled.GetValueOrDefault())
                        return false;
                }
                return true;
            }
        }

        public bool CloseoutSelected
        {
            get
            {
                return (SelectedCloseOut != null);

            }
        }

        /// <summary>
        /// A cashier cannot change their reconciliation once the supervisor has reconciled; a chief
        /// cashier always can while a close-out is selected.
        /// </summary>
        public bool CanEditReconciled
        {
            get
            {
                if (SelectedCloseOut == null)
                    return false;
                if (!this.ChiefCashierMode)
                {
                    if (SelectedCloseOut.SupervisorReconciled.GetValueOrDefault())
                        return false;
                }
                return true;
            }
        }

        public ICommand ShowReportsCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowReports);
            }
        }

        /// <summary>
        /// Saves before leaving the screen; Save replaces the selection with the stored copy, so
        /// the reports event receives that copy.
        /// </summary>
        private void ShowReports()
        {
            if (SelectedCloseOut == null)
            {
                _messageBoxService.Show("Please Select a closeout.", "Closeout Not Selected");
                return;
            }
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Reports);
            GetEvent<RunCloseOutReports>().Publish(SelectedCloseOut);
        }

        public ObservableCollection<ContextMenuVM> PrintList
        {
            get
            {
                if (_printList == null)
                {
                    _printList = new ObservableCollection<ContextMenuVM>();
                    // Built once, with one menu item per close-out group report ordered by
                    // SimpleDescription. Each command captures its report's ProgramControl and
                    // reads the selection only when it is clicked.
                    foreach (Report rpt in Singleton.Reports.Where(t => t.IsCloseOutGroup).OrderBy(t => t.SimpleDescription))
                    {
                        _printList.Add(new ContextMenuVM { Displayname = rpt.SimpleDescription, MyContextMenuCommand = new DelegateCommand(() => ShowReport(rpt.ProgramControl)) });
                    }
                }
                return _printList;
            }
        }

        private void ShowReport(String programcontrol)
        {
            if (SelectedCloseOut == null)
            {
                _messageBoxService.Show("Please Select a closeout.", "Closeout Not Selected");
                return;
            }
            ShowReportMain(programcontrol, "closeoutid", SelectedCloseOut.Id.ToString());
        }

        /// <summary>
        /// Busy is set and cleared within this one synchronous call, around the navigation and the
        /// publish.
        /// </summary>
        private void ShowReportMain(String programcontrol, String param, String value)
        {
            try
            {
                IsBusy = true;

                NavigationController.NavigateToWorkspace(Workspace.Reports);
                GetEvent<OpenReportWithParms>().Publish(Events.ReportParms.Create(programcontrol, param, value, false, false, false,false));
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand ShowDetailCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowDetail);
            }
        }

        private void ShowDetail()
        {
            if (SelectedCloseOutPayment == null)
                return;
            if (SelectedCloseOutPayment.PaymentBatchID == 0)
                return;
            // The batch Id is read before Save because Save reassigns SelectedCloseOut, and that
            // clears SelectedCloseOutPayment.
            long val = SelectedCloseOutPayment.PaymentBatchID;
            Save();
            GetEvent<OpenCash>().Publish(val);
        }

        public void ReLoad()
        {
            // Works like Refresh inside a busy scope. The list is fetched later, when CloseOuts is
            // read, and that getter sets busy on its own.
            Domain.TraceLogging.LogInfo("ReLoadAccounting");
            try
            {
                this.IsBusy = true;
                SelectedDate = _selectedDate;
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand ShowAuditsCommand
        {
            get { return new DelegateCommand(ShowAudits); }
        }

        public void ShowAudits()
        {
            try
            {
                IsBusy = true;
                if (SelectedCloseOut != null)
                {
                    // Audits are shown only for a stored close-out, one whose Id is above zero,
                    // keyed under "CloseOut".
                    if (SelectedCloseOut.Id > 0)
                    {
                        Dictionary<string, List<long>> dict = new Dictionary<string, List<long>>();
                        dict.Add("CloseOut", new List<long>() { this.SelectedCloseOut.Id });
                        NavigationController.ShowAuditWindow(dict, "Closeout Audits");
                    }
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds a single AllowClose flag; in this view model it is stored in Parms and announced, and
    /// nothing here reads it.
    /// </summary>
    public class CloseOutParms
    {
        public bool AllowClose { get; set; }
    }

}
