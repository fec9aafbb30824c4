/*
 * Payment contract: search batches and checks with one shared PaymentBatchSearchFilter, process a
 * batch, import checks, and handle close-outs by cashier and date, including their payments,
 * system payments and reconciled flag. It also searches unclaimed checks and reconciles
 * BankReconcile rows; ImportChecks and Reconcile return lists of the same type they take.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Application.Custom
{
    public interface IPaymentService
    {
        void Init(long loggedinUserId);
        List<PaymentBatch> SearchPaymentBatches(PaymentBatchSearchFilter filter);
        List<PaymentCheck> SearchPaymentChecks(PaymentBatchSearchFilter filter);
        PaymentBatch ProcessPaymentBatch(PaymentBatch paymentBatch);

        List<ImportCheck> ImportChecks(List<ImportCheck> checks);

        long GetCloseOutId(long cashierId, DateTime date);
        List<CloseOut> GetCloseOuts(DateTime date);
        CloseOutReturn GetCloseOutPayments(CloseOut closeout);
        CloseOut SetSystemPaymentsForCloseout(CloseOut closeout);
        /// <summary>
        /// This overload also receives an explicit list of CloseOutPayment, unlike the
        /// single-argument form.
        /// </summary>
        CloseOut SetSystemPaymentsForCloseout(CloseOut closeout, List<CloseOutPayment> payments);
        /// <summary>
        /// Takes both the new reconciled value and whether the caller acts as supervisor, and
        /// returns a CloseOut.
        /// </summary>
        CloseOut SetCloseoutReconciled(CloseOut closeout, bool reconciled, bool isSupervisor);

        List<UnclaimedCheck> SearchUnclaimedChecks(UnclaimedChecksFilter filter);

        List<BankReconcile> Reconcile(List<BankReconcile> checks);
    }
}
