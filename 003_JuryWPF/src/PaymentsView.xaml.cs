/*
 * Code-behind for the payments user control, which keeps one shared instance and switches which
 * payment tab is shown. GetInstance creates the shared view on first use and clears edit mode on
 * every call. ResetView replaces the shared view, so the next GetInstance returns a fresh one. The
 * two focus methods hide the check tab and Void button, show the target tab, and then select it in
 * the tab control.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.WPF.ViewModels;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using MessageBox = System.Windows.MessageBox;
using Telerik.Windows.Controls.GridView;

namespace Jury.WPF
{
    /// <summary>
    /// Interaction logic for PaymentsView.xaml
    /// </summary>
    public partial class PaymentsView : System.Windows.Controls.UserControl
    {

        #region Public Methods

        /// <summary>
        /// Edit mode is cleared on every call, not only when the view is first created, so a caller
        /// reusing the view always starts outside edit mode.
        /// </summary>
        public static PaymentsView GetInstance()
        {
            if
                (instance == null)
            {
                instance = new PaymentsView();
            }

            instance.EditMode = false;

            return instance;
        }

        public void ResetView()
        {
            // When the UCF flag is set, it is cleared and UpdatePoolRbs is called before the
            // shared instance is replaced.
            if (this.UCF)
            {
                this.UCF = false;
                this.UpdatePoolRbs();
            }

            // Only the static field is swapped. The object this method runs on stays as it is, and
            // later GetInstance calls return the new view.
            instance = null;
            this.EditMode = false;
            instance = new PaymentsView();
            instance.EditMode = false;
        }

        public void FocusOnCashPayments()
        {
            this.CheckHistoryTabItem.Visibility = System.Windows.Visibility.Hidden;
            this.btnVoid.Visibility = System.Windows.Visibility.Hidden;
            this.CashPaymentsTabItem.Visibility = System.Windows.Visibility.Visible;
            this.RedrawViewFocusCashTab();
        }

        /// <summary>
        /// Hides the cash tab as well as the check tab and Void button, so only the debit card tab
        /// among these stays visible.
        /// </summary>
        public void FocusOnDebitCardPayments()
        {
            this.CheckHistoryTabItem.Visibility = System.Windows.Visibility.Hidden;
            this.btnVoid.Visibility = System.Windows.Visibility.Hidden;
            this.CashPaymentsTabItem.Visibility = System.Windows.Visibility.Hidden;
            this.DebitCardPaymentsTabItem.Visibility = System.Windows.Visibility.Visible;
            this.RedrawViewFocusDebitCardTab();
        }

        private void RedrawViewFocusCashTab()
        {
            // Selection is skipped while the tab control has not been created yet.
            if (tcPaymentsTabs != null)
                tcPaymentsTabs.SelectedItem = CashPaymentsTabItem;
        }

        private void RedrawViewFocusDebitCardTab()
        {
            if (tcPaymentsTabs != null)
                tcPaymentsTabs.SelectedItem = DebitCardPaymentsTabItem;
        }

        /// <summary>
        /// Shows the check tab again, then focuses it; a hidden tab cannot take focus. Any Void
        /// button or other tabs hidden by the focus methods stay hidden.
        /// </summary>
        public void SelectCheckHistoryTab()
        {
            this.CheckHistoryTabItem.Visibility = System.Windows.Visibility.Visible;
            this.tbiCheckHistory.Focus();
        }
        
        #endregion
    }
}
