/*
 * Represents one payment to a juror, or one unclaimed-funds payment, inside a payment batch. It
 * carries amounts, day counts, check and voucher numbers, and void, reconcile and debit-card data.
 * Two static factories build an instance from a batch and add it to that batch's PaymentChecks.
 * Every backing-field property setter goes through OnPropertyChanged, which sets Dirty and raises
 * PropertyChanged, and ClearDirty resets that flag. Derived read-only properties turn the stored
 * fields into display text and day totals. Copy round-trips the object through PaymentCheckDTO,
 * UpdateDBCopy keeps that copy in DBSynch, and the XML methods pass the object through the shared
 * Serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Reflection;
using System.IO;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.DTOs;
using Jury.Infrastructure.CrossCutting.Utilities;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One check or payment record. Most state sits in backing fields whose setters notify
    /// listeners and mark the object Dirty, while a few auto-properties hold only in-memory UI or
    /// working state.
    /// </summary>
    public class PaymentCheck : INotifyPropertyChanged, ICoreLib
    {
        #region (TEMPLATE-CODE) Do not modify - auto-generated

        /// <summary>
        /// Builds the single check that pays a batch's unclaimed funds. The amount is the whole
        /// batch total and the payee is the batch's unclaimed-funds juror, so
        /// batch.UnclaimedChecksParm and its UnClaimedFundsJuror must both be present.
        /// </summary>
        public static PaymentCheck CreateNewUnclaimedFundsCheck(PaymentBatch batch, long voucherNumber)
        {
            var result = new PaymentCheck();
            // Each assignment here runs a notifying setter, so the new check is already Dirty by
            // the time it is returned.
            result.Unclaimedfunds = true;
            result.ExcludeFromCCOCReport = false;
            result.PaymentDate = batch.BatchDate;
            result.JurorId = batch.UnclaimedChecksParm.UnClaimedFundsJuror.Id;
            // A voucher number of zero or below leaves VoucherNumber null, and Info then leaves
            // out the "Voucher #" part.
            if (voucherNumber > 0) result.VoucherNumber = voucherNumber;
            result.Amount = batch.TotalAmount;
            // There is no breakdown into miles, meals or other fees for this kind of check, so the
            // service amount equals the full amount.
            result.ServiceAmount = result.Amount;
            // The check is added to the batch before it is returned. Calling the factory twice
            // therefore puts two checks in the batch.
            batch.PaymentChecks.Add(result);
            return result;
        }

        /// <summary>
        /// Builds a regular check for one pool juror by copying that juror's computed payment
        /// figures, then adds the check to the batch. Amount is taken as it stands and is not
        /// recomputed from the day counts or fees copied below.
        /// </summary>
        public static PaymentCheck CreateNew(PaymentBatch batch, PoolJuror poolJuror, long voucherNumber)
        {
            var result = new PaymentCheck();
            result.Unclaimedfunds = false;
            result.ExcludeFromCCOCReport = false;
            result.PoolJurorId = poolJuror.Id;
            // A null JurorId on the pool juror becomes 0 here, not null.
            result.JurorId = poolJuror.JurorId.GetValueOrDefault();
            if (voucherNumber > 0) result.VoucherNumber = voucherNumber;
            result.Amount = poolJuror.Amount;
            result.CalcLog = poolJuror.CalcLog;
            // The raw and adjusted day counts for pool and panel service are copied one to one.
            // The derived totals further down (PoolDays, Days and so on) are summed from these.
            result.EmployeerTotalPaidDays = poolJuror.EmployeerTotalPaidDays;
            result.PoolFullDays = poolJuror.PoolFullDays;
            result.PoolFullAdjustedDays = poolJuror.PoolFullAdjustedDays;
            result.PoolPartialDays = poolJuror.PoolPartialDays;
            result.PoolPartialAdjustedDays = poolJuror.PoolPartialAdjustedDays;
            result.PanelFullDays = poolJuror.PanelFullDays;
            result.PanelFullAdjustedDays = poolJuror.PanelFullAdjustedDays;
            result.PanelPartialDays = poolJuror.PanelPartialDays;
            result.PanelPartialAdjustedDays = poolJuror.PanelPartialAdjustedDays;
            // The "Paid" counters are a separate set from the day counts above, and the DaysPaid
            // family of totals sums them.
            result.PoolFullDaysPaid = poolJuror.PoolFullDaysPaid;
            result.PoolFullAdjustedDaysPaid = poolJuror.PoolFullAdjustedDaysPaid;
            result.PoolPartialDaysPaid = poolJuror.PoolPartialDaysPaid;
            result.PoolPartialAdjustedDaysPaid = poolJuror.PoolPartialAdjustedDaysPaid;
            result.PanelFullDaysPaid = poolJuror.PanelFullDaysPaid;
            result.PanelFullAdjustedDaysPaid = poolJuror.PanelFullAdjustedDaysPaid;
            result.PanelPartialDaysPaid = poolJuror.PanelPartialDaysPaid;
            result.PanelPartialAdjustedDaysPaid = poolJuror.PanelPartialAdjustedDaysPaid;
            // These travel and expense figures are copied without being checked against Amount.
            result.Miles = poolJuror.Miles;
            result.MilesAmount = poolJuror.MilesAmount;
            result.ServiceAmount = poolJuror.ServiceAmount;
            result.Parking = poolJuror.Parking;
            result.Meals = poolJuror.Meals;
            result.Lodging = poolJuror.Lodging;
            result.MiscFee = poolJuror.MiscFee;
            // The pool juror reference is kept so that Info can read its DebitCardID. PoolJuror is
            // a plain auto-property, so this assignment neither notifies nor marks the check
            // Dirty.
            result.PoolJuror = poolJuror;
            batch.PaymentChecks.Add(result);
            return result;
        }

        /// <summary>
        /// This flag is not a DataMember and does not raise PropertyChanged. Info reads it to add
        /// the "CASH" marker.
        /// </summary>
        public bool IsCash
        {
            get; set;
        }

        /// <summary>
        /// Combines CheckPreFix and CheckNumber into one string and splits one back apart. The
        /// getter returns "" only when the prefix is empty and the number is null or 0. For
        /// example, prefix "" with number 1234 gives "1234".
        /// </summary>
        public string FullCheckNumber
        {
            get 
            {
                if (this.CheckPreFix.IsEmpty())
                {
                    if (this.CheckNumber == null || this.CheckNumber == 0)
                    {
                        return "";
                    }
                }
                // A null number prints as 0 when a prefix exists, so prefix "CK" with a null
                // CheckNumber gives "CK0".
                return this.CheckPreFix + this.CheckNumber.GetValueOrDefault().ToString();
            }
            // Splits the value at its first digit. "CK1042" gives prefix "CK" and number 1042,
            // "1042" gives an empty prefix and 1042, "CK" alone gives a null number, and "CK10A"
            // fails to parse and also gives null. A null value makes the foreach throw.
            set
            {
                var prefix = "";
                foreach (var c in value)
                {
                    // Only the leading run of non-digit characters becomes the prefix. Any letters
                    // after the first digit stay in the numeric part, where they make the parse
                    // fail.
                    if (char.IsDigit(c)) break;
                    prefix += c;
                }
                this.CheckPreFix = prefix;
                if (value.Length > prefix.Length)
                {
                    long checkNum = 0;
                    // TryParse fails on any non-numeric text and on digit strings too long for a
                    // long. In either case the number is cleared to null, not left as it was.
                    if (long.TryParse(value.Substring(prefix.Length), out checkNum))
                    {
                        this.CheckNumber = checkNum;
                    }
                    else
                    {
                        this.CheckNumber = null;
                    }
                }
                else
                {
                    this.CheckNumber = null;
                }
                // The CheckPreFix and CheckNumber setters have already raised their own
                // notifications. This adds one for the combined FullCheckNumber so that bindings
                // to it refresh.
                this.OnCheckNumChange();
            }
        }

        /// <summary>
        /// Raises the FullCheckNumber notification only and does not set Dirty. Call it after
        /// changing CheckPreFix or CheckNumber directly, because their setters announce only their
        /// own names.
        /// </summary>
        public void OnCheckNumChange()
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("FullCheckNumber"));
            }
        }

        /// <summary>
        /// Returns the history wording for issuing a payment. When useAlt is true and there is no
        /// positive check number (null, 0 or negative), the payment is described as a record rather
        /// than a check. With useAlt false the text is always "Check Issued".
        /// </summary>
        public string WordingForCheckIssues(bool useAlt)
        {
            if (useAlt)
            {
                // if no real check number than we will record as Payment Made
                if (this.CheckNumber.GetValueOrDefault() <= 0)
                {
                    return "Payment Record Created";
                }
            }
            return "Check Issued";
        }

        /// <summary>
        /// Follows the same rule as WordingForCheckIssues, for voids. For example, useAlt true with
        /// CheckNumber 0 gives "Payment Record Voided".
        /// </summary>
        public string WordingForVoids(bool useAlt)
        {
            if (useAlt)
            {
                // if no real check number than we will record as Payment Made
                if (this.CheckNumber.GetValueOrDefault() <= 0)
                {
                    return "Payment Record Voided";
                }
            }
            return "Check Voided";
        }

        /// <summary>
        /// Follows the same rule as WordingForCheckIssues, for un-voids. A positive check number,
        /// or useAlt false, gives "Check Un-Voided".
        /// </summary>
        public string WordingForUnVoids(bool useAlt)
        {
            if (useAlt)
            {
                // if no real check number than we will record as Payment Made
                if (this.CheckNumber.GetValueOrDefault() <= 0)
                {
                    return "Payment Record Un-Voided";
                }
            }
            return "Check Un-Voided";
        }

        /// <summary>
        /// Builds a one-line summary of space-separated parts, each added only when its value is
        /// present. For example, check 1042, no voucher, not cash, no debit card and not voided
        /// gives "Check # 1042 Amount: &lt;Amount&gt; (Payment ID: &lt;batch id&gt;)". The check
        /// number is shown without its prefix, and currency is formatted with the current culture.
        /// </summary>
        public string Info
        {
            get 
            {
                var result = "";
                if (this.CheckNumber.GetValueOrDefault() > 0)
                {
                    result += ("Check # " + this.CheckNumber.GetValueOrDefault().ToString()) + " ";
                }
                if (this.VoucherNumber.GetValueOrDefault() > 0)
                {
                    result += ("Voucher # " + this.VoucherNumber.GetValueOrDefault().ToString()) + " ";
                }
                if (this.IsCash) result += "CASH ";
                // The debit-card part needs both a loaded PoolJuror and a non-empty DebitCardID,
                // and the ID is trimmed before it is shown.
                if (this.PoolJuror != null && !this.PoolJuror.DebitCardID.IsEmpty())
                {
                    result += ("DEBIT CARD " + this.PoolJuror.DebitCardID.NullSafeTrim()) + " ";
                }
                // For this text a check counts as voided when VoidDate is set to something other
                // than DateTime.MinValue. IsVoided uses VoidByUserId instead. A voided check shows
                // UVAmount when that is positive and Amount otherwise.
                if (this.VoidDate != null && this.VoidDate != DateTime.MinValue)
                {
                    if (this.UVAmount.GetValueOrDefault() > 0m)
                    {
                        result += ("Amount: " + this.UVAmount.GetValueOrDefault().ToString("c")) + " ";
                    }
                    else
                    {
                        result += ("Amount: " + this.Amount.GetValueOrDefault().ToString("c")) + " ";
                    }
                }
                else result += ("Amount: " + this.Amount.GetValueOrDefault().ToString("c")) + " ";
                // The batch id is labelled "Payment ID", and a null batch id prints as 0.
                result += "(Payment ID: " + this.PaymentBatchId.GetValueOrDefault().ToString() + ")";
                return result.NullSafeTrim();
            }
        }

        /// <summary>
        /// Shows the debit-card processing outcome. A ProcessResult that starts with "error:"
        /// (checked without regard to case or surrounding spaces) wins and is returned trimmed.
        /// Otherwise the text is the RefNumber line, or "" when there is no reference number.
        /// </summary>
        public string DebitCardFundedStatus
        {
            get
            {
                if (this.ProcessResult.NullSafeTrimToLower().StartsWith("error:")) return this.ProcessResult.NullSafeTrim();
                if (this.RefNumber.IsEmpty()) return "";
                return "Ref Number: " + this.RefNumber;
            }
        }

        /// <summary>
        /// Nothing in this class calls this. The ProcessResult and RefNumber setters announce only
        /// their own names, so callers raise this after changing them.
        /// </summary>
        public void OnDebitCardFundedStatusChanged()
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("DebitCardFundedStatus"));
            }
        }

        /// <summary>
        /// VoidInfo is computed, so the VoidDate and VoidByUserId setters do not refresh it.
        /// Callers raise this after voiding or un-voiding.
        /// </summary>
        public void OnVoidInfoChanged()
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("VoidInfo"));
            }
        }

        /// <summary>
        /// Voided means a void user id greater than zero. VoidDate plays no part in this test.
        /// </summary>
        public bool IsVoided
        {
            get
            {
                return this.VoidByUserId.GetValueOrDefault() > 0;
            }
        }

        /// <summary>
        /// Calls User.GetUserById on every read to get the user name, so each binding refresh
        /// repeats that lookup. When no user is found, the text ends with the date followed by " -
        /// " and no name.
        /// </summary>
        public string VoidInfo
        {
            get
            {
                if (!this.IsVoided) return "";
                var byUser = "";
                User userResult = User.GetUserById(this.VoidByUserId.GetValueOrDefault());
                if (userResult != null)
                {
                    byUser = userResult.UserName;
                }
                return this.VoidDate.GetValueOrDefault().ToString("MM/dd/yyy") + " - " + byUser;
            }
            set
            {
                // just to allow set null, not really used
            }
        }

        /// <summary>
        /// PoolJuror is a plain auto-property without notification, so code that swaps it raises
        /// this by hand for bindings that show juror data.
        /// </summary>
        public void OnPoolJurorChanged()
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs("PoolJuror"));
            }
        }

        /// <summary>
        /// This flag and the next two are working state. They are not DataMembers, raise no
        /// notification, leave Dirty alone and are not copied by UpdateDomainEntity.
        /// </summary>
        public bool IsSelectedForVoid { get; set; }

        public bool ShouldUnVoid { get; set; }

        public bool FailedUVCheck { get; set; }

        /// <summary>
        /// The loaded juror object. CreateNew sets it, and Info and OnPoolJurorChanged depend on
        /// it, but UpdateDomainEntity does not copy it.
        /// </summary>
        public PoolJuror PoolJuror { get; set; }

        /// <summary>
        /// The derived day totals from here down treat null counts as 0. For example, PoolFullDays
        /// 3 with a null PoolPartialDays gives 3. Their setters throw away any assigned value, so
        /// deserializing or calling SetPropByName leaves them unchanged.
        /// </summary>
        [DataMember]
        public int PoolDays { get { return this.PoolFullDays.GetValueOrDefault() + this.PoolPartialDays.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PoolAdjustedDays { get { return this.PoolFullAdjustedDays.GetValueOrDefault() + this.PoolPartialAdjustedDays.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PanelDays { get { return this.PanelFullDays.GetValueOrDefault() + this.PanelPartialDays.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PanelAdjustedDays { get { return this.PanelFullAdjustedDays.GetValueOrDefault() + this.PanelPartialAdjustedDays.GetValueOrDefault(); } set { } }

        /// <summary>
        /// The Full and Partial totals cut across the Pool and Panel totals: FullDays sums the full
        /// days from pool and panel service.
        /// </summary>
        [DataMember]
        public int FullDays { get { return this.PoolFullDays.GetValueOrDefault() + this.PanelFullDays.GetValueOrDefault(); } set { } }

        [DataMember]
        public int FullAdjustedDays { get { return this.PoolFullAdjustedDays.GetValueOrDefault() + this.PanelFullAdjustedDays.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PartialDays { get { return this.PoolPartialDays.GetValueOrDefault() + this.PanelPartialDays.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PartialAdjustedDays { get { return this.PoolPartialAdjustedDays.GetValueOrDefault() + this.PanelPartialAdjustedDays.GetValueOrDefault(); } set { } }

        /// <summary>
        /// Days adds up all four raw counts through FullDays and PartialDays. For example, pool
        /// full 3, pool partial 1, panel full 2 and a null panel partial give 4 + 2 = 6.
        /// </summary>
        [DataMember]
        public int Days { get { return this.FullDays + this.PartialDays; } set { } }

        /// <summary>
        /// Sums the four adjusted counts in the same way, independently of Days.
        /// </summary>
        [DataMember]
        public int AdjustedDays { get { return this.FullAdjustedDays + this.PartialAdjustedDays; } set { } }

        /// <summary>
        /// These mirror the day totals above, using the "Paid" counters in place of the day counts.
        /// </summary>
        [DataMember]
        public int PoolDaysPaid { get { return this.PoolFullDaysPaid.GetValueOrDefault() + this.PoolPartialDaysPaid.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PoolAdjustedDaysPaid { get { return this.PoolFullAdjustedDaysPaid.GetValueOrDefault() + this.PoolPartialAdjustedDaysPaid.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PanelDaysPaid { get { return this.PanelFullDaysPaid.GetValueOrDefault() + this.PanelPartialDaysPaid.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PanelAdjustedDaysPaid { get { return this.PanelFullAdjustedDaysPaid.GetValueOrDefault() + this.PanelPartialAdjustedDaysPaid.GetValueOrDefault(); } set { } }

        [DataMember]
        public int FullDaysPaid { get { return this.PoolFullDaysPaid.GetValueOrDefault() + this.PanelFullDaysPaid.GetValueOrDefault(); } set { } }

        [DataMember]
        public int FullAdjustedDaysPaid { get { return this.PoolFullAdjustedDaysPaid.GetValueOrDefault() + this.PanelFullAdjustedDaysPaid.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PartialDaysPaid { get { return this.PoolPartialDaysPaid.GetValueOrDefault() + this.PanelPartialDaysPaid.GetValueOrDefault(); } set { } }

        [DataMember]
        public int PartialAdjustedDaysPaid { get { return this.PoolPartialAdjustedDaysPaid.GetValueOrDefault() + this.PanelPartialAdjustedDaysPaid.GetValueOrDefault(); } set { } }

        /// <summary>
        /// DaysPaid sums all four raw paid counters, so a check whose paid counters are all null
        /// reports 0.
        /// </summary>
        [DataMember]
        public int DaysPaid { get { return this.FullDaysPaid + this.PartialDaysPaid; } set { } }

        [DataMember]
        public int AdjustedDaysPaid { get { return this.FullAdjustedDaysPaid + this.PartialAdjustedDaysPaid; } set { } }

        /// <summary>
        /// A null Unclaimedfunds counts as false, so a check with no flag set is not an
        /// unclaimed-funds check.
        /// </summary>
        public bool IsUCF
        {
            get
            {
                return this.Unclaimedfunds == true;
            }
        }

        public bool IsNotUCF
        {
            get
            {
                return !this.IsUCF;
            }
        }

        /// <summary>
        /// Raised by OnPropertyChanged on every backing-field change and by the On...Changed
        /// helpers for computed properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The constructor gives each constructed instance a fresh Guid. UpdateDomainEntity does
        /// not copy it, so two instances synced with that method keep different ids.
        /// </summary>
        [DataMember]
        public Guid InstanceID { get; set; }

        [DataMember]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Holds the snapshot made by UpdateDBCopy. It stays as it is until UpdateDBCopy runs
        /// again, because property setters do not touch it.
        /// </summary>
        [DataMember]
        public PaymentCheck DBSynch { get; set; }

        /// <summary>
        /// Replaces the snapshot with whatever Copy returns for the current state. Edits made after
        /// this call show up as differences from DBSynch.
        /// </summary>
        public void UpdateDBCopy()
        {
            this.DBSynch = this.Copy();
        }

        /// <summary>
        /// Round-trips through PaymentCheckDTO, so the result holds only the fields that conversion
        /// carries across in both directions.
        /// </summary>
        public PaymentCheck Copy()
        {
            var dto = PaymentCheckDTO.GetDTOFromDomainEntity(this);
            var result = PaymentCheckDTO.GetDomainEntityFromDTO(dto);
            return result;
        }

        // ********************** Start of new interface methods ************************

        public string GetPropByName(string name)
        {
            // without knowing the type of prop, we just want to get it as a string 
            // since we may use it to format it based on the db type later
            try
            {
                // Looks up a public instance property by its exact, case-sensitive name. An
                // unknown name returns an empty string rather than failing.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) return string.Empty;

                // Indexers need arguments that this method cannot supply, so they are reported as
                // empty.
                ParameterInfo[] indexParams = prop.GetIndexParameters();
                if (indexParams != null && indexParams.Count() > 0) return string.Empty;

                // Any value is turned into a string with ToString, so decimals and dates follow
                // the current culture and a bool comes back as "True" or "False". A null value and
                // any exception caught below both give an empty string.
                Object val = prop.GetValue(this, null);
                if (val == null)
                {
                    return string.Empty;
                }

                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets a public property by name. The value must already fit the property type, because
        /// SetValue does no string parsing. Unknown names, indexers, read-only properties and type
        /// mismatches all end silently with nothing changed.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) return;

                ParameterInfo[] indexParams = prop.GetIndexParameters();
                if (indexParams != null && indexParams.Count() > 0) return;

                // This goes through the normal setter, so a successful call on a backing-field
                // property marks the object Dirty and raises its notification.
                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Dirty stays false only until the next notifying setter runs. ReallyDirty is reset to
        /// null rather than false.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        // ********************** End of new interface methods ************************

        public static void UpdateDomainEntity(PaymentCheck source, PaymentCheck destination)
        {
            // Copies the persisted fields one by one through their setters, so the destination
            // becomes Dirty and raises a notification for each field. InstanceID, PoolJuror,
            // PaymentBatch, IsCash, DBSynch and the selection flags are not copied.
            destination.Id = source.Id;
            destination.PaymentBatchId = source.PaymentBatchId;
            destination.PoolJurorId = source.PoolJurorId;
            destination.JurorId = source.JurorId;
            destination.Amount = source.Amount;
            destination.CalcLog = source.CalcLog;
            destination.CheckNumber = source.CheckNumber;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.EmployeerTotalPaidDays = source.EmployeerTotalPaidDays;
            destination.PoolFullDays = source.PoolFullDays;
            destination.PoolFullAdjustedDays = source.PoolFullAdjustedDays;
            destination.PoolPartialDays = source.PoolPartialDays;
            destination.PoolPartialAdjustedDays = source.PoolPartialAdjustedDays;
            destination.PanelFullDays = source.PanelFullDays;
            destination.PanelFullAdjustedDays = source.PanelFullAdjustedDays;
            destination.PanelPartialDays = source.PanelPartialDays;
            destination.PanelPartialAdjustedDays = source.PanelPartialAdjustedDays;
            destination.VoucherNumber = source.VoucherNumber;
            destination.PoolFullDaysPaid = source.PoolFullDaysPaid;
            destination.PoolFullAdjustedDaysPaid = source.PoolFullAdjustedDaysPaid;
            destination.PoolPartialDaysPaid = source.PoolPartialDaysPaid;
            destination.PoolPartialAdjustedDaysPaid = source.PoolPartialAdjustedDaysPaid;
            destination.PanelFullDaysPaid = source.PanelFullDaysPaid;
            destination.PanelFullAdjustedDaysPaid = source.PanelFullAdjustedDaysPaid;
            destination.PanelPartialDaysPaid = source.PanelPartialDaysPaid;
            destination.PanelPartialAdjustedDaysPaid = source.PanelPartialAdjustedDaysPaid;
            destination.Miles = source.Miles;
            destination.MilesAmount = source.MilesAmount;
            destination.ServiceAmount = source.ServiceAmount;
            destination.Parking = source.Parking;
            destination.Meals = source.Meals;
            destination.Lodging = source.Lodging;
            destination.MiscFee = source.MiscFee;
            destination.UVAmount = source.UVAmount;
            destination.VoidDate = source.VoidDate;
            destination.VoidByUserId = source.VoidByUserId;
            destination.ExcludeFromCCOCReport = source.ExcludeFromCCOCReport;
            destination.PaymentDate = source.PaymentDate;
            // CheckPreFix is copied here next to CheckNumber so that the destination's
            // FullCheckNumber matches the source's. FullCheckNumber's own notification is not
            // raised.
            destination.CheckPreFix = source.CheckPreFix;
            destination.Cashed = source.Cashed;
            destination.Unclaimedfunds = source.Unclaimedfunds;
            destination.UCFCheckId = source.UCFCheckId;
            destination.UVAttendanceCountCheck = source.UVAttendanceCountCheck;
            destination.ReconcileDate = source.ReconcileDate;
            destination.ClearedDate = source.ClearedDate;
            destination.ReconciledByUserId = source.ReconciledByUserId;
            // RefNumber and ProcessResult are both copied, so DebitCardFundedStatus on the
            // destination gives the same text, though its notification is not raised.
            destination.RefNumber = source.RefNumber;
            destination.ProcessResult = source.ProcessResult;
        }

        public PaymentCheck()
        {
            // The only work done on construction. Every other field keeps its default (null, 0 or
            // false), and Dirty starts false because no setter has run yet.
            InstanceID = Guid.NewGuid();
        }

        private long _id;
        [DataMember]  
        public long Id
        {
            get
            {
                return _id;
            }
            set        
            {
                // Like every backing-field setter below, this stores the value and then calls
                // OnPropertyChanged without comparing to the old value. Assigning the same value
                // still marks the object Dirty.
                _id = value;
                OnPropertyChanged("Id");                    
            }
        }

        private long? _paymentBatchId;
        [DataMember]  
        public long? PaymentBatchId
        {
            get
            {
                return _paymentBatchId;
            }
            set        
            {
                _paymentBatchId = value;
                OnPropertyChanged("PaymentBatchId");                    
            }
        }

        private long? _poolJurorId;
        [DataMember]  
        public long? PoolJurorId
        {
            get
            {
                return _poolJurorId;
            }
            set        
            {
                _poolJurorId = value;
                OnPropertyChanged("PoolJurorId");                    
            }
        }

        private long? _jurorId;
        [DataMember]  
        public long? JurorId
        {
            get
            {
                return _jurorId;
            }
            set        
            {
                _jurorId = value;
                OnPropertyChanged("JurorId");                    
            }
        }

        private decimal? _amount;
        [DataMember]  
        public decimal? Amount
        {
            get
            {
                return _amount;
            }
            set        
            {
                _amount = value;
                OnPropertyChanged("Amount");                    
            }
        }

        private string _calcLog;
        [DataMember]  
        public string CalcLog
        {
            get
            {
                return _calcLog;
            }
            set        
            {
                _calcLog = value;
                OnPropertyChanged("CalcLog");                    
            }
        }

        /// <summary>
        /// Null and 0 both mean "no check number" to FullCheckNumber, and the wording methods treat
        /// any value of 0 or below the same way.
        /// </summary>
        private long? _checkNumber;
        [DataMember]  
        public long? CheckNumber
        {
            get
            {
                return _checkNumber;
            }
            set        
            {
                _checkNumber = value;
                OnPropertyChanged("CheckNumber");                    
            }
        }

        private long _createByUserId;
        [DataMember]  
        public long CreateByUserId
        {
            get
            {
                return _createByUserId;
            }
            set        
            {
                _createByUserId = value;
                OnPropertyChanged("CreateByUserId");                    
            }
        }

        private DateTime _createDate;
        [DataMember]  
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set        
            {
                _createDate = value;
                OnPropertyChanged("CreateDate");                    
            }
        }

        private long? _modifyByUserId;
        [DataMember]  
        public long? ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set        
            {
                _modifyByUserId = value;
                OnPropertyChanged("ModifyByUserId");                    
            }
        }  

        private DateTime? _modifyDate;
        [DataMember]  
        public DateTime? ModifyDate
        {
            get
            {
                return _modifyDate;
            }
            set        
            {
                _modifyDate = value;
                OnPropertyChanged("ModifyDate");                    
            }
        }

        private int? _employeerTotalPaidDays;
        [DataMember]  
        public int? EmployeerTotalPaidDays
        {
            get
            {
                return _employeerTotalPaidDays;
            }
            set        
            {
                _employeerTotalPaidDays = value;
                OnPropertyChanged("EmployeerTotalPaidDays");                    
            }
        }

        private int? _poolFullDays;
        [DataMember]  
        public int? PoolFullDays
        {
            get
            {
                return _poolFullDays;
            }
            set        
            {
                _poolFullDays = value;
                OnPropertyChanged("PoolFullDays");                    
            }
        }

        private int? _poolFullAdjustedDays;
        [DataMember]  
        public int? PoolFullAdjustedDays
        {
            get
            {
                return _poolFullAdjustedDays;
            }
            set        
            {
                _poolFullAdjustedDays = value;
                OnPropertyChanged("PoolFullAdjustedDays");                    
            }
        }

        private int? _poolPartialDays;
        [DataMember]  
        public int? PoolPartialDays
        {
            get
            {
                return _poolPartialDays;
            }
            set        
            {
                _poolPartialDays = value;
                OnPropertyChanged("PoolPartialDays");                    
            }
        }

        private int? _poolPartialAdjustedDays;
        [DataMember]  
        public int? PoolPartialAdjustedDays
        {
            get
            {
                return _poolPartialAdjustedDays;
            }
            set        
            {
                _poolPartialAdjustedDays = value;
                OnPropertyChanged("PoolPartialAdjustedDays");                    
            }
        }

        private int? _panelFullDays;
        [DataMember]  
        public int? PanelFullDays
        {
            get
            {
                return _panelFullDays;
            }
            set        
            {
                _panelFullDays = value;
                OnPropertyChanged("PanelFullDays");                    
            }
        }

        private int? _panelFullAdjustedDays;
        [DataMember]  
        public int? PanelFullAdjustedDays
        {
            get
            {
                return _panelFullAdjustedDays;
            }
            set        
            {
                _panelFullAdjustedDays = value;
                OnPropertyChanged("PanelFullAdjustedDays");                    
            }
        }  

        private int? _panelPartialDays;
        [DataMember]  
        public int? PanelPartialDays
        {
            get
            {
                return _panelPartialDays;
            }
            set        
            {
                _panelPartialDays = value;
                OnPropertyChanged("PanelPartialDays");                    
            }
        }

        private int? _panelPartialAdjustedDays;
        [DataMember]  
        public int? PanelPartialAdjustedDays
        {
            get
            {
                return _panelPartialAdjustedDays;
            }
            set        
            {
                _panelPartialAdjustedDays = value;
                OnPropertyChanged("PanelPartialAdjustedDays");                    
            }
        }

        private long? _voucherNumber;
        [DataMember]  
        public long? VoucherNumber
        {
            get
            {
                return _voucherNumber;
            }
            set        
            {
                _voucherNumber = value;
                OnPropertyChanged("VoucherNumber");                    
            }
        }

        private int? _poolFullDaysPaid;
        [DataMember]  
        public int? PoolFullDaysPaid
        {
            get
            {
                return _poolFullDaysPaid;
            }
            set        
            {
                _poolFullDaysPaid = value;
                OnPropertyChanged("PoolFullDaysPaid");                    
            }
        }

        private int? _poolFullAdjustedDaysPaid;
        [DataMember]  
        public int? PoolFullAdjustedDaysPaid
        {
            get
            {
                return _poolFullAdjustedDaysPaid;
            }
            set        
            {
                _poolFullAdjustedDaysPaid = value;
                OnPropertyChanged("PoolFullAdjustedDaysPaid");                    
            }
        }

        private int? _poolPartialDaysPaid;
        [DataMember]  
        public int? PoolPartialDaysPaid
        {
            get
            {
                return _poolPartialDaysPaid;
            }
            set        
            {
                _poolPartialDaysPaid = value;
                OnPropertyChanged("PoolPartialDaysPaid");                    
            }
        }

        private int? _poolPartialAdjustedDaysPaid;
        [DataMember]  
        public int? PoolPartialAdjustedDaysPaid
        {
            get
            {
                return _poolPartialAdjustedDaysPaid;
            }
            set        
            {
                _poolPartialAdjustedDaysPaid = value;
                OnPropertyChanged("PoolPartialAdjustedDaysPaid");                    
            }
        }

        private int? _panelFullDaysPaid;
        [DataMember]  
        public int? PanelFullDaysPaid
        {
            get
            {
                return _panelFullDaysPaid;
            }
            set        
            {
                _panelFullDaysPaid = value;
                OnPropertyChanged("PanelFullDaysPaid");                    
            }
        }

        private int? _panelFullAdjustedDaysPaid;
        [DataMember]  
        public int? PanelFullAdjustedDaysPaid
        {
            get
            {
                return _panelFullAdjustedDaysPaid;
            }
            set        
            {
                _panelFullAdjustedDaysPaid = value;
                OnPropertyChanged("PanelFullAdjustedDaysPaid");                    
            }
        }

        private int? _panelPartialDaysPaid;
        [DataMember]  
        public int? PanelPartialDaysPaid
        {
            get
            {
                return _panelPartialDaysPaid;
            }
            set        
            {
                _panelPartialDaysPaid = value;
                OnPropertyChanged("PanelPartialDaysPaid");                    
            }
        }

        private int? _panelPartialAdjustedDaysPaid;
        [DataMember]  
        public int? PanelPartialAdjustedDaysPaid
        {
            get
            {
                return _panelPartialAdjustedDaysPaid;
            }
            set        
            {
                _panelPartialAdjustedDaysPaid = value;
                OnPropertyChanged("PanelPartialAdjustedDaysPaid");                    
            }
        }

        private int? _miles;
        [DataMember]  
        public int? Miles
        {
            get
            {
                return _miles;
            }
            set        
            {
                _miles = value;
                OnPropertyChanged("Miles");                    
            }
        }

        private decimal? _milesAmount;
        [DataMember]  
        public decimal? MilesAmount
        {
            get
            {
                return _milesAmount;
            }
            set        
            {
                _milesAmount = value;
                OnPropertyChanged("MilesAmount");                    
            }
        }

        private decimal? _serviceAmount;
        [DataMember]  
        public decimal? ServiceAmount
        {
            get
            {
                return _serviceAmount;
            }
            set        
            {
                _serviceAmount = value;
                OnPropertyChanged("ServiceAmount");                    
            }
        }

        private decimal? _parking;
        [DataMember]  
        public decimal? Parking
        {
            get
            {
                return _parking;
            }
            set        
            {
                _parking = value;
                OnPropertyChanged("Parking");                    
            }
        }

        private decimal? _meals;
        [DataMember]  
        public decimal? Meals
        {
            get
            {
                return _meals;
            }
            set        
            {
                _meals = value;
                OnPropertyChanged("Meals");                       
            }
        }

        private decimal? _lodging;
        [DataMember]  
        public decimal? Lodging
        {
            get
            {
                return _lodging;
            }
            set        
            {
                _lodging = value;
                OnPropertyChanged("Lodging");                    
            }
        }

        private decimal? _miscFee;
        [DataMember]  
        public decimal? MiscFee
        {
            get
            {
                return _miscFee;
            }
            set        
            {
                _miscFee = value;
                OnPropertyChanged("MiscFee");                    
            }
        }

        /// <summary>
        /// Info shows this amount instead of Amount for a voided check, but only when it is greater
        /// than zero.
        /// </summary>
        private decimal? _uVAmount;
        [DataMember]  
        public decimal? UVAmount
        {
            get
            {
                return _uVAmount;
            }
            set        
            {
                _uVAmount = value;
                OnPropertyChanged("UVAmount");                    
            }
        }

        /// <summary>
        /// Info uses this date, not VoidByUserId, to decide whether the check is voided, and it
        /// treats DateTime.MinValue like null.
        /// </summary>
        private DateTime? _voidDate;
        [DataMember]  
        public DateTime? VoidDate
        {
            get
            {
                return _voidDate;
            }
            set        
            {
                _voidDate = value;
                OnPropertyChanged("VoidDate");                    
            }
        }

        /// <summary>
        /// IsVoided and VoidInfo rely on this id being greater than zero.
        /// </summary>
        private long? _voidByUserId;
        [DataMember]  
        public long? VoidByUserId
        {
            get
            {
                return _voidByUserId;
            }
            set        
            {
                _voidByUserId = value;
                OnPropertyChanged("VoidByUserId");                    
            }
        }

        private bool? _excludeFromCCOCReport;
        [DataMember]  
        public bool? ExcludeFromCCOCReport
        {
            get
            {
                return _excludeFromCCOCReport;
            }
            set        
            {
                _excludeFromCCOCReport = value;
                OnPropertyChanged("ExcludeFromCCOCReport");                    
            }
        }

        private DateTime? _paymentDate;
        [DataMember]  
        public DateTime? PaymentDate
        {
            get
            {
                return _paymentDate;
            }
            set        
            {
                _paymentDate = value;
                OnPropertyChanged("PaymentDate");                    
            }
        }

        /// <summary>
        /// FullCheckNumber joins this text in front of CheckNumber, and its setter fills this from
        /// the leading non-digit characters of the value.
        /// </summary>
        private string _checkPreFix;
        [DataMember]  
        public string CheckPreFix
        {
            get
            {
                return _checkPreFix;
            }
            set        
            {
                _checkPreFix = value;
                OnPropertyChanged("CheckPreFix");                    
            }
        }

        private bool? _cashed;
        [DataMember]  
        public bool? Cashed
        {
            get
            {
                return _cashed;
            }
            set        
            {
                _cashed = value;
                OnPropertyChanged("Cashed");                    
            }
        }

        /// <summary>
        /// IsUCF and IsNotUCF read this flag, treating null as false.
        /// </summary>
        private bool? _unclaimedfunds;
        [DataMember]  
        public bool? Unclaimedfunds
        {
            get
            {
                return _unclaimedfunds;
            }
            set        
            {
                _unclaimedfunds = value;
                OnPropertyChanged("Unclaimedfunds");                    
            }
        }

        private long? _uCFCheckId;
        [DataMember]  
        public long? UCFCheckId
        {
            get
            {
                return _uCFCheckId;
            }
            set        
            {
                _uCFCheckId = value;
                OnPropertyChanged("UCFCheckId");                    
            }
        }

        private long? _uVAttendanceCountCheck;
        [DataMember]  
        public long? UVAttendanceCountCheck
        {
            get
            {
                return _uVAttendanceCountCheck;
            }
            set        
            {
                _uVAttendanceCountCheck = value;
                OnPropertyChanged("UVAttendanceCountCheck");                    
            }
        }

        private DateTime? _reconcileDate;
        [DataMember]  
        public DateTime? ReconcileDate
        {
            get
            {
                return _reconcileDate;
            }
            set        
            {
                _reconcileDate = value;
                OnPropertyChanged("ReconcileDate");                    
            }
        }

        private DateTime? _clearedDate;
        [DataMember]  
        public DateTime? ClearedDate
        {
            get
            {
                return _clearedDate;
            }
            set        
            {
                _clearedDate = value;
                OnPropertyChanged("ClearedDate");                    
            }
        }

        private long? _reconciledByUserId;
        [DataMember]  
        public long? ReconciledByUserId
        {
            get
            {
                return _reconciledByUserId;
            }
            set        
            {
                _reconciledByUserId = value;
                OnPropertyChanged("ReconciledByUserId");                    
            }
        }

        /// <summary>
        /// DebitCardFundedStatus shows this only when ProcessResult does not start with "error:".
        /// </summary>
        private string _refNumber;
        [DataMember]  
        public string RefNumber
        {
            get
            {
                return _refNumber;
            }
            set        
            {
                _refNumber = value;
                OnPropertyChanged("RefNumber");                    
            }
        }

        /// <summary>
        /// When this starts with "error:", DebitCardFundedStatus shows it ahead of the reference
        /// number.
        /// </summary>
        private string _processResult;
        [DataMember]  
        public string ProcessResult
        {
            get
            {
                return _processResult;
            }
            set        
            {
                _processResult = value;
                OnPropertyChanged("ProcessResult");                    
            }
        }

        /// <summary>
        /// The batch navigation object is a plain auto-property with no notification, and
        /// UpdateDomainEntity does not copy it. The factories add the check to a batch's
        /// PaymentChecks but do not set this back-reference.
        /// </summary>
        [IgnoreDataMember]
        [DataMember]  
        public virtual PaymentBatch PaymentBatch { get; set; }

        [DataMember]
        public bool SkipSavePaymentBatch { get; set; }

        /// <summary>
        /// Setting Dirty directly raises no PropertyChanged, so bindings do not see the flag
        /// change.
        /// </summary>
        private bool _dirty;
        [DataMember]
        public bool Dirty
        {
            get
            {
                return _dirty;
            }
            set
            {
                _dirty = value;
            }
        }

        /// <summary>
        /// Nothing in this class sets this to true, and ClearDirty resets it to null rather than
        /// false.
        /// </summary>
        private bool? _reallyDirty;
        [DataMember]
        public bool? ReallyDirty
        {
            get
            {
                return _reallyDirty;
            }
            set
            {
                _reallyDirty = value;
            }
        }

        /// <summary>
        /// Dirty is set before listeners are notified, so a handler that checks Dirty already sees
        /// true.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
             Dirty = true;
             if (PropertyChanged != null)
             {
                 PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
             }
        }

        public string ToXML()
        {
            // Passes the runtime type, so the shared Serializer decides which members appear in
            // the XML.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file)
        {
            var xml = this.ToXML();
            // The XML is written to a temp file first and then copied into place, replacing a file
            // already there.
            var tmp = Path.GetTempFileName();
            // Path.GetTempFileName has already created an empty file, and WriteAllText overwrites
            // it with the XML.
            File.WriteAllText(tmp, xml);
            // The third argument allows overwriting, so an existing target file is replaced, not
            // rejected.
            File.Copy(tmp, file, true);
            File.Delete(tmp);
        }

        public static PaymentCheck LoadXML(string xml)
        {
            // The counterpart of ToXML for XML already held in memory. It returns whatever the
            // Serializer builds for PaymentCheck.
            return Serializer.DeserializeResponse<PaymentCheck>(xml);
        }

        public static PaymentCheck LoadXMLFromFile(string file)
        {
            // Reads the whole file into one string before deserializing, so a missing or
            // unreadable file throws from File.ReadAllText.
            return Serializer.DeserializeResponse<PaymentCheck>(File.ReadAllText(file));
        }

        #endregion
    }
}
