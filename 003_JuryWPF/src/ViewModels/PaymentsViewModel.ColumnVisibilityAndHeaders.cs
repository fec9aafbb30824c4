/*
 * Supplies the payment grid's column visibility flags and header captions. Each one is recomputed
 * on every read from the disbursement list of FeeCalculation.PaymentFee. Each getter looks up one
 * disbursement by its VariableName, and that entry's ReportCategory decides the result: for a
 * flag, whether the category is empty; for a caption, the category text itself.
 * ShowExtraPaymentColumns overrides the lookup, forcing the day columns visible and giving each
 * caption a fixed label. Nothing is cached, so each value follows the fee data, the selected batch
 * and the flag at the moment it is read.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Jury.Application.Services;
using Jury.Application.ViewModels;
using Jury.Domain.Entities;
using Jury.Domain.Entities.Exceptions;
using Jury.Infrastructure.CrossCutting.Utility;
using Jury.WPF.Exceptions;
using Jury.WPF.Utility;
using Jury.WPF.Views.Dialog;
using Jury.WPF.Views.Payments;
using Microsoft.Practices.Unity;
using Telerik.Windows.Controls;
using System.ComponentModel;

namespace Jury.WPF.ViewModels
{
    public partial class PaymentsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Reports whether the "PoolAdjustedDays" column is shown. The result is false when no fee
        /// or disbursement list is loaded. Otherwise it is true whenever extra columns are
        /// requested. Otherwise it is the negation of IsEmpty() on the matching disbursement's
        /// ReportCategory, and false when no entry has that VariableName. Every other day flag
        /// below follows these same steps with its own key.
        /// </summary>
        public bool PoolAdjustedDaysVisible
        {
            get
            {
                // This null guard runs before the ShowExtraPaymentColumns override, so extra
                // columns cannot reveal a day column while no fee is loaded. The caption getters
                // check in the opposite order.
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    // The override returns before any lookup, so a missing entry or an empty
                    // category does not hide the column while extra columns are on.
                    if (ShowExtraPaymentColumns)
                        return true;

                    // Any() proves a match exists, so the FirstOrDefault on the next line cannot
                    // return null before ReportCategory is read. If several entries share the key,
                    // only the first in list order decides the result.
                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PoolAdjustedDays"))
                    {
                        // Worked case: an entry { VariableName "PoolAdjustedDays", ReportCategory
                        // "Pool" } returns true if "Pool".IsEmpty() is false. An entry whose
                        // category IsEmpty() reports true keeps the column hidden even though the
                        // entry exists.
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PoolAdjustedDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }


        }

        /// <summary>
        /// Same steps keyed on "PanelFullDays". The == comparison is exact and case-sensitive, so
        /// an entry named "PanelFullAdjustedDays" or "panelfulldays" does not count here.
        /// </summary>
        public bool PanelFullDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PanelFullDays"))
                    {
                        // The entry is fetched a second time by the same predicate; with duplicate
                        // keys both searches land on the same first match.
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PanelFullDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Same steps keyed on "PanelFullAdjustedDays". This key is independent of "PanelFullDays":
        /// either column can be shown without the other.
        /// </summary>
        public bool PanelFullAdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PanelFullAdjustedDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PanelFullAdjustedDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Same steps keyed on "PanelPartialDays". An empty disbursement list, as distinct from a
        /// null one, passes the guard and falls through to false, since Any() finds nothing.
        /// </summary>
        public bool PanelPartialDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PanelPartialDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PanelPartialDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Same steps keyed on "PanelPartialAdjustedDays". Visibility depends only on this entry's
        /// category, not on any value stored for the day count.
        /// </summary>
        public bool PanelPartialAdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PanelPartialAdjustedDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PanelPartialAdjustedDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }


        }

        /// <summary>
        /// Same steps keyed on "PanelDays", which is a separate key from the full and partial panel
        /// entries above.
        /// </summary>
        public bool PanelDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PanelDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PanelDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }


        }

        /// <summary>
        /// Same steps keyed on "PanelAdjustedDays".
        /// </summary>
        public bool PanelAdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PanelAdjustedDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PanelAdjustedDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }

        }

        /// <summary>
        /// Same steps keyed on "FullDays". The "Panel…" and "Pool…" prefixed keys are distinct
        /// strings, so they never satisfy this match.
        /// </summary>
        public bool FullDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "FullDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "FullDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Same steps keyed on "FullAdjustedDays".
        /// </summary>
        public bool FullAdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "FullAdjustedDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "FullAdjustedDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }


        }

        /// <summary>
        /// Same steps keyed on "PartialDays".
        /// </summary>
        public bool PartialDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PartialDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PartialDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }

        }

        /// <summary>
        /// Same steps keyed on "PartialAdjustedDays".
        /// </summary>
        public bool PartialAdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "PartialAdjustedDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "PartialAdjustedDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }


        }

        /// <summary>
        /// Same steps keyed on the bare "Days" key. Because the match is exact equality, the longer
        /// keys containing "Days" never satisfy it.
        /// </summary>
        public bool DaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "Days"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Days").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }

        }

        /// <summary>
        /// Follows the shared pattern keyed on "AdjustedDays", with one extra rule. The column is
        /// hidden for a selected batch flagged IsUCF, unless extra columns are requested.
        /// </summary>
        public bool AdjustedDaysVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    // The UCF check sits after the override, so ShowExtraPaymentColumns still
                    // shows the column for UCF batches. With no batch selected the check is
                    // skipped and the disbursement lookup decides, as in the other flags.
                    if (SelectedPaymentBatch != null && SelectedPaymentBatch.IsUCF)
                        return false;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "AdjustedDays"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "AdjustedDays").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }

        }

        /// <summary>
        /// Same steps keyed on "AdjustedDaysPaid". Unlike AdjustedDaysVisible, this flag has no UCF
        /// rule, so a UCF batch does not hide it.
        /// </summary>
        public bool AdjustedDaysPaidVisible
        {
            get
            {
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null)
                    return false;
                else
                {
                    if (ShowExtraPaymentColumns)
                        return true;

                    if (FeeCalculation.PaymentFee.FeeDisbursements.Any(t => t.VariableName == "AdjustedDaysPaid"))
                    {
                        return !FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "AdjustedDaysPaid").ReportCategory.IsEmpty();
                    }
                    return false;
                }
            }

        }

        /// <summary>
        /// Header caption for the "Miles" column. With extra columns on it returns the fixed label,
        /// even when no fee is loaded. Otherwise it returns the matching disbursement's
        /// ReportCategory, or "" when there is no fee, no list or no matching entry.
        /// </summary>
        public string MilesText
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Miles";

                // The conditions short-circuit left to right, so the disbursement list is searched
                // only after both null checks pass. When the list is searched, the same
                // FirstOrDefault lookup runs twice: here and again on the return line.
                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Miles") == null)
                    return "";
                else
                {
                    // The category is returned as stored, with no IsEmpty check, unlike the
                    // visibility flags. An entry whose category is empty or null therefore yields
                    // that value rather than "".
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Miles").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for "Perday0", built the same way. In extra-columns mode the fixed label is
        /// identical to the VariableName key.
        /// </summary>
        public string Perday0Text
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Perday0";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Perday0") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Perday0").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for "Perday15". Like the other captions, it is independent of the day visibility
        /// flags: any pairing between a caption and a flag is made by whatever binds them.
        /// </summary>
        public string Perday15Text
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Perday15";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Perday15") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Perday15").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for "Perday30", with the same lookup and the same "" fallback when no matching
        /// entry exists.
        /// </summary>
        public string Perday30Text
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Perday30";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Perday30") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Perday30").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for the "MilesAmount" entry. Here the extra-columns label "Mileage" differs from
        /// the lookup key, so searching headers for the key will not find this fixed text.
        /// </summary>
        public string MilesAmountText
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Mileage";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "MilesAmount") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "MilesAmount").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for the "ServiceAmount" entry. The extra-columns label is the shortened
        /// "Service", not the key.
        /// </summary>
        public string ServiceAmountText
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Service";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "ServiceAmount") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "ServiceAmount").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for "Parking". The fixed label equals the key, and the lookup falls back to ""
        /// when the fee, the list or the entry is absent.
        /// </summary>
        public string ParkingText
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Parking";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Parking") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Parking").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for "Meals", built with the same null guards and single first-match lookup as
        /// the other captions.
        /// </summary>
        public string MealsText
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Meals";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Meals") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Meals").ReportCategory;
                }
            }

        }

        /// <summary>
        /// Caption for "Lodging". With duplicate "Lodging" entries, only the first entry's
        /// ReportCategory is shown.
        /// </summary>
        public string LodgingText
        {

            get
            {
                if (ShowExtraPaymentColumns)
                    return "Lodging";

                if (FeeCalculation.PaymentFee == null || FeeCalculation.PaymentFee.FeeDisbursements == null || FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Lodging") == null)
                    return "";
                else
                {
                    return FeeCalculation.PaymentFee.FeeDisbursements.FirstOrDefault(t => t.VariableName == "Lodging").ReportCategory;
                }
            }

        }


    }
}
