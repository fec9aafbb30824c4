/*
 * Window whose constructor loads the XAML and then puts keyboard focus on numseed1; the order
 * matters because numseed1 exists only after InitializeComponent.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Markup;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for GetSeedsView.xaml
    /// </summary>
    public partial class GetSeedsView : Window, IComponentConnector
    {
        public GetSeedsView()
        {
            InitializeComponent();

            numseed1.Focus();
        }
    }
}
