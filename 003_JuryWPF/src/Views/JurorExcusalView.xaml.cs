/*
 * Window that stores each newly built instance in a static field for GetInstance; beyond loading
 * its XAML it holds no logic, and its check box visibility handler is empty.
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
    /// Interaction logic for JurorExcusalView.xaml
    /// </summary>
    public partial class JurorExcusalView : Window, IComponentConnector
    {
        /// <summary>
        /// Overwritten by every constructor call and null before the first.
        /// </summary>
        static JurorExcusalView _this;

        public JurorExcusalView()
        {
            _this = this;

            InitializeComponent();
        }

        public static JurorExcusalView GetInstance()
        {
            return _this;
        }

        private void CheckBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
