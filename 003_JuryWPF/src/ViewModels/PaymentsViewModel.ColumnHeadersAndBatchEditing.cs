/*
 * Supplies header text for the payment grid's columns and tracks which payment batch is selected
 * and whether it may be edited. Each header property returns its own variable name when
 * `ShowExtraPaymentColumns` is true. Otherwise it returns the `ReportCategory` of the matching
 * entry in `FeeCalculation.PaymentFee.FeeDisbursements`, or an empty string when nothing matches.
 * Setting `SelectedPaymentBatch` raises change notifications for the edit flags that depend on it,
 * refreshes `PaymentID` and `NotAllCheckNumbersAssigned`, and then publishes the batch id for
 * reports. `CanEditAllFields` combines that selection with the `OpenUpEdits` switch, and the
 * toggle command flips the switch.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.WPF.Common;
using Jury.WPF.Common.Constants;
using Jury.WPF.Events;
using Jury.WPF.Security;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Header for the MiscFee column, following the pattern every header property below
        /// repeats. With extra columns shown, the raw name "MiscFee" is returned. Otherwise the
        /// getter returns the `ReportCategory` of the first disbursement, in list order, whose
        /// `VariableName` equals "MiscFee" exactly, case included. If several disbursements share
        /// that name, only the first counts. For example, entries named "Days" and then "MiscFee"
        /// with category "Misc" give "Misc". A null fee, a null list or no match gives "".
        /// </summary>
        public string MiscFeeText {
            get { return ShowExtraPaymentColumns ? "MiscFee" : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "MiscFee") == null ? "" : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "MiscFee").ReportCategory); }
        }

        /// <summary>
        /// The literal "EmployeerTotalPaidDays" must equal the disbursement's `VariableName`
        /// character for character. A disbursement whose name is spelled differently will not
        /// match, and the header is then blank.
        /// </summary>
        public string EmployeerTotalPaidDaysText
        {
            get
            {
                // The list is searched twice, once for the null test and once to read the
                // category. Both searches use the same predicate, so they find the same entry as
                // long as the list does not change between them.
                return ShowExtraPaymentColumns
                    ? "EmployeerTotalPaidDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "EmployeerTotalPaidDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "EmployeerTotalPaidDays").ReportCategory);
            }
        }

        /// <summary>
        /// The pool headers from here to `PoolAdjustedDaysText` differ from the `MiscFee` pattern
        /// only in the variable name they look up.
        /// </summary>
        public string PoolFullDaysText
        {
            get
            {
                // When `ShowExtraPaymentColumns` is true, this returns "PoolFullDays" even if no
                // disbursement has that name, so the name stands in for the column label.
                return ShowExtraPaymentColumns
                    ? "PoolFullDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PoolFullDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PoolFullDays").ReportCategory);
            }
        }

        /// <summary>
        /// Matches only "PoolFullAdjustedDays". A disbursement named "PoolFullDays" does not
        /// satisfy this lookup, because the comparison is whole-string equality, not a prefix
        /// match.
        /// </summary>
        public string PoolFullAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PoolFullAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PoolFullAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PoolFullAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// Pool partial-day header. An empty string here means the fee has no disbursement of this
        /// name.
        /// </summary>
        public string PoolPartialDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PoolPartialDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PoolPartialDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PoolPartialDays").ReportCategory);
            }
        }

        public string PoolPartialAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PoolPartialAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PoolPartialAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PoolPartialAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// Pool day header, resolved from the "PoolDays" disbursement.
        /// </summary>
        public string PoolDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PoolDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PoolDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PoolDays").ReportCategory);
            }
        }

        public string PoolAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PoolAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PoolAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PoolAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// The panel headers from here to `PanelAdjustedDaysText` mirror the pool group, with
        /// "Panel" names in place of "Pool" names.
        /// </summary>
        public string PanelFullDaysText
        {
            get
            {
                // An empty string comes back both when the fee or list is null and when no entry
                // matches. A caller cannot tell these cases apart from the result.
                return ShowExtraPaymentColumns
                    ? "PanelFullDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PanelFullDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PanelFullDays").ReportCategory);
            }
        }

        public string PanelFullAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PanelFullAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PanelFullAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PanelFullAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// Panel partial-day header. It uses the same lookup and the same blank result when no
        /// entry matches.
        /// </summary>
        public string PanelPartialDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PanelPartialDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PanelPartialDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PanelPartialDays").ReportCategory);
            }
        }

        public string PanelPartialAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PanelPartialAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PanelPartialAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PanelPartialAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// Panel day header, resolved from the "PanelDays" disbursement.
        /// </summary>
        public string PanelDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PanelDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PanelDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PanelDays").ReportCategory);
            }
        }

        public string PanelAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PanelAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PanelAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PanelAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// The unprefixed headers from here to `AdjustedDaysPaidText` look up names without a pool
        /// or panel prefix, using the same lookup.
        /// </summary>
        public string FullDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "FullDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "FullDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "FullDays").ReportCategory);
            }
        }

        public string FullAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "FullAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "FullAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "FullAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// Matches "PartialDays" exactly, so a "PoolPartialDays" or "PanelPartialDays" entry does
        /// not count here.
        /// </summary>
        public string PartialDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PartialDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "PartialDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PartialDays").ReportCategory);
            }
        }

        public string PartialAdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "PartialAdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PartialAdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "PartialAdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// Looks up the plain "Days" entry. Equality comparison keeps it from matching longer names
        /// such as "PoolDays".
        /// </summary>
        public string DaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "Days"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "Days") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "Days").ReportCategory);
            }
        }

        public string AdjustedDaysText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "AdjustedDays"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "AdjustedDays") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "AdjustedDays").ReportCategory);
            }
        }

        /// <summary>
        /// The last header. Like the others, it is not re-notified when `ShowExtraPaymentColumns`
        /// or `FeeCalculation` changes in the code shown here.
        /// </summary>
        public string AdjustedDaysPaidText
        {
            get
            {
                return ShowExtraPaymentColumns
                    ? "AdjustedDaysPaid"
                    : (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null ||
                       FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                           t => t.VariableName == "AdjustedDaysPaid") == null
                        ? ""
                        : FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(
                            t => t.VariableName == "AdjustedDaysPaid").ReportCategory);
            }
        }

        /// <summary>
        /// Negated form of `CanEditPaymentBatch` for bindings that need the opposite flag. Its
        /// change notification is raised by the `SelectedPaymentBatch` setter.
        /// </summary>
        public bool CanNotEditPaymentBatch
        {
            get { return !CanEditPaymentBatch; }
        }

        /// <summary>
        /// True exactly when a batch is selected. No other property of the batch is checked.
        /// </summary>
        public bool CanEditPaymentBatch
        {
            get { return SelectedPaymentBatch != null; }
        }

        /// <summary>
        /// Selected batch in the payment view. Besides storing the value, the setter keeps
        /// dependent UI flags, the payment id text, the check-number warning and the report
        /// parameters in step.
        /// </summary>
        public PaymentBatch SelectedPaymentBatch
        {
            get { return _selectedPaymentBatch; }
            set
            {
                // The field is assigned before any notification is raised, so handlers that read
                // the dependent properties see the new selection.
                _selectedPaymentBatch = value;
                // With no subscribers, the notifications are skipped. The `PaymentID`, flag and
                // report updates below still run.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPaymentBatch"));
                    // `CanEditPaymentBatch` and `CanNotEditPaymentBatch` are computed from this
                    // property and have no setters, so they must be announced here or bound
                    // controls keep stale values.
                    PropertyChanged(this, new PropertyChangedEventArgs("CanEditPaymentBatch"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanNotEditPaymentBatch"));
                    // These properties are re-announced so that bindings re-read them whenever the
                    // selection changes.
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowVoucherColumn"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanEditAllFields"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AdjustedDaysVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsCheckBatch"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsCashBatch"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDebitCardBatch"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsNotTALRIMEXAndShowBarCode"));
                }
                // Clearing the selection resets the id text to empty and turns off the
                // unassigned-check-number warning.
                if (_selectedPaymentBatch == null)
                {
                    PaymentID = "";
                    NotAllCheckNumbersAssigned = false;
                }
                else
                {
                    PaymentID = _selectedPaymentBatch.Id.ToString();
                    // The warning is raised only for check or debit-card batches that still lack
                    // numbers. For example, a check batch with `AllCheckNumbersAssigned` false
                    // gives true, while a cash batch in the same state gives false.
                    NotAllCheckNumbersAssigned = !_selectedPaymentBatch.AllCheckNumbersAssigned &&
                                                 (_selectedPaymentBatch.IsCheck ||
                                                  _selectedPaymentBatch.IsDebitCard);
                }


                // Reports are updated and `Singleton.PaymentID` is set only when a batch is
                // selected. Setting null leaves the last published id and `Singleton.PaymentID` as
                // they were.
                if (_selectedPaymentBatch != null)
                {
                    // Publishes a `ReportParms` carrying "paymentid" and the batch id as a string,
                    // so subscribers to `UpdateReportParms` receive the new batch.
                    GetEvent<UpdateReportParms>()
                        .Publish(new ReportParms("", "paymentid", _selectedPaymentBatch.Id.ToString(),
                            false, false, false, false));
                    // Stores the id in its own type, unlike `PaymentID` above, which holds the
                    // text from `Id.ToString()`.
                    Singleton.PaymentID = _selectedPaymentBatch.Id;
                }
            }
        }

        /// <summary>
        /// Switch that, together with a selected batch, enables editing of all fields.
        /// </summary>
        public bool OpenUpEdits
        {
            get { return _openUpEdits; }
            set
            {
                // The field is stored before notifying, so `CanEditAllFields` is computed from the
                // new value when bindings re-read it.
                _openUpEdits = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OpenUpEdits"));
                    // `CanEditAllFields` depends on this switch, so it is re-announced here, as it
                    // is from the `SelectedPaymentBatch` setter.
                    PropertyChanged(this, new PropertyChangedEventArgs("CanEditAllFields"));
                }
            }
        }

        public bool CanEditAllFields
        {
            // Both conditions are required. For example, with a batch selected and `OpenUpEdits`
            // false the result is false, and with `OpenUpEdits` true and no batch it is also
            // false.
            get { return CanEditPaymentBatch && OpenUpEdits; }
        }

        public ICommand ToggleOpenupEditsCommand
        {
            // A new `DelegateCommand` wrapping `ToggleOpenupEdits` is created on every read, so
            // each binding that reads this property gets its own instance.
            get { return new DelegateCommand(ToggleOpenupEdits); }
        }
    }
}
