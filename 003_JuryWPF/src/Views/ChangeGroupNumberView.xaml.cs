using System.Windows;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for ChangeGroupNumberView.xaml
    /// </summary>
    public partial class ChangeGroupNumberView : Window
    {
        /// <summary>
        /// The window holds no logic of its own beyond loading its XAML.
        /// </summary>
        public ChangeGroupNumberView()
        {
            this.InitializeComponent();
        }




    }
}
