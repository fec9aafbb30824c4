/*
 * Code-behind for an admin view of RightsGrid that resets the grid to an ascending "RightName"
 * sort with all column filters cleared. The reset runs at construction and again from the
 * MouseRightButtonUp handler. The constructor also stores the instance in a static field for
 * GetInstance. The export handlers choose between print preview and file output based on a global
 * setting. After each filter change the view model saves and the first row of RightsCollection is
 * selected. RemoveEvents lets the host unsubscribe the view model from the event aggregator.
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
    /// Interaction logic for RightsView.xaml
    /// </summary>
    public partial class RightsView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Most recently constructed view; overwritten by each new instance and never cleared here.
        /// </summary>
        static RightsView _this;
        public RightsView()
        {
            _this = this;
            InitializeComponent();
            
            // Placed after InitializeComponent, because RightsGrid and its columns exist only once
            // the XAML has loaded. The handler ignores its null arguments.
            MouseRightButtonUp(this, null);
            
        }

        public static RightsView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Has no effect unless DataContext derives from ViewModelBase.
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
        /// Looked up in the service container on every access.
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
            ClearGridFilters(RightsGrid);
        }

        /// <summary>
        /// Drops all sorts and column sort arrows, adds one ascending sort on the column keyed
        /// "RightName", then clears every column filter. Any exception is swallowed, so a failure
        /// can leave the grid partly reset.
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

                ColumnSortDescriptor colSortDesc = new ColumnSortDescriptor() { Column = grid.Columns["RightName"] };
                colSortDesc.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                grid.SortDescriptors.Add(colSortDesc);

                // Batches the filter removals so the grid re-filters once on resume.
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
        /// A ReportGridPrintPreview value of 1 opens a landscape preview two pages wide instead of
        /// exporting; any other value writes CSV.
        /// </summary>
        private void ExportToCSV(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
                PrintExtensions.PrintPreview(RightsGrid, PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            else
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(RightsGrid, false);
        }

        private void ExportToExcel(object sender, System.Windows.RoutedEventArgs e)
        {
            // Same export method as the CSV handler; true selects Excel output.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(RightsGrid, true);
        }

        /// <summary>
        /// Saves through the view model first, then selects the first item of RightsCollection, or
        /// clears the selection when it is empty.
        /// </summary>
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as Jury.WPF.ViewModels.Admin.RightsViewModel).Save();

            var view = (DataContext as Jury.WPF.ViewModels.Admin.RightsViewModel).RightsCollection;
            if (view.Count > 0)
                RightsGrid.SelectedItem = view[0];
            else
                RightsGrid.SelectedItem = null;
        }
        #endregion
    }
}
