/*
 * Runs the payment-batch screen's actions: reports, browsing and opening batches, approval, check
 * numbering, debit-card funding, check import, and the outstanding-payment search. Most actions
 * call Save before changing batches or workspaces, so pending edits are written before anything
 * else happens. Check numbers reach the open batch in one of two ways: the user types a starting
 * number into a prompt that OpenChoosePage and its Closed callback share through _prefix and
 * _chosenNumber, or the payment service processes the batch and returns the updated batch. Search
 * reads SelectedSearchType and the date fields, builds a filter in GetoutstandingPaymentFilter,
 * and then refreshes the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Microsoft.Practices.ObjectBuilder2;
using System.Linq;
using System.Reflection;
using Jury.WPF.ClientServices;
using Telerik.Windows.Controls;
using System.Collections.ObjectModel;
using Jury.Infrastructure.CrossCutting.Utilities;
using Newtonsoft.Json;
using System.IO;
using System.Windows.Xps.Packaging;
using DelegateCommand = Jury.WPF.Utility.DelegateCommand;
using ViewModelBase = Jury.WPF.Utility.ViewModelBase;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Saves first, switches to the Reports workspace and publishes an OpenReportWithParms
        /// event carrying the report parameters. When selelctedJurors is true, the juror ids are
        /// joined with commas into one "jurorid" child parameter, so jurors 12 and 34 give "12,34".
        /// A missing JurorId becomes "0". Otherwise the child parameter is sent with an empty
        /// value. IsBusy is cleared in the finally block even if Save or navigation throws.
        /// </summary>
        private void ShowReport(string programcontrol, string param, string value, bool selelctedJurors = false)
        {
            try
            {
                IsBusy = true;
                Save();
                NavigationController.NavigateToWorkspace(Workspace.Reports);

                var parms = ReportParms.Create(programcontrol, param, value);

                if (selelctedJurors)
                {
                    parms.ChildParms = new List<ReportParms>();
                    var jurors = "";
                    // When the batch can't be edited, the ids come from the selected pool jurors;
                    // otherwise they come from the selected payment checks of the open batch.
                    if(CanNotEditPaymentBatch)
                    {
                        foreach (var selectedPoolJuror in SelectedPoolJurors)
                        {
                            // A comma is added only after the first id, so the list has no leading
                            // or trailing separator.
                            if (!jurors.IsEmpty())
                            {
                                jurors += ",";
                            }

                            jurors += selectedPoolJuror.JurorId.GetValueOrDefault().ToString();
                        }
                    }
                    else
                    {
                        foreach (var selectedPaymentCheck in SelectedPaymentChecks)
                        {
                            if (!jurors.IsEmpty())
                            {
                                jurors += ",";
                            }

                            jurors += selectedPaymentCheck.JurorId.GetValueOrDefault().ToString();
                        }
                    }

                    parms.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", jurors,false,false,true,true ));
                }
                else
                {
                    // A "jurorid" child entry is still added with an empty value, so the report
                    // gets the same parameter shape whether or not jurors were picked.
                    parms.ChildParms = new List<ReportParms>();
                    parms.ChildParms.Add(ReportParms.Create(programcontrol, "jurorid", "", false, false, true, true));
                }
                this.GetEvent<OpenReportWithParms>().Publish(parms);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Each read of this property builds a new command object; this holds for every command
        /// property below.
        /// </summary>
        public ICommand PrintBatchInformationCommand
        {
            get { return new DelegateCommand(PrintBatchInformation); }
        }

        /// <summary>
        /// Runs the batch information report for the open batch. The report's program control is
        /// looked up from the pool type of the batch's first pool.
        /// </summary>
        private void PrintBatchInformation()
        {
            // With no batch open there is no id to pass, so the user is told and nothing else
            // happens.
            if (SelectedPaymentBatch == null)
            {
                _messageBoxService.Show("A Payment Batch must be open to run this report", "Payment Batch Not Open");
                return;
            }
            ShowReport(Singleton.GetReportProgramControlForPoolType(SelectedPaymentBatch.FirstPool, "paymentbatchinfo"), "paymentid", SelectedPaymentBatch.Id.ToString(),false);
        }

        public ICommand BrowseBatchCommand
        {
            get { return new DelegateCommand(BrowseBatch); }
        }

        public void BrowseBatch()
        {
            BrowseBatch(false);
        }

        /// <summary>
        /// Shows the payment search dialog and opens the batch the user picks. With cashonly the
        /// search is limited to PaymentType 1. Otherwise it is limited to PaymentType 0 only when
        /// the LimitPaymentSearchToChecksOnly setting is on, and left unfiltered when it is off.
        /// </summary>
        public void BrowseBatch( bool cashonly)
        {
            Save();
            var parms = new SearchPaymentsParms();
            if (cashonly)
            {
                parms.PaymentType = 1; /*cash only*/
            }
            else if (Singleton.Setting.LimitPaymentSearchToChecksOnly)
            {
                parms.PaymentType = 0;
            }
            var result = NavigationController.ShowSearchPaymentsView(parms);
            // A null result or a non-positive PaymentID means the dialog was cancelled or nothing
            // was chosen, so the current selection is left as it was.
            if (result == null || result.PaymentID <= 0)
            {
                return;
            }
            // The pool selection is cleared before the chosen batch opens, so the screen shows
            // only that batch and no pool left over from before.
            SelectedPools = null;
            SelectedPool = null;
            OpenPayment(result.PaymentID);
        }

        public ICommand BrowsePoolBatchesCommand
        {
            get { return new DelegateCommand(BrowsePoolBatches); }
        }

        /// <summary>
        /// Does the same as BrowseBatch but limits the search to batches of the current pool.
        /// SelectedPool must be set before this runs, because its Id is read without a check.
        /// </summary>
        private void BrowsePoolBatches()
        {
            Save();
            var parms = new SearchPaymentsParms();
            parms.PoolID = SelectedPool.Id;
            var result = NavigationController.ShowSearchPaymentsView(parms);
            if (result == null || result.PaymentID <= 0)
            {
                return;
            }
            SelectedPools = null;
            SelectedPool = null;
            OpenPayment(result.PaymentID);
        }

        /// <summary>
        /// Holds the result of the check-number prompt: the non-digit text before the number, and
        /// the number itself. A CheckNumber of 0 means no valid number was entered.
        /// </summary>
        public struct chktype
        {
            public string Prefix;
            public long CheckNumber;
        }

        /// <summary>
        /// Shows a Telerik prompt with a default value and returns what the Closed callback stored.
        /// The two fields are reset first, so a cancelled prompt or a rejected entry comes back as
        /// an empty prefix and CheckNumber 0. The result is read from the fields right after Prompt
        /// returns, so the code relies on the callback having run by then.
        /// </summary>
        public chktype OpenChoosePage(string messge, string defaultvalue, ContentControl owner = null)
        {
            _prefix = "";
            _chosenNumber = 0;

            DialogParameters promptParameters = new DialogParameters();
            promptParameters.Content = messge;
            promptParameters.DefaultPromptResultValue = defaultvalue;
            promptParameters.Closed = OnPromptChoosePageSelection;
            // With no owner given, the application's main window owns the prompt.
            if (owner == null)
            {
                promptParameters.Owner = (ContentControl)Application.Current.MainWindow;
            }
            else
            {
                promptParameters.Owner = owner;
            }
            promptParameters.Theme = new Telerik.Windows.Controls.Expression_DarkTheme();
            RadWindow.Prompt(promptParameters);

            return new chktype() { CheckNumber =_chosenNumber, Prefix = _prefix };
        }

        /// <summary>
        /// Splits the entered text into a leading prefix and a positive number. The prefix is every
        /// character up to the first digit, and the rest must parse as an Int64. For example,
        /// "AB1005" gives prefix "AB" and 1005. "AB" alone and "12X" both end with 0 and show an
        /// error. A null or empty result, as on cancel, leaves the reset values in place.
        /// </summary>
        private void OnPromptChoosePageSelection(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {
                var page = 0L;
                var prefix = "";
                foreach (var c in e.PromptResult)
                {
                    if (char.IsDigit(c))
                    {
                        break;
                    }
                    prefix += c.ToString();
                }

                // The prefix is stored even when the number turns out to be invalid. The caller
                // still aborts, because _chosenNumber stays 0.
                _prefix = prefix;
                // If the text is all prefix, as with "CHK", there are no digits to parse, so the
                // number is treated as 0.
                if (e.PromptResult.Length > prefix.Length)
                {
                    var p = 0L;
                    if (Int64.TryParse(e.PromptResult.Substring(prefix.Length), out p))
                    {
                        page = p;
                    }
                    else
                    {
                        page = 0;
                    }
                }
                else
                {
                    page = 0;
                }

                // Zero and anything that failed to parse are rejected here. A leading minus sign
                // can't produce a negative value, because '-' is not a digit and so becomes part
                // of the prefix.
                if (page < 1)
                {

                    _messageBoxService.Show("The number must be greater than zero.", "Invalid Number", MessageboxService.GenericMessageBoxButton.Ok);
                    return;
                }
                _chosenNumber = page;
            }
        }


        public bool UserEntersCheckNumber
        {
            get { return Singleton.Setting.UserEntersCheckNumber; }
        }

        public bool SystemGeneratesCheckNumber
        {
            get { return Singleton.Setting.SystemGeneratesCheckNumber; }
        }

        public bool ShowVoucher
        {            
            get { return Singleton.Setting.ShowVoucher; }
        }

        /// <summary>
        /// The voucher column shows only when the setting is on and a check batch is open.
        /// </summary>
        public bool ShowVoucherColumn
        {
            get
            {

                return ShowVoucher &&
                    SelectedPaymentBatch != null &&
                    SelectedPaymentBatch.IsCheck;
            }
        }

        /// <summary>
        /// The button shows only when approval is required by the settings,
        /// NotAllCheckNumbersAssigned is true, the batch is not posted as checks, cash or debit
        /// cards, and it is not yet approved. SelectedPaymentBatch is read without a null check
        /// once the first two tests pass.
        /// </summary>
        public bool ShowApproveButton
        {
            get
            {
                if (Singleton.Setting.RequirePaymentBatchApproval == false)
                {
                    return false;
                }
                if (NotAllCheckNumbersAssigned == false)
                {
                    return false;
                }
                if (SelectedPaymentBatch.IsPosted || SelectedPaymentBatch.IsCashPosted || SelectedPaymentBatch.IsDebitCardPosted)
                {
                    return false;
                }

                return !SelectedPaymentBatch.IsApproved;
            }
        }

        public ICommand ApproveCommand
        {
            get { return new DelegateCommand(Approve); }
        }

        /// <summary>
        /// Moves a pending batch to APPROVED after the user confirms and either holds the approve
        /// right or completes an override. It then records the approving user and time, refreshes
        /// the approve button and saves.
        /// </summary>
        private void Approve()
        {
            // _appoving keeps the command from running again while its confirmation or override
            // dialog is still open. The flag is cleared in the finally block, so every exit, early
            // returns included, releases it.
            if (_appoving)
            {
                return;
            }
            _appoving = true;
            try
            {

                if (SelectedPaymentBatch == null)
                {
                    return;
                }
                // Only pending batches can be approved; any other status is ignored without a
                // message.
                if (!SelectedPaymentBatch.IsPending)
                {
                    return;
                }
                if (_messageBoxService.Show("Are you sure you want to Approve this payment batch?", "Confirm Approval", MessageboxService.GenericMessageBoxButton.YesNo) ==
                    MessageboxService.GenericMessageBoxResult.No)
                {
                    return;
                }
                // A user without the right can still go on if the override window reports success;
                // otherwise nothing changes.
                if (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ApprovePaymentChecks) == false)
                {
                    var parms = new OverrideParams();
                    parms.Permissions = RightConstants.ApprovePaymentChecks.ToString();
                    parms.Prompt = "Approve Checks";
                    NavigationController.ShowOverrideWindow(parms);
                    if (parms.OverrideSucceeded == false)
                    {
                        return;
                    }
                }
                SelectedPaymentBatch.Status = "APPROVED";
                SelectedPaymentBatch.ApprovedById = Singleton.LoggedInUser.Id;
                SelectedPaymentBatch.ApprovedDate = DateTime.Now;

                // ShowApproveButton is computed from the batch status, so the binding is told to
                // read it again once the status changes.
                PropertyChanged(this, new PropertyChangedEventArgs("ShowApproveButton"));
                Save();
            }
            finally
            {
                _appoving = false;
            }
        }

        public ICommand UnApproveCommand
        {
            get { return new DelegateCommand(UnApprove); }
        }

        /// <summary>
        /// Returns an approved batch to PENDING and clears the approver and the date, under the
        /// same confirmation and permission rules as Approve.
        /// </summary>
        private void UnApprove()
        {
            if (SelectedPaymentBatch == null)
            {
                return;
            }
            if (SelectedPaymentBatch.IsPosted || SelectedPaymentBatch.IsCashPosted || SelectedPaymentBatch.IsDebitCardPosted || SelectedPaymentBatch.IsPending)
            {
                //can only unapprove those in Approved status
                return;
            }
            if (_messageBoxService.Show("Are you sure you want to Un-Approve this payment batch?", "Confirm Un-Approval", MessageboxService.GenericMessageBoxButton.YesNo) ==
                MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            // Un-approving uses the same approve right and override path as approving.
            if (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ApprovePaymentChecks) == false)
            {
                var parms = new OverrideParams();
                parms.Permissions = RightConstants.ApprovePaymentChecks.ToString();
                parms.Prompt = "Un-Approve Checks";
                NavigationController.ShowOverrideWindow(parms);
                if (parms.OverrideSucceeded == false)
                {
                    return;
                }
            }
            SelectedPaymentBatch.Status = "PENDING";
            SelectedPaymentBatch.ApprovedById = null;
            SelectedPaymentBatch.ApprovedDate = null;
            // The approve button depends on status, so it is refreshed before the batch is saved.
            PropertyChanged(this, new PropertyChangedEventArgs("ShowApproveButton"));


            Save();
        }



        #region AssignCheckNumber
        public ICommand AssignCheckNumbersCommand
        {
            get { return new DelegateCommand(AssignCheckNumbers); }
        }


        #region DebitCards
        public ICommand FundDebitCardsCommand
        {
            get { return new DelegateCommand(FundDebitCards); }
        }

        /// <summary>
        /// Funding debit cards goes through the same assignment routine with fundDebitCards true.
        /// That path checks the debit-card right instead of the check-assignment right, and it
        /// never prompts for numbers.
        /// </summary>
        private void FundDebitCards()
        {
            AssignCheckNumbers(true);
        }
        #endregion

        /// <summary>
        /// The setter also raises change events for AllCheckNumbersAssigned and ShowApproveButton,
        /// because both are computed from this flag.
        /// </summary>
        public bool NotAllCheckNumbersAssigned
        {
            get { return _notAllCheckNumbersAssigned; }
            set
            {
                _notAllCheckNumbersAssigned = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("NotAllCheckNumbersAssigned"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AllCheckNumbersAssigned"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowApproveButton"));
                }
            }
        }

        public bool AllCheckNumbersAssigned
        {
            // True only when every check is numbered and the batch can still be edited.
            get { return _notAllCheckNumbersAssigned == false && CanEditPaymentBatch; }
        }

        private void AssignCheckNumbers()
        {
            AssignCheckNumbers(false);
        }

        /// <summary>
        /// Gives numbers to the unnumbered checks of the open batch. If UserEntersCheckNumber is
        /// set and this is not debit-card funding, the numbers are assigned here from a number the
        /// user enters. Otherwise the batch is sent to the payment service, which processes it and
        /// returns the updated batch. Either way it stops early when there is no batch, no checks,
        /// nothing left to number, or permission is refused.
        /// </summary>
        private void AssignCheckNumbers(bool fundDebitCards = false)
        {
            if (SelectedPaymentBatch == null ||
                SelectedPaymentBatch.PaymentChecks.Count == 0)
            {
                return;
            }

            var notassigned = false;

            // A check counts as unnumbered when CheckNumber is null or 0. This scan includes
            // voided checks, although the assignment loops below skip them.
            foreach (var t in SelectedPaymentBatch.PaymentChecks)
            {
                if (t.CheckNumber.GetValueOrDefault() == 0)
                {
                    notassigned = true;
                    break;
                }
            }

            if (notassigned == false)
            {
                if (fundDebitCards)
                {
                    _messageBoxService.Show("There are no debit cards that need to be funded.", "No DEbit cards Need To Be Funded");
                }
                else
                {
                    _messageBoxService.Show("There are no check numbers that need to be assigned.", "No Check Numbers Need To Be Assigned");
                }
                return;
            }

            if (fundDebitCards)
            {
                // Permission is checked only when AllowPreferencesView is false. When it is true,
                // the user goes straight to assignment.
                if (Singleton.AllowPreferencesView == false)
                {
                    if (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.DebitCards) == false)
                    {
                        var parms = new OverrideParams();
                        parms.Permissions = RightConstants.DebitCards.ToString();
                        parms.Prompt = "Issue Debit Cards";
                        NavigationController.ShowOverrideWindow(parms);
                        if (parms.OverrideSucceeded == false)
                        {
                            return;
                        }
                    }
                }
            }
            else
            {
                if (Singleton.AllowPreferencesView == false)
                {
                    if (ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AssignPaymentChecks) == false)
                    {
                        var parms = new OverrideParams();
                        parms.Permissions = RightConstants.AssignPaymentChecks.ToString();
                        parms.Prompt = "Assign Check Numbers";
                        NavigationController.ShowOverrideWindow(parms);
                        if (parms.OverrideSucceeded == false)
                        {
                            return;
                        }
                    }
                }
            }

            var prefix = "";
            var nextcheck = 0L;

            // Manual numbering: the user picks the starting number, and the code hands out
            // consecutive numbers in the name order set by the CheckAssignOrder setting.
            if (UserEntersCheckNumber && !fundDebitCards)
            {
                var lastchknumbermsg = "";
                var defaultvalue = "1";
                // Asks the payment service for the highest check number used so far, to suggest
                // the next one. For example, a maximum of 1042 makes the default "1043" and adds
                // "(Last Check Number Used: 1042)" to the prompt. With no result, the default is
                // "1".
                var result1 = ServiceLocator.PaymentService.SearchPaymentBatches(new PaymentBatchSearchFilter {  GetMaxNumbers = true});
                if (result1 != null && result1.Count > 0 && result1[0].MaxCheckNumberFromSearch > 0)
                {
                    defaultvalue = (result1[0].MaxCheckNumberFromSearch + 1).ToString();
                    lastchknumbermsg = "\r\n(Last Check Number Used: " + result1[0].MaxCheckNumberFromSearch.ToString() + ")";
                }
                var result = OpenChoosePage("Enter Starting Check Number: " + lastchknumbermsg,
                    defaultvalue);
                prefix = result.Prefix;
                nextcheck = result.CheckNumber;
                // A cancelled or invalid prompt leaves the number at 0, and nothing is assigned.
                if (nextcheck == 0)
                {
                    return;
                }
                // All checks numbered in this run get the same payment date.
                var now = DateTime.Now;
                // Spaces are removed first, so "L F" selects the same case as "LF". Each case
                // sorts the non-voided checks by a different juror-name format and then applies
                // the same steps.
                switch (Singleton.Setting.CheckAssignOrder.Replace(" ", ""))
                {
                    case "FL":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_FL))
                        {
                            // Checks that already have a number are skipped and use up no number.
                            // Starting at 1043, three unnumbered checks get 1043, 1044 and 1045,
                            // in sorted order.
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                // Each assignment is written to the juror's history with this
                                // batch's id, and the juror is saved through the juror service at
                                // once, one juror per check.
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;

                    case "FLS":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_FLS))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;

                    case "FML":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_FML))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;
                    case "FMLS":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_FMLS))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;

                    case "LF":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_LF))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;

                    case "LFM":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_LFM))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;
                    case "LFMS":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_LFMS))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;
                    case "LFS":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_LFS))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;
                    case "LSF":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_LSF))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;
                    case "LSFM":
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.PoolJuror.Juror.Name_LSFM))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;
                    // Any other order value sorts by VoucherNumber as text, so "10" comes before
                    // "9".
                    default:
                        foreach (var pc in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsVoided == false).OrderBy(t => t.VoucherNumber.ToString() ))
                        {
                            if (pc.CheckNumber.GetValueOrDefault() == 0)
                            {
                                pc.CheckPreFix = prefix;
                                pc.CheckNumber = nextcheck;
                                pc.PaymentDate = now;
                                nextcheck++;
                                pc.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check # Assigned", pc.Info, pc.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pc.PoolJuror.Juror);
                            }
                        }
                        break;
                }

                // After manual numbering the batch becomes POSTED. OnStatusChanged lets bindings
                // on the batch update, and Save then stores the checks and status.
                SelectedPaymentBatch.Status = "POSTED";
                SelectedPaymentBatch.OnStatusChanged();
                PropertyChanged(this, new PropertyChangedEventArgs("ShowVoucherColumn"));
                Save();
                return;
            }

            // Service path: the payment service numbers the checks or funds the cards and returns
            // the batch, which replaces SelectedPaymentBatch.
            try
            {
                IsBusy = true;
                // DoEvents gives the UI a chance to show the busy state before the long service
                // call blocks the thread.
                this.DoEvents();
                // The operation and the acting user are set on the batch so the service knows
                // whether to post debit cards or assign checks.
                if (fundDebitCards)
                {
                    SelectedPaymentBatch.PaymentBatchOperation = PaymentBatchOperation.PostingDebitCards;
                }
                else
                {
                    SelectedPaymentBatch.PaymentBatchOperation = PaymentBatchOperation.AssginingChecks;
                }
                SelectedPaymentBatch.BatchOperationUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
                try
                {
                    // While the batch is processed, its progress messages are sent to
                    // DisplayMessage.
                    SelectedPaymentBatch.PaymentBatchMessage += DisplayMessage;
                    DisplayMessage("Processing...");
                    SelectedPaymentBatch = ServiceLocator.PaymentService.ProcessPaymentBatch(SelectedPaymentBatch);
                }
                finally
                {
                    SelectedPaymentBatch.PaymentBatchMessage -= DisplayMessage;
                }

                SelectedPaymentBatch.OnStatusChanged();

                PropertyChanged(this, new PropertyChangedEventArgs("ShowVoucherColumn"));
                // The returned batch may carry updated pools, so the pool selection and the
                // check-to-juror links are rebuilt from it.
                SelectedPools = SelectedPaymentBatch.Pools;
                SelectedPool = SelectedPaymentBatch.FirstPool;
                UpdateJurorOnUCFCheck();
                SelectedPaymentBatch.SetPoolJurorsOnChecks();
            }
            finally
            {
                IsBusy = false;
            }
        }


        #region Import Banner Checks
        public ICommand ImportChecksCommand
        {
            get { return new DelegateCommand(ImportChecks); }
        }

        /// <summary>
        /// Closes the open batch, then reads a file the user picks. Empty lines are skipped, and
        /// the remaining lines are parsed as ImportCheck rows, minus header rows. The rows go to
        /// the payment service, which returns them marked as found or not found. The user then sees
        /// the vouchers that weren't found and the batches that were updated, and the first updated
        /// batch is opened.
        /// </summary>
        private void ImportChecks()
        {
            CloseBatch();

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "All Files (*.*)|*.*";
            var fileName = "";
            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                fileName = dlg.FileName;
            }
            else
            {
                // Cancelling the file dialog leaves the batch closed and imports nothing.
                return;
            }

            var importedchecks = File.ReadAllLines(fileName);
            var checks = new List<ImportCheck>();
            ImportCheck chk = null;

            foreach (var data in importedchecks)
            {
                if (data.IsEmpty() == true)
                {
                    continue;
                }
                chk = new ImportCheck(data);

                if (chk.IsHeaderRow == false)
                {
                    checks.Add(chk);
                }
            }
            checks = ServiceLocator.PaymentService.ImportChecks(checks);
            var updpaymentbatchids = new List<long>();
            var vouchers = new List<string>();
            // Not-found rows are listed by their imported text. Found rows add their batch id
            // once, in the order first seen, so ids 5, 5, 7 give 5 and 7.
            foreach (var c in checks)
            {
                if (c.NotFound == true)
                {
                    vouchers.Add(c.ImportedValues);
                    continue;
                }
                if (updpaymentbatchids.Contains(c.PaymentBatchIDValue) == false)
                {
                    updpaymentbatchids.Add(c.PaymentBatchIDValue);
                }
            }

            var msg = "";
            if (vouchers.Count > 0)
            {
                msg += "The following vouchers could not be found and were not imported:\r\n";
                foreach (var v in vouchers)
                {
                    msg += v + "; ";
                }
                msg += "\r\n\r\n";
            }
            if (updpaymentbatchids.Count > 0)
            {
                msg += "The following Payment Batches had checks that were imported:\r\n";
                foreach (var v in updpaymentbatchids)
                {
                    msg += v.ToString() + "; ";
                }
            }
            else
            {
                msg += "No checks were imported";
            }
            _messageBoxService.Show(msg,"Import Results");
            // Only the first updated batch is opened, even when the import touched several.
            if (updpaymentbatchids.Count > 0)
            {
                OpenPayment(updpaymentbatchids[0]);
            }

        }
        #endregion


        #endregion


        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("StartDate"));
                }
            }

        }
        public DateTime? EndDate
        {
            get { return _endDate; }
            set
            {
                _endDate = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
                }
            }

        }


        public ICommand SearchCommand
        {
            get { return new DelegateCommand(Search); }
        }

        private void Search()
        {
            Search(true);
        }


        /// <summary>
        /// The command calls this with loadPoolPanel true. For Pool, Panel and Juror that means
        /// running the matching ...IDChanged handler and returning before RefreshList. Date Range
        /// never uses loadPoolPanel. It checks that both dates are set and in order, loads light
        /// pools through the outstanding-payment filter, and sets refreshJurors to false. A failed
        /// check only shows a message; the code still reaches RefreshList.
        /// </summary>
        private void Search( bool loadPoolPanel = false, bool refreshJurors = true)
        {
            TraceLogging.LogInfo("Search Start");


            switch (SelectedSearchType)
            {
                case "Pool":
                    if (loadPoolPanel)
                    {
                        PoolIDChanged();
                        return;
                    }
                    // These checks only show messages; they do not stop the refresh after the
                    // switch.
                    if (SelectedPool == null)
                        _messageBoxService.Show("Cannot Search, Pool Not Selected.", "Cannot Search");
                    else if (StartDate != null && EndDate != null && EndDate < StartDate)
                        _messageBoxService.Show("Cannot Search, End Date Cannot be before Start Date.", "Cannot Search");
                    break;
                case "Panel":
                    if (loadPoolPanel)
                    {
                        PanelIDChanged();
                        return;
                    }
                    if (SelectedPanel == null)
                        _messageBoxService.Show("Cannot Search, Panel Not Selected.", "Cannot Search");
                    else if (StartDate != null && EndDate != null && EndDate < StartDate)
                        _messageBoxService.Show("Cannot Search, End Date Cannot be before Start Date.", "Cannot Search");
                    break;
                case "Juror":
                    if (loadPoolPanel)
                    {
                        JurorIDChanged();
                        return;
                    }
                    if (SelectedJuror == null)
                        _messageBoxService.Show("Cannot Search, Juror Not Selected.", "Cannot Search");
                    break;
                // Both dates are required here, unlike the other search types, where they are
                // optional and only their order is checked.
                case "Date Range":
                    if (StartDate == null || EndDate == null)
                    {
                        _messageBoxService.Show("Cannot Search, both Start Date and End Date must be filled out.", "Cannot Search");
                    }
                    else if (StartDate != null && EndDate != null && EndDate < StartDate)
                    {
                        _messageBoxService.Show("Cannot Search, End Date Cannot be before Start Date.", "Cannot Search");
                    }
                    else
                    {
                        try
                        {
                            DisplayMessage("Searching Date Range...");
                            TraceLogging.LogInfo("Searching Date Range...");
                            // Pools are loaded at the Light level using the filter built from the
                            // current selection and dates.
                            SelectedPools = ServiceLocator.PanelManagementService.GetPoolsByPaymentFilter(GetoutstandingPaymentFilter(), PoolLoadLevel.Light);
                            UpdatePanelsOnPools();
                            refreshJurors = false;
                        }
                        finally
                        {
                            // IsBusy is cleared whether or not loading the pools throws.
                            IsBusy = false;
                        }
                    }
                    break;
            }
            

            RefreshList(refreshJurors);


            // Grid filters on the payments grid are cleared so earlier filters don't hide the new
            // results.
            this.GetEvent<ClearGridFilters>().Publish(GridToClear.Payments);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("IsPrintOutstandingPoolAvailable"));
            }
            TraceLogging.LogInfo("Search End");
        }

        /// <summary>
        /// Builds a new filter on each call. The old filter's message handler is detached first, so
        /// it can't keep sending messages to DisplayMessage. Hold-pay skipping applies only when
        /// the ShowHoldPanelPayOption setting is on, and all three skip flags are false otherwise.
        /// Only one selection goes into the filter: Panel, then Juror, then Pool, each only when
        /// the search type matches. If none applies and the open batch has exactly one check, that
        /// check's juror is used, and a null JurorId becomes 0.
        /// </summary>
        private OutstandingPaymentFilter GetoutstandingPaymentFilter()
        {
            if (_outstandingPaymentFilter != null)
            {
                _outstandingPaymentFilter.OutstandingPaymentMessage -= DisplayMessage;
            }
            _outstandingPaymentFilter = new OutstandingPaymentFilter();
            _outstandingPaymentFilter.OutstandingPaymentMessage += DisplayMessage;

            _outstandingPaymentFilter.StartDate = StartDate;
            _outstandingPaymentFilter.EndDate = EndDate;
            if (Singleton.Setting.ShowHoldPanelPayOption)
            {
                _outstandingPaymentFilter.SkipJurorsOnSkipPaymentPanel = SkipJurorsOnSkipPaymentPanel;
                _outstandingPaymentFilter.SkipJurorsSeatedOnSkipPaymentPanel = Singleton.Setting.HoldPanelPayForSeatedJurorsOnly;
                _outstandingPaymentFilter.SkipJurorsSeatedAndNotDismissedOnSkipPaymentPanel = Singleton.Setting.HoldPanelPayForSeatedAndNotDismissedJurorsOnly;
            }
            else
            {
                _outstandingPaymentFilter.SkipJurorsOnSkipPaymentPanel = false;
                _outstandingPaymentFilter.SkipJurorsSeatedOnSkipPaymentPanel = false;
                _outstandingPaymentFilter.SkipJurorsSeatedAndNotDismissedOnSkipPaymentPanel = false;
            }
            if (SelectedPanel != null && SelectedSearchType == "Panel")
            {
                _outstandingPaymentFilter.PanelID = SelectedPanel.Id;
                _outstandingPaymentFilter.Description = SelectedPanel.Description;
            }
            else if (SelectedJuror != null && SelectedSearchType == "Juror")
            {
                _outstandingPaymentFilter.JurorID = SelectedJuror.Id;
                _outstandingPaymentFilter.Description = SelectedJuror.FullName;
            }
            else if (SelectedPool != null && SelectedSearchType == "Pool")
            {
                _outstandingPaymentFilter.PoolID = SelectedPool.Id;
                _outstandingPaymentFilter.Description = SelectedPool.Description;
            }
            else if (_selectedPaymentBatch != null && _selectedPaymentBatch.PaymentChecks.Count == 1)
            {
                //juror for this payment
                _outstandingPaymentFilter.JurorID = _selectedPaymentBatch.PaymentChecks[0].JurorId.GetValueOrDefault();
            }
            return _outstandingPaymentFilter;
        }

        public string HoldPayDesc
        {
            get
            {
                // If both hold-pay settings are on, the seated-only text is chosen, because it is
                // tested first.
                if (Singleton.Setting.HoldPanelPayForSeatedJurorsOnly)
                {
                    return "Hide Seated Jurors on Panels marked Hold Pay";
                }
                if (Singleton.Setting.HoldPanelPayForSeatedAndNotDismissedJurorsOnly)
                {
                    return "Hide Seated And Not Dismissed Jurors on Panels marked Hold Pay";
                }
                return "Hide All Jurors on Panels marked Hold Pay";
            }
        }

        public bool ShowHoldPay
        {
            get
            {
                return Singleton.Setting.ShowHoldPanelPayOption;
            }
        }
        /// <summary>
        /// Sets the flag, raises the change event, and stores the choice in the user settings,
        /// saving them at once. It then reruns the search unless _initSkipJurorsOnSkipPaymentPanel
        /// is true.
        /// </summary>
        public bool SkipJurorsOnSkipPaymentPanel
        {
            get { return _skipJurorsOnSkipPaymentPanel; }
            set
            {
                _skipJurorsOnSkipPaymentPanel = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SkipJurorsOnSkipPaymentPanel"));
                }
                Properties.Settings.Default.HideHoldPayPanelJurors = value;
                Jury.WPF.Properties.Settings.Default.Save();
                if (_initSkipJurorsOnSkipPaymentPanel == false)
                {
                    Search();
                }
            }
        }

        /// <summary>
        /// Built on first read with the four search types, whose text matches the cases in Search.
        /// </summary>
        public ObservableCollection<string> SearchTypes
        {
            get
            {
                if (_searchtypes == null)
                {
                    _searchtypes = new ObservableCollection<string>();
                    _searchtypes.Add("Pool");
                    _searchtypes.Add("Panel");
                    _searchtypes.Add("Juror");
                    _searchtypes.Add("Date Range");
                }
                return _searchtypes;
            }
            set
            {
                _searchtypes = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("SearchTypes"));
            }
        }

        /// <summary>
        /// Changing the search type also calls ShowHideSearchTypeOptions so the screen can update
        /// the search options.
        /// </summary>
        public string SelectedSearchType
        {
            get { return _selectedSearchType; }
            set
            {
                _selectedSearchType = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedSearchType"));
                ShowHideSearchTypeOptions();
            }
        }

    }
}
