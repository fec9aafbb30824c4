/*
 * Code-behind for a document selection window that puts keyboard focus on cboDocument once the
 * window has loaded.
 */
using System.Windows;
using Jury.WPF.ViewModels;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SelectDocumentWindow.xaml
    /// </summary>
    public partial class SelectDocumentWindow : Window
    {
        public SelectDocumentWindow()
        {
            InitializeComponent();
        }

        private void win_loaded(object sender, RoutedEventArgs e)
        {
            this.cboDocument.Focus();
        }

    }
}
