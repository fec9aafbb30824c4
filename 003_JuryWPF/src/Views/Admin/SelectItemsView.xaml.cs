using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Jury.WPF.ViewModels.Admin;
using Telerik.Windows.Controls;

namespace Jury.WPF.Views.Admin
{
    public class SelectItemsView : Window, IComponentConnector
    {
        internal RadGridView MainGrid;

        private bool _contentLoaded;

        public SelectItemsView()
        {
            InitializeComponent();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as ViewModelSelectItems).Parms.Selected = true;
            Close();
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Uri resourceLocator = new Uri("/Jury.WPF;component/views/admin/selectitemsview.xaml", UriKind.Relative);
                global::System.Windows.Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    MainGrid = (global::Telerik.Windows.Controls.RadGridView)target;
                    break;
                case 2:
                    ((ButtonBase)(RadButton)target).Click += Select_Click;
                    break;
                case 3:
                    ((ButtonBase)(RadButton)target).Click += Cancel_Click;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
