/*
 * Contract for payment work outside plain CRUD: searching batches, checks and unclaimed checks,
 * reading close-outs by cashier and date, importing and reconciling checks, handling UCF checks
 * per batch, counting attendance records tied to a check, and updating per-day counts and
 * debit-card details.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Domain.Repositories
{
    public interface IPaymentServiceRepository
    {
        void Init(Int64 loggedinUserId);

        /// <summary>
        /// Batches and checks are both searched with the same PaymentBatchSearchFilter type.
        /// </summary>
        List<PaymentBatch> SearchPaymentBatches(PaymentBatchSearchFilter filter);
        List<PaymentCheck> SearchPaymentChecks(PaymentBatchSearchFilter filter);
        /// <summary>
        /// These return the highest voucher and check numbers as Int64 values.
        /// </summary>
        Int64 GetMaxVoucherNumber();
        Int64 GetMaxCheckNumber();
        /// <summary>
        /// Takes a list of ImportCheck and hands back a list of the same type.
        /// </summary>
        List<ImportCheck> ImportChecks(List<ImportCheck> checks);
        List<CloseOutItem> GetCloseOutId(Int64 cashierId, DateTime date);
        List<CloseOut> GetCloseOuts(DateTime date);
        List<CloseOutPayment> GetCloseOutPayments(CloseOut closeout);
        List<UnclaimedCheck> SearchUnclaimedChecks(UnclaimedChecksFilter filter);
        /// <summary>
        /// Each UCF operation below acts on a whole PaymentBatch rather than on a single check.
        /// </summary>
        void UpdateCheckIDsforUCFCheck(PaymentBatch batch);
        void VoidUCFCheck(PaymentBatch batch);
        void UnVoidUCFCheck(PaymentBatch batch);
        /// <summary>
        /// Three separate counts of attendance records for one check id, each returned as a long.
        /// </summary>
        long GetCheckCountOnAttendanceRecords(long checkID);
        long GetUCFCheckCountOnAttendanceRecords(long checkID);
        long GetRegularUVCheckCountOnAttendanceRecords(long checkID);
        /// <summary>
        /// Maps one BankReconcile entry to a PaymentCheck; the result is then passed to
        /// SaveCheckReconcileInfo.
        /// </summary>
        PaymentCheck FindReconcileMatch(BankReconcile check);
        void SaveCheckReconcileInfo(PaymentCheck check);
        List<PoolJuror> GetPoolJurorsForCheck(PaymentBatch batch);
        List<PoolAttendanceJuror> GetPoolAttendanceJurorsForCheck(PaymentBatch batch);
        List<PanelAttendanceJuror> GetPanelAttendanceJurorsForCheck(PaymentBatch batch);
        /// <summary>
        /// Per-day counts are updated one attendance-juror row at a time, for pool and panel rows
        /// separately.
        /// </summary>
        void UpdatePoolAttendanceJurorPerDayCounts(PoolAttendanceJuror paj);
        void UpdatePanelAttendanceJurorPerDayCounts(PanelAttendanceJuror paj);
        void SaveDebitCardInfo(PaymentCheck check);
    }
}
