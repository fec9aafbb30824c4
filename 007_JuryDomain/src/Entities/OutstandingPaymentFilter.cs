using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Which attendances to pay: a pool to load, a juror, or attendance dates from StartDate to
    /// EndDate (whole days). Progress messages of the search go to OutstandingPaymentMessage.
    /// </summary>
    public class OutstandingPaymentFilter
    {
        public delegate void OutstandingPaymentMessageHandler(string message);
        public event OutstandingPaymentMessageHandler OutstandingPaymentMessage;

        public void RaiseMessage(string message)
        {
            OutstandingPaymentMessage?.Invoke(message);
        }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public long PoolIdForLoad { get; set; }

        public long JurorID { get; set; }

        public long PanelID { get; set; }

        /// <summary>
        /// The pool, panel or juror searched for, as the screen names it; a batch made from the
        /// search takes it as its description, and PoolID and PanelID as its pool and panel.
        /// </summary>
        public long PoolID { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Which of how many pools is being read, for the progress messages.
        /// </summary>
        public int MessagePos { get; set; }

        public int MessageCnt { get; set; }

        /// <summary>
        /// Hold the pay of the jurors on a panel whose payments are held (Panel.HoldPayment).
        /// </summary>
        public bool SkipJurorsOnSkipPaymentPanel { get; set; }

        /// <summary>
        /// On a panel whose payments are held, skip the jurors who were seated.
        /// </summary>
        public bool SkipJurorsSeatedOnSkipPaymentPanel { get; set; }

        /// <summary>
        /// On a panel whose payments are held, skip the jurors who were seated and not dismissed.
        /// </summary>
        public bool SkipJurorsSeatedAndNotDismissedOnSkipPaymentPanel { get; set; }

        /// <summary>
        /// The start of StartDate's day as a quoted SQL date literal.
        /// </summary>
        public string StartDateSQLFormatted => "'" + StartDate.ToString("MM/dd/yyyy 00:00:00") + "'";

        /// <summary>
        /// The end of EndDate's day as a quoted SQL date literal.
        /// </summary>
        public string EndDateSQLFormatted => "'" + EndDate.ToString("MM/dd/yyyy 23:59:59") + "'";

        /// <summary>
        /// True when the date's day lies from StartDate's day to EndDate's day, both included.
        /// </summary>
        public bool IsInDateRange(DateTime date)
        {
            return date.Date >= StartDate.Date && date.Date <= EndDate.Date;
        }
    }
}
