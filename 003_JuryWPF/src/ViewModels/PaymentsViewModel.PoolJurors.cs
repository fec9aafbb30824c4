/*
 * Loads the pool jurors who have outstanding payments for the selected pools, gives each unpaid
 * attendance at most one per-day rate flag, and sends the changed attendances to the payment
 * service as one batch. RefreshList clears PoolJurors and then calls UpdateAttendanceRecordCounts.
 * That method's first read of PoolJurors makes the getter rebuild the list: it gathers jurors pool
 * by pool, hands them all to VenireService.GetPoolJurorsForPayment, and raises change
 * notifications for the many dependent display properties. UpdateAttendanceRecordCounts then uses
 * up each juror's PerdayTempUse0/15/30 counters across pool attendances first and panel
 * attendances second, and submits the results through a PaymentBatch.
 */
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase
    {
        /// <summary>
        /// Reading PoolJurors here starts the lazy load when the cache is empty, so after
        /// RefreshList(true) this one line does all the fetching. The early return happens only
        /// when no pools are selected, because the getter then returns null.
        /// </summary>
        private void UpdateAttendanceRecordCounts() {
            if (PoolJurors == null) return;
            // Holds the calendar dates of this juror's pool attendances that received a rate flag.
            // It is cleared for each juror so one juror's dates never affect another juror's panel
            // attendances.
            var DatesUsed = new List<DateTime>();
            // Every unpaid attendance goes into these lists, including ones left with all three
            // flags at zero, so the batch also carries attendances whose flags were cleared.
            var AttendencesToUpdate = new List<PoolAttendanceJuror>();
            var PanelAttendencesToUpdate = new List<PanelAttendanceJuror>();
            
            foreach (PoolJuror poolJuror in PoolJurors) {
                DatesUsed.Clear();
                // Pool attendances are handled before panel attendances so that DatesUsed is
                // complete before the panel loop checks it. Reversing the two loops would let a
                // panel attendance take a counter that its same-day pool attendance should have
                // used.
                foreach (CommonAttendance CommonAttendance in poolJuror.CommonAttendances.Where(t => t.IsPoolAttendance)) {
                    PoolAttendanceJuror Attendance = CommonAttendance.PoolAttendJuror;
                    PoolAttendance CA = CommonAttendance.PoolAttend;
                    // Attendances already marked paid are neither changed nor sent in the batch.
                    if (!Attendance.IsPaid) {
                        AttendencesToUpdate.Add(Attendance);
                        // All three flags are reset first, so each unpaid attendance ends up with
                        // at most one flag set to 1 and all flags from any earlier pass are
                        // overwritten.
                        Attendance.Perday0 = 0;
                        Attendance.Perday15 = 0;
                        Attendance.Perday30 = 0;
                        // Counters are used in order 0, then 15, then 30, and each is decremented
                        // on the juror object itself. For example, with PerdayTempUse0 = 1,
                        // PerdayTempUse15 = 2 and four unpaid pool attendances, the first gets
                        // Perday0, the next two get Perday15, and the fourth gets no flag. Because
                        // the counters are changed in place, a second pass over the same loaded
                        // jurors starts with whatever counters this pass left.
                        if (poolJuror.PerdayTempUse0 > 0) {
                            Attendance.Perday0 = 1;
                            poolJuror.PerdayTempUse0--;
                            // A date is recorded only when a flag was given, so a pool attendance
                            // that found every counter at zero does not stop a panel attendance on
                            // the same day from taking a counter. A null AttendanceDate is
                            // recorded as DateTime.MinValue.
                            DatesUsed.Add(CA.AttendanceDate.GetValueOrDefault());
                        } else if (poolJuror.PerdayTempUse15 > 0) {
                            Attendance.Perday15 = 1;
                            poolJuror.PerdayTempUse15--;
                            DatesUsed.Add(CA.AttendanceDate.GetValueOrDefault());
                        } else if (poolJuror.PerdayTempUse30 > 0) {
                            Attendance.Perday30 = 1;
                            poolJuror.PerdayTempUse30--;
                            DatesUsed.Add(CA.AttendanceDate.GetValueOrDefault());
                        }
                    }
                }
                // set rates for panels
                foreach (CommonAttendance CommonAttendance in poolJuror.CommonAttendances.Where(t => t.IsPanelAttendance)) {
                    PanelAttendanceJuror Attendance = CommonAttendance.PanelAttendJuror;
                    PanelAttendance CA = CommonAttendance.PanelAttend;
                    if (!Attendance.IsPaid) {
                        PanelAttendencesToUpdate.Add(Attendance);
                        Attendance.Perday0 = 0;
                        Attendance.Perday15 = 0;
                        Attendance.Perday30 = 0;
                        // Panel dates are never added to DatesUsed, so two unpaid panel
                        // attendances on the same day can each use up a counter.
                        var FoundPayment = false;
                        foreach (var UsedDate in DatesUsed) {
                            // Only the date parts are compared, so different times on the same day
                            // still match. A null panel date becomes DateTime.MinValue and matches
                            // a pool attendance whose date was also null.
                            if (UsedDate.Date == CA.AttendanceDate.GetValueOrDefault().Date) {
                                FoundPayment = true;
                                break;
                            }
                        }
                        // A panel attendance on a day that already has a flagged pool attendance
                        // keeps all three flags at zero. For example, a pool attendance on the 3rd
                        // took Perday0, so the panel attendance on the 3rd gets nothing and the
                        // juror's counters stay as they were.
                        if (!FoundPayment) {
                            if (poolJuror.PerdayTempUse0 > 0) {
                                Attendance.Perday0 = 1;
                                poolJuror.PerdayTempUse0--;
                            } else if (poolJuror.PerdayTempUse15 > 0) {
                                Attendance.Perday15 = 1;
                                poolJuror.PerdayTempUse15--;
                            } else if (poolJuror.PerdayTempUse30 > 0) {
                                Attendance.Perday30 = 1;
                                poolJuror.PerdayTempUse30--;
                            }
                        }
                    }
                }
            }
            // The count is pool plus panel items and includes attendances that were reset but
            // given no flag.
            DisplayMessage($"Stage 7 - Items Count: {AttendencesToUpdate.Count + PanelAttendencesToUpdate.Count}");
            TraceLogging.LogInfo($"Stage 7 - Items Count: {AttendencesToUpdate.Count + PanelAttendencesToUpdate.Count}");
            var PaymentBatch = new PaymentBatch();
                // The handler is attached only while ProcessPaymentBatch runs, so progress text
                // from the batch appears through DisplayMessage for this call alone.
                PaymentBatch.PaymentBatchMessage += this.DisplayMessage;
                PaymentBatch.PaymentBatchOperation = PaymentBatchOperation.DetermineIfSavesNeededVenireCourtMileage;
                PaymentBatch.PoolAttendanceJurorsToUpdate = AttendencesToUpdate;
                PaymentBatch.PanelAttendanceJurorsToUpdate = PanelAttendencesToUpdate;
                // Both lists are passed whole in a single call, together with the operation value
                // set above.
                ServiceLocator.PaymentService.ProcessPaymentBatch(PaymentBatch);
                PaymentBatch.PaymentBatchMessage -= this.DisplayMessage;
            TraceLogging.LogInfo("Stage 7 - End");
            // Puts the status text back to the general processing message after the batch call
            // returns.
            DisplayMessage("Processing...");
        }
        /// <summary>
        /// Each read of the property creates a new DelegateCommand bound to the parameterless
        /// RefreshList.
        /// </summary>
        public ICommand RefreshListCommand {
            get { return new DelegateCommand(RefreshList); }
        }
        /// <summary>
        /// C# overload resolution chooses this parameterless overload over the one with an optional
        /// parameter, so the command always reloads jurors.
        /// </summary>
        private void RefreshList() {
            RefreshList(true);
        }
        /// <summary>
        /// IsBusy is set and DoEvents is called before the long load, so the busy state can be
        /// shown first. The finally block clears IsBusy even if loading or the batch throws.
        /// Passing false keeps the jurors already loaded, including their counters that an earlier
        /// pass has already decremented.
        /// </summary>
        private void RefreshList(bool refreshJurors = true) {
            try {
                IsBusy = true;
                DoEvents();
                // Setting the property to null clears the cache through the setter, which also
                // raises notifications. The read inside UpdateAttendanceRecordCounts then rebuilds
                // the list.
                if (refreshJurors) PoolJurors = null;
                UpdateAttendanceRecordCounts();
            } finally {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Always false.
        /// </summary>
        public bool ShowOptionToExcludeGrandJurors {
            get { return false; }
        }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value does not change.
        /// </summary>
        public bool UseNewPaymentCalcLogic {
            get { return _useNewPaymentCalcLogic; }
            set {
                _useNewPaymentCalcLogic = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(UseNewPaymentCalcLogic)));
            }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool ShowNewPaymentCalcOption {
            get { return false;}
        }
        /// <summary>
        /// Lazy: the list is rebuilt only when the cached field is null and SelectedPools is set.
        /// Otherwise the cached collection is returned, or null if no pools are selected. The
        /// rebuild also calls the pool and service methods below, so merely binding to this
        /// property can start the full load.
        /// </summary>
        public ObservableCollection<PoolJuror> PoolJurors {
            get {
                if (_poolJurors == null && SelectedPools != null) {
                    TraceLogging.LogInfo("Get PoolJurors Start");
                    // An empty collection is assigned before the load starts. Any read of
                    // PoolJurors made during the load, for example from a message or a
                    // notification handler, gets this empty collection and does not begin a second
                    // load.
                    _poolJurors = new ObservableCollection<PoolJuror>();
                    var poolPoolJurors = new List<PoolJuror>();
                    var i = 0;
                    var ii = SelectedPools.Count;
                    // This filter carries progress position and total into each pool's query.
                    // MessagePos counts from 1, so with three pools the messages read 1 of 3, 2 of
                    // 3 and 3 of 3.
                    var Filter = GetoutstandingPaymentFilter();
                    Filter.MessageCnt = ii;
                    foreach (var pool in SelectedPools) {
                        i++;
                        Filter.MessagePos = i;
                        DisplayMessage($"Stage 3 - Get Item #: {i} of {ii}");
                        TraceLogging.LogInfo($"Stage 3 - Get Item #: {i} of {ii}");
                        // When the setting does not allow non-checked-in jurors on panels, each
                        // pool runs this check before its jurors are gathered.
                        if (!Singleton.Setting.AllowNonCheckedInJurorsOnPanel) {
                            pool.CheckToAddPaymentChecksForAlreadyPaidDates();
                        }
                        // The lookup lists are filled from Singleton only while they are null, so
                        // only the first pass through the loop loads them.
                        if (PanelType.Items == null) {
                            PanelType.Items = Singleton.PanelTypes.ToList();
                        }
                        if (PanelJurorStatus.Items == null) {
                            PanelJurorStatus.Items = Singleton.PanelJurorStatuses.ToList();
                        }
                        // The two callbacks pass the paid checks for panel attendance and for pool
                        // attendance, in that order, to VenireService. Jurors from every pool are
                        // gathered into one list before any calculation is done.
                        foreach (var poolJuror in pool.GetPoolJurorsForPayment(
                                     Filter,
                                     (x, y) =>
                                         ServiceLocator.VenireService.JurorIsPaidPanelAttendance(x, y),
                                     (x, y) =>
                                         ServiceLocator.VenireService.JurorIsPaidPoolAttendance(x, y)
                                 )) {
                            poolPoolJurors.Add(poolJuror);
                        }
                    }
                    // In the second stage, all gathered jurors are sent together with the selected
                    // pools. The filter here is a new one from GetoutstandingPaymentFilter, not
                    // the one that carries progress fields.
                    var PPC = new PaymentCalculationParams();
                        PPC.PaymentCalculationMessage += this.DisplayMessage;
                        PPC.Pools = SelectedPools;
                        PPC.Filter = GetoutstandingPaymentFilter();
                        PPC.PoolJurors = poolPoolJurors;
                        // Calculations are skipped whenever a payment batch is selected.
                        PPC.SkipCalculations = SelectedPaymentBatch != null;
                        DisplayMessage($"Stage 4 ");
                        TraceLogging.LogInfo($"Stage 4 ");
                        // The returned object replaces PPC, and its PoolJurors list is used from
                        // here on.
                        PPC = ServiceLocator.VenireService.GetPoolJurorsForPayment(PPC);
                    ProcessingMessage = "Processing...";
                    var POJ = new ObservableCollection<PoolJuror>(PPC.PoolJurors);
                        PPC.PaymentCalculationMessage -= this.DisplayMessage;
                    // The placeholder from the start of the load is replaced by a new collection
                    // holding the returned jurors, in the order the service returned them.
                    _poolJurors = new ObservableCollection<PoolJuror>();
                    foreach (var val in POJ) {
                        _poolJurors.Add(val);
                    }
                    TraceLogging.LogInfo("Get PoolJurors End");
                    // Raises notifications for the list and for every dependent visibility, text,
                    // width and outstanding-flag property, so the bound columns are evaluated
                    // again. The getter notifies the three outstanding-payment flags but not
                    // OutstandingAmount, and the setter does the opposite.
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolJurors)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday0Visible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday15Visible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday30Visible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesAmountVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ServiceAmountVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ParkingVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MealsVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LodgingVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MiscFeeVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EmployeerTotalPaidDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialAdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysPaidVisible)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday0Text)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday15Text)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday30Text)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesAmountText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ServiceAmountText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ParkingText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MealsText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LodgingText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MiscFeeText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EmployeerTotalPaidDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialAdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysPaidText)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ColWidth)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OutstandingPaymentFound)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(NoOutStandingPaymentsFound)));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OutstandingZeroPaymentFound)));
                }
                return _poolJurors;
            }
            set {
                // Stores the value without loading anything. Assigning null is how callers force
                // the next read to rebuild the list.
                _poolJurors = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolJurors)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday0Visible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday15Visible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday30Visible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesAmountVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ServiceAmountVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ParkingVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MealsVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LodgingVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MiscFeeVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EmployeerTotalPaidDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialAdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysPaidVisible)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday0Text)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday15Text)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Perday30Text)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MilesAmountText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ServiceAmountText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ParkingText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MealsText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(LodgingText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(MiscFeeText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(EmployeerTotalPaidDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolFullAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolPartialAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PoolAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelFullAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelPartialAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PanelAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FullAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PartialAdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(AdjustedDaysPaidText)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ColWidth)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(OutstandingAmount)));
            }
        }

        /// <summary>
        /// Reading PoolJurors here can itself start the load. Null jurors and null amounts count as
        /// zero. For example, amounts 10.50 and 4.25 with one null juror sum to 14.75, which is
        /// formatted with the current culture's currency format.
        /// </summary>
        public string OutstandingAmount {
            get {
                var total = 0m;
                if (PoolJurors != null && PoolJurors.Count > 0)
                    total = PoolJurors.Sum(t => t?.Amount ?? 0m);
                return "Outstanding Amount: " + total.ToString("c");
            }
        }

        /// <summary>
        /// Read from settings on each access. No change notification is raised here.
        /// </summary>
        public bool AllowCashPayments {
            get { return Singleton.Setting.AllowCashPayments; }
        }

        /// <summary>
        /// Read from settings on each access, like AllowCashPayments.
        /// </summary>
        public bool ShowPartialDays {
            get { return Singleton.Setting.AllowPartialDayAttendance; }
        }
        public ICommand ChangeShowExtraPaymentColumnsCommand {
            get { return new DelegateCommand(ChangeShowExtraPaymentColumns); }
        }
        /// <summary>
        /// Flips the current value, so each run of the command toggles the extra columns between
        /// shown and hidden.
        /// </summary>
        private void ChangeShowExtraPaymentColumns() {
            ShowExtraPaymentColumns = !ShowExtraPaymentColumns;
        }
    }
}
