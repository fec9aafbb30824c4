using System.Windows;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SelectMasterPoolView.xaml
    /// </summary>
    public partial class SelectMasterPoolView : Window
    {
        /// <summary>
        /// Built from XAML only; the pool list and buttons are wired by name.
        /// </summary>
        public SelectMasterPoolView()
        {
            this.InitializeComponent();
        }
    }
}
