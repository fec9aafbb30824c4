/*
 * Shows the court rooms grid and resets it on right click. A reset clears all sorts, every
 * column's sort state and every column filter, then reapplies a single ascending sort on the
 * Description column; the constructor runs this once so the grid opens in that order. The export
 * buttons pass the grid to the shared export helper, or open a landscape print preview when the
 * setting asks for one. After a filter is applied, the view model is saved and the first row of
 * its collection is selected.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using System.ComponentModel;
using Telerik.Windows.Controls.GridView;
using Jury.WPF.ViewModels.Admin;
using Telerik.Windows.Data;
using System.Windows.Input;
using System.Windows;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for CourtRoomsView.xaml
    /// </summary>
    public partial class CourtRoomsView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Every constructor call overwrites this field, so GetInstance returns the view built most
        /// recently, which may not be the one still on screen.
        /// </summary>
        private static CourtRoomsView _this;
        public CourtRoomsView()
        {
            _this = this;
            InitializeComponent();
            // Reuses the right-click handler with no event arguments. The handler ignores both, so
            // this call only applies the default Description sort.
            MouseRightButtonUp(this, null); // clear the filters on the grid.
            
        }
        public static CourtRoomsView GetInstance() { return _this; }
        public void RemoveEvents()
        {
            // Only a view model derived from ViewModelBase is told to unsubscribe; any other
            // DataContext is left alone.
            if (DataContext is Utility.ViewModelBase vm)
            {
                vm.UnSubscribeToEvents();
            }
        }
        #region IServices

        /// <summary>
        /// Gets the <see cref="IEventAggregator"/> instance against which events can be subscribed.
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
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        #endregion

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(CourtRoomsGrid);
        }
        /// <summary>
        /// Clears the grid filters.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                
                foreach (var col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }
                // After clearing, the grid is put back into ascending Description order rather
                // than left unsorted.
                var d = new ColumnSortDescriptor() { Column = grid.Columns["Description"] };
                d.SortDirection = ListSortDirection.Ascending;
                grid.SortDescriptors.Add(d);
                // Notifications are held while each column drops its filters, so the grid
                // re-filters once for the whole batch.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (GridViewColumn col in grid.Columns)
                {
                    col.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            { }
        }
        /// <summary>
        /// Exports the grid to csv file.
        /// </summary>
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // A setting value of 1 turns the CSV button into a two-page-wide landscape print
            // preview and skips the export.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                Utility.PrintExtensions.PrintPreview(CourtRoomsGrid,
                    System.Printing.PageOrientation.Landscape, Utility.PrintExtensions.ZoomType.TwoWide);
                return;
            }
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(CourtRoomsGrid, false, false, "", null);
        }
        /// <summary>
        /// Exports the grid to excel.
        /// </summary>
        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Uses the same helper as the CSV export, but passes true as the second argument.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(CourtRoomsGrid, true, false, "", null);
        }
        private void Grid_Filtered(object sender, Telerik.Windows.Controls.GridView.GridViewFilteredEventArgs e)
        {
            var vm = (DataContext as CourtRoomsViewModel);
            vm.Save();
            var data = vm.CourtRoomsCollection;
            // Keeps a row selected after filtering: the first item, or none when the collection is
            // empty.
            if (data.Count > 0)
            {
                CourtRoomsGrid.SelectedItem = data[0];
            }
            else
                CourtRoomsGrid.SelectedItem = null;
        }
    }
}
