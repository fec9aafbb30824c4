/*
 * Adds commands to the payments view model that reconcile checks against a bank file, toggle
 * reconciled status by hand, set cleared dates, and open audit views. Bank reconciliation parses a
 * chosen file, has the payment service match each line to a check, then writes a plain-text
 * summary of matched and unmatched checks and opens it. Manual reconciliation works on
 * SelectedPaymentChecks, writes juror history and saves each juror and check one at a time.
 * Reconciliation and unclaimed funds both call CloseBatch first, and both reconcile paths need the
 * GeneratePayment right or a successful override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Jury.WPF.ClientServices;
using Jury.WPF.Utility;
using Jury.Domain.Entities;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using Jury.ServiceAgent;
using System.Windows.Forms;
using Jury.WPF.Views;
using Jury.Application;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// PayType value that sends the audit command to the close-out screen instead of building a
        /// batch audit query.
        /// </summary>
        private const int CloseOutPaymentType = 99;

        public ICommand ShowUnclaimedFundsCommand
        {
            get { return new DelegateCommand(ShowUnclaimedFundsView); }
        }


        private void ShowUnclaimedFundsView()
        {
            // The current batch is closed before the unclaimed funds view opens.
            CloseBatch();
            NavigationController.ShowUnclaimedFundsView(null);
        }


        public ICommand ReconcileCommand
        {
            get { return new DelegateCommand(Reconcile); }
        }


        private void Reconcile()
        {
            // A user without GeneratePayment gets the override window, and the method stops unless
            // the override succeeds, so no batch is closed and no file is read.
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.GeneratePayment))
            {
                OverrideParams oParms = new OverrideParams();
                oParms.Permissions = RightConstants.GeneratePayment.ToString();
                oParms.Prompt = "Reconcile";
                NavigationController.ShowOverrideWindow(oParms);
                if (!oParms.OverrideSucceeded)
                    return;
            }

            CloseBatch();

            OpenFileDialog d = new OpenFileDialog();
            d.Filter = "All Files (*.*)|*.*";
            d.Title = "Open Bank Reconcile File";
            string fName = "";
            if (d.ShowDialog() == DialogResult.OK)
            {
                fName = d.FileName;
            }
            else
            {
                return;
            }

            // The parser gets the configured bank account numbers and the logged-in user id; the
            // list the service returns is the one the report reads, and its Found flags split it
            // in two.
            var items = BankReconcile.GetReconcileItemsSimpleFile(fName, Singleton.Setting.BankReconcileAccountNumbers, Singleton.LoggedInUser.Id);
            items = ServiceLocator.PaymentService.Reconcile(items);

            var msg = "";
            // Unmatched checks are listed first and matched checks second; if the list is empty,
            // msg stays empty and an empty summary file is still written and opened.
            if (items.Any(t => !t.Found))
            {
                msg += "The following checks in the Bank Reconcile file could not be found in Jurymark and were not imported:\r\n\r\n";
                msg += "Check Number |    Amount | Date Cleared\r\n";
                msg += "---------------------------------------\r\n";
                foreach (var item in items.Where(t => !t.Found))
                {
                    msg += "  " + item.ImportedValues + "\r\n";
                }

                msg += "\r\n";
                // For example, two unmatched checks of 10.00 and 25.50 give a count of 2 and a
                // total of 35.50, formatted with the current culture's currency format.
                msg += $"Total Checks Count: {items.Where(t => !t.Found).Count()}   Total Checks Amount:  {items.Where(t => !t.Found).Sum(t => t.Amount).ToString("c")}";
                msg += "\r\n\r\n";
                msg += "\r\n\r\n";
            }


            if (items.Any(t => t.Found))
            {
                msg += "The following checks were imported into Jurymark:\r\n\r\n";
                msg += "Check Number |    Amount | Date Cleared | Payment ID\r\n";
                msg += "----------------------------------------------------\r\n";
                foreach (var item in items.Where(t => t.Found))
                {
                    // Matched lines use ImportedValuesWithPaymentId so the Payment ID column in
                    // the header lines up with the rows.
                    msg += "  " + item.ImportedValuesWithPaymentId + "\r\n";
                }
                msg += "\r\n";
                msg += $"Total Checks Count: {items.Where(t => t.Found).Count()}   Total Checks Amount:  {items.Where(t => t.Found).Sum(t => t.Amount).ToString("c")}";
                msg += "\r\n\r\n";
            }

            // GetTempFileName creates an empty file on disk; adding ".txt" gives a separate path
            // so the default text viewer opens it.
            string tmpFile = System.IO.Path.GetTempFileName() + ".txt";
            bool saved = false;
            if (!Singleton.Setting.ReconcileFileSummaryPath.IsEmpty())
            {
                string saveLocation = Singleton.Setting.ReconcileFileSummaryPath;
                // A trailing backslash is added because the folder and file name are joined by
                // plain string concatenation.
                if (!saveLocation.EndsWith(@"\")) saveLocation += @"\";
                // The name carries the time down to the second, and WriteAllText replaces any
                // existing file with the same name.
                string reconcileFileName = "ReconciledChecks_" + DateTime.Now.ToString("yyyy-MM-dd HH_mm_ss") + ".txt";
                try
                {
                    System.IO.File.WriteAllText(saveLocation + reconcileFileName, msg);
                }
                catch (Exception)
                {
                    // If the direct write throws, the summary is sent as ASCII bytes to the same
                    // folder and name through the image management service; ASCII encoding turns
                    // non-ASCII characters into '?'.
                    byte[] fileContent = System.Text.Encoding.ASCII.GetBytes(msg);
                    ServiceLocator.ImageManagementService.SaveFile(saveLocation, reconcileFileName, fileContent);
                }


                // The saved summary opens with the shell's default program for .txt files.
                Process.Start(saveLocation + reconcileFileName);
                saved = true;
            }


            // The temp file is used only when no summary path is configured.
            if (!saved)
            {
                System.IO.File.WriteAllText(tmpFile, msg);
                Process.Start(tmpFile);
            }
        }


        public ICommand ReconcileChecksCommand
        {
            get { return new DelegateCommand(ReconcileChecks); }
        }


        /// <summary>
        /// Reconciles or un-reconciles all selected checks together, so the whole selection has to
        /// share one reconciled state.
        /// </summary>
        private void ReconcileChecks()
        {
            string payTypeDesc = PayTypeMessageDesc;

            if (SelectedPaymentChecks == null || SelectedPaymentChecks.Count == 0)
            {
                _messageBoxService.Show("There are no " + payTypeDesc.ToLower() + "s selected to Reconcile", "Nothing Selected", MessageboxService.GenericMessageBoxButton.Ok);
                return;
            }

            bool? currentStatus = null;

            foreach (var paymentCheck in SelectedPaymentChecks)
            {
                if (currentStatus == null)
                {
                    // The first check sets the reference state; a null Cashed counts as false,
                    // both here and in the comparison.
                    currentStatus = paymentCheck.Cashed.GetValueOrDefault();
                }
                else
                {
                    if (currentStatus != paymentCheck.Cashed.GetValueOrDefault())
                    {
                        _messageBoxService.Show("All items selected must be in the same reconciled state.\nOnly select items that are reconciled or not reconciled.", "Cannot Change Reconcile Status", MessageboxService.GenericMessageBoxButton.Ok);
                        return;
                    }
                }
            }

            // The prompt wording follows the shared state, and answering No cancels before the
            // permission check runs.
            if (_messageBoxService.Show("Are you sure you want to " + (currentStatus.GetValueOrDefault() == false ? "reconcile" : "un-reconcile") + " these items?", "Confirm Change", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
                return;
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.GeneratePayment))
            {
                OverrideParams oParms = new OverrideParams();
                oParms.Permissions = RightConstants.GeneratePayment.ToString();
                oParms.Prompt = "Reconcile";
                NavigationController.ShowOverrideWindow(oParms);
                if (!oParms.OverrideSucceeded)
                    return;
            }

            try
            {
                IsBusy = true;
                // IsBusy is set and DoEvents is called before the loop so the busy state can
                // appear; the finally block clears it even if a save throws.
                DoEvents();

                foreach (var paymentCheck in SelectedPaymentChecks)
                {
                    // When not reconciled, Cashed becomes true and the user id, reconcile date and
                    // cleared date are all stamped with the current user and time; otherwise all
                    // four are reset.
                    if (currentStatus.GetValueOrDefault() == false)
                    {
                        paymentCheck.Cashed = true;
                        paymentCheck.ReconciledByUserId = Singleton.LoggedInUser.Id;
                        paymentCheck.ReconcileDate = DateTime.Now;
                        paymentCheck.ClearedDate = DateTime.Now;
                    }
                    else
                    {
                        paymentCheck.Cashed = false;
                        paymentCheck.ReconciledByUserId = null;
                        paymentCheck.ReconcileDate = null;
                        paymentCheck.ClearedDate = null;
                    }

                    // The history entry text follows the state just assigned, and it is tied to
                    // the selected batch id.
                    if (paymentCheck.Cashed.GetValueOrDefault() == true)
                    {
                        paymentCheck.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check Was Cleared", paymentCheck.Info, paymentCheck.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                    }
                    else
                    {
                        paymentCheck.PoolJuror.Juror.AddHistory(Singleton.LoggedInUser.Id, "Check Was Un-Cleared", paymentCheck.Info, paymentCheck.PoolJurorId.GetValueOrDefault(), SelectedPaymentBatch.Id);
                    }

                    // The juror is saved before the check, one pair per pass, so an exception
                    // partway through leaves the earlier checks already saved.
                    ServiceLocator.JurorService.ModifyAndUpdateDBCopy(paymentCheck.PoolJuror.Juror);
                    ServiceLocator.PaymentCheckService.ModifyAndUpdateDBCopy(paymentCheck);
                }
            }

            finally
            {
                IsBusy = false;
            }
        }


        public ICommand SetClearedDateCommand
        {
            get { return new DelegateCommand(SetClearedDate); }
        }


        /// <summary>
        /// Lets the user choose one cleared date for the selected checks, and only checks that are
        /// already reconciled qualify.
        /// </summary>
        private void SetClearedDate()
        {
            if (SelectedPaymentChecks == null || SelectedPaymentChecks.Count == 0)
            {
                _messageBoxService.Show("No Checks are selected.", "Cannot Continue");
                return;
            }

            // Cashed != true rejects both false and null, so one unreconciled check blocks the
            // whole selection.
            if (SelectedPaymentChecks.Any(t => t.Cashed != true))
            {
                _messageBoxService.Show("There is at least one item selected that is not currently reconciled, cannot continue.", "Cannot Continue");
                return;
            }

            GetDateParms oParms = new GetDateParms();
            oParms.ShowPartialDays = false;
            oParms.ShowSeated = false;
            oParms.Date = DateTime.Now;
            // The dialog hands back the parameter object; Selected is false when the user cancels,
            // and the dates then stay as they are.
            oParms = NavigationController.ShowGetDateView(oParms);
            if (!oParms.Selected)
                return;

            foreach (var paymentCheck in SelectedPaymentChecks)
            {
                // Each selected check gets the same chosen date on its in-memory object; this
                // method calls no service.
                paymentCheck.ClearedDate = oParms.Date;
            }
        }


        /// <summary>
        /// Pairs a text prefix with a numeric check number.
        /// </summary>
        public struct chktype
        {
            public string Prefix { get; set; }

            public long CheckNumber { get; set; }
        }


        public ICommand ShowPaymentAuditsCommand
        {
            get
            {
                return new DelegateCommand(ShowPaymentAudits);
            }
        }


        private void ShowPaymentAudits()
        {
            // For close-out payments, audits come from the close-out view model behind the view's
            // single instance, and no batch query is built.
            if (PayType == CloseOutPaymentType)
            {
                var closeOutViewModel = (CloseOutViewModel)CloseOutView.GetInstance().DataContext;
                if (closeOutViewModel != null)
                { closeOutViewModel.ShowAudits(); }
                return;
            }

            try
            {
                IsBusy = true;
                DoEvents();

                // Audits are shown only for a batch with a positive Id; otherwise nothing opens.
                if (SelectedPaymentBatch != null && SelectedPaymentBatch.Id > 0)
                {
                    // Keys name the audited entity types: the batch's own id, plus the ids of
                    // every check in the batch, not just the selected ones.
                    var auditValidation = new Dictionary<string, List<long>>
                {
                    {"PaymentBatch" , new List<long> {SelectedPaymentBatch.Id}},
                    {"PaymentCheck" , SelectedPaymentBatch.PaymentChecks.Select(x => x.Id).ToList()}
                };
                    NavigationController.ShowAuditWindow(auditValidation, "Payment Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
