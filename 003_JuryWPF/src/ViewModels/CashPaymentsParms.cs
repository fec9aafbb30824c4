/*
 * Bundles a payments view model with a flag saying whether closing is allowed.
 */
using Jury.WPF.ViewModels;

namespace Jury.WPF.ViewModels
{
    public class CashPaymentsParms
    {
        public bool AllowClose { get; set; }
        public PaymentsViewModel PaymentsVM { get; set; }
    }
}
