/*
 * Handles a password-change window that, once loaded, focuses txtPassword when the view model is
 * in AdminMode and txtPasswordold otherwise.
 */
using Jury.WPF.ViewModels;
using System.Windows;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for ChangePasswordWindow.xaml
    /// </summary>
    public partial class ChangePasswordWindow : Window
    {
        public ChangePasswordWindow()
        {
            this.InitializeComponent();
        }

        private void form_loaded(object sender, RoutedEventArgs e)
        {
            // The DataContext must already be a ChangePasswordViewModel when loading finishes,
            // because vm is used without a null check.
            var vm = this.DataContext as ChangePasswordViewModel;
            if (vm.AdminMode)
                txtPassword.Focus();
            else
                txtPasswordold.Focus();

        }




    }
}
