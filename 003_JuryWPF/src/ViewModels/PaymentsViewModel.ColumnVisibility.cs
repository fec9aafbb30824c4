/*
 * Works out which payment grid columns to show and how wide they are, from one toggle and the fee
 * disbursements loaded in FeeCalculation.PaymentFee. Setting ShowExtraPaymentColumns stores the
 * flag and raises PropertyChanged for the flag, its inverse, PoolJurors, the *Visible and *Text
 * properties and ColWidth, so bindings re-read them all. Each *Visible getter shown here runs the
 * same steps in order: no fee data gives false, the toggle on gives true, and otherwise a
 * disbursement with the matching VariableName and a non-empty ReportCategory gives true. The
 * getters store nothing, so each result is worked out again whenever a binding reads it.
 */
using System.ComponentModel;
using System.Linq;
using Jury.Domain.Entities;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase
    {
        /// <summary>
        /// The toggle that forces the *Visible getters below to true, as long as fee disbursements
        /// are loaded. Its getter and setter share the backing field _showExtraPaymentColumns.
        /// </summary>
        public bool ShowExtraPaymentColumns
        {
            get => _showExtraPaymentColumns;
            set
            {
                // The field is written before any event is raised, so a handler that reads
                // ColWidth or a *Visible getter during the notification already sees the new
                // value.
                _showExtraPaymentColumns = value;

                // With no subscribers nothing is raised, but the field still changes. The events
                // go out on every set, even when the value is the same as before.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ShowExtraPaymentColumns)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DoNotShowExtraPaymentColumns)));
                    // PoolJurors is notified along with the column properties, so anything bound
                    // to it reads it again after the toggle changes.
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolJurors)));

                    // Every *Visible getter checks ShowExtraPaymentColumns, so each one has to be
                    // notified here or its column keeps its old visibility. A new visibility
                    // property built the same way needs its own line in this list.
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Perday0Visible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Perday15Visible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Perday30Visible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MilesVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MilesAmountVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ServiceAmountVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ParkingVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MealsVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(LodgingVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MiscFeeVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(EmployeerTotalPaidDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolFullDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolFullAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolPartialDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolPartialAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelFullDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelFullAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelPartialDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelPartialAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(FullDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(FullAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PartialDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PartialAdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdjustedDaysVisible)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdjustedDaysPaidVisible)));


                    // The header-text properties are notified as well, so bound text is read again
                    // when the toggle changes.
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Perday0Text)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Perday15Text)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(Perday30Text)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MilesText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MilesAmountText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ServiceAmountText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ParkingText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MealsText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(LodgingText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(MiscFeeText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(EmployeerTotalPaidDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolFullDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolFullAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolPartialDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolPartialAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PoolAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelFullDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelFullAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelPartialDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelPartialAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PanelAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(FullDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(FullAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PartialDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(PartialAdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(DaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdjustedDaysText)));
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(AdjustedDaysPaidText)));

                    // ColWidth comes from the flag alone, so it must be raised here or the width
                    // stays stale after a toggle.
                    PropertyChanged(this, new PropertyChangedEventArgs(nameof(ColWidth)));
                }
            }
        }

        /// <summary>
        /// Width is 160 when extra columns are shown and 100 when they are not. For example,
        /// setting ShowExtraPaymentColumns to true raises ColWidth above, and the next read returns
        /// 160.
        /// </summary>
        public int ColWidth
        {
            get
            {
                if (ShowExtraPaymentColumns)
                {
                    return 160;
                }
                else
                {
                    return 100;
                }
            }
        }

        /// <summary>
        /// The inverse of the toggle, for bindings that need the opposite value. It has no field of
        /// its own and is raised from the ShowExtraPaymentColumns setter.
        /// </summary>
        public bool DoNotShowExtraPaymentColumns => !ShowExtraPaymentColumns;

        /// <summary>
        /// Shows the Miles column when fee data is present and either the toggle is on or a
        /// disbursement named "Miles" has a non-empty ReportCategory. Example: toggle off and one
        /// "Miles" entry with a filled category gives true, and the same entry with an empty
        /// category gives false.
        /// </summary>
        public bool MilesVisible
        {
            get
            {
                // The null guard comes before the toggle check. Without loaded fee data the column
                // stays hidden even when ShowExtraPaymentColumns is true, and the LINQ calls below
                // never run on a null collection.
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                // With the toggle on, the column shows even when no "Miles" disbursement exists at
                // all.
                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
                // The match uses C# string ==, which is ordinal and case-sensitive, so a
                // VariableName of "miles" does not match.
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                .Any(t => t.VariableName == "Miles");
                // No matching disbursement means the column stays hidden with the toggle off.
                if (!isIncreased)
                {
                    return false;
                }
                // Any above has already found a match, so FirstOrDefault returns an entry here,
                // not null. Only the first match counts: if the first "Miles" entry has an empty
                // ReportCategory and a later one does not, the result is still false.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                .FirstOrDefault(t => t.VariableName == "Miles").ReportCategory.IsEmpty();

                return result;
            }
        }

        /// <summary>
        /// Same rules as MilesVisible, keyed on "Perday0". With the toggle off and disbursements
        /// "Perday15" and "Miles" only, Any finds no "Perday0" and the getter returns false.
        /// </summary>
        public bool Perday0Visible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                // The toggle wins over the disbursement lookup, but only after the null guard
                // above has passed.
                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "Perday0");
                if (!isIncreased)
                {
                    return false;
                }
                // The column shows only when the first "Perday0" entry has a non-empty
                // ReportCategory, as decided by the IsEmpty helper.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "Perday0").ReportCategory.IsEmpty();

                return result;
            }
        }

        /// <summary>
        /// Keyed on "Perday15". An exact string match is required, so "Perday0" and "Perday30"
        /// entries never make this column visible.
        /// </summary>
        public bool Perday15Visible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "Perday15");
                if (!isIncreased)
                {
                    return false;
                }
                // The first "Perday15" entry decides the result. Its ReportCategory being
                // non-empty is what turns the column on.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "Perday15").ReportCategory.IsEmpty();


                
                return result;
            }
        }

        /// <summary>
        /// Keyed on "Perday30", with the same order of checks: missing fee data, then the toggle,
        /// then the disbursement's ReportCategory.
        /// </summary>
        public bool Perday30Visible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
                // The match needs exactly "Perday30", so a disbursement named "Perday3" or
                // "perday30" leaves the column hidden.
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                .Any(t => t.VariableName == "Perday30");
                if (!isIncreased)
                {
                    return false;
                }
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "Perday30").ReportCategory.IsEmpty();

                return result;
            }
        }

        /// <summary>
        /// Keyed on "MilesAmount", separate from MilesVisible. A "Miles" entry alone does not show
        /// this column, because the names are compared as whole strings.
        /// </summary>
        public bool MilesAmountVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "MilesAmount");
                if (!isIncreased)
                {
                    return false;
                }
                // With the toggle off, this column shows only when the first "MilesAmount" entry
                // has a non-empty ReportCategory.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "MilesAmount").ReportCategory.IsEmpty();

                return result;
            }
        }
        /// <summary>
        /// Keyed on "ServiceAmount". With no PaymentFee loaded this returns false even with the
        /// toggle on, matching every other *Visible getter here.
        /// </summary>
        public bool ServiceAmountVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }

                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "ServiceAmount");
                if (!isIncreased)
                {
                    return false;
                }
                // Example: toggle off and one "ServiceAmount" disbursement with a non-empty
                // ReportCategory gives true. Set that category to empty and the result is false.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "ServiceAmount").ReportCategory.IsEmpty();
                return result;
            }
        }

        /// <summary>
        /// Keyed on "Parking". The result is worked out again on every read, so a change to
        /// FeeDisbursements shows up only when something makes the binding read this getter again.
        /// </summary>
        public bool ParkingVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
 
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "Parking");
                if (!isIncreased)
                {
                    return false;
                }
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "Parking").ReportCategory.IsEmpty();

                return result;
            }
        }
        /// <summary>
        /// Keyed on "Meals". Order matters: with FeeDisbursements null the getter returns false
        /// before it looks at the toggle.
        /// </summary>
        public bool MealsVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "Meals");
                if (!isIncreased)
                {
                    return false;
                }
                // The first "Meals" entry decides the result. A duplicate "Meals" entry later in
                // the list has no effect.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "Meals").ReportCategory.IsEmpty();

                return result;
            }
        }
        /// <summary>
        /// Keyed on "Lodging", with the same three-step check as the other column getters.
        /// </summary>
        public bool LodgingVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "Lodging");
                if (!isIncreased)
                {
                    return false;
                }
                // With the toggle off and a "Lodging" entry whose ReportCategory is empty, the
                // column is hidden even though the disbursement exists.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "Lodging").ReportCategory.IsEmpty();

                return result;
            }
        }
        /// <summary>
        /// Keyed on "MiscFee". Turning the toggle on shows this column whenever fee data is loaded,
        /// whether or not a "MiscFee" entry exists.
        /// </summary>
        public bool MiscFeeVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }


                if (ShowExtraPaymentColumns)
                {
                    return true;
                }

                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "MiscFee");
                if (!isIncreased)
                {
                    return false;
                }
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "MiscFee").ReportCategory.IsEmpty();


                return result;
            }
        }

        /// <summary>
        /// Keyed on the exact string "EmployeerTotalPaidDays", spelled to match the property name.
        /// The VariableName must equal this text exactly for the lookup to succeed.
        /// </summary>
        public bool EmployeerTotalPaidDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }

                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "EmployeerTotalPaidDays");
                if (!isIncreased)
                {
                    return false;
                }
                // The column shows only when the first matching entry has a non-empty
                // ReportCategory.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "EmployeerTotalPaidDays").ReportCategory.IsEmpty();
                return result;
            }
        }
        /// <summary>
        /// Keyed on "PoolFullDays". It is separate from the pool adjusted and pool partial getters
        /// below, because only whole-name matches count.
        /// </summary>
        public bool PoolFullDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }

                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "PoolFullDays");
                if (!isIncreased)
                {
                    return false;
                }
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "PoolFullDays").ReportCategory.IsEmpty();

                return result;
            }
        }
        /// <summary>
        /// Keyed on "PoolFullAdjustedDays". A "PoolFullDays" entry does not make this column
        /// visible, and the reverse is also true.
        /// </summary>
        public bool PoolFullAdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }

                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "PoolFullAdjustedDays");
                if (!isIncreased)
                {
                    return false;
                }
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "PoolFullAdjustedDays").ReportCategory.IsEmpty();

                return result;
            }
        }
        /// <summary>
        /// Keyed on "PoolPartialDays". Example: toggle off, fee data loaded, and no entry with that
        /// name gives false at the Any check.
        /// </summary>
        public bool PoolPartialDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }

                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "PoolPartialDays");
                if (!isIncreased)
                {
                    return false;
                }
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "PoolPartialDays").ReportCategory.IsEmpty();


                return result;
            }
        }
        /// <summary>
        /// Keyed on "PoolPartialAdjustedDays", with the same null guard, toggle override and
        /// first-match ReportCategory test.
        /// </summary>
        public bool PoolPartialAdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }
 

                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "PoolPartialAdjustedDays");
                if (!isIncreased)
                {
                    return false;
                }
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "PoolPartialAdjustedDays").ReportCategory.IsEmpty();

                return result;
            }
        }
        /// <summary>
        /// Keyed on "PoolDays". Entries such as "PoolFullDays" or "PoolPartialDays" do not count
        /// here, because the name has to match in full.
        /// </summary>
        public bool PoolDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                {
                    return false;
                }

                if (ShowExtraPaymentColumns)
                {
                    return true;
                }


                var isIncreased = FeeCalculation.PaymentFee.FeeDisbursements
                    .Any(t => t.VariableName == "PoolDays");
                if (!isIncreased)
                {
                    return false;
                }
                // As in every getter above, Any has already confirmed a match, so the
                // FirstOrDefault result can be used directly and its ReportCategory decides
                // whether the column shows.
                var result = !FeeCalculation.PaymentFee.FeeDisbursements
                    .FirstOrDefault(t => t.VariableName == "PoolDays").ReportCategory.IsEmpty();

                return result;
            }
        }
    }
}
