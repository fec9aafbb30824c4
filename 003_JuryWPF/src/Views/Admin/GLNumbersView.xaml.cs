/*
 * Code-behind for an admin grid view that puts its grid into a fixed starting state: no user
 * sorting, an ascending sort on the "Code" column, and no column filters. The constructor stores
 * itself in a static field for GetInstance and then runs that reset. The MouseRightButtonUp
 * handler runs the same reset again, and the export handlers either open a print preview or write
 * the grid to a file, depending on a global setting. After each filter change the view model saves
 * and the first row of its collection is selected. RemoveEvents lets the host detach the view
 * model from the event aggregator.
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
    /// Interaction logic for GLNumbersView.xaml
    /// </summary>
    public partial class GLNumbersView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Holds the most recently constructed view. Each new instance overwrites it, and nothing
        /// here clears it.
        /// </summary>
        static GLNumbersView _this;
        public GLNumbersView()
        {
            _this = this;
            InitializeComponent();
            
            // Must come after InitializeComponent, because GLNumbersGrid and its columns exist
            // only once the XAML has loaded. The handler ignores its arguments, so passing null is
            // harmless.
            MouseRightButtonUp(this, null);
            
        }

        public static GLNumbersView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Does nothing when DataContext is null or does not derive from ViewModelBase.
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
        /// Asks the shared service container for the aggregator on every access instead of caching
        /// it.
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
            ClearGridFilters(GLNumbersGrid);
        }

        /// <summary>
        /// Works in three stages: drop every sort descriptor and each column's sort arrow, add one
        /// ascending sort on the column keyed "Code", then clear all column filters. Any exception
        /// is swallowed, so a failure partway through leaves the grid partly reset.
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

                ColumnSortDescriptor colSortDesc = new ColumnSortDescriptor() { Column = grid.Columns["Code"] };
                colSortDesc.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                grid.SortDescriptors.Add(colSortDesc);

                // Suspending notifications batches the per-column filter removals, so the grid
                // re-filters once on resume instead of once per column.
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
        /// When ReportGridPrintPreview equals 1, opens a landscape preview scaled two pages wide
        /// instead of exporting. Any other value writes a CSV file.
        /// </summary>
        private void ExportToCSV(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
                PrintExtensions.PrintPreview(GLNumbersGrid, PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            else
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(GLNumbersGrid, false);
        }

        private void ExportToExcel(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses the same export method as the CSV handler; the true flag selects the Excel
            // output.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(GLNumbersGrid, true);
        }

        /// <summary>
        /// Saves through the view model first, then selects the first item of GLNumbersCollection,
        /// or clears the selection when the collection is empty.
        /// </summary>
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as Jury.WPF.ViewModels.Admin.GLNumbersViewModel).Save();

            var view = (DataContext as Jury.WPF.ViewModels.Admin.GLNumbersViewModel).GLNumbersCollection;
            if (view.Count > 0)
                GLNumbersGrid.SelectedItem = view[0];
            else
                GLNumbersGrid.SelectedItem = null;
        }

        #endregion
    }
}
