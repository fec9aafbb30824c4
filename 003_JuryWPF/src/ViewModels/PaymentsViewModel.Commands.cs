/*
 * Carries out the user commands of the payments screen: un-voiding selected checks or cash
 * payments, toggling the CCOC report exclusion, setting one payment date or check number on many
 * checks, building the print menus, switching the active payment area and adding custom juror
 * history. Most actions start from SelectedPaymentChecks, SelectedPoolJurors or
 * SelectedPaymentBatch, show a message and return early when there is nothing to act on, and open
 * an override window through NavigationController when the current user lacks the needed right.
 * Longer work sets IsBusy and clears it again in a finally block. Un-voiding sends the whole batch
 * to PaymentService.ProcessPaymentBatch and replaces SelectedPaymentBatch with the returned batch,
 * so pools and check-to-juror links are rebuilt from that result. PayType decides which work area
 * is visible, and changing it closes the current batch first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows;

using Jury.Domain.Entities;
using Jury.ServiceAgent;

using Jury.WPF.Events;
using Jury.WPF.Views;
using Jury.WPF.Utility;
using Jury.WPF.ClientServices;

using Microsoft.Win32;


namespace Jury.WPF.ViewModels
{
  partial class PaymentsViewModel 
  {
    #region Supporting Methods

    /// <summary>
    /// Un-voids the checks in SelectedPaymentChecks after a chain of guards, each of which shows a
    /// message and returns without changing anything: nothing selected, the batch's closeout
    /// already reconciled, any selected check not voided, the user answering No, or a failed
    /// override. singleCashPayment only switches the confirmation to its singular wording.
    /// </summary>
    private void UnVoidChecks(ContentControl owner, bool singleCashPayment = false)
    {
      string payTypeDesc = PayTypeMessageDesc; // Check, Cash
      if (SelectedPaymentChecks == null || SelectedPaymentChecks.Count == 0)
      {
        _messageBoxService.Show("There are no " + payTypeDesc.ToLower() + "s selected to Un-void", "Nothing Selected",
          MessageboxService.GenericMessageBoxButton.Ok,
          owner, false);
        return;
      }

      // When every selected check has no check number (null counts as 0) and the alternate history
      // wording is on, later messages say "Payment Record" instead of Check or Cash; one numbered
      // check among them keeps the usual wording.
      if (SelectedPaymentChecks.All(t => t.CheckNumber.GetValueOrDefault() == 0) && Singleton.Setting.UseAltCheckhistoryWording) { payTypeDesc = "Payment Record"; }

      // A batch linked to a closeout (CloseOutId above zero) may only be un-voided while that
      // closeout is unreconciled; if the closeout record is not found, the method carries on.
      if (SelectedPaymentBatch.CloseOutId.GetValueOrDefault() > 0)
      {
        CloseOut closeOut = ServiceLocator.CloseOutService.ById(SelectedPaymentBatch.CloseOutId.GetValueOrDefault());
        if (closeOut != null)
        {
          // The chief cashier (supervisor) flag is tested before the user (cashier) flag, so when
          // both are set the chief cashier message is the one shown.
          if (closeOut.SupervisorReconciled.GetValueOrDefault())
          {
            _messageBoxService.Show("Closeout is Chief Cashier Reconciled - cannot un-void." + "\n" +
              "Closeout Date: " + closeOut.CloseoutDate.GetValueOrDefault().ToString("MM/dd/yyyy"),
              "Cannot Un-Void",
              MessageboxService.GenericMessageBoxButton.Ok,
              owner, false);
            return;
          }

          if (closeOut.CashierReconciled.GetValueOrDefault())
          {
            _messageBoxService.Show("Closeout is User Reconciled - cannot un-void." + "\n" +
              "Closeout Date: " + closeOut.CloseoutDate.GetValueOrDefault().ToString("MM/dd/yyyy"),
              "Cannot Un-Void",
              MessageboxService.GenericMessageBoxButton.Ok,
              owner, false);
            return;
          }
        }
      }


      // even if there are multiple checks associated with selected checks (for .CheckPartialID)
      foreach (PaymentCheck pc in SelectedPaymentChecks)
      {
        // The scan stops at the first selected check that is not voided, so the message names only
        // that juror and no check is touched.
        if (!pc.IsVoided)
        {
          _messageBoxService.Show(payTypeDesc + " for Juror Number " + pc.PoolJuror.JurorNumber.ToString() + " is Not voided - cannot Un-void.",
                                   "Cannot Un-Void",
                                    MessageboxService.GenericMessageBoxButton.Ok,
                                   owner, false);
          return;
        }
      }

      // need to confirm the unvoid ?
      if (singleCashPayment)
      {
        if (_messageBoxService.Show("Are you sure you want to Un-void this payment?",
          "Confirm Void",
          MessageboxService.GenericMessageBoxButton.YesNo,
          owner, false) == MessageboxService.GenericMessageBoxResult.No)
        { return; }
      }
      else
      {
        if (_messageBoxService.Show("Are you sure you want to Un-void these " + payTypeDesc + "s?",
          "Confirm Void",
          MessageboxService.GenericMessageBoxButton.YesNo,
          owner, false) == MessageboxService.GenericMessageBoxResult.No)
        { return; }
      }

      // Each batch type has its own un-void right; with AllowPreferencesView set these checks are
      // skipped, otherwise a missing right opens the override window and the method returns unless
      // the override succeeds. A batch type other than check, cash or debit card reaches
      // processing with no right checked.
      if (SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.Check && !Singleton.AllowPreferencesView)
      {
        if (!Jury.ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.UnVoidCheck))
        {
          OverrideParams op = new OverrideParams();
          op.Permissions = RightConstants.UnVoidCheck.ToString();
          op.Prompt = "Un-Void Checks";
          NavigationController.ShowOverrideWindow(op);
          if (op.OverrideSucceeded == false) { return; }
        }
      }

      if (SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.Cash && !Singleton.AllowPreferencesView)
      {
        if (!Jury.ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.UnVoidCash))
        {
          {
            OverrideParams op = new OverrideParams();
            op.Permissions = RightConstants.UnVoidCash.ToString();
            op.Prompt = "Un-Void Cash";
            NavigationController.ShowOverrideWindow(op);
            if (op.OverrideSucceeded == false) { return; }
          }
        }
      }

      // added Dept Card option
      if (SelectedPaymentBatch.BatchPaymentType == PaymentBatchType.DebitCard && !Singleton.AllowPreferencesView)
      {
        if (!Jury.ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.UnVoidDebitCard))
        {
          {
            OverrideParams op = new OverrideParams();
            op.Permissions = RightConstants.UnVoidDebitCard.ToString();
            op.Prompt = "Un-Void Debit Card";
            NavigationController.ShowOverrideWindow(op);
            if (op.OverrideSucceeded == false) { return; }
          }
        }
      }


      try
      {
        // IsBusy is cleared in the finally block, so it also resets when an early return in the
        // UCF branch is taken or the service call throws.
        IsBusy = true;
        DoEvents();

        // mark all checks as not selected ... then mark selected
        foreach (PaymentCheck pc2 in SelectedPaymentBatch.PaymentChecks)
        {
          // Clearing the flag on every check in the batch before setting it on the selection means
          // only this selection carries IsSelectedForVoid into ProcessPaymentBatch and into the
          // count of checks still voided afterwards.
          pc2.IsSelectedForVoid = false;
        }
        foreach (PaymentCheck pc2 in SelectedPaymentChecks)
        {
          pc2.IsSelectedForVoid = true;
        }

        // if this is a UCF Payment , need to setup a few things
        if (SelectedPaymentBatch.IsUCF)
        {
          // The unclaimed-funds juror is found by an exact last-name search for the literal with a
          // shallow load; exactly one match is required, and its DL number after CompareValue must
          // equal the lower-cased literal. Each failure shows its message with UnclaimedFundsView
          // as the owner and stops.
          JurorSearchFilter jsf = new JurorSearchFilter();
          jsf.SearchText = "UNCLAIMEDFUNDS";
          jsf.SearchType = JurorSearchType.LastNameEquals;
          jsf.ShallowLoadJuror = true;

          List<Juror> jurors = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(jsf);

          if (jurors == null || jurors.Count == 0)
          {
            _messageBoxService.Show("Unclaimed funds juror record not found. Create a Juror record and set:\nActive=false\nDL #=UNCLAIMEDFUNDS.", "Cannot Continue", MessageboxService.GenericMessageBoxButton.Ok, UnclaimedFundsView.GetInstance());
            return;
          }
          else if (jurors.Count > 1)
          {
            _messageBoxService.Show("More than one Unclaimed funds juror record found - there can be only one.", "Cannot Continue", MessageboxService.GenericMessageBoxButton.Ok, UnclaimedFundsView.GetInstance());
            return;
          }
          else if (jurors[0].DLNumber.CompareValue() != "UNCLAIMEDFUNDS".ToLower())
          {
            _messageBoxService.Show("Unclaimed funds juror record not found. DL # not exact match for UNCLAIMEDFUNDS", "Cannot Continue", MessageboxService.GenericMessageBoxButton.Ok, UnclaimedFundsView.GetInstance());
            return;
          }

          // The void prefix from settings is copied onto the static UnclaimedCheck.UCFVoidPrefix
          // before the batch is processed.
          UnclaimedCheck.UCFVoidPrefix = Singleton.Setting.UCFVoidPrefix;

          SelectedPaymentBatch.UnclaimedChecksParm = new UnclaimedProcessParm();
          SelectedPaymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror = jurors[0];
          // The unclaimed checks tied to this UCF payment are looked up by the Id of the batch's
          // first check, passed as the UCF check id.
          UnclaimedChecksFilter filter = new UnclaimedChecksFilter { UCFCheckId = SelectedPaymentBatch.PaymentChecks[0].Id };
          SelectedPaymentBatch.UnclaimedChecksParm.UnclaimedChecks = Jury.ServiceAgent.ServiceLocator.PaymentService.SearchUnclaimedChecks(filter);

          SelectedPaymentBatch.PaymentBatchOperation = PaymentBatchOperation.UnVoidUCF;
        }
        else
        {
          SelectedPaymentBatch.PaymentBatchOperation = PaymentBatchOperation.Unvoid;
        }

        // for record keeping 
        SelectedPaymentBatch.BatchOperationUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;

        // process the unvoid
        SelectedPaymentBatch = ServiceLocator.PaymentService.ProcessPaymentBatch(SelectedPaymentBatch);


        // ProcessPaymentBatch returns the batch that replaces SelectedPaymentBatch, so the pool
        // list, the current pool and the juror on each check are all taken again from the returned
        // object.
        SelectedPools = SelectedPaymentBatch.Pools;
        SelectedPool = SelectedPaymentBatch.FirstPool;

        // for UCF , make sure UCF Check has the juror's info
        UpdateJurorOnUCFCheck();

        SelectedPaymentBatch.SetPoolJurorsOnChecks();
        SelectedPaymentBatch.OnVoidedChecksChanged();


        // In case some checks were not unvoided ... display message
        int notUnVoided = 0;
        // Checks flagged for this run that are still voided after processing were not un-voided by
        // the service. For example, with 3 selected and 1 still voided, notUnVoided is 1 and the
        // singular message is shown; with 2 still voided the plural message is shown.
        foreach (PaymentCheck pc2 in SelectedPaymentBatch.PaymentChecks.Where(t => t.IsSelectedForVoid))
        {
          if (pc2.IsVoided) { notUnVoided++; }
        }

        if (notUnVoided > 0)
        {
          // For a UCF batch one fixed message is shown, whatever the count.
          if (SelectedPaymentBatch.IsUCF)
          {
            _messageBoxService.Show("This UCF Check cannot be un-voided because one of the original checks was reconciled or re-issued.",
              "Cound Not Un-void");
          }
          else
          {
            if (notUnVoided == 1)
            {
              _messageBoxService.Show(notUnVoided.ToString() + " " + payTypeDesc.ToLower() +
                " was Not un-voided because another payment " + payTypeDesc.ToLower() + " was issued.",
                payTypeDesc + " Not Un-voided");
            }
            else
            {
              _messageBoxService.Show(notUnVoided.ToString() + " " + payTypeDesc.ToLower() +
  "(s) were Not un-voided because other payment " + payTypeDesc.ToLower() + "s were issued.",
                              "Not All " + payTypeDesc + "s Un-voided");
            }
          }
        }


        // With the alternate wording, the batch status follows the void state. If all checks are
        // voided the status becomes VOIDED; an empty check list also counts as all voided. A
        // VOIDED batch that has at least one live check becomes POSTED when every check has a
        // number above zero. Otherwise it becomes APPROVED when both an approver id and an
        // approved date are set, or PENDING when they are not. For example, checks numbered 101
        // and 0 with approver 7 and a date give APPROVED. Each status change is saved.
        if (Singleton.Setting.UseAltCheckhistoryWording)
        {
          // if all not voided, set status to VOIDED ... if there was some unvoided (above) need to change status
          if (SelectedPaymentBatch.PaymentChecks.All(t => t.IsVoided) && SelectedPaymentBatch.Status != "VOIDED") { SelectedPaymentBatch.Status = "VOIDED"; Save(); }

          // if some unvoided , set Status back to to POSTED or PENDING (or APPROVED)
          if (!SelectedPaymentBatch.PaymentChecks.All(t => t.IsVoided) && SelectedPaymentBatch.Status == "VOIDED")
          {
            if (SelectedPaymentBatch.PaymentChecks.All(t => t.CheckNumber.GetValueOrDefault() > 0))
            {
              SelectedPaymentBatch.Status = "POSTED";
              Save();
            }
            else
            {
              if (SelectedPaymentBatch.ApprovedById.GetValueOrDefault() > 0 && SelectedPaymentBatch.ApprovedDate.GetValueOrDefault() > DateTime.MinValue)
              {
                SelectedPaymentBatch.Status = "APPROVED";
              }
              else
              {
                SelectedPaymentBatch.Status = "PENDING";
              }

              Save();
            }
          }
        }

      }
      finally
      {
        IsBusy = false;
      }
    }
    #endregion Supporting Methods

    #region Excluded from CCOC Report

    /// <summary>
    /// A new DelegateCommand is created on every get; the other command properties here follow the
    /// same pattern.
    /// </summary>
    public ICommand ToggleExcludeFromCCOCReportCommand
    {
      get { return new DelegateCommand(ToggleExcludeFromCCOCReport); }
    }

    /// <summary>
    /// Flips the flag on each selected check, with a null flag treated as false so it becomes true,
    /// then has the batch raise its excluded-checks change.
    /// </summary>
    private void ToggleExcludeFromCCOCReport()
    {
      foreach (PaymentCheck pc2 in SelectedPaymentChecks)
      {
        pc2.ExcludeFromCCOCReport = !pc2.ExcludeFromCCOCReport.GetValueOrDefault();
      }
      SelectedPaymentBatch.OnExcludedChecksChanged();
    }
    #endregion Excluded from CCOC Report

    #region Set Check Date

    public ICommand SetPaymentDateCommand
    {
      get { return new DelegateCommand(SetPaymentDate); }
    }

    /// <summary>
    /// Asks once for a date, preset to now with the partial-day and seated options hidden, and
    /// writes it to the PaymentDate of every selected check. Cancelling leaves the checks
    /// unchanged, and nothing is saved here.
    /// </summary>
    private void SetPaymentDate()
    {
      if (SelectedPaymentChecks == null || SelectedPaymentChecks.Count == 0)
      {
        _messageBoxService.Show("No Checks are selected.", "Cannot Continue");
        return;
      }
      GetDateParms p = new GetDateParms();
      p.ShowPartialDays = false;
      p.ShowSeated = false;
      p.Date = DateTime.Now;
      p = NavigationController.ShowGetDateView(p);

      if (!p.Selected) { return; }
      foreach (PaymentCheck pc2 in SelectedPaymentChecks)
      {
        pc2.PaymentDate = p.Date;
      }
    }
    #endregion Set Check Date

    #region Set Same Check Number
    public ICommand SetSameCheckNumberCommand
    {
      get { return new DelegateCommand(SetSameCheckNumber); }
    }

    /// <summary>
    /// Prompts once through OpenChoosePage and gives every selected check the same prefix and
    /// number. A returned number of 0 leaves every check unchanged, so a prefix cannot be set on
    /// its own.
    /// </summary>
    private void SetSameCheckNumber()
    {
      if (SelectedPaymentChecks == null || SelectedPaymentChecks.Count == 0)
      {
        _messageBoxService.Show("No Checks are selected.", "Cannot Continue");
        return;
      }

      chktype ct = OpenChoosePage("Check Number to update all selected checks: ", "");
      string prefix = "";
      long checkNbr = 0;

      prefix = ct.Prefix;
      checkNbr = ct.CheckNumber;


      if (checkNbr == 0) { return; }

      foreach (PaymentCheck pc2 in SelectedPaymentChecks)
      {
        pc2.CheckPreFix = prefix;
        pc2.CheckNumber = checkNbr;
      }
    }
    #endregion Set Same Check Number

    #region Print Audit Lists

    /// <summary>
    /// In the report helpers, the batch variants pass the batch Id under "paymentid" and the pool
    /// variants pass the SelectedPool Id under "poolid". The selected-juror variants check the
    /// selection first and pass true as the extra argument.
    /// </summary>
    private void ShowReport(string programcontrol)
    {
      ShowReport(programcontrol, "paymentid", SelectedPaymentBatch.Id.ToString());
    }

    private void ShowReportSelectedJurors(string programcontrol)
    {
      if (SelectedPaymentChecks?.Count == 0)
      {
        _messageBoxService.Show("No Jurors Are Selected in Grid", "No Jurors Selected");
        return;
      }

      ShowReport(programcontrol, "paymentid", SelectedPaymentBatch.Id.ToString(), true);
    }

    // to handle the unclaimed funds printing
    private void ShowReportPool(string programcontrol)
    {
      ShowReport(programcontrol, "poolid", SelectedPool.Id.ToString());
    }

    private void ShowReportSelectedJurorsPool(string programcontrol)
    {
      if (SelectedPoolJurors?.Count == 0)
      {
        _messageBoxService.Show("No Jurors Are Selected in Grid", "No Jurors Selected");
        return;
      }

      ShowReport(programcontrol, "poolid", SelectedPool.Id.ToString(), true);
    }

    public ObservableCollection<ContextMenuVM> PrintList
    {
      get
      {
        if (_printList == null)
        {
          _printList = new ObservableCollection<ContextMenuVM>();
          // The list is built once, on first read, from the payment-group reports sorted by
          // description; later changes to Singleton.Reports do not reach the cached list. Each
          // menu command captures its own report, because a C# foreach variable is new on every
          // iteration.
          foreach (Report report in Singleton.Reports.Where(t => t.IsPaymentGroup).OrderBy(t => t.SimpleDescription))
          {
            _printList.Add( new ContextMenuVM() 
                { Displayname = report.SimpleDescription, 
                  MyContextMenuCommand = new DelegateCommand(() => { ShowReport(report.ProgramControl); })
                }
            );
          };
        }
        return _printList;
      }
    }

    // A List of Check Audit list reports that print the juror attributes
    // We require at least one juror to be selected ... if no one selected we show a message
    public ObservableCollection<ContextMenuVM> PrintList2
    {
      get
      {
        if (_printList2 == null)
        {
          _printList2 = new ObservableCollection<ContextMenuVM>();
          // Uses the same caching as PrintList, limited to payment-group reports that take a juror
          // parameter; each item runs the selected-jurors variant, which needs checks to be
          // selected.
          foreach (Report report in Singleton.Reports.Where(t => t.IsPaymentGroup && t.HasJurorParameter).OrderBy(t => t.SimpleDescription))
          {
            _printList2.Add(new ContextMenuVM()
            {
              Displayname = report.SimpleDescription,
              MyContextMenuCommand = new DelegateCommand(() => { ShowReportSelectedJurors(report.ProgramControl); })
            }
            );
          };
        }
        return _printList2;
      }
    }


    public ObservableCollection<ContextMenuVM> PrintList3
    {
      get
      {
        if (_printList3 == null)
        {
          _printList3 = new ObservableCollection<ContextMenuVM>();
          // Lists the outstanding pool payment group reports, which run against SelectedPool
          // instead of the batch.
          foreach (Report report in Singleton.Reports.Where(t => t.IsOutstandingPoolPaymentGroup).OrderBy(t => t.SimpleDescription))
          {
            _printList3.Add(new ContextMenuVM()
            {
              Displayname = report.SimpleDescription,
              MyContextMenuCommand = new DelegateCommand(() => { ShowReportPool(report.ProgramControl); })
            }
            );
          };
        }
        return _printList3;
      }
    }

    public ObservableCollection<ContextMenuVM> PrintList4
    {
      get
      {
        if (_printList4 == null)
        {
          _printList4 = new ObservableCollection<ContextMenuVM>();
          // Adds the juror-parameter filter to the pool reports; each item needs
          // SelectedPoolJurors to be non-empty.
          foreach (Report report in Singleton.Reports.Where(t => t.IsOutstandingPoolPaymentGroup && t.HasJurorParameter).OrderBy(t => t.SimpleDescription))
          {
            _printList4.Add(new ContextMenuVM()
            {
              Displayname = report.SimpleDescription,
              MyContextMenuCommand = new DelegateCommand(() => { ShowReportSelectedJurorsPool(report.ProgramControl); })
            }
            );
          };
        }
        return _printList4;
      }
    }
    #endregion Print Screen

    #region Change Active Area
    public int PayType
    {
      get
      {
        return _payType;
      }
      set
      {
        // Each target area has its own right unless AllowPreferencesView is set. A failed override
        // returns before anything changes, so _payType and the visible area stay as they were.
        // Values other than 0, 1 and CloseOutPaymentType need no right.
        int newValue = value;

        if (newValue == 1 && !Singleton.AllowPreferencesView) // 1=Cash
        {
          if (!Jury.ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueCash))
          {
            OverrideParams op = new OverrideParams();
            op.Permissions = RightConstants.IssueCash.ToString();
            op.Prompt = "Issue Cash";
            NavigationController.ShowOverrideWindow(op);
            if (op.OverrideSucceeded == false) { return; }
          }
        }

        if (newValue == 0 && !Singleton.AllowPreferencesView) // 0=Check
        {
          if (!Jury.ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.IssueCheck))
          {
            OverrideParams op = new OverrideParams();
            op.Permissions = RightConstants.IssueCheck.ToString();
            op.Prompt = "Issue Check";
            NavigationController.ShowOverrideWindow(op);
            if (op.OverrideSucceeded == false) { return; }
          }
        }


        if (newValue == CloseOutPaymentType && !Singleton.AllowPreferencesView) // 99=Closeout
        {
          if (!Jury.ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.CloseoutWorkspace))
          {
            OverrideParams op = new OverrideParams();
            op.Permissions = RightConstants.CloseoutWorkspace.ToString();
            op.Prompt = "Closeout Workspace";
            NavigationController.ShowOverrideWindow(op);
            if (op.OverrideSucceeded == false) { return; }
          }
        }


        // Leaving the check area saves first. CloseBatch runs on every accepted assignment, even
        // when the new value equals the current one.
        if (_payType == 0) { Save(); } // check
        CloseBatch();

        _payType = newValue;
        // The three visibility properties are computed from PayType, so their change notifications
        // are raised together with it.
        if (PropertyChanged != null)
        {
          PropertyChanged.Invoke(this, new PropertyChangedEventArgs("PayType"));
          PropertyChanged.Invoke(this, new PropertyChangedEventArgs("CheckAreaVisible"));
          PropertyChanged.Invoke(this, new PropertyChangedEventArgs("CashAreaVisible"));
          PropertyChanged.Invoke(this, new PropertyChangedEventArgs("CloseOutAreaVisible"));
        }

        if (_payType == 1) // cashpayment
        {
          // Entering the cash area clears the juror on the shared cash payment view model and
          // publishes a focus request for its lookup field.
          CashPaymentViewModel vm = CashPaymentControl.GetInstance().DataContext as CashPaymentViewModel;
          vm.ClearJuror();
          this.GetEvent<Events.ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.CashPayment_LookupField, vm));
        }

        if (_payType == CloseOutPaymentType) // closeout
        {
          CloseOutViewModel vm = CloseOutView.GetInstance().DataContext as CloseOutViewModel;

          // load the CloseOuts when this control is made visable
          vm.CloseOuts = null;
        }
      }
    }

    /// <summary>
    /// Switches to cash through the PayType setter, which can be refused by the override check;
    /// PayType is read back so the batch is opened on the cash view model only when the switch took
    /// effect.
    /// </summary>
    public void OpenCash(long paymentBatchID)
    {
      this.PayType = 1;
      if (this.PayType != 1) { return; } // would be 1 if the Cash Payment was chosen

      CashPaymentViewModel vm = CashPaymentControl.GetInstance().DataContext as CashPaymentViewModel;
      vm.OpenPayment(paymentBatchID);
    }

    #endregion Change Active Area
    #region Visibility
    /// <summary>
    /// Each area flag is true only for its own PayType value; a value that matches none of them
    /// hides all three areas.
    /// </summary>
    public bool CheckAreaVisible
    {
      get
      {
        return PayType == 0;
      }
    }

    public bool CashAreaVisible
    {
      get
      {
        return PayType == 1;
      }
    }

    public bool CloseOutAreaVisible
    {
      get
      {
        return PayType == CloseOutPaymentType;
      }
    }
    #endregion Visibility

    #region Add Custom Juror History

    /// <summary>
    /// Shows the custom history dialog and builds a new History from the current user, the chosen
    /// activity as Description and the entered text as Notes. It returns null when the dialog is
    /// not confirmed, and every caller treats that as cancel.
    /// </summary>
    private History GetHistory(string title)
    {
      AddCustomHistoryParms p = new AddCustomHistoryParms();
      p = NavigationController.ShowAddCustomHistoryView(p);
      if (!p.Selected) { return null; }

      History history = History.CreateNew();
      history.ActivityUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
      history.Description = p.Activity;
      history.Notes = p.Description;
      return history;
    }

    public ICommand AddCustomHistoryToPoolJurorsCommand
    {
      get { return new DelegateCommand(AddCustomHistoryToPoolJurors); }
    }

    /// <summary>
    /// Applies one History to every juror in PoolJurors, not only the selected ones. Unlike the
    /// pay-type checks, this right check is not skipped when AllowPreferencesView is set.
    /// </summary>
    private void AddCustomHistoryToPoolJurors()
    {
      if (PoolJurors == null || PoolJurors.Count == 0)
      {
        _messageBoxService.Show("There are no Jurors Selected, please select at least one Juror.", "Nothing Selected");
        return;
      }

      if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AddCustomJurorHistory))
      {
        OverrideParams op = new OverrideParams();
        op.Permissions = RightConstants.AddCustomJurorHistory.ToString();
        op.Prompt = "Add Custom Juror History";
        NavigationController.ShowOverrideWindow(op);

        if (op.OverrideSucceeded == false) { return; }
      }

      History history = GetHistory("Add History to Entire Pool");
      if (history == null) { return; }
      try
      {
        IsBusy = true;
        DisplayMessage("Adding History Records...");

        ServiceLocator.VenireService.AddCustomHistoryForJurors(PoolJurors.ToList(), history);
      }
      finally
      {
        // ProcessingMessage is put back to "Processing..." after the history call, whether it
        // succeeds or throws.
        ProcessingMessage = "Processing...";
        IsBusy = false;
      }
    }


    public ICommand AddCustomHistoryToSelectedPoolJurorsCommand
    {
      get { return new DelegateCommand(AddCustomHistoryToSelectedPoolJurors); }
    }

    /// <summary>
    /// Follows the same flow as AddCustomHistoryToPoolJurors, limited to SelectedPoolJurors.
    /// </summary>
    private void AddCustomHistoryToSelectedPoolJurors()
    {
      if (SelectedPoolJurors == null || SelectedPoolJurors.Count == 0)
      {
        _messageBoxService.Show("There are no Jurors Selected, please select at least one Juror.", "Nothing Selected");
        return;
      }

      if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AddCustomJurorHistory))
      {
        OverrideParams op = new OverrideParams();
        op.Permissions = RightConstants.AddCustomJurorHistory.ToString();
        op.Prompt = "Add Custom Juror History";
        NavigationController.ShowOverrideWindow(op);

        if (op.OverrideSucceeded == false) { return; }
      }

      History history = GetHistory("Add History to Selected Jurors");
      if (history == null) { return; }
      try
      {
        IsBusy = true;
        DisplayMessage("Adding History Records...");

        ServiceLocator.VenireService.AddCustomHistoryForJurors(SelectedPoolJurors.ToList(), history);
      }
      finally
      {
        ProcessingMessage = "Processing...";
        IsBusy = false;
      }
    }

    public ICommand AddCustomHistoryToCheckJurorsCommand
    {
      get { return new DelegateCommand(AddCustomHistoryToCheckJurors); }
    }

    /// <summary>
    /// Requires an open batch rather than a selection and collects the PoolJuror from every check
    /// in it. All of them are passed with one shared History in a single service call.
    /// </summary>
    private void AddCustomHistoryToCheckJurors()
    {
      if ( SelectedPaymentBatch == null)
      {
        _messageBoxService.Show("Payment Batch is not opened.", "Payment Batch Not Open");
        return;
      }

      if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AddCustomJurorHistory))
      {
        OverrideParams op = new OverrideParams();
        op.Permissions = RightConstants.AddCustomJurorHistory.ToString();
        op.Prompt = "Add Custom Juror History";
        NavigationController.ShowOverrideWindow(op);

        if (op.OverrideSucceeded == false) { return; }
      }

      History history = GetHistory("Add History to Entire Pool");
      if (history == null) { return; }
      try
      {
        IsBusy = true;
        DisplayMessage("Adding History Records...");

        List<PoolJuror> poolJurors = new List<PoolJuror>();
        foreach (PaymentCheck pc in SelectedPaymentBatch.PaymentChecks) { poolJurors.Add(pc.PoolJuror); }

        ServiceLocator.VenireService.AddCustomHistoryForJurors(poolJurors, history);
      }
      finally
      {
        ProcessingMessage = "Processing...";
        IsBusy = false;
      }
    }


    public ICommand AddCustomHistoryToSelectedCheckJurorsCommand
    {
      get { return new DelegateCommand(AddCustomHistoryToSelectedCheckJurors); }
    }

    /// <summary>
    /// Takes jurors from the selected checks only; a juror with several selected checks appears
    /// once for each check in the list passed on.
    /// </summary>
    private void AddCustomHistoryToSelectedCheckJurors()
    {
      if (SelectedPaymentChecks == null || SelectedPaymentChecks.Count == 0)
      {
        _messageBoxService.Show("There are no Jurors Selected, please select at least one Juror.", "Nothing Selected");
        return;
      }

      if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.AddCustomJurorHistory))
      {
        OverrideParams op = new OverrideParams();
        op.Permissions = RightConstants.AddCustomJurorHistory.ToString();
        op.Prompt = "Add Custom Juror History";
        NavigationController.ShowOverrideWindow(op);

        if (op.OverrideSucceeded == false) { return; }
      }

      History history = GetHistory("Add History to Selected Jurors");
      if (history == null) { return; }
      try
      {
        IsBusy = true;
        DisplayMessage("Adding History Records...");

        List<PoolJuror> poolJurors = new List<PoolJuror>();
        foreach (PaymentCheck pc in SelectedPaymentChecks) { poolJurors.Add(pc.PoolJuror); }

        ServiceLocator.VenireService.AddCustomHistoryForJurors(poolJurors, history);
      }
      finally
      {
        ProcessingMessage = "Processing...";
        IsBusy = false;
      }
    }
    #endregion Add Custom Juror History

    #region UCF Visibility

    /// <summary>
    /// Reads the setting on every get; nothing here raises a change notification for it.
    /// </summary>
    public bool ShowUnclaimedFunds
    {
      get { return Singleton.Setting.ShowUnclaimedFunds; }
    }

    #endregion UCF Visibility
  }
}
