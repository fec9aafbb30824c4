/*
 * Window that records each newly built instance in a static field, so GetInstance returns the most
 * recently constructed one, or null before any exists.
 */
using Telerik.Windows.Controls;
using System.Windows;
using System.Windows.Markup;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for GetDateView.xaml
    /// </summary>
    public partial class GetDateView : Window, IComponentConnector
    {
        static GetDateView _this; 

        public GetDateView()
        {
            _this = this;

            InitializeComponent();
        }

        public static GetDateView GetInstance()
        {
            return _this;
        }
    }
}
