using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Printing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels.Admin;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Jury.WPF.Views.Admin
{
    public class PoolTypesView : UserControl, IUnSubscribe, IComponentConnector
    {
        private static PoolTypesView _this;

        internal System.Windows.Controls.Grid MainMenu;

        internal RadGridView PoolTypesGrid;

        internal GridViewComboBoxColumn CreateByUserId;

        internal GridViewDataColumn CreateDate;

        internal GridViewComboBoxColumn ModifyByUserId;

        internal GridViewDataColumn ModifyDate;

        private bool _contentLoaded;

        public PoolTypesView()
        {
            _this = this;
            InitializeComponent();
            MouseRightButtonUp(this, null);
        }

        public static PoolTypesView GetInstance()
        {
            return _this;
        }

        public void RemoveEvents()
        {
            if (DataContext is Jury.WPF.Utility.ViewModelBase viewModelBase)
            {
                viewModelBase.UnSubscribeToEvents();
            }
        }

        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator => GetService<Microsoft.Practices.Prism.Events.IEventAggregator>();

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(PoolTypesGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                ColumnSortDescriptor item = new ColumnSortDescriptor
                {
                    Column = grid.Columns["Description"],
                    SortDirection = ListSortDirection.Ascending
                };
                grid.SortDescriptors.Add(item);
                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }

        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                global::Jury.WPF.Utility.PrintExtensions.PrintPreview(PoolTypesGrid, System.Printing.PageOrientation.Landscape, global::Jury.WPF.Utility.PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(PoolTypesGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(PoolTypesGrid, true, false, "", null);
        }

        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as PoolTypesViewModel).Save();
            var queryableCollectionView = (DataContext as PoolTypesViewModel).PoolTypesCollection;
            if (queryableCollectionView.Count > 0)
            {
                PoolTypesGrid.SelectedItem = queryableCollectionView[0];
            }
            else
            {
                PoolTypesGrid.SelectedItem = null;
            }
        }

        private void TextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5 && DataContext is PoolTypesViewModel poolTypesViewModel)
            {
                poolTypesViewModel.UpdateDistrict();
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                Uri resourceLocator = new Uri("/Jury.WPF;component/views/admin/pooltypesview.xaml", UriKind.Relative);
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
                    MainMenu = (global::System.Windows.Controls.Grid)target;
                    break;
                case 2:
                    PoolTypesGrid = (global::Telerik.Windows.Controls.RadGridView)target;
                    ((UIElement)PoolTypesGrid).MouseRightButtonUp += MouseRightButtonUp;
                    ((GridViewDataControl)PoolTypesGrid).Filtered += Grid_Filtered;
                    break;
                case 3:
                    CreateByUserId = (global::Telerik.Windows.Controls.GridViewComboBoxColumn)target;
                    break;
                case 4:
                    CreateDate = (global::Telerik.Windows.Controls.GridViewDataColumn)target;
                    break;
                case 5:
                    ModifyByUserId = (global::Telerik.Windows.Controls.GridViewComboBoxColumn)target;
                    break;
                case 6:
                    ModifyDate = (global::Telerik.Windows.Controls.GridViewDataColumn)target;
                    break;
                case 7:
                    ((ButtonBase)(RadRibbonButton)target).Click += ExportToCSV;
                    break;
                case 8:
                    ((ButtonBase)(RadRibbonButton)target).Click += ExportToExcel;
                    break;
                case 9:
                    ((global::System.Windows.Controls.TextBox)target).KeyUp += TextBox_KeyUp;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
