namespace Jury.WPF.Views
{
    using System.Windows;

    /// <summary>
    /// Classe d'interaction logic for ReportImport.xaml
    /// </summary>
    public partial class ReportImport : Window
    {
        /// <summary>
        /// Only loads the XAML; the named buttons get no handlers here.
        /// </summary>
        public ReportImport()
        {
            // Creates the four named RadButton fields declared in the XAML.
            InitializeComponent();
        }
    }
}
