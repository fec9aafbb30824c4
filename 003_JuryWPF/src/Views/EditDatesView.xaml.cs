/*
 * Dialog for editing dates that puts keyboard focus in the dates text box as soon as it is built.
 */
using System.Windows;
using System.Windows.Controls;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for EditDatesView.xaml
    /// </summary>
    public partial class EditDatesView : Window
    {
        public EditDatesView()
        {
            InitializeComponent();
            txtDates.Focus();
        }

    }
}
