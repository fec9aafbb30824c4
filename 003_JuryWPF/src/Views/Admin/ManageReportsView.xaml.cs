/*
 * Code-behind for an admin view holding two grids, ReportsGrid and ReportParametersGrid, with a
 * shared reset and separate export handlers for each. The constructor records itself in a static
 * field for GetInstance, then resets both grids. ReportsGrid gets an ascending "Code" sort and
 * ReportParametersGrid an ascending "Id" sort, both with filters cleared. Two MouseRightButtonUp
 * handlers repeat the reset, one per grid, and the handlers suffixed 2 export the parameters grid.
 * Only ReportsGrid has a filter handler: it saves through the view model and reselects its first
 * row. RemoveEvents detaches the view model from the event aggregator.
 */
using System.Windows.Controls;
using Jury.WPF.Utility;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Utility;
using Microsoft.Practices.Prism.Events;
using System.Printing;

using System.Windows;
using System.Windows.Controls;
using Jury.WPF;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using System.ComponentModel;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using ViewModelBase = Jury.WPF.Utility.ViewModelBase;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for ManageReportsView.xaml
    /// </summary>
    public partial class ManageReportsView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Last constructed instance; each new view overwrites it, and nothing here clears it.
        /// </summary>
        static ManageReportsView _this;
        public ManageReportsView()
        {
            _this = this;
            InitializeComponent();

            // Both resets run after InitializeComponent, because the grids exist only once the
            // XAML has loaded. The handlers ignore their null arguments.
            MouseRightButtonUp(this, null);

            MouseRightButtonUpP(this, null);
        }

        public static ManageReportsView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Does nothing unless DataContext derives from ViewModelBase.
        /// </summary>
        public void RemoveEvents()
        {
            var viewModel = this.DataContext as ViewModelBase;
            if (viewModel != null)
            {
                //Remove event from aggregator
                viewModel.UnSubscribeToEvents();
            }
        }

        /// <summary>
        /// Fetched from the service container on each access, not cached.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get
            {
                return GetService<IEventAggregator>();
            }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return this.EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();

        }

        #region Menu Handlers
                
        private void MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ClearGridFilters(ReportsGrid);
        }
        private void MouseRightButtonUpP(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ClearGridFilters(ReportParametersGrid);
        }
        /// <summary>
        /// The default sort column is chosen by the grid's Name. Exactly "ReportsGrid" sorts by
        /// "Code", and any other grid, including ReportParametersGrid, sorts by "Id", so renaming a
        /// grid in XAML silently changes its sort. All exceptions are swallowed, which can leave a
        /// grid partly reset.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                if (grid.Name == "ReportsGrid")
                {
                    ColumnSortDescriptor colSortDesc = new ColumnSortDescriptor() { Column = grid.Columns["Code"] };
                    colSortDesc.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                    grid.SortDescriptors.Add(colSortDesc);
                }
                else
                {
                    ColumnSortDescriptor colSortDesc = new ColumnSortDescriptor() { Column = grid.Columns["Id"] };
                    colSortDesc.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                    grid.SortDescriptors.Add(colSortDesc);
                }

                // Suspending notifications makes the grid re-filter once after all columns are
                // cleared, instead of after each one.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {

            }
        }

        
        /// <summary>
        /// Acts on ReportsGrid. A ReportGridPrintPreview value of 1 opens a landscape preview two
        /// pages wide; anything else exports CSV.
        /// </summary>
        private void ExportToCSV(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
                PrintExtensions.PrintPreview(ReportsGrid, PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            else
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(ReportsGrid, false);
        }

        private void ExportToExcel(object sender, System.Windows.RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(ReportsGrid, true);
        }

        /// <summary>
        /// Same logic as ExportToCSV, but for ReportParametersGrid.
        /// </summary>
        private void ExportToCSV2(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
                PrintExtensions.PrintPreview(ReportParametersGrid, PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            else
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(ReportParametersGrid, false);
        }

        /// <summary>
        /// Passing true to the shared export method selects Excel output for the parameters grid.
        /// </summary>
        private void ExportToExcel2(object sender, System.Windows.RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(ReportParametersGrid, true);
        }

        /// <summary>
        /// Touches only ReportsGrid. It saves through the view model, then selects the first item
        /// of ReportsCollection, or clears the selection when the collection is empty.
        /// </summary>
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as Jury.WPF.ViewModels.Admin.ManageReportsViewModel).Save();

            var view = (DataContext as Jury.WPF.ViewModels.Admin.ManageReportsViewModel).ReportsCollection;
            if (view.Count > 0)
                ReportsGrid.SelectedItem = view[0];
            else
                ReportsGrid.SelectedItem = null;
        }
        #endregion
    }
}
