/*
 * Handles how the payments screen finds pools, panels and jurors for a search, and how selected
 * payments in a batch are voided. The value of SelectedSearchType decides which search inputs are
 * visible. The panel and juror ID commands first save pending edits, then fetch the record through
 * ServiceLocator, and then open its pool or load the matching pools. When nothing matches, they
 * restore the previous ID text. A void runs a chain of checks before the batch is flagged and sent
 * to the payment service: something is selected, nothing is already voided or reconciled, the
 * closeout is not reconciled, the user confirms, and any needed override passes. Afterwards pools,
 * jurors and batch status are refreshed from the returned batch.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Panel = Jury.Domain.Entities.Panel;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// The date options show for every known search type. An unrecognised value leaves all four
        /// flags as they were.
        /// </summary>
        private void ShowHideSearchTypeOptions()
        {
            switch (SelectedSearchType)
            {
                case "Pool":
                    this.ShowPoolSearchOptions = true;
                    this.ShowPanelSearchOptions = false;
                    this.ShowJurorSearchOptions = false;
                    this.ShowDateSearchOptions = true;
                    break;
                case "Panel":
                    this.ShowPoolSearchOptions = false;
                    this.ShowPanelSearchOptions = true;
                    this.ShowJurorSearchOptions = false;
                    this.ShowDateSearchOptions = true;
                    break;
                case "Juror":
                    this.ShowPoolSearchOptions = false;
                    this.ShowPanelSearchOptions = false;
                    this.ShowJurorSearchOptions = true;
                    this.ShowDateSearchOptions = true;
                    break;
                case "Date Range":
                    this.ShowPoolSearchOptions = false;
                    this.ShowPanelSearchOptions = false;
                    this.ShowJurorSearchOptions = false;
                    this.ShowDateSearchOptions = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Has no backing field, so bound controls learn of changes only through notices raised
        /// elsewhere; the ShowPoolSearchOptions setter raises one for it.
        /// </summary>
        public bool IsPrintOutstandingPoolAvailable {
            get 
            {
                return (this.CanEditPool == true && this.ShowPoolSearchOptions == true);
            } 
        }

        public bool ShowPoolSearchOptions
        {
            get
            {
                return _showPoolSearchOptions;
            }
            set
            {
                _showPoolSearchOptions = value;
                // When no handler is attached, the notice is skipped but the value is still
                // stored.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ShowPoolSearchOptions"));
                    // Raised here because IsPrintOutstandingPoolAvailable reads
                    // ShowPoolSearchOptions.
                    this.PropertyChanged(this, new PropertyChangedEventArgs("IsPrintOutstandingPoolAvailable"));
                }
            }
        }

        public bool ShowPanelSearchOptions
        {
            get
            {
                return _showPanelSearchOptions;
            }
            set
            {
                _showPanelSearchOptions = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ShowPanelSearchOptions"));
                }
            }
        }

        public bool ShowJurorSearchOptions
        {
            get
            {
                return _showJurorSearchOptions;
            }
            set
            {
                _showJurorSearchOptions = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ShowJurorSearchOptions"));
                }
            }
        }

        public bool ShowDateSearchOptions
        {
            get
            {
                return _showDateSearchOptions;
            }
            set
            {
                _showDateSearchOptions = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("ShowDateSearchOptions"));
                }
            }
        }

        #region Command
      
        public ICommand BrowsePanelCommand
        {
            // Each read of the property builds a new DelegateCommand wrapping the same method.
            get { return new DelegateCommand(BrowsePanel); }
        }

        private void BrowsePanel()
        {
            // Unsaved edits are saved before the search window opens and the selection can change.
            Save();
            var paramaters = NavigationController.ShowSearchPanelsWindow();

            // A null result, or a PanelID of 0 or less, counts as cancelled and leaves the current
            // selection untouched.
            if (paramaters != null && paramaters.PanelID > 0)
            {
                // The pool selection is cleared before OpenPanel loads the chosen panel and opens
                // its pool.
                SelectedPools = null;
                SelectedPool = null;
                OpenPanel(paramaters.PanelID);
            }
        }

        private void OpenPanel(long Id)
        {
            try
            {
                this.IsBusy = true;
                // IsBusy is set and DoEvents is called before the service call. The finally block
                // clears IsBusy even if ById or OpenPool throws.
                DoEvents();
                SelectedPanel = ServiceLocator.PanelService.ById(Id);
                // A panel without a PoolId passes 0 to OpenPool.
                OpenPool(SelectedPanel.PoolId.GetValueOrDefault());
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        public Panel SelectedPanel
        {
            get { return _selectedPanel; }
            set 
            {
                _selectedPanel = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
                }
                // Keeps the PanelID text in step with the selection: null gives an empty string,
                // otherwise the panel's Id, so Id 42 becomes "42".
                if (_selectedPanel == null)
                {
                    PanelID = "";
                }
                else
                {
                    PanelID = _selectedPanel.Id.ToString();
                }
            }
        }

        public string PanelID
        {
            get { return _panelid; }
            set
            {
                _panelid = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("PanelID"));
                }
            }
        }

        public ICommand PanelIDChangedCommand
        {
            get { return new DelegateCommand(PanelIDChanged); }
        }

        private void PanelIDChanged()
        {
            // An empty PanelID does nothing, so clearing the box triggers neither a save nor a
            // lookup.
            if (PanelID.IsEmpty())
                return;

            long panelId = 0;
            // The TryParse result is not checked. Text such as "abc" leaves panelId at 0, and the
            // lookup goes ahead with 0.
            long.TryParse(this.PanelID, out panelId);
            
            //Save any unsaved changes.
            Save();

            try
            {
                this.IsBusy = true;
                DoEvents();
                var panel = ServiceLocator.PanelService.ById(panelId);
                // A null panel and a panel with Id 0 or less both count as not found.
                if (panel != null && panel.Id > 0)
                {
                    // OpenPanel fetches the panel again and manages IsBusy itself, clearing it in
                    // its own finally before this method's finally runs.
                    OpenPanel(panelId);
                }
                else
                {
                    _messageBoxService.Show("Panel ID: " + this.PanelID + " not found", "Panel ID Not Found");
                    // After the message, the box goes back to the selected panel's Id, or is
                    // emptied when no panel is selected, so the typed value is discarded.
                    if (this.SelectedPanel == null)
                    {
                        PanelID = "";
                    }
                    else
                    {
                        PanelID = this.SelectedPanel.Id.ToString();
                    }
                }
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        public string JurorId
        {
            get { return _jurorId; }
            set
            {
                _jurorId = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("JurorId"));
                }
            }
        }

        public ICommand BrowseJurorCommand
        {
            get { return new DelegateCommand(BrowseJuror); }
        }

        private void BrowseJuror()
        {
            // A result with JurorID 0 or less clears the box instead of keeping the old ID.
            var result = NavigationController.ShowSearchJurorsWindow();
            if (result.JurorID > 0)
            {
                // JurorId is set first because JurorIDChanged reads the ID from that property.
                JurorId = result.JurorID.ToString();
                JurorIDChanged();
            }
            else
            {
                JurorId = "";
            }
        }

        public ICommand JurorIDChangedCommand
        {
            get { return new DelegateCommand(JurorIDChanged); }
        }

        /// <summary>
        /// Parameterless overload used by the command and by BrowseJuror. It runs an ordinary juror
        /// lookup, not the cash payment path.
        /// </summary>
        public void JurorIDChanged()
        {
            JurorIDChanged(false);
        }

        public void JurorIDChanged(bool comingFromCashPayments = false)
        {
            if (JurorId.IsEmpty())
                return;

            // The typed ID is kept in a local so the not-found message can show it.
            String jurorIDString = JurorId;
            List<Juror> jurors = null;

            // Matches on the ID only. Any count other than exactly one, including zero, is handled
            // as not found below.
            var searchFilter = new JurorSearchFilter() { SearchText = JurorId, IDSearchOnly = true };

            //Save any unsaved changes.
            Save();

            try
            {
                this.IsBusy = true;
                DoEvents();
                jurors = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(searchFilter);
            }
            finally
            {
                this.IsBusy = false;
            }

            // Zero matches and several matches both show the message and put the box back to the
            // selected juror's Id, or empty it.
            if (jurors.Count != 1)
            {
                _messageBoxService.Show("Juror ID " + jurorIDString + " Not Found.", "Juror Not Found");
                if (this.SelectedJuror == null)
                {
                    JurorId = "";
                }
                else
                {
                    JurorId = this.SelectedJuror.Id.ToString();
                }
            }
            else
            {
                // Setting SelectedJuror also rewrites JurorId to that juror's own Id.
                SelectedJuror = jurors.ElementAt(0);

                // On the cash payment path, with OnlySearchCashPaymentsForCurrentPool on, only the
                // juror's latest pool is loaded and the outstanding payment search is skipped.
                if (comingFromCashPayments && Singleton.Setting.OnlySearchCashPaymentsForCurrentPool)
                {
                    LoadPoolForJuror();
                    return;
                }

                OutstandingPaymentFilter filter = GetoutstandingPaymentFilter();
                filter.JurorID = SelectedJuror.Id;

                try
                {
                    // Loads the pools at shallow depth, then fills their panels for the selected
                    // juror and refreshes the list. IsBusy is cleared again in the finally block.
                    SelectedPools = ServiceLocator.PanelManagementService.GetPoolsByPaymentFilter(GetoutstandingPaymentFilter(), PoolLoadLevel.Shallow);
                    UpdatePanelsOnPoolsForSelectedJuror();
                    RefreshList();
                }
                finally
                {
                    this.IsBusy = false;
                }

            }
        }

        public void GetJurorPaymentData(long jurorID)
        {
            // Closes any open batch first, then runs the juror lookup along the cash payment path
            // with the juror search type selected.
            CloseBatch();

            SelectedSearchType = "Juror";
            JurorId = jurorID.ToString();

            JurorIDChanged(true);
            // Raises change notices for the three outstanding flags so bound controls re-read them
            // after the lookup.
            UpdateOustandingProps();

            // When OutstandingZeroPaymentFound is false, the juror's batch with the highest Id is
            // opened. For example, batches 7, 12 and 9 open batch 12. Nothing opens when no
            // batches are found.
            if (!OutstandingZeroPaymentFound)
            {
                var paymentBatchFilter = new PaymentBatchSearchFilter();
                paymentBatchFilter.JurorID = jurorID;

                var payments = ServiceLocator.PaymentService.SearchPaymentBatches(paymentBatchFilter);
                if (payments != null && payments.Count > 0)
                {
                    this.OpenPayment((from t in payments where t.Id == payments.Max(x=>x.Id) select t).FirstOrDefault().Id);
                }
            }
        }

        /// <summary>
        /// Unlike the setters, this raises PropertyChanged without a null check, so a handler must
        /// already be attached when it runs.
        /// </summary>
        public void UpdateOustandingProps()
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs("OutstandingPaymentFound"));
            this.PropertyChanged(this, new PropertyChangedEventArgs("NoOutStandingPaymentsFound"));
            this.PropertyChanged(this, new PropertyChangedEventArgs("OutstandingZeroPaymentFound"));
        }

        private void LoadPoolForJuror()
        {
            // A selected juror with Id 0 has no pool to load, so the method returns without
            // changing anything.
            if (SelectedJuror?.Id == 0)
            {
                return;
            }

            long poolID = 0;

            var getPoolJurors = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(this.SelectedJuror.Id);
            if (getPoolJurors != null && getPoolJurors.Count > 0)
            {
                // Only records with no MovedToPoolId (null or 0) are considered, and among them
                // the one with the highest Id gives the pool. For example, record 5 (moved) and
                // records 3 and 4 (not moved) pick record 4.
                if (getPoolJurors.Any(t => t.MovedToPoolId.GetValueOrDefault() == 0))
                {
                    var poolJuror = getPoolJurors.Where(r => r.MovedToPoolId.GetValueOrDefault() == 0).FirstOrDefault(t => t.Id == getPoolJurors.Where(r => r.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id));
                    poolID = poolJuror.PoolId.GetValueOrDefault();
                }
            }

            // When there is no unmoved record, or the chosen record has no PoolId, the pool and
            // its jurors are cleared instead of a pool being opened.
            if (poolID == 0)
            {
                this.SelectedPool = null;
                this.PoolJurors = null;
            }
            else
            {
                this.OpenPoolForOneJuror(poolID);
            }
        }

        public Juror SelectedJuror
        {
            get { return _selectedJuror; }
            // Stores the juror and mirrors its Id into JurorId, using an empty string for null. No
            // notice is raised for SelectedJuror itself.
            set
            {
                
                _selectedJuror = value;
                if (_selectedJuror == null)
                {
                    JurorId = "";
                }
                else
                {
                    JurorId = _selectedJuror.Id.ToString();
                }
            }
        }

        public ObservableCollection<PoolJuror> SelectedPoolJurors
        {
            get
            {
                // The getter never returns null, because an empty collection is created on first
                // read.
                if(_selectedPoolJurors == null)
                {
                    _selectedPoolJurors = new ObservableCollection<PoolJuror>();
                }
                return _selectedPoolJurors;
            }
            set
            {
                _selectedPoolJurors = value;

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJurors"));
                }
            }
        }

        /// <summary>
        /// Reads the single SelectedPoolJuror, not the SelectedPoolJurors collection used for
        /// removal.
        /// </summary>
        public bool PoolJurorSeleted
        {
            get { return this.SelectedPoolJuror != null; }
        }

        public ICommand RemovePoolJurorCommand
        {
            get { return new DelegateCommand(RemovePoolJuror); }
        }

        private void RemovePoolJuror()
        {

            if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
                return;

            // ToList takes a snapshot first, so the loop is unaffected if removing rows from
            // PoolJurors also changes the selection collection.
            foreach (var selectedPoolJuror in SelectedPoolJurors.ToList())
            {
                PoolJurors.Remove(selectedPoolJuror);
            }

            // Notices for the outstanding flags and the amount are raised after removal so bound
            // totals are re-read.
            this.PropertyChanged(this, new PropertyChangedEventArgs("OutstandingPaymentFound"));
            this.PropertyChanged(this, new PropertyChangedEventArgs("NoOutStandingPaymentsFound"));
            this.PropertyChanged(this, new PropertyChangedEventArgs("OutstandingZeroPaymentFound"));
            this.PropertyChanged(this, new PropertyChangedEventArgs("OutstandingAmount"));
        }

        public ICommand VoidChecksCommand
        {
            get { return new DelegateCommand(VoidChecks); }
        }

        private void VoidChecks()
        {
            // The command path passes no owner control to the message boxes.
            VoidChecks(null);
        }

        private void VoidChecks(System.Windows.Controls.ContentControl owner, bool singleCashPayment = false)
        {
            // Messages lowercase this description and add an s, so a description of Check reads as
            // "checks".
            string payTypeDesc = this.PayTypeMessageDesc;

            if (SelectedPaymentChecks == null || SelectedPaymentChecks.Count == 0)
            {
                _messageBoxService.Show("There are no " + payTypeDesc.ToLower() + "s selected to Void", "Nothing Selected", MessageboxService.GenericMessageBoxButton.Ok, owner);
                return;
            }

            // When no selected payment has a check number and the alternate wording setting is on,
            // messages say "Payment Record" instead.
            if (SelectedPaymentChecks.All(t => t.CheckNumber.GetValueOrDefault() == 0) && Singleton.Setting.UseAltCheckhistoryWording)
            {
                payTypeDesc = "Payment Record";
            }

            // Stops at the first selected payment that is voided or marked Cashed. Nothing has
            // been changed at that point.
            foreach (var paymentCheck in SelectedPaymentChecks)
            {
                if (paymentCheck.IsVoided)
                {
                    _messageBoxService.Show(payTypeDesc + " for Juror Number " + paymentCheck.PoolJuror?.JurorNumber + " is already voided - cannot void again.", "Cannot Void", MessageboxService.GenericMessageBoxButton.Ok, owner);
                    return;
                }
                else if (paymentCheck.Cashed.GetValueOrDefault())
                {
                    _messageBoxService.Show(payTypeDesc + " for Juror Number " + paymentCheck.PoolJuror?.JurorNumber + " has been reconciled - cannot void.", "Cannot Void", MessageboxService.GenericMessageBoxButton.Ok, owner);
                    return;
                }
            }

            // A batch tied to a closeout cannot be voided once that closeout is reconciled.
            // Supervisor reconciliation is checked first, so its message wins when both flags are
            // set.
            if (SelectedPaymentBatch.CloseOutId.GetValueOrDefault() > 0)
            {
                var Closeout = ServiceLocator.CloseOutService.ById(SelectedPaymentBatch.CloseOutId.GetValueOrDefault());
                
                    if (Closeout != null)
                    {
                        if (Closeout.SupervisorReconciled.GetValueOrDefault())
                        {
                            _messageBoxService.Show("Closeout is Chief Cashier Reconciled - cannot void." +
                                "\nCloseout Date: " + Closeout.CloseoutDate.GetValueOrDefault().ToString("MM/dd/yyyy"), "Cannot Void", MessageboxService.GenericMessageBoxButton.Ok, owner);
                            return;
                        }
                        else if (Closeout.CashierReconciled.GetValueOrDefault())
                        {
                            _messageBoxService.Show("Closeout is User Reconciled - cannot void." +
                                "\nCloseout Date: " + Closeout.CloseoutDate.GetValueOrDefault().ToString("MM/dd/yyyy"), "Cannot Void", MessageboxService.GenericMessageBoxButton.Ok, owner);
                            return;
                        }
                    }
                
            }

            // A void from VoidCash asks about one payment. Other paths ask about the selected set,
            // using the pay type wording.
            if (singleCashPayment)
            {
                if (_messageBoxService.Show("Are you sure you want to Void this payment?", "Confirm Void", MessageboxService.GenericMessageBoxButton.YesNo, owner) == MessageboxService.GenericMessageBoxResult.No)
                    return;
            }
            else
            {
                if (_messageBoxService.Show("Are you sure you want to Void these " + payTypeDesc.ToLower() + "s?", "Confirm Void", MessageboxService.GenericMessageBoxButton.YesNo, owner) == MessageboxService.GenericMessageBoxResult.No)
                    return;
            }

            // For each batch type, a user without the matching override right must pass the
            // override window, unless AllowPreferencesView is set. If the override does not
            // succeed, the method returns before anything is changed.
            if ((this.SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.Check) && !Singleton.AllowPreferencesView && !ServiceLocator.PermissionService.DoesHavePermission(RightConstants.OverridePaymentManage))
            {
                OverrideParams overrideParms = new OverrideParams();
                overrideParms.Permissions = RightConstants.OverridePaymentManage.ToString();
                overrideParms.Prompt = "Void Checks";
                NavigationController.ShowOverrideWindow(overrideParms);
                if (!overrideParms.OverrideSucceeded)
                    return;
            }

            if ((this.SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.Cash) && !Singleton.AllowPreferencesView && !ServiceLocator.PermissionService.DoesHavePermission(RightConstants.OverrideCashPayment))
            {
                OverrideParams overrideParms = new OverrideParams();
                overrideParms.Permissions = RightConstants.OverrideCashPayment.ToString();
                overrideParms.Prompt = "Void Cash";
                NavigationController.ShowOverrideWindow(overrideParms);
                if (!overrideParms.OverrideSucceeded)
                    return;
            }


            if ((this.SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.DebitCard) && 
                !Singleton.AllowPreferencesView && 
                !ServiceLocator.PermissionService.DoesHavePermission(RightConstants.OverrideDebitCardPayment))
            {
                OverrideParams overrideParms = new OverrideParams();
                overrideParms.Permissions = RightConstants.OverrideDebitCardPayment.ToString();
                overrideParms.Prompt = "Void Debit Card";
                NavigationController.ShowOverrideWindow(overrideParms);
                if (!overrideParms.OverrideSucceeded)
                    return;
            }

            try
            {
                this.IsBusy = true;
                DoEvents();

                // All payments in the batch are cleared first, so only the current selection
                // carries IsSelectedForVoid when the batch goes to the payment service.
                foreach (var payment in SelectedPaymentBatch.PaymentChecks)
                {
                    payment.IsSelectedForVoid = false;
                }

                //Set all selected checks to IsSelectedForVoid
                foreach (var payment in SelectedPaymentChecks)
                {
                    payment.IsSelectedForVoid = true;
                }

                // An unclaimed funds batch needs exactly one juror whose DL number matches
                // UNCLAIMEDFUNDS. No match, several matches, or an inexact match each stop the
                // void with a message.
                if (SelectedPaymentBatch.IsUCF)
                {
                    //Get Unclaimed Funds Juror
                    var ucfJurorFilter = new JurorSearchFilter { SearchText = "UNCLAIMEDFUNDS", SearchType = JurorSearchType.DL, ShallowLoadJuror = true };
                    var results = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(ucfJurorFilter);
                    if (results == null || results.Count == 0)
                    {
                        _messageBoxService.Show("Unclaimed funds juror record not found. Create a Juror record and set:\nActive=false\nDL #=UNCLAIMEDFUNDS.",
                                "Cannot Continue", MessageboxService.GenericMessageBoxButton.Ok, UnclaimedFundsView.GetInstance());
                        return;
                    }
                    else if (results.Count> 1)
                    {
                        _messageBoxService.Show("More than one Unclaimed funds juror record found - there can be only one.", "Cannot Continue", MessageboxService.GenericMessageBoxButton.Ok, UnclaimedFundsView.GetInstance());
                        return;
                    }
                    else if (results[0].DLNumber.CompareValue() != "UNCLAIMEDFUNDS".ToLower())
                    {
                        _messageBoxService.Show("Unclaimed funds juror record not found. DL # not exact match for UNCLAIMEDFUNDS",
                                "Cannot Continue", MessageboxService.GenericMessageBoxButton.Ok, UnclaimedFundsView.GetInstance());
                        return;
                    }

                    // The void prefix is copied from settings onto the static UCFVoidPrefix before
                    // the unclaimed checks are fetched and processed.
                    UnclaimedCheck.UCFVoidPrefix = Singleton.Setting.UCFVoidPrefix;
                    SelectedPaymentBatch.UnclaimedChecksParm = new UnclaimedProcessParm();
                    SelectedPaymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror = results[0];
                    // Unclaimed checks are looked up by the Id of the batch's first payment, and
                    // the operation becomes VoidCheck instead of VoidPayment.
                    var ucfCheckFilter = new UnclaimedChecksFilter { UCFCheckId = SelectedPaymentBatch.PaymentChecks[0].Id };
                    SelectedPaymentBatch.UnclaimedChecksParm.UnclaimedChecks = ServiceLocator.PaymentService.SearchUnclaimedChecks(ucfCheckFilter);
                    SelectedPaymentBatch.PaymentBatchOperation = PaymentBatchOperation.VoidCheck;
                }
                else
                {
                    SelectedPaymentBatch.PaymentBatchOperation = PaymentBatchOperation.VoidPayment;
                }
                
                // The active connection's user is recorded on the batch as the one performing the
                // operation.
                SelectedPaymentBatch.BatchOperationUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;

                try
                {
                    // DisplayMessage receives the batch's progress messages during processing and
                    // is detached in the finally block.
                    SelectedPaymentBatch.PaymentBatchMessage += new PaymentBatch.PaymentBatchMessageHandler(DisplayMessage);
                    DisplayMessage("Processing...");
                    // The service returns the processed batch, which replaces the current
                    // selection.
                    SelectedPaymentBatch = ServiceLocator.PaymentService.ProcessPaymentBatch(SelectedPaymentBatch);
                }
                finally
                {
                    SelectedPaymentBatch.PaymentBatchMessage -= new PaymentBatch.PaymentBatchMessageHandler(DisplayMessage);
                }

                // Pools, the UCF juror and each payment's pool juror are refreshed from the
                // returned batch before the voided-checks notice is raised.
                SelectedPools = SelectedPaymentBatch.Pools;
                SelectedPool = SelectedPaymentBatch.FirstPool;

                UpdateJurorOnUCFCheck();
                
                SelectedPaymentBatch.SetPoolJurorsOnChecks();

                SelectedPaymentBatch.OnVoidedChecksChanged();

                // With alternate wording on, the status follows the void state. When all payments
                // are voided, the status becomes VOIDED and is saved. When the batch is no longer
                // fully voided, it becomes POSTED if every payment has a check number, else
                // APPROVED if an approver and date are set, else PENDING. Only the VOIDED and
                // POSTED changes are saved here.
                if (Singleton.Setting.UseAltCheckhistoryWording)
                {
                    if (SelectedPaymentBatch.PaymentChecks.All(t => t.IsVoided) && (this.SelectedPaymentBatch.Status != "VOIDED"))
                    {
                        this.SelectedPaymentBatch.Status = "VOIDED";
                        this.Save();
                    }
                    else if (!SelectedPaymentBatch.PaymentChecks.All(t => t.IsVoided) && (this.SelectedPaymentBatch.Status == "VOIDED"))
                    {
                        if (SelectedPaymentBatch.PaymentChecks.All(t => t.CheckNumber.GetValueOrDefault() > 0))
                        {
                            this.SelectedPaymentBatch.Status = "POSTED";
                            this.Save();
                        }
                        else if (this.SelectedPaymentBatch.ApprovedById.GetValueOrDefault() > 0 && this.SelectedPaymentBatch.ApprovedDate.GetValueOrDefault() > DateTime.MinValue)
                            this.SelectedPaymentBatch.Status = "APPROVED";
                        else
                            this.SelectedPaymentBatch.Status = "PENDING";
                    }
                }
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// Selects every payment in the batch, then voids them as a single cash payment, using the
        /// given owner for the message boxes.
        /// </summary>
        public void VoidCash(ContentControl owner)
        {
            this.SelectedPaymentChecks.Clear();
            foreach (var payment in this.SelectedPaymentBatch.PaymentChecks)
            {
                this.SelectedPaymentChecks.Add(payment);
            }
            this.VoidChecks(owner, true);
        }

        /// <summary>
        /// Builds the same full-batch selection as VoidCash, then runs the unvoid path with the
        /// single-payment flag set.
        /// </summary>
        public void UnVoidCash(ContentControl owner)
        {
            this.SelectedPaymentChecks.Clear();
            foreach (var payment in this.SelectedPaymentBatch.PaymentChecks)
            {
                this.SelectedPaymentChecks.Add(payment);
            }
            this.UnVoidChecks(owner, true);
        }

        public ICommand UnVoidChecksCommand
        {
            get { return new DelegateCommand(UnVoidChecks); }
        }

        /// <summary>
        /// The command path passes no owner control to the unvoid messages.
        /// </summary>
        private void UnVoidChecks()
        {
            UnVoidChecks(null);
        }
        #endregion
    }
}
