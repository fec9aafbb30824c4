/*
 * A view model for a screen that searches unclaimed checks in a date range and lets the user prune
 * the list. It can also attach a custom history entry to the jurors behind all or the selected
 * checks, or void every listed check into one payment batch for a single designated juror record.
 * Search is deferred through a 200 ms Windows Forms timer, and DisplayMessage raises IsBusy and
 * pumps the dispatcher so the busy text renders before the service call blocks. Each long
 * operation clears IsBusy in a finally block. The void flow hands its result back through Parms,
 * so the caller must assign Parms before that command runs.
 */
namespace Jury.WPF.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Input;
    using Jury.Domain.Entities;
    using Jury.ServiceAgent;
    using Jury.WPF.ClientServices;
    using Jury.WPF.Utility;

    /// <summary>
    /// The message box service and NavigationController used below come from ViewModelBase, while
    /// change notifications go through the PropertyChanged event declared here.
    /// </summary>
    public class UnclaimedFundsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private UnclaimedFundsParms _parms;

        private DateTime? _fromDate;

        private DateTime? _toDate;

        private ObservableCollection<UnclaimedCheck> _unclaimedChecks;
        private UnclaimedCheck _selectedunclaimedCheck;
        private ObservableCollection<GLNumber> _glNumbers;
        private ObservableCollection<UnclaimedCheck> _selectedUnclaimedChecks;

        private Timer _timer;
        private Action _timerAction;
        private bool _isBusy;

        /// <summary>
        /// Default busy text, which the history commands restore after DisplayMessage has replaced
        /// it.
        /// </summary>
        private string _processingMessage = "Processing...";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only ToDate gets a default, and FromDate stays null. For example, if today is in May,
        /// three months back is February; its first day plus two months is April 1st, and minus one
        /// day gives the last day of March. Only the year and month of the shifted date are used,
        /// so the day of the month does not matter.
        /// </summary>
        public UnclaimedFundsViewModel()
        {
            DateTime date = DateTime.Now.AddMonths(-3);
            DateTime fullDate = new DateTime(date.Year, date.Month, 1);
            this.ToDate = fullDate.AddMonths(2).AddDays(-1.0);
        }

        public UnclaimedFundsParms Parms
        {
            get
            {
                return this._parms;
            }

            set
            {
                this._parms = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                }
            }
        }

        public DateTime? FromDate
        {
            get
            {
                return this._fromDate;
            }

            set
            {
                this._fromDate = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("FromDate"));
                }
            }
        }

        public DateTime? ToDate
        {
            get
            {
                return this._toDate;
            }

            set
            {
                this._toDate = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ToDate"));
                }
            }
        }

        /// <summary>
        /// Each read builds a new DelegateCommand. The search runs through DoAction, so it starts
        /// on a later timer tick instead of inside the command's execution.
        /// </summary>
        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    this.DoAction(this.Search);                   
                });
            }
        }

        /// <summary>
        /// DisplayMessage sets IsBusy and shows the text first. The finally block clears IsBusy
        /// even when the service call throws, and the exception then leaves through the timer's
        /// Tick handler. Null dates are copied into the filter unchanged.
        /// </summary>
        private void Search()
        {
            try
            {
                this.DisplayMessage("Searching...");
                UnclaimedChecksFilter filter = new UnclaimedChecksFilter();
                filter.FromDate = this.FromDate;
                filter.ToDate = this.ToDate;

                // Assigning the property, rather than filling the old collection, raises the
                // notifications for the list and for the two values derived from it.
                this.UnclaimedChecks = new ObservableCollection<UnclaimedCheck>(ServiceLocator.PaymentService.SearchUnclaimedChecks(filter));
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        public ObservableCollection<UnclaimedCheck> UnclaimedChecks
        {
            get
            {
                return this._unclaimedChecks;
            }

            set
            {
                this._unclaimedChecks = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("UnclaimedChecks"));
                    // ChecksExists and Info are computed from the collection, so they have no
                    // setters of their own and must be announced here.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ChecksExists"));
                    this.PropertyChanged(this, new PropertyChangedEventArgs("Info"));
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a null or empty list. For example, three checks of 10, 20
        /// and 15.50 give a count of 3 and a total of 45.50, formatted with the current culture's
        /// currency format ("c").
        /// </summary>
        public string Info
        {
            get
            {
                if (this._unclaimedChecks == null || this._unclaimedChecks.Count == 0)
                {
                    return "";
                }

                string info = "";
                info = string.Format("Total # of Checks: {0}  Total Amount of Checks: {1}", this._unclaimedChecks.Count, this._unclaimedChecks.Sum(t => t.Amount).ToString("c"));               
                return info;
            }
        }

        public UnclaimedCheck SeletectedUnclaimedCheck
        {
            get
            {
                return this._selectedunclaimedCheck;
            }

            set
            {
                this._selectedunclaimedCheck = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SeletectedUnclaimedCheck"));
                }
            }
        }

        /// <summary>
        /// Built once on first read as a copy of the global GL numbers whose DonateAccount is true;
        /// a null DonateAccount counts as false. Later changes to Singleton.GLNumbers do not reach
        /// this collection.
        /// </summary>
        public ObservableCollection<GLNumber> GLNumbers
        {
            get
            {
                if (this._glNumbers == null)
                {
                    this._glNumbers = new ObservableCollection<GLNumber>(Singleton.GLNumbers.Where(t => t.DonateAccount.GetValueOrDefault()));
                }

                return this._glNumbers;
            }
        }

        /// <summary>
        /// The getter creates an empty collection on first use, so callers always receive a
        /// collection from it.
        /// </summary>
        public ObservableCollection<UnclaimedCheck> SelectedUnclaimedChecks
        {
            get
            {
                if (this._selectedUnclaimedChecks == null)
                {
                    this._selectedUnclaimedChecks = new ObservableCollection<UnclaimedCheck>();
                }

                return this._selectedUnclaimedChecks;
            }

            set
            {
                this._selectedUnclaimedChecks = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedUnclaimedChecks"));
                }
            }
        }

        /// <summary>
        /// Shows the add-custom-history dialog and returns null if the user cancels. Otherwise it
        /// builds a new History for the current user, with the dialog's Activity stored as
        /// Description and its Description stored as Notes.
        /// </summary>
        private History GetHistory(string title)
        {
            // We need to select an activity type.
            AddCustomHistoryParms parms = new AddCustomHistoryParms();
            parms = this.NavigationController.ShowAddCustomHistoryView(parms);

            if (!parms.Selected)
            {
                // canceled
                return null;
            }

            History history = History.CreateNew();                                            
            history.ActivityUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
            history.Description = parms.Activity;
            history.Notes = parms.Description;
            
            return history;
        }

        public ICommand AddCustomHistoryToCheckJurorsCommand
        {
            get
            {
                return new DelegateCommand(this.AddCustomHistoryToCheckJurors);
            }
        }

        /// <summary>
        /// The steps run in this order: an empty list stops with a message, then missing permission
        /// requires an override, then the history dialog, and only then does the busy state begin.
        /// One stub is sent per check, so a juror with two listed checks appears twice in the list
        /// passed to the service.
        /// </summary>
        private void AddCustomHistoryToCheckJurors()
        {
            if (UnclaimedChecks == null || UnclaimedChecks.Count == 0)
            {               
                this._messageBoxService.Show("No checks found.", "Cannot Add History", MessageboxService.GenericMessageBoxButton.Ok, Views.UnclaimedFundsView.GetInstance());
                return;
            }

            // Without the right, the override window lets another user authorize the action, and
            // its result is read back from param.OverrideSucceeded after the window returns.
            if (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AccessJurorInquiryAddCustomJuryHistory) == false)
            {
                // The user does not have the rights, so acquire rights from an authorized user.
                OverrideParams param = new OverrideParams();
                param.Permissions = RightConstants.AccessJurorInquiryAddCustomJuryHistory.ToString();
                param.Prompt = "Add Custom Juror History";
                this.NavigationController.ShowOverrideWindow(param);
                if (param.OverrideSucceeded == false)
                {
                    // could not get an authorized user to acquire rights - stop processing
                    return;
                }
            }

            History history = GetHistory("Add History to Entire Pool");

            if (history == null)
            {
                return;
            }

            try
            {
                this.IsBusy = true;

                this.DisplayMessage("Adding History Records...");

                List<PoolJuror> selected = new List<PoolJuror>();
                foreach (UnclaimedCheck obj in UnclaimedChecks)
                {
                    // The stubs carry only the pool juror id and the juror id taken from the
                    // check.
                    PoolJuror pj = new PoolJuror() { Id = obj.PoolJurorId };
                    pj.Juror = new Juror() { Id = obj.JurorId };

                    selected.Add(pj);
                }
              
                ServiceLocator.VenireService.AddCustomHistoryForJurors(selected, history);
            }
            finally
            {
                // Restores the default text that DisplayMessage replaced, then clears the busy
                // flag, whether or not the service call failed.
                this.ProcessingMessage = "Processing...";
                this.IsBusy = false;
            }
        }

        public ICommand AddCustomHistoryToSelectedJurorsCommand
        {
            get
            {
                return new DelegateCommand(this.AddCustomHistoryToSelectedJurors);
            }
        }

        /// <summary>
        /// Same flow as AddCustomHistoryToCheckJurors, but it works over the checks selected in the
        /// view instead of the whole list.
        /// </summary>
        private void AddCustomHistoryToSelectedJurors()
        {           
            if (SelectedUnclaimedChecks == null || SelectedUnclaimedChecks.Count == 0)
            {                
                this._messageBoxService.Show("No checks found.", "Cannot Add History", MessageboxService.GenericMessageBoxButton.Ok, Views.UnclaimedFundsView.GetInstance());
                return;
            }

            if (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AccessJurorInquiryAddCustomJuryHistory) == false)
            {
                // The user does not have the rights, so acquire rights from an authorized user.
                OverrideParams param = new OverrideParams();
                param.Permissions = RightConstants.AccessJurorInquiryAddCustomJuryHistory.ToString();
                param.Prompt = "Add Custom Juror History";
                this.NavigationController.ShowOverrideWindow(param);
                if (param.OverrideSucceeded == false)
                {
                    // could not get an authorized user to acquire rights - stop processing
                    return;
                }
            }

            History history = GetHistory("Add History to Selected UnclaimedChecks");

            if (history == null)
            {
                return;
            }

            try
            {
                this.IsBusy = true;

                this.DisplayMessage("Adding History Records...");

                List<PoolJuror> selected = new List<PoolJuror>();
                foreach (UnclaimedCheck obj in SelectedUnclaimedChecks)
                {
                    PoolJuror pj = new PoolJuror() { Id = obj.PoolJurorId };
                    pj.Juror = new Juror() { Id = obj.JurorId };

                    selected.Add(pj);
                }

                ServiceLocator.VenireService.AddCustomHistoryForJurors(selected, history);
            }
            finally
            {
                this.ProcessingMessage = "Processing...";
                this.IsBusy = false;
            }            
        }

        /// <summary>
        /// Created on first read with one Tick handler attached. A Windows Forms timer raises Tick
        /// through the message loop on the UI thread, so the deferred action runs there.
        /// </summary>
        public Timer Timer
        {
            get
            {
                if (this._timer == null)
                {
                    this._timer = new Timer();
                    this._timer.Interval = 200;
                    this._timer.Tick += new EventHandler(this.TimerEvent);
                }

                return this._timer;
            }
        }

        /// <summary>
        /// The timer is stopped before the action runs, so each DoAction call runs its action at
        /// most once.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            this.Timer.Stop();
            this._timerAction();
        }

        /// <summary>
        /// Only one pending action is kept, so a second call before the tick replaces the first.
        /// </summary>
        private void DoAction(Action action)
        {
            this._timerAction = action;
            this.Timer.Start();
        }

        public bool IsBusy
        {
            get { return this._isBusy; }
            // NotBusy is the negation of IsBusy, so both are announced on every change.
            set { this._isBusy = value; this.PropertyChanged(this, new PropertyChangedEventArgs("IsBusy")); this.PropertyChanged(this, new PropertyChangedEventArgs("NotBusy")); }
        }

        public bool NotBusy
        {
            get { return !IsBusy; }
        }

        public string ProcessingMessage
        {
            get
            {
                return this._processingMessage;
            }

            set
            {
                this._processingMessage = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }

        /// <summary>
        /// The empty delegate is invoked synchronously, so the call returns only after the queued
        /// work of higher priority, such as rendering, has been processed. The method needs
        /// Application.Current and must be called on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            //this forces the UI thread to handle all messages up to the background priority
            //allows a progress to update
            System.Windows.Application.Current.Dispatcher.Invoke(
            System.Windows.Threading.DispatcherPriority.Background,
            new System.Threading.ThreadStart(() =>
            {
                //this delegate is intentionally empty, as all messages will be handled in the loop
            }));
        }

        /// <summary>
        /// The order matters: the busy flag and text are set first, then the dispatcher is pumped
        /// so the overlay is drawn before the caller starts blocking work.
        /// </summary>
        private void DisplayMessage(string message)
        {
            this.IsBusy = true;
            this.ProcessingMessage = message;
            DoEvents();
        }

        /// <summary>
        /// Read from the settings on every access, not cached.
        /// </summary>
        public bool ShowVoucher
        {
            get
            {
                return Jury.WPF.ClientServices.Singleton.Setting.ShowVoucher;
            }           
        }

        public ICommand VoidAndCreateSingleCheckCommand
        {
            get
            {
                return new DelegateCommand(this.VoidAndCreateSingleCheck);
            }
        }

        /// <summary>
        /// Voids every check still in the list, after any removals, and creates one batch paid to
        /// the juror record whose DL number is UNCLAIMEDFUNDS. On success it stores the batch in
        /// Parms and closes the view.
        /// </summary>
        private void VoidAndCreateSingleCheck()
        {
            if (UnclaimedChecks == null || UnclaimedChecks.Count == 0)
            {               
                this._messageBoxService.Show("No checks found.", "Cannot Void and Create Check", MessageboxService.GenericMessageBoxButton.Ok, Views.UnclaimedFundsView.GetInstance());
                return;
            }

            JurorSearchFilter filter = new JurorSearchFilter();
            filter.SearchText = "UNCLAIMEDFUNDS";
            filter.SearchType = JurorSearchType.DLNumber; //Set search type to DLNumber - false positive with exact match logic
            filter.ShallowLoadJuror = true;

            //With Search Type = DLNumber (Exact match logic for legacy), we cannot search for "unclaimedfunds"
            //in lower case - returns empty recordset.
            List<Juror> jurors = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter);

            // Exactly one matching juror is required; none or several stop the action with a
            // message.
            if (jurors == null || jurors.Count == 0)
            {              
                this._messageBoxService.Show("Unclaimed funds juror record not found. Create a Juror record and set:\nActive=false\nDL #=UNCLAIMEDFUNDS.", "Cannot Void and Create Check", MessageboxService.GenericMessageBoxButton.Ok, Views.UnclaimedFundsView.GetInstance());
                return;
            }
            else if (jurors.Count > 1)
            {
                this._messageBoxService.Show("More than one Unclaimed funds juror record found - there can be only one.", "Cannot Void and Create Check", MessageboxService.GenericMessageBoxButton.Ok, Views.UnclaimedFundsView.GetInstance());
                return;
            }
            else if (StringExtensions.CompareValue(jurors[0].DLNumber) != "UNCLAIMEDFUNDS".ToLower())
            {
                //db is case insensitive, we dont want lowercase legacy "unclaimedfunds"
                this._messageBoxService.Show("Unclaimed funds juror record not found. DL # not exact match for UNCLAIMEDFUNDS", "Cannot Void and Create Check", MessageboxService.GenericMessageBoxButton.Ok, Views.UnclaimedFundsView.GetInstance());
                return;
            }

            // Only an explicit No cancels; any other result goes on.
            if (this._messageBoxService.Show("Are you sure you want to Void All and Create UCF Check?", "Confirm Action", MessageboxService.GenericMessageBoxButton.YesNo, Views.UnclaimedFundsView.GetInstance()) == MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }

            // Stays 0 when vouchers are not shown, and 0 is then passed on to the batch builder.
            long voucherChkNo = 0;
            if (this.ShowVoucher)
            {
                // Show the voucher number.
                //  get the last-used check number
                string lastChkNumMsg = "";

                // The default entry is "1". With the last-used setting on and a recorded maximum
                // of, for example, 1045, the default becomes "1046" and the prompt adds "(Last
                // Voucher Number Used: 1045)".
                string vchrDefaultClickText = "1";
                if (Jury.WPF.ClientServices.Singleton.Setting.ShowVoucherLastUsedNumber)
                {
                    List<PaymentBatch> result = ServiceLocator.PaymentService.SearchPaymentBatches(new PaymentBatchSearchFilter() { GetMaxNumbers = true });

                    if (result != null && result.Count > 0 && result[0].MaxVoucherNumberFromSearch > 0)
                    {
                        //   0 if none found (first payment in new database)
                        //use it for initial voucher
                        vchrDefaultClickText = (result[0].MaxVoucherNumberFromSearch + 1).ToString();
                        lastChkNumMsg = "\r\n(Last Voucher Number Used: " + result[0].MaxVoucherNumberFromSearch.ToString() + ")";
                    }
                }
                
                // Borrows the number chooser from the payments screen, so
                // PaymentsView.GetInstance() must have a PaymentsViewModel as its DataContext.
                PaymentsViewModel.chktype obj = (Views.PaymentsView.GetInstance().DataContext as PaymentsViewModel).OpenChoosePage("Enter Starting Voucher Number: " + lastChkNumMsg, vchrDefaultClickText, Views.UnclaimedFundsView.GetInstance());
                voucherChkNo = obj.CheckNumber;

                // A result of 0 ends the action, so when vouchers are shown a starting number is
                // required.
                if (voucherChkNo == 0)
                {
                    // Since they want to show the check, they must supply it.
                    return;
                }
            }

            try
            {
                this.DisplayMessage("Processing...");
                // The prefix is assigned to the type itself, so every UnclaimedCheck shares the
                // value copied from the current settings.
                UnclaimedCheck.UCFVoidPrefix = Singleton.Setting.UCFVoidPrefix;

                // The batch is built from a copy of the current list and the single juror found
                // above.
                PaymentBatch paymentBatch = Jury.Domain.Entities.PaymentBatch.CreateNewUnclaimedFundsBatch(UnclaimedChecks.ToList(), jurors[0], voucherChkNo);

                paymentBatch.PaymentBatchOperation = PaymentBatchOperation.UnclaimedFunds;
                paymentBatch.Location = ServiceLocator.UserPreferenceManagementService.GetUserLocationPreference();
                paymentBatch.BatchOperationUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
                paymentBatch.CashierID = ConnectionSingleton.Instance.ActiveConnection.UserID;
                
                // The batch returned by the service replaces the local one, so Parms receives the
                // processed version.
                paymentBatch = ServiceLocator.PaymentService.ProcessPaymentBatch(paymentBatch);
               
                //Get new PaymentBatch with payment instruments to auto-open in CheckPaymentOption    
                Parms.PaymentBatch = paymentBatch;
                // Parms must be non-null here. After the view closes, the caller reads
                // OpenPaymentBatch to decide whether to open the new batch.
                Parms.OpenPaymentBatch = true;
                
                //Close UnclaimedFunds view
                this.NavigationController.CloseUnclaimedFundsView();                
            }
            finally
            {
                // Only the busy flag is reset; the text stays "Processing...".
                this.IsBusy = false;
            }
        }

        public bool ChecksExists
        {
            get
            {
                return (this.UnclaimedChecks != null && this.UnclaimedChecks.Count > 0);
            }
        }       

        public ICommand RemoveChecksCommand
        {
            get
            {
                return new DelegateCommand(this.RemoveChecks);
            }
        }

        /// <summary>
        /// An empty selection does nothing. The selection is copied before the loop, so changes to
        /// SelectedUnclaimedChecks caused by the removals cannot break the enumeration.
        /// </summary>
        private void RemoveChecks()
        {
            if (SelectedUnclaimedChecks == null || SelectedUnclaimedChecks.Count == 0)
            {                
                return;
            }

            // Remove from From gridview.
            foreach (UnclaimedCheck obj in SelectedUnclaimedChecks.ToList())
            {
                UnclaimedChecks.Remove(obj);
            }
            
            // Removing items raises only the collection's own change events, so the derived count,
            // total and ChecksExists are announced by hand.
            this.PropertyChanged(this, new PropertyChangedEventArgs("ChecksExists"));
            this.PropertyChanged(this, new PropertyChangedEventArgs("Info"));
        }

    }

    // Used to simulate "in-out" parms when using a non-modal winodw.
    // This class is used so that client code can check boolean properties
    // to determine how the window closed. This is similar to how
    // a modal window is used.
    public class UnclaimedFundsParms
    {
        /// <summary>
        /// Gets or sets a value indicating whether to open payment batch.
        /// </summary>
        /// <value> The open payment batch. </value>
        public bool OpenPaymentBatch { get; set; }

        /// <summary>
        /// Holds the processed batch when OpenPaymentBatch is true.
        /// </summary>
        public PaymentBatch PaymentBatch { get; set; }
    }
}
