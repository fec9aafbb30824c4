using System.Windows;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for PanelJurorActionView.xaml
    /// </summary>
    public partial class PanelJurorActionView
    {
        /// <summary>
        /// Has no code-behind logic beyond loading its XAML.
        /// </summary>
        public PanelJurorActionView()
        {
            InitializeComponent();

        }
    }
}
