/*
 * Dialog whose text inputs accept only digits, '.' and '-'. Typed text and pasted text go through
 * the same character check. Escape reports failure to the view model, and the address box gets
 * focus on load.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using ViewModelServices;
using Jury.WPF.ViewModels.Admin;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for JurorResidentialFieldsView.xaml
    /// </summary>
    public partial class JurorResidentialFieldsView : Window
    {
        #region Ctor
        public JurorResidentialFieldsView()
        {
            InitializeComponent();
        }

        #endregion Ctor
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape calls Fail on the view model; other keys pass through untouched.
            if (e.Key == Key.Escape)
            {
                (DataContext as JurorResidentialFieldsViewModel).Fail();
            }
        }
        private void TextBoxPasting(object sender, DataObjectPastingEventArgs e)
        {
            // Pastes without string data are cancelled, as are strings containing any other
            // character.
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                string text = (string)e.DataObject.GetData(typeof(string));
                if (!IsTextAllowed(text)) e.CancelCommand();
            }
            else e.CancelCommand();
        }
        private static bool IsTextAllowed(string text)
        {
            // Matches any run of characters other than digits, '.' and '-'. It checks characters
            // only, not their order, so "12.5" and "1..-2" both pass, "12a" fails, and an empty
            // string passes.
            Regex regex = new Regex("[^0-9.-]+");
            return !regex.IsMatch(text);
        }

        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops a typed character before it reaches the box.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtaddressj.Focus();
        }


    }
}
