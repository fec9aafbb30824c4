/*
 * Dialog for editing a juror. Sections that the current settings leave out are removed by
 * shrinking the window, and Escape cancels through the view model. Pasted or typed text is checked
 * against a pattern that allows only digits, dots and hyphens.
 */
using Jury.WPF.ViewModels;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for EditJurorView.xaml
    /// </summary>
    public partial class EditJurorView : Window
    {
        public EditJurorView()
        {
            InitializeComponent();
            // Each hidden section takes 117 off the window and both panels, so hiding both takes
            // off 234.
            if (!Singleton.Setting.AllowJurorsToMailChecksToAltAddress)
            {
                Height -= 117;
                this.stkMain.Height -= 117;
                this.stkBorder.Height -= 117;
            }
            if (!Singleton.Setting.ShowResidentialAddressFields)
            {
                Height -= 117;
                this.stkMain.Height -= 117;
                this.stkBorder.Height -= 117;
            }
            this.txtaddressj.Focus();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Assumes DataContext is an EditJurorViewModel.
            if (e.Key == Key.Escape)
                (DataContext as EditJurorViewModel).Fail();
        }

        /// <summary>
        /// Anything that is not plain text is refused outright.
        /// </summary>
        private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string text = (string)e.DataObject.GetData(typeof(string));
                if (!IsTextAllowed(text)) e.CancelCommand();
            }
            else e.CancelCommand();
        }

        #region numbers only

        private static bool IsTextAllowed(string text)
        {
            // Matches any character other than a digit, dot or hyphen. For example "12-3.5" passes
            // and "12a" fails, and an empty string passes.
            Regex regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text
            return !regex.IsMatch(text);
        }

        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled drops the typed characters.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set again here because setting it in the constructor happens before the
            // window is shown.
            txtaddressj.Focus();
        }

        #endregion
    }
}
