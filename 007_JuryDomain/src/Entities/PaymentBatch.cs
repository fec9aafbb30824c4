/*
 * Represents a payment batch: its header values, its PaymentChecks, and the non-persisted values
 * that drive a batch operation. It has the same Dirty tracking, DTO copy and XML handling as the
 * panel entities. The static CreateNew and CreateNewUnclaimedFundsBatch build PENDING batches and
 * choose their PaymentBatchOperation, and screens read the status flags and call the On...Changed
 * methods to refresh derived values. Three methods share the lists PoolAttendanceJurorsToUpdate
 * and PanelAttendanceJurorsToUpdate. UpdateCheckIdsOnAttendanceRecords fills them and writes check
 * ids; ClearCheckIdsOnAttendanceRecords takes ids off on void or delete, parking voided ids in
 * UVPaymentCheckId; UnVoidCheckIdsOnAttendanceRecords moves parked ids back. The last two touch
 * only records already in those lists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class PaymentBatch : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private DateTime? _batchDate;
        private long? _poolId;
        /// <summary>
        /// Holds the text that IsPending, IsApproved and the other status flags compare.
        /// </summary>
        private string _status;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private decimal? _totalAmount;
        private string _description;
        private long? _panelId;
        /// <summary>
        /// Holds a PaymentBatchType value as an int; IsCash and BatchPaymentType read null as 0.
        /// </summary>
        private int? _paymentType;
        private long? _closeOutId;
        private long? _cashierID;
        private string _location;
        private long? _approvedById;
        private DateTime? _approvedDate;
        /// <summary>
        /// True marks an unclaimed-funds batch (IsUCF); null counts as false.
        /// </summary>
        private bool? _unclaimedfunds;
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// A new Guid per object, even for the same row; UpdateDomainEntity leaves it alone.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public PaymentBatch DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Copy goes through PaymentBatchDTO, so whether PaymentChecks and the non-persisted
        /// operation values reach the copy depends on what that DTO maps.
        /// </summary>
        public PaymentBatch Copy()
        {
            var dto = Jury.Domain.DTOs.PaymentBatchDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PaymentBatchDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Returns the ToString text of a public, non-indexed property found by exact name, or
        /// string.Empty for a missing name, a null value or any exception. A TotalAmount of 12.5
        /// comes back as 12.5 written in the current culture, and the collection properties give
        /// their type name.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Goes through the setter, so tracked values set Dirty. Reflection does not convert:
        /// passing the int 1 for PaymentType (int?) works, but passing it for PoolId (long?)
        /// throws, and the exception is swallowed.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Also clears each check in PaymentChecks, which must not be null here; Pools and the
        /// attendance lists are not touched.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            foreach (PaymentCheck item in this.PaymentChecks)
            {
                item.ClearDirty();
            }
        }

        /// <summary>
        /// Copies the eighteen header values through their setters, so destination ends Dirty and
        /// raises an event for each. PaymentChecks, SkipSavePaymentChecks, Pools, the attendance
        /// lists and the operation values stay as they were on destination.
        /// </summary>
        public static void UpdateDomainEntity(PaymentBatch source, PaymentBatch destination)
        {
            destination.Id = source.Id;
            destination.BatchDate = source.BatchDate;
            destination.PoolId = source.PoolId;
            destination.Status = source.Status;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.TotalAmount = source.TotalAmount;
            destination.Description = source.Description;
            destination.PanelId = source.PanelId;
            destination.PaymentType = source.PaymentType;
            destination.CloseOutId = source.CloseOutId;
            destination.CashierID = source.CashierID;
            destination.Location = source.Location;
            destination.ApprovedById = source.ApprovedById;
            destination.ApprovedDate = source.ApprovedDate;
            destination.Unclaimedfunds = source.Unclaimedfunds;
        }

        /// <summary>
        /// Creates the four collections, so the loops and lookups below work on a new batch.
        /// PaymentChecks is an ObservableCollection, so bound screens see checks being added or
        /// removed. No tracked setter runs, so a new batch starts with Dirty false.
        /// </summary>
        public PaymentBatch()
        {
            InstanceID = Guid.NewGuid();
            this.PaymentChecks = new ObservableCollection<PaymentCheck>();
            this.Pools = new List<Pool>();
            this.PoolAttendanceJurorsToUpdate = new List<PoolAttendanceJuror>();
            this.PanelAttendanceJurorsToUpdate = new List<PanelAttendanceJuror>();
        }

        public delegate void PaymentBatchMessageHandler(string message);

        /// <summary>
        /// Progress messages of a batch operation, for a screen that shows them.
        /// </summary>
        public event PaymentBatchMessageHandler PaymentBatchMessage;

        /// <summary>
        /// With no handler attached, the message is dropped.
        /// </summary>
        public void RaiseMessage(string message)
        {
            if (PaymentBatchMessage != null)
            {
                PaymentBatchMessage(message);
            }
        }

        /// <summary>
        /// What ProcessPaymentBatch does with the batch.
        /// </summary>
        public PaymentBatchOperation PaymentBatchOperation { get; set; }

        /// <summary>
        /// The user the operation runs for, when above 0.
        /// </summary>
        public long BatchOperationUserId { get; set; }

        /// <summary>
        /// The highest check and voucher numbers in use, filled by a search for them.
        /// </summary>
        public long MaxCheckNumberFromSearch { get; set; }
        public long MaxVoucherNumberFromSearch { get; set; }

        /// <summary>
        /// The unclaimed checks moved onto this batch's unclaimed-funds check, with its juror.
        /// </summary>
        public UnclaimedProcessParm UnclaimedChecksParm { get; set; }

        /// <summary>
        /// The attendance days whose check ids or per-day counts the operation changes.
        /// </summary>
        public List<PoolAttendanceJuror> PoolAttendanceJurorsToUpdate { get; set; }
        public List<PanelAttendanceJuror> PanelAttendanceJurorsToUpdate { get; set; }

        /// <summary>
        /// PaymentType 1 is cash; any other is a check batch.
        /// </summary>
        public bool IsCash
        {
            // A null PaymentType reads as 0, so a batch with no type set is never cash.
            get { return this.PaymentType.GetValueOrDefault() == (int)PaymentBatchType.Cash; }
        }

        /// <summary>
        /// Puts each saved check's id on the unpaid attendance days of its pool juror and lists
        /// those days for saving.
        /// </summary>
        public void UpdateCheckIdsOnAttendanceRecords()
        {
            foreach (PaymentCheck check in this.PaymentChecks)
            {
                // Days are linked only for checks whose PoolJuror and its CommonAttendances are
                // loaded; other checks are skipped.
                if (check.PoolJuror == null || check.PoolJuror.CommonAttendances == null) continue;
                // ToList takes the unpaid days up front, and days already paid keep whatever check
                // id they have.
                foreach (CommonAttendance ca in check.PoolJuror.CommonAttendances.Where(t => !t.IsPaid).ToList())
                {
                    // Each day goes to the pool list or the panel list by its kind; a day that is
                    // neither is left untouched.
                    if (ca.IsPoolAttendance)
                    {
                        // A day counts as already listed when it is the same object or shares a
                        // positive Id. A saved day loaded as two objects is therefore listed once,
                        // while an unsaved day (Id 0) matches only itself. Example: the list holds
                        // a day object with Id 7, and this juror's day is a second object with Id
                        // 7. For check 42 both objects get PaymentCheckId 42, and only the first
                        // stays listed.
                        PoolAttendanceJuror paj = this.PoolAttendanceJurorsToUpdate.FirstOrDefault(t => object.ReferenceEquals(t, ca.PoolAttendJuror) || (t.Id > 0 && t.Id == ca.PoolAttendJuror.Id));
                        if (paj == null)
                        {
                            paj = ca.PoolAttendJuror;
                            this.PoolAttendanceJurorsToUpdate.Add(paj);
                        }
                        paj.PaymentCheckId = check.Id;
                        // Both the listed object and the day's own object are written, because a
                        // match by Id may be a different object.
                        ca.PoolAttendJuror.PaymentCheckId = check.Id;
                    }
                    else if (ca.IsPanelAttendance)
                    {
                        // Uses the same matching as for pool days, but against the panel list.
                        PanelAttendanceJuror paj = this.PanelAttendanceJurorsToUpdate.FirstOrDefault(t => object.ReferenceEquals(t, ca.PanelAttendJuror) || (t.Id > 0 && t.Id == ca.PanelAttendJuror.Id));
                        if (paj == null)
                        {
                            paj = ca.PanelAttendJuror;
                            this.PanelAttendanceJurorsToUpdate.Add(paj);
                        }
                        paj.PaymentCheckId = check.Id;
                        ca.PanelAttendJuror.PaymentCheckId = check.Id;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the batch's checks off the listed attendance days, which are unpaid again. On a
        /// void only the checks selected for void are taken off, and their ids move to
        /// UVPaymentCheckId for a later un-void; on a delete every check of the batch goes, from
        /// UVPaymentCheckId too.
        /// </summary>
        public void ClearCheckIdsOnAttendanceRecords(bool voiding)
        {
            // Only saved checks (Id above 0) are collected, and on a void only those selected for
            // it. A null id reads as 0, which is never collected, so days with no check id are
            // never matched.
            List<long> checkIds = this.PaymentChecks.Where(t => t.Id > 0 && (!voiding || t.IsSelectedForVoid)).Select(t => t.Id).ToList();

            foreach (PoolAttendanceJuror paj in this.PoolAttendanceJurorsToUpdate)
            {
                // Example, voiding with checks 10 (selected) and 11: a day holding 10 gets
                // UVPaymentCheckId 10 and PaymentCheckId null, and a day holding 11 is unchanged.
                // On delete both checks are collected, so both days lose their PaymentCheckId.
                if (checkIds.Contains(paj.PaymentCheckId.GetValueOrDefault()))
                {
                    if (voiding) paj.UVPaymentCheckId = paj.PaymentCheckId;
                    paj.PaymentCheckId = null;
                }
                // This runs after the step above, so on delete one day can lose both its current
                // id and its parked id in the same pass.
                if (!voiding && checkIds.Contains(paj.UVPaymentCheckId.GetValueOrDefault()))
                {
                    paj.UVPaymentCheckId = null;
                }
            }

            // Panel days follow the same rules as pool days.
            foreach (PanelAttendanceJuror paj in this.PanelAttendanceJurorsToUpdate)
            {
                if (checkIds.Contains(paj.PaymentCheckId.GetValueOrDefault()))
                {
                    if (voiding) paj.UVPaymentCheckId = paj.PaymentCheckId;
                    paj.PaymentCheckId = null;
                }
                if (!voiding && checkIds.Contains(paj.UVPaymentCheckId.GetValueOrDefault()))
                {
                    paj.UVPaymentCheckId = null;
                }
            }
        }

        /// <summary>
        /// Un-voids the voided checks selected for void, except those whose attendance days no
        /// longer match (FailedUVCheck): the amount comes back from UVAmount, the void is cleared,
        /// ShouldUnVoid is set and the days point at the check again.
        /// </summary>
        public void UnVoidCheckIdsOnAttendanceRecords()
        {
            foreach (PaymentCheck check in this.PaymentChecks.Where(t => t.IsSelectedForVoid))
            {
                // ShouldUnVoid is recomputed for every selected check, so a check that is not
                // voided, or that failed the check, gets false even if it was true before.
                check.ShouldUnVoid = !check.FailedUVCheck && check.IsVoided;
                if (!check.ShouldUnVoid) continue;

                // The amount saved at void time comes back from UVAmount, which is reset to 0;
                // VoidByUserId is set to 0.
                check.Amount = check.UVAmount;
                check.UVAmount = 0;
                check.VoidDate = null;
                check.VoidByUserId = 0;

                // Days are found by the id that ClearCheckIdsOnAttendanceRecords parked in
                // UVPaymentCheckId at void time, so the lists must hold those days again when this
                // runs.
                foreach (PoolAttendanceJuror paj in this.PoolAttendanceJurorsToUpdate.Where(t => t.UVPaymentCheckId.GetValueOrDefault() == check.Id))
                {
                    paj.PaymentCheckId = check.Id;
                    paj.UVPaymentCheckId = null;
                }

                foreach (PanelAttendanceJuror paj in this.PanelAttendanceJurorsToUpdate.Where(t => t.UVPaymentCheckId.GetValueOrDefault() == check.Id))
                {
                    paj.PaymentCheckId = check.Id;
                    paj.UVPaymentCheckId = null;
                }
            }
        }

        #region Payment screens

        /// <summary>
        /// A new PENDING batch of the given type (cash is posted by SavePayments) with one check
        /// per pool juror who has an amount to pay, numbered from voucherNumber on when it is above
        /// 0. The filter gives the description, pool and panel; the pools are kept in Pools.
        /// </summary>
        public static PaymentBatch CreateNew(List<Pool> pools, List<PoolJuror> poolJurors, long voucherNumber, OutstandingPaymentFilter filter, PaymentBatchType paymentType)
        {
            var batch = new PaymentBatch();
            // BatchDate is the local time of creation, and Status is the literal that IsPending
            // compares.
            batch.BatchDate = DateTime.Now;
            batch.Status = "PENDING";
            batch.PaymentType = (int)paymentType;
            batch.Unclaimedfunds = false;
            // A null filter leaves Description, PoolId and PanelId null; zero or negative pool and
            // panel ids in the filter are not stored either.
            if (filter != null)
            {
                batch.Description = filter.Description;
                if (filter.PoolID > 0) batch.PoolId = filter.PoolID;
                if (filter.PanelID > 0) batch.PanelId = filter.PanelID;
            }
            // Pools is never left null here, even when null is passed.
            batch.Pools = pools ?? new List<Pool>();
            // Only jurors with an amount above 0 get a check, and poolJurors must not be null.
            // Voucher numbers advance only per check made, and only from a positive start. From
            // 500 with amounts 20, 0 and 15, the checks get 500 and 501; from 0, every check is
            // given 0.
            foreach (PoolJuror poolJuror in poolJurors.Where(t => t.Amount > 0))
            {
                PaymentCheck.CreateNew(batch, poolJuror, voucherNumber);
                if (voucherNumber > 0) voucherNumber++;
            }
            // The total sums the checks' amounts, reading null as 0, after all the checks are
            // created.
            batch.TotalAmount = batch.PaymentChecks.Sum(t => t.Amount.GetValueOrDefault());
            batch.PaymentBatchOperation = PaymentBatchOperation.SavePayments;
            return batch;
        }

        /// <summary>
        /// A new PENDING check batch paying the total of the unclaimed checks on one check to the
        /// unclaimed-funds juror; CreateUnclaimedFundsCheck then moves the checks onto it.
        /// </summary>
        public static PaymentBatch CreateNewUnclaimedFundsBatch(List<UnclaimedCheck> unclaimedChecks, Juror unclaimedFundsJuror, long voucherNumber)
        {
            // Unlike CreateNew, this leaves PoolId and PanelId null and uses a fixed description.
            var batch = new PaymentBatch();
            batch.BatchDate = DateTime.Now;
            batch.Status = "PENDING";
            batch.PaymentType = (int)PaymentBatchType.Check;
            batch.Unclaimedfunds = true;
            batch.Description = "Unclaimed Funds";
            // Keeps the unclaimed checks and the receiving juror on the batch for the
            // CreateUnclaimedFundsCheck operation; unclaimedChecks must not be null.
            batch.UnclaimedChecksParm = new UnclaimedProcessParm { UnClaimedFundsJuror = unclaimedFundsJuror, UnclaimedChecks = unclaimedChecks };
            // The total comes from the unclaimed checks, with null amounts read as 0, and is set
            // before the single check is created.
            batch.TotalAmount = unclaimedChecks.Sum(t => t.Amount.GetValueOrDefault());
            PaymentCheck.CreateNewUnclaimedFundsCheck(batch, voucherNumber);
            batch.PaymentBatchOperation = PaymentBatchOperation.CreateUnclaimedFundsCheck;
            return batch;
        }

        /// <summary>
        /// The pools the batch pays, as CreateNew was given them; empty for a batch loaded by id.
        /// </summary>
        public List<Pool> Pools { get; set; }

        /// <summary>
        /// The batch's own pool (PoolId) when it is among Pools, else the first of Pools.
        /// </summary>
        public Pool FirstPool
        {
            get
            {
                // Returns null when Pools is null or empty. Example: with PoolId 5 and Pools
                // holding pools 3 and 5, the result is pool 5. With PoolId 9 the result is pool 3,
                // and with PoolId null it is also pool 3, unless a pool has Id 0, which a null
                // PoolId matches.
                if (this.Pools == null) return null;
                return this.Pools.FirstOrDefault(t => t.Id == this.PoolId.GetValueOrDefault()) ?? this.Pools.FirstOrDefault();
            }
        }

        /// <summary>
        /// Points each check at its pool juror in Pools (by PoolJurorId), so the checks and the
        /// screen's juror lists share one object; a check whose juror is not there keeps its own.
        /// </summary>
        public void SetPoolJurorsOnChecks()
        {
            // A null Pools leaves every check as it is.
            if (this.Pools == null) return;
            foreach (PaymentCheck check in this.PaymentChecks)
            {
                // Jurors are searched across all pools, skipping pools with no juror list. A check
                // with no PoolJurorId reads as 0, which never matches, because only positive juror
                // ids are compared.
                PoolJuror poolJuror = this.Pools.Where(t => t.PoolJurors != null).SelectMany(t => t.PoolJurors).FirstOrDefault(t => t.Id > 0 && t.Id == check.PoolJurorId.GetValueOrDefault());
                // OnPoolJurorChanged runs only when the juror object actually changes.
                if (poolJuror == null || object.ReferenceEquals(poolJuror, check.PoolJuror)) continue;
                check.PoolJuror = poolJuror;
                check.OnPoolJurorChanged();
            }
        }

        public PaymentBatchType BatchPaymentType
        {
            // A null PaymentType is cast from 0, the same default IsCash uses.
            get { return (PaymentBatchType)this.PaymentType.GetValueOrDefault(); }
        }

        public bool IsCheck
        {
            get { return this.BatchPaymentType == PaymentBatchType.Check; }
        }

        public bool IsDebitCard
        {
            get { return this.BatchPaymentType == PaymentBatchType.DebitCard; }
        }

        public bool IsUCF
        {
            // A null Unclaimedfunds is not unclaimed funds, so IsNotUCF is true for it.
            get { return this.Unclaimedfunds == true; }
        }

        public bool IsNotUCF
        {
            get { return !this.IsUCF; }
        }

        // Status is PENDING, APPROVED, POSTED (check numbers assigned), CASH, DEBITCARD (funded)
        // or VOIDED.
        public bool IsPending
        {
            // Each status flag compares Status.CompareValue() with a different lower-case literal,
            // so at most one of them is true at a time.
            get { return this.Status.CompareValue() == "pending"; }
        }

        public bool IsApproved
        {
            get { return this.Status.CompareValue() == "approved"; }
        }

        public bool IsPosted
        {
            get { return this.Status.CompareValue() == "posted"; }
        }

        public bool IsCashPosted
        {
            get { return this.Status.CompareValue() == "cash"; }
        }

        public bool IsDebitCardPosted
        {
            get { return this.Status.CompareValue() == "debitcard"; }
        }

        /// <summary>
        /// Every check that is not voided has a number (a funded debit card gets 1).
        /// </summary>
        public bool AllCheckNumbersAssigned
        {
            // True for a batch with no checks, since All holds on an empty collection.
            get { return this.PaymentChecks.All(t => t.IsVoided || t.CheckNumber.GetValueOrDefault() > 0); }
        }

        public bool HasVoidedCheck
        {
            // False for a batch with no checks.
            get { return this.PaymentChecks.Any(t => t.IsVoided); }
        }

        public string TotalAmountFormatted
        {
            // Formatted as currency in the current culture; a null total shows as zero.
            get { return this.TotalAmount.GetValueOrDefault().ToString("c"); }
        }

        /// <summary>
        /// Set by the cash screen on the batch it has just issued.
        /// </summary>
        public bool PaymentJustIssued { get; set; }

        /// <summary>
        /// The On...Changed methods raise the events of the values derived from Status or from the
        /// checks, without setting Dirty.
        /// </summary>
        public void OnStatusChanged()
        {
            // Status is raised again along with its derived flags, so calling this after the
            // Status setter raises Status twice.
            RaiseDerived("Status", "IsPending", "IsApproved", "IsPosted", "IsCashPosted", "IsDebitCardPosted", "AllCheckNumbersAssigned");
        }

        public void OnVoidedChecksChanged()
        {
            RaiseDerived("PaymentChecks", "HasVoidedCheck", "AllCheckNumbersAssigned");
        }

        public void OnExcludedChecksChanged()
        {
            RaiseDerived("PaymentChecks");
        }

        /// <summary>
        /// Raises one event per name, in the order given, and does nothing when no handler is
        /// attached.
        /// </summary>
        private void RaiseDerived(params string[] propertyNames)
        {
            if (PropertyChanged == null) return;
            foreach (string name in propertyNames)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? BatchDate
        {
            get { return this._batchDate; }
            set { this._batchDate = value; this.OnPropertyChanged("BatchDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolId
        {
            get { return this._poolId; }
            set { this._poolId = value; this.OnPropertyChanged("PoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Status
        {
            get { return this._status; }
            set { this._status = value; this.OnPropertyChanged("Status"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set { this._createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set { this._modifyByUserId = value; this.OnPropertyChanged("ModifyByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set { this._modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? TotalAmount
        {
            get { return this._totalAmount; }
            set { this._totalAmount = value; this.OnPropertyChanged("TotalAmount"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelId
        {
            get { return this._panelId; }
            set { this._panelId = value; this.OnPropertyChanged("PanelId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? PaymentType
        {
            get { return this._paymentType; }
            set { this._paymentType = value; this.OnPropertyChanged("PaymentType"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? CloseOutId
        {
            get { return this._closeOutId; }
            set { this._closeOutId = value; this.OnPropertyChanged("CloseOutId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? CashierID
        {
            get { return this._cashierID; }
            set { this._cashierID = value; this.OnPropertyChanged("CashierID"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location
        {
            get { return this._location; }
            set { this._location = value; this.OnPropertyChanged("Location"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ApprovedById
        {
            get { return this._approvedById; }
            set { this._approvedById = value; this.OnPropertyChanged("ApprovedById"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ApprovedDate
        {
            get { return this._approvedDate; }
            set { this._approvedDate = value; this.OnPropertyChanged("ApprovedDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Unclaimedfunds
        {
            get { return this._unclaimedfunds; }
            set { this._unclaimedfunds = value; this.OnPropertyChanged("Unclaimedfunds"); }
        }

        /// <summary>
        /// Virtual and replaceable; ClearDirty and the check loops use whatever collection is set
        /// here and need it to be non-null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<PaymentCheck> PaymentChecks { get; set; }

        /// <summary>
        /// Not a tracked property: setting it neither raises PropertyChanged nor sets Dirty, and
        /// UpdateDomainEntity does not copy it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePaymentChecks { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set { _reallyDirty = value; }
        }
        #endregion

        /// <summary>
        /// Every tracked setter, Status included, sets Dirty here; the derived status flags are
        /// raised only by OnStatusChanged.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Serializes before touching the target: the text goes to a temporary file, which is then
        /// copied over the target and deleted.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PaymentBatch LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PaymentBatch>(xml);
        }

        /// <summary>
        /// Reads the file in one go and deserializes it like LoadXML.
        /// </summary>
        public static PaymentBatch LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PaymentBatch>(File.ReadAllText(file));
        }
    }
}
