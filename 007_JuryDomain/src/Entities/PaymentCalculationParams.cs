using System.Collections.Generic;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Input and result of the payment calculation: the pools and pool jurors to work on, the
    /// filter that chose them, and the pool jurors with their amounts on return. Progress
    /// messages go to PaymentCalculationMessage.
    /// </summary>
    public class PaymentCalculationParams
    {
        public delegate void PaymentCalculationMessageHandler(string message);
        public event PaymentCalculationMessageHandler PaymentCalculationMessage;

        public void RaiseMessage(string message)
        {
            PaymentCalculationMessage?.Invoke(message);
        }

        public List<Pool> Pools { get; set; }

        public List<PoolJuror> PoolJurors { get; set; }

        public OutstandingPaymentFilter Filter { get; set; }

        /// <summary>
        /// Leaves the fee amounts uncalculated, e.g. when an existing batch is shown.
        /// </summary>
        public bool SkipCalculations { get; set; }
    }
}
