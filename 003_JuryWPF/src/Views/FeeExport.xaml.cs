/*
 * Code-behind for the fee export window; it holds no logic beyond loading its XAML in the
 * constructor.
 */
using Telerik.Windows.Controls;
using Jury.WPF.Utility;
using Jury.WPF.Events;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using System.Windows.Markup;
using System.Windows;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for FeeExport.xaml
    /// </summary>
    public partial class FeeExport : Window, IComponentConnector
    {
        public FeeExport()
        {
            InitializeComponent();
        }
    }
}
