/*
 * Creates, opens, deletes and closes payment batches of check, cash or debit card type for the
 * jurors in PoolJurors, and exposes display text, colours and flags derived from the selected
 * batch's type. Each path that acts on a batch type first checks the matching right, unless
 * Singleton.AllowPreferencesView is set. If the right is missing it shows an override window and
 * goes on only when OverrideSucceeded comes back true. Server work goes through
 * PaymentService.ProcessPaymentBatch, and the batch it returns replaces SelectedPaymentBatch.
 * SelectedPools, SelectedPool, the unclaimed-funds juror and the check-to-pool-juror links are
 * then rebuilt from that returned batch. The derived display properties have no backing fields, so
 * RefreshPaymentBatchPaymentType must be called after the batch changes for bound views to re-read
 * them.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using Jury.WPF.Utility;
using Jury.Domain.Entities;
using Jury.Domain;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Views;
using Microsoft.Practices.Prism.Events;
using System.Collections.ObjectModel;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.ServiceAgent;
using System.Windows.Media;
using System.IO;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Flips OpenUpEdits and does nothing when CanEditPaymentBatch is false. Only turning edits
        /// on (OpenUpEdits currently false) is gated by the right for the selected batch's type, so
        /// SelectedPaymentBatch is expected to be set then. Turning edits off needs no right.
        /// </summary>
        private void ToggleOpenupEdits()
        {
            if (CanEditPaymentBatch == false)
            { return; }

            if (OpenUpEdits == false)
            {
                // Each gate applies only to its own batch type. The override window fills in prms,
                // and OverrideSucceeded is read after ShowOverrideWindow returns; a false value
                // leaves OpenUpEdits unchanged.
                if ((SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.CHECK && (Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueChecks) == false)))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueChecks.ToString();
                    prms.Prompt = "Issue Checks";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return; }
                }

                if ((SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.CASH && (Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueCash) == false)))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueCash.ToString();
                    prms.Prompt = "Issue Cash";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return; }
                }


                if ((SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.DEBITCARD && (Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueDebitCard) == false)))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueDebitCard.ToString();
                    prms.Prompt = "Issue Debit Card";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return; }
                }
            }
            // Reached only when no gate declined, or when edits were already open.
            OpenUpEdits = !OpenUpEdits;
        }

        /// <summary>
        /// Each read of the property builds a new DelegateCommand around the same handler.
        /// </summary>
        public ICommand ShowCashPaymentsScreenCommand
        {
            get
            {
                return new DelegateCommand(ShowCashPaymentsScreen);
            }
        }
        private void ShowCashPaymentsScreen()
        {
            // Opening the cash screen always needs the IssueCash right or an override, whatever
            // batch is selected.
            if ((Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueCash) == false))
            {
                OverrideParams prms = new OverrideParams();
                prms.Permissions = RightConstants.IssueCash.ToString();
                prms.Prompt = "Issue Cash";
                NavigationController.ShowOverrideWindow(prms);
                if (prms.OverrideSucceeded == false)
                { return; }
            }

            // Save runs before any batch is closed, so pending edits are stored first.
            Save();
            // The current batch is kept only when it is a cash batch with exactly one check. Any
            // other state, including no batch at all, is cleared by CloseBatch before the cash
            // view opens.
            if (SelectedPaymentBatch == null || SelectedPaymentBatch.BatchPaymentType != PaymentBatchType.CASH || SelectedPaymentBatch.PaymentChecks.Count != 1)
            {
                CloseBatch();
            }
            CashPaymentsParms parms = new CashPaymentsParms();
            parms.AllowClose = true;
            parms.PaymentsVM = this;
            // The cash view gets this view model through PaymentsVM. After it returns, the batch
            // is closed unconditionally, so nothing opened in the cash view stays selected here.
            parms = NavigationController.ShowCashPaymentView(parms);
            CloseBatch();
        }

        public ICommand CreateBatchCommand
        {
            get
            {
                return new DelegateCommand(PreCreateBatchCheck);
            }
        }
        /// <summary>
        /// Forwards to CreateBatchChecks, so this command always requests a check batch.
        /// CreateBatch may still change that request to a debit card batch.
        /// </summary>
        private void PreCreateBatchCheck()
        {
            CreateBatchChecks();
        }

        private void ShowPaymentTypeSelection()
        {
            PaymentTypeSelectionVisible = true;
        }

        /// <summary>
        /// The setter raises no change check, so every assignment notifies. It also notifies
        /// WindowEditable, which is computed from this value and has no event of its own.
        /// </summary>
        public bool PaymentTypeSelectionVisible
        {
            get
            { return _paymentTypeSelectionVisible; }
            set
            {
                _paymentTypeSelectionVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PaymentTypeSelectionVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("WindowEditable"));
                }
            }
        }

        /// <summary>
        /// The window is editable only while the payment type selection is hidden.
        /// </summary>
        public bool WindowEditable
        {
            get
            {
                return PaymentTypeSelectionVisible == false;
            }
        }

        public ICommand CancelBatchCommand
        {
            get
            {
                return new DelegateCommand(CancelBatch);
            }
        }
        /// <summary>
        /// Only hides the type selection and touches no batch state; CreateBatch calls it first so
        /// the selection closes on every attempt.
        /// </summary>
        private void CancelBatch()
        {
            PaymentTypeSelectionVisible = false;
        }


        public ICommand CreateBatchCashCommand
        {
            get
            {
                return new DelegateCommand(CreateBatchCash);
            }
        }
        /// <summary>
        /// CreateBatch's return value is not checked. GenerateJurorReceipt looks at
        /// SelectedPaymentBatch instead, and prints a receipt only for a single-check cash batch.
        /// </summary>
        private void CreateBatchCash()
        {
            CreateBatch(PaymentBatchType.CASH);
            GenerateJurorReceipt();
        }

        public ICommand CreateBatchChecksCommand
        {
            get
            {
                return new DelegateCommand(CreateBatchChecks);
            }
        }
        private void CreateBatchChecks()
        {
            CreateBatch(PaymentBatchType.CHECK);
        }

        /// <summary>
        /// Validates the jurors, settles the final batch type and checks the rights for that type.
        /// For check batches it may ask for a starting voucher number, then builds the batch and
        /// processes it on the server. Every refusal shows a message or declined override and
        /// returns null, leaving SelectedPaymentBatch unchanged; on success the returned batch is
        /// also in SelectedPaymentBatch.
        /// </summary>
        public PaymentBatch CreateBatch(PaymentBatchType paymentType)
        {
            // Hides the type selection even when creation is about to be refused.
            CancelBatch();

            if (PoolJurors == null || PoolJurors.Count == 0)
            {
                _messageBoxService.Show("There are no Jurors selected to create a payment batch", "No Jurors Selected");
                return null;
            }

            bool found = false;

            // At least one juror must have a positive Amount. Jurors with zero or negative amounts
            // don't block creation, but they also don't count toward the type checks below.
            foreach (var juror in PoolJurors)
            {
                if (juror.Amount > 0)
                {
                    found = true;
                    break;
                }
            }

            if (found == false)
            {
                _messageBoxService.Show("Cannot Create Payment Batch, there are no outstanding payment amounts for these Jurors.", "No Payment Amounts Outstanding");
                return null;
            }

            // Type resolution runs only for check requests; a CASH request keeps its type.
            if (paymentType == PaymentBatchType.CHECK)
            {
                bool foundNonDebit = false;
                bool foundDebit = false;
                bool foundDigitalPayment = false;
                bool foundNonDigitalPayment = false;
                // The four flags are set only from jurors with Amount > 0. A juror counts as debit
                // when DebitCardID is not empty, and as digital when SkipDigitalPayment is not
                // true.
                foreach (var juror in PoolJurors)
                {
                    if ((juror.Amount > 0) && (juror.DebitCardID.IsEmpty()))
                    {
                        foundNonDebit = true;
                    }
                    if ((juror.Amount > 0) && (juror.DebitCardID.IsEmpty() == false))
                    {
                        foundDebit = true;
                    }

                    if (juror.Amount > 0)
                    { if (juror.SkipDigitalPayment == true) foundNonDigitalPayment = true; }
                    if (juror.Amount > 0)
                    { if (juror.SkipDigitalPayment != true) foundDigitalPayment = true; }
                }

                // Example: two paying jurors, both with debit card IDs, turn the request into
                // DEBITCARD. If neither has an ID, it stays CHECK. One of each is refused just
                // below.
                if (foundDebit == true && foundNonDebit == false)
                { 
                    paymentType = PaymentBatchType.DEBITCARD;
                }

                if (foundDebit == true && foundNonDebit == true)
                {
                    _messageBoxService.Show("Cannot Create Payment Batch, there are both checks and debit cards mixed together, you must remove items so there is only one type.", "Mixed Payment Types Not Allowed");
                    return null;
                }

                // With AllowDigitalPayments on and any digital juror present, the type becomes
                // DEBITCARD regardless of the debit card checks above. When
                // ConfirmDigitalPaymentBatch is set, answering No sets it back to CHECK.
                if (AllowDigitalPayments && foundDigitalPayment)
                {
                    paymentType = PaymentBatchType.DEBITCARD;
                    if (Singleton.Setting.ConfirmDigitalPaymentBatch)
                    {
                        var result = _messageBoxService.Show("Are you sure you want to create a Digital Payment Batch?\n\nClick 'Yes' to create a Digital Payment Batch\n\nClick 'No' to create a Check Batch\n\n", "Select Payment Type", GenericMessageBoxButton.YesNo);
                        if (result == GenericMessageBoxResult.Cancel)
                        {
                            return null;
                        }
                        if (result == GenericMessageBoxResult.No)
                        {
                            paymentType = PaymentBatchType.CHECK;
                        }
                    }

                    // The digital/non-digital mix is refused only when the batch stays DEBITCARD.
                    // Example: juror A is digital and juror B has SkipDigitalPayment true. Without
                    // confirmation this is always refused; with confirmation, Yes is refused and
                    // No builds a check batch holding both.
                    if ((foundNonDigitalPayment && paymentType == PaymentBatchType.DEBITCARD))
                    {
                        {
                            _messageBoxService.Show("Cannot Create a Digital Payment Batch, there are both digital payments and Non-digital payments mixed together, you must remove items so there is only one type.", "Mixed Payment Types Not Allowed");
                            return null;
                        }
                    }
                }
            }

            // Rights are checked only after the type is final. A check batch needs both
            // IssueChecks and CreateCheckBatches, each with its own override prompt, and declining
            // either returns null.
            if (paymentType == PaymentBatchType.CHECK)
            {
                if ((Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueChecks) == false))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueChecks.ToString();
                    prms.Prompt = "Issue Checks";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return null; }
                }
                if ((Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.CreateCheckBatches) == false))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.CreateCheckBatches.ToString();
                    prms.Prompt = "Create  Check Batch";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return null; }
                }
            }

            if (paymentType == PaymentBatchType.CASH)
            {
                if ((Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueCash) == false))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueCash.ToString();
                    prms.Prompt = "Issue Cash";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return null; }
                }
            }

            if (paymentType == PaymentBatchType.DEBITCARD)
            {
                if ((Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueDebitCard) == false))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueDebitCard.ToString();
                    prms.Prompt = "Issue Debit Card";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return null; }
                }
            }


            // A value of 0 means no starting voucher number and is passed as is to
            // PaymentBatch.CreateNew.
            long checkNumber = 0;
            // Voucher numbers are requested only for check batches and only when ShowVoucher is
            // on.
            if (ShowVoucher && paymentType == PaymentBatchType.CHECK)
            {
                String LastBatchMsg = "";
                string startingNumber = "1";
                // The suggestion comes from the first search result's MaxVoucherNumberFromSearch.
                // Example: a maximum of 1200 suggests "1201" and shows "(Last Voucher Number Used:
                // 1200)". With no results or a maximum of 0, the suggestion is "1" with no extra
                // line.
                if (Singleton.Setting.ShowVoucherLastUsedNumber)
                {
                    var batches = ServiceLocator.PaymentService.SearchPaymentBatches(new PaymentBatchSearchFilter() { GetMaxNumbers = true});
                    if (batches != null && batches.Count > 0 && batches[0].MaxVoucherNumberFromSearch > 0)
                    {
                        startingNumber = (batches[0].MaxVoucherNumberFromSearch + 1).ToString();
                        LastBatchMsg = "\r\n(Last Voucher Number Used: " + batches[0].MaxVoucherNumberFromSearch.ToString() + ")";
                    }
                }

                var parms = OpenChoosePage("Enter Starting Voucher Number: " + LastBatchMsg, startingNumber);
                checkNumber = parms.CheckNumber;
                // A CheckNumber of 0 from the chooser ends creation with null before anything is
                // built.
                if (checkNumber == 0)
                {
                    return null;
                }
            }

            try
            {
                // IsBusy is set before DoEvents so the busy state can be shown before the server
                // call blocks.
                IsBusy = true;
                DoEvents();

                // The batch is built from the selected pools and a list copy of PoolJurors.
                // Location and operating user are set before it is sent.
                SelectedPaymentBatch = PaymentBatch.CreateNew(SelectedPools, PoolJurors.ToList(), checkNumber, _outstandingPaymentFilter, paymentType);
                SelectedPaymentBatch.Location = ServiceLocator.UserPreferenceManagementService.GetUserLocationPreference();
                SelectedPaymentBatch.BatchOperationUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
                // The server's returned batch replaces the local one, so pools and the first pool
                // are read from that result, not from what was sent.
                SelectedPaymentBatch = ServiceLocator.PaymentService.ProcessPaymentBatch(SelectedPaymentBatch);
                SelectedPools = SelectedPaymentBatch.Pools;
                SelectedPool = SelectedPaymentBatch.FirstPool;
                // UpdateJurorOnUCFCheck runs before SetPoolJurorsOnChecks, so a pool juror it puts
                // on the first check is included in that linking. Notifications go out last, once
                // the batch is complete.
                UpdateJurorOnUCFCheck();

                SelectedPaymentBatch.SetPoolJurorsOnChecks();
                RefreshPaymentBatchPaymentType();
                return SelectedPaymentBatch;

            }
            finally
            {
                // Runs even when the server call throws, so the busy state is always cleared; the
                // exception still propagates.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Acts only on a cash batch with exactly one check. SelectedJuror is used when set and
        /// otherwise falls back to the juror on that one check.
        /// </summary>
        private void GenerateJurorReceipt()
        {
            if (SelectedPaymentBatch != null && SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.CASH && SelectedPaymentBatch.PaymentChecks.Count == 1)
            {
                if (SelectedJuror == null)
                {
                    SelectedJuror = SelectedPaymentBatch.PaymentChecks[0].PoolJuror.Juror;
                }
                    ShowCashReport("JurorCashReceipt", "jurorid", SelectedJuror.Id.ToString());
                // After the report flow, the check's juror is reloaded by Id from JurorService, so
                // the in-memory juror holds what is stored now, not the copy loaded with the
                // batch.
                SelectedPaymentBatch.PaymentChecks[0].PoolJuror.Juror = ServiceLocator.JurorService.ById(SelectedPaymentBatch.PaymentChecks[0].PoolJuror.Juror.Id);
            }

        }

        /// <summary>
        /// Switches to the Reports workspace and publishes OpenReportWithParms for the given report
        /// and one parameter name/value pair. It then asks the shared ReportsView's view model for
        /// a signature. If signed, the report is imaged to the juror and/or printed according to
        /// AutoImageCashReceipt and AutoPrintCashReceipt; if not, a message is shown. Both outcomes
        /// return to the Payments workspace.
        /// </summary>
        void ShowCashReport(string programcontrol, string param, string value)
        {
            try
            {
                IsBusy = true;
                NavigationController.NavigateToWorkspace(Workspace.Reports);
                this.GetEvent<OpenReportWithParms>().Publish(ReportParms.Create(programcontrol, param, value));

                if (ReportsView.GetInstance().VM.GetSignature() == true)
                {
                    if (Singleton.Setting.AutoImageCashReceipt == true)
                    {
                        ReportsView.GetInstance().VM.SaveReportImageToJuror();
                    }

                    if (Singleton.Setting.AutoPrintCashReceipt == true)
                    {
                        ReportsView.GetInstance().VM.PrintReport();
                    }
                    NavigationController.NavigateToWorkspace(Workspace.Payments);
                }
                else
                {
                    _messageBoxService.Show("Cash Receipt Not Signed.", "Receipt Not Signed", GenericMessageBoxButton.Ok);
                    NavigationController.NavigateToWorkspace(Workspace.Payments);
                }

            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// False whenever a batch is selected. Otherwise it is true only if some non-null juror in
        /// PoolJurors has a positive Amount; a null or empty list gives false.
        /// </summary>
        public bool OutstandingPaymentFound
        {
            get
            {

                if (SelectedPaymentBatch != null)
                {
                    return false;
                }

                bool found = false;


                if (PoolJurors != null)
                {
                    foreach (var juror in PoolJurors)
                    {

                        if ((juror != null) && juror.Amount > 0)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                return found;
            }
        }

        /// <summary>
        /// Also false while a batch is selected. Only the first juror's CommonAttendances count is
        /// checked, not the whole list.
        /// </summary>
        public bool OutstandingZeroPaymentFound
        {
            get
            {

                if (SelectedPaymentBatch != null)
                { 
                    return false;
                }
                return PoolJurors != null && PoolJurors.Count > 0 && PoolJurors[0] != null && PoolJurors[0].CommonAttendances.Count > 0;
            }
        }


        /// <summary>
        /// The plain negation of OutstandingPaymentFound, so it is true whenever a batch is
        /// selected.
        /// </summary>
        public bool NoOutStandingPaymentsFound
        {
            get
            {
                return OutstandingPaymentFound == false;
            }
        }

        /// <summary>
        /// Notifies every property derived from the batch type or from PoolJurors. The strings must
        /// match the property names exactly, and a new derived property must be added here or bound
        /// views won't update after a batch change.
        /// </summary>
        private void RefreshPaymentBatchPaymentType()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeDesc"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeItemDesc"));

                PropertyChanged(this, new PropertyChangedEventArgs("IsCheckBatch"));
                PropertyChanged(this, new PropertyChangedEventArgs("IsCashBatch"));
                PropertyChanged(this, new PropertyChangedEventArgs("IsDebitCardBatch"));

                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeColor"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeMessageDesc"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeVoidToolTip"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeUnVoidToolTip"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeExcludeReportToolTip"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypePaymentDateToolTip"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeBatchHeader"));
                PropertyChanged(this, new PropertyChangedEventArgs("OutstandingPaymentFound"));
                PropertyChanged(this, new PropertyChangedEventArgs("NoOutStandingPaymentsFound"));
                PropertyChanged(this, new PropertyChangedEventArgs("OutstandingZeroPaymentFound"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeReconcileToolTip"));
                PropertyChanged(this, new PropertyChangedEventArgs("PayTypeClearedDateToolTip"));
            }
        }

        /// <summary>
        /// Order matters: IsCheckBatch is true when no batch is selected, so a null batch reads
        /// "Checks", and cash is the fallback.
        /// </summary>
        public string PayTypeDesc
        {
            get
            {
                if (IsCheckBatch)
                { return "Checks"; }
                if (IsDebitCardBatch)
                { return "Debit Cards"; }
                return "Cash";
            }
        }

        public string PayTypeItemDesc
        {
            get
            {
                if (IsCheckBatch)
                { return "Checks"; }
                if (IsDebitCardBatch)
                { return "Debit Cards"; }
                return "Cash Items";
            }
        }

        /// <summary>
        /// Singular form; each tooltip below adds "s". Example: a debit card batch gives "Void
        /// Selected Debit Cards".
        /// </summary>
        public string PayTypeMessageDesc
        {
            get
            {
                if (IsCheckBatch)
                { return "Check"; }
                if (IsDebitCardBatch)
                { return "Debit Card"; }
                return "Cash Item";
            }
        }
        public string PayTypeVoidToolTip
        {
            get
            {
                return "Void Selected " + PayTypeMessageDesc + "s";
            }
        }
        public string PayTypeUnVoidToolTip
        {
            get
            {
                return "Un-Void Selected " + PayTypeMessageDesc + "s";
            }
        }
        public string PayTypeReconcileToolTip
        {
            get
            {
                return "Reconcile/Un-Reconcile Selected " + PayTypeMessageDesc + "s";
            }
        }
        public string PayTypeClearedDateToolTip
        {
            get
            {
                return "Update Cleared Date on Selected " + PayTypeMessageDesc + "s";
            }
        }
        public string PayTypeExcludeReportToolTip
        {
            get
            {
                return "Toggle Exclude From Report Flag on Selected " + PayTypeMessageDesc + "s";
            }
        }
        public string PayTypePaymentDateToolTip
        {
            get
            {
                return "Set Payment Date on Selected " + PayTypeMessageDesc + "s";
            }
        }

        /// <summary>
        /// White whenever both AllowCashPayments and PayWithDebitCard are false, whatever the batch
        /// type. Otherwise colours follow the same check, debit card, cash order as the text
        /// properties.
        /// </summary>
        public Brush PayTypeColor
        {
            get
            {
                if (AllowCashPayments == false && PayWithDebitCard == false)
                    { return Brushes.White; }
                if (IsCheckBatch)
                { return Brushes.Aqua; }
                if (IsDebitCardBatch)
                { return Brushes.Violet; }
                return Brushes.GreenYellow;
            }
        }
        /// <summary>
        /// Counts a missing batch as a check batch, so with no selection this is true while
        /// IsCashBatch and IsDebitCardBatch are false.
        /// </summary>
        public bool IsCheckBatch
        {
            get
            {
                if (SelectedPaymentBatch == null || SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.CHECK)
                {  return true;}
                return false;
            }
        }

        public bool IsDebitCardBatch
        {
            get
            {
                if (SelectedPaymentBatch != null && SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.DEBITCARD)
                { return true; }
                return false;
            }
        }

        /// <summary>
        /// When the batch can't be edited, a type-neutral header is shown before any type check.
        /// </summary>
        public string PayTypeBatchHeader
        {
            get
            {
                if (CanEditPaymentBatch == false)
                { return "Payment Batch Information"; }
                if (IsCheckBatch)
                { return "Check Batch Information"; }
                if (IsDebitCardBatch)
                { return "Debit Card Batch Information"; }
                return "Cash Batch Information";
            }
        }
        public bool IsCashBatch
        {
            get
            {
                if (SelectedPaymentBatch != null && SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.CASH)
                { return true; }
                return false;
            }
        }
        public ICommand DeleteBatchCommand
        {
            get
            {
                return new DelegateCommand(DeleteBatch);
            }
        }
        /// <summary>
        /// A posted batch is never deleted. For a posted check batch, or a posted cash or debit
        /// card batch, the user is offered VoidChecks instead, and the method returns whatever the
        /// answer.
        /// </summary>
        private void DeleteBatch()
        {
            if (SelectedPaymentBatch == null)
            { return; }

            if ((SelectedPaymentBatch.IsPosted && SelectedPaymentBatch.IsCheck))
            {
                if (_messageBoxService.Show("This Payment Batch is posted and cannot be deleted, do you want to void the selected check(s) instead?", "Confirm Void", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes)
                {
                    VoidChecks();
                }
                return;
            }
            if ((SelectedPaymentBatch.IsCashPosted && SelectedPaymentBatch.IsCash) ||
                 SelectedPaymentBatch.IsDebitCardPosted && SelectedPaymentBatch.IsDebitCard)
            {
                if (_messageBoxService.Show("This Payment Batch is posted and cannot be deleted, do you want to void the selected item(s) instead?", "Confirm Void", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.Yes)
                {
                    VoidChecks();
                }
                return;
            }

            // Only an explicit No stops the delete; any other result goes on.
            if (_messageBoxService.Show("Are you sure you want to delete this Payment Batch?", "Confirm Delete", GenericMessageBoxButton.YesNo)  == GenericMessageBoxResult.No)
            {
                return;
            }

            try
            {
                IsBusy = true;
                DoEvents();

                // Only a batch with a positive Id is sent with the Delete operation; any other
                // batch is just dropped locally.
                if (SelectedPaymentBatch.Id > 0)
                {
                    SelectedPaymentBatch.PaymentBatchOperation = PaymentBatchOperation.Delete;
                    SelectedPaymentBatch.BatchOperationUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
                    // The returned batch is processed like after creation, but the selection and
                    // jurors are cleared right after, so the screen ends with no batch either way.
                    SelectedPaymentBatch = ServiceLocator.PaymentService.ProcessPaymentBatch(SelectedPaymentBatch);
                    SelectedPools = SelectedPaymentBatch.Pools;
                    SelectedPool = SelectedPaymentBatch.FirstPool;
                    UpdateJurorOnUCFCheck();
                    SelectedPaymentBatch.SetPoolJurorsOnChecks();
                }
                SelectedPaymentBatch = null;
                PoolJurors = null;

            }
            finally
            {
                IsBusy = false;
            }
        }
        public ICommand CloseBatchCommand
        {
            get
            {
                return new DelegateCommand(CloseBatch);
            }
        }

        /// <summary>
        /// Saves before clearing, so pending edits are stored. It then resets the batch, pool,
        /// panel, juror list, date range and ID filters, and notifies the derived properties, which
        /// now fall back to their no-batch values.
        /// </summary>
        public void CloseBatch()
        {
            Save();
            SelectedPaymentBatch = null;
            SelectedPool = null;
            SelectedPools = null;
            SelectedPanel = null;
            PoolJurors = null;
            StartDate = null;
            EndDate = null;
            ID = "";
            PanelID = "";
            JurorId = "";
            RefreshPaymentBatchPaymentType();
        }

        public string PaymentID
        {
            get
            {
                return _paymentid;
            }
            set
            {
                _paymentid = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PaymentID"));
                }
            }
        }

        public ICommand PaymentIDChangedCommand
        {
            get
            {
                return new DelegateCommand(PaymentIDChanged);
            }
        }
        /// <summary>
        /// Ignores empty input. A non-numeric ID leaves id at 0 and the lookup decides the outcome.
        /// Example: "abc" looks up 0, and if nothing with a positive Id comes back the message
        /// reads "Payment ID: abc not found".
        /// </summary>
        private void PaymentIDChanged()
        {
            if (PaymentID.IsEmpty())
            { return; }

            string saveId = PaymentID;
            long id = 0;
            long.TryParse(PaymentID, out id);
            // The current batch is saved before the new one is looked up.
            Save();

            try
            {
                IsBusy = true;
                DoEvents();

                PaymentBatch pbatch = ServiceLocator.PaymentBatchService.ById(id);
                if (pbatch != null && pbatch.Id > 0)
                {
                    // OpenPayment loads the batch again by the same id and runs its own right
                    // checks.
                    OpenPayment(id);
                }
                else
                {
                    _messageBoxService.Show("Payment ID: " + saveId + " not found", "Payment ID Not Found");
                    // On a miss the box is set back to the open batch's Id, or emptied when none
                    // is open, so it does not keep the unknown ID.
                    if (SelectedPaymentBatch == null)
                    { PaymentID = ""; }
                    else
                    { PaymentID = SelectedPaymentBatch.Id.ToString(); }
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Resets OpenUpEdits, loads the batch and checks the right for its type. A declined
        /// override returns early, but the finally block still clears IsBusy and logs the end. Only
        /// then is the batch opened on the server and made the selection.
        /// </summary>
        public void OpenPayment(long Id)
        {
            try
            {
                IsBusy = true;
                DoEvents();
                OpenUpEdits = false;
                TraceLogging.LogInfo(String.Format("Open Payment Start Id={0}",Id));
                PaymentBatch pbatch = ServiceLocator.PaymentBatchService.ById(Id);
                if (pbatch.BatchPaymentType == PaymentBatchType.CHECK && (Singleton.AllowPreferencesView == false) && ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueChecks) == false)
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueChecks.ToString();
                    prms.Prompt = "Issue Checks";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return; }
                }
                if (pbatch.BatchPaymentType == PaymentBatchType.CASH && (Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueCash) == false))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueCash.ToString();
                    prms.Prompt = "Issue Cash";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return; }
                }

                if (pbatch.BatchPaymentType == PaymentBatchType.DEBITCARD && (Singleton.AllowPreferencesView == false) && (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueDebitCard) == false))
                {
                    OverrideParams prms = new OverrideParams();
                    prms.Permissions = RightConstants.IssueDebitCard.ToString();
                    prms.Prompt = "Issue Debit Card";
                    NavigationController.ShowOverrideWindow(prms);
                    if (prms.OverrideSucceeded == false)
                    { return; }
                }



                DateTime startTime = DateTime.Now;
                TraceLogging.LogInfo("OpenPayment - Start");
                // Batches with Unclaimedfunds set to true skip the Open operation and are used
                // exactly as loaded.
                if (pbatch.Unclaimedfunds != true)
                {
                    pbatch.PaymentBatchOperation = PaymentBatchOperation.Open;
                    pbatch = ServiceLocator.PaymentService.ProcessPaymentBatch(pbatch);
                }

                SelectedPaymentBatch = pbatch;
                // PoolJurors is rebuilt from the batch's checks, one pool juror per check in check
                // order, replacing any earlier list.
                PoolJurors = new ObservableCollection<PoolJuror>(SelectedPaymentBatch.PaymentChecks.Select(t => t.PoolJuror).ToList());
                UpdateJurorOnUCFCheck();

                SelectedPaymentBatch.SetPoolJurorsOnChecks();RefreshPaymentBatchPaymentType();

                DateTime endTime = DateTime.Now;
                TimeSpan diff = endTime.Subtract(startTime);
                // Measures wall-clock time from just before the Open operation to after the view
                // state is filled, and logs it.
                String diffMessage = String.Format("  Time: {1} Miliseconds  ({0} Seconds)", diff.Seconds, diff.TotalMilliseconds);
                TraceLogging.LogInfo("OpenPayment - End");
                TraceLogging.LogInfo("    OpenPayment - Time: " + diffMessage);
            }
            finally
            {
                IsBusy = false;
                TraceLogging.LogInfo("Open Payment End");
            }

        }

        /// <summary>
        /// Only for batches with Unclaimedfunds true and at least one check. It searches,
        /// shallow-loaded, for the juror whose Id search text is "UNCLAIMEDFUNDS". If the first
        /// result's DLNumber CompareValue equals the lowercase form of that text, the first check
        /// gets a new PoolJuror holding that juror; other checks are untouched.
        /// </summary>
        private void UpdateJurorOnUCFCheck()
        {
            if (SelectedPaymentBatch == null )
            { return; }
            if (SelectedPaymentBatch.Unclaimedfunds == true && SelectedPaymentBatch.PaymentChecks.Count > 0)
            {
                 JurorSearchFilter jsf = new JurorSearchFilter();
                jsf.SearchText = "UNCLAIMEDFUNDS";
                jsf.SearchType = JurorSearchType.ById;
                jsf.ShallowLoadJuror = true;
                var list = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(jsf);
                if (list[0].DLNumber.CompareValue() == "UNCLAIMEDFUNDS".ToLower())
                {
                    var check = SelectedPaymentBatch.PaymentChecks[0];
                    check.PoolJuror = new PoolJuror();
                    check.PoolJuror.Juror = list[0];
                }
            }
        }



    }
}
