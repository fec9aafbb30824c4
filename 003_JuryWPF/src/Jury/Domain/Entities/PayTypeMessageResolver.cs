/*
 * Maps a payment batch type to the header and description text shown for payment entry, with
 * separate wording for Check, Cash and DebitCard.
 */
namespace Jury.Domain.Entities
{
    public static class PayTypeMessageResolver
    {
        /// <summary>
        /// Any value other than the three listed cases falls to the default and gets the check
        /// wording.
        /// </summary>
        public static string PaymentEntryHeaderMessage(PaymentBatchType batchPayType)
        {
            switch (batchPayType)
            {
                case PaymentBatchType.Check:
                    return "Check History";
                case PaymentBatchType.Cash:
                    return "Cash Payments";
                case PaymentBatchType.DebitCard:
                    return "Debit Card Payment History";
                default:
                    return "Check History";
            }
        }

        /// <summary>
        /// Uses the same check fallback as the header method, so a header and its description
        /// always describe the same payment type.
        /// </summary>
        public static string PaymentEntryDescriptionMessage(PaymentBatchType batchPayType)
        {
            switch (batchPayType)
            {
                case PaymentBatchType.Check:
                    return "Record checks paid for jurors";
                case PaymentBatchType.Cash:
                    return "Record cash paid for jurors";
                case PaymentBatchType.DebitCard:
                    return "Record debit card paid for jurors";
                default:
                    return "Record checks paid for jurors";
            }
        }
    }
}
