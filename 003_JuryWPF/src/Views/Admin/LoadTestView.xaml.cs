/*
 * Code-behind for an admin grid view that offers export and a grid reset for LoadTestsGrid. Unlike
 * its sibling views, it keeps no static instance and does not reset the grid when constructed. The
 * reset runs only from the MouseRightButtonUp handler, and it adds no default sort, so the grid
 * falls back to its source order. The export handlers depend on a global setting to choose between
 * print preview and file output. RemoveEvents lets the host detach the view model from the event
 * aggregator before the view is dropped.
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
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using ViewModelBase = Jury.WPF.Utility.ViewModelBase;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for LoadTestView.xaml
    /// </summary>
    public partial class LoadTestView : UserControl, IUnSubscribe
    {
        public LoadTestView()
        {
            InitializeComponent();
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
        /// Resolved from the shared service container on each access; the value is not cached.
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
            ClearGridFilters(LoadTestsGrid);
        }

        /// <summary>
        /// Clears every sort descriptor and column sort arrow, then every column filter, and
        /// applies no replacement sort. Exceptions are swallowed, so a partial reset is possible.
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
               
                // Batches the filter removals so the grid re-filters once, not once per column.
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
        /// A ReportGridPrintPreview value of 1 shows a landscape preview two pages wide; any other
        /// value exports CSV.
        /// </summary>
        private void ExportToCSV(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Singleton.Setting.ReportGridPrintPreview == 1)
                PrintExtensions.PrintPreview(LoadTestsGrid, PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            else
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(LoadTestsGrid, false);
        }

        private void ExportToExcel(object sender, System.Windows.RoutedEventArgs e)
        {
            // Shares the CSV export method; passing true selects Excel output.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(LoadTestsGrid, true);
        }
        
        #endregion

    }
}
