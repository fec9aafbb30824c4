/*
 * Code-behind for the document types admin screen: it resets the grid's sort and filters, exports
 * or print-previews the grid, and reselects a row after filtering. On construction it records
 * itself in a static field that GetInstance hands out. It then applies the default sort of
 * ascending Code with no filters. After each filter change it saves through the view model and
 * selects the first remaining row. RemoveEvents lets the host tear down the view model's event
 * subscriptions.
 */
using Jury.Domain.ComplexTypes;
using Jury.Domain.Entities;
using Jury.Domain.Entities.Base;
using Jury.WPF.Services.Jury;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels.Admin;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Microsoft.Practices.Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.WPF.ClientServices.Container;
using System.ComponentModel;
using ViewModelExportGridToFileFormat;
using System.Printing;

using Colors = System.Windows.Media.Colors;
using GridViewHeaderCell = Telerik.Windows.Controls.GridView.GridViewHeaderCell;
using GridViewRow = Telerik.Windows.Controls.GridView.GridViewRow;
namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for DocumentTypesView.xaml
    /// </summary>
    public partial class DocumentTypesView : System.Windows.Controls.UserControl, IUnSubscribe
    {
        /// <summary>
        /// Each constructor call overwrites this, so GetInstance returns the most recently built
        /// view, or null before any has been built.
        /// </summary>
        private static DocumentTypesView _this;
        public DocumentTypesView()
        {
            _this = this;
            InitializeComponent();
            // Must run after InitializeComponent, which assigns DocumentTypesGrid; it gives the
            // new view its default sort and empty filters.
            MouseRightButtonUp(this, null);
        }

        public static DocumentTypesView GetInstance()
        {
            return _this;
        }
        #region Remove Events
        public void RemoveEvents()
        {
            // If DataContext is null or not a ViewModelBase, nothing is unsubscribed.
            var vm = DataContext as Jury.WPF.Utility.ViewModelBase;
            if (vm == null) return;
            //Remove any attached event subscriptions the view model has
            vm.UnSubscribeToEvents();
        }
        #endregion Remove Events
        #region Events and Services
        protected IEventAggregator EventAggregator
        {
            // Resolved from the service container on every access; it is not cached.
            get { return GetService<IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }
        #endregion Events and Services

        #region Clear Filters

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(DocumentTypesGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            // Any exception is caught and ignored, so a reset that fails part-way stops where it
            // failed without reporting anything.
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var c in grid.Columns)
                {
                    c.SortingState = SortingState.None;
                }
                // Every column's sort state is cleared first, so the grid ends with a single
                // ascending sort on the Code column.
                ColumnSortDescriptor sd = new ColumnSortDescriptor() { Column = grid.Columns["Code"], SortDirection = ListSortDirection.Ascending }; grid.SortDescriptors.Add(sd);
                // Notifications are suspended while each column's filters are cleared, so the grid
                // reacts once on resume rather than once per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var c in grid.Columns)
                {
                    c.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }
        #endregion Clear Filters
       
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // When the ReportGridPrintPreview setting is 1, this shows a landscape print preview
            // two pages wide instead of exporting; any other value exports to CSV.
            if (Singleton.Setting.ReportGridPrintPreview == (byte)1)
            {
                DocumentTypesGrid.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFile.ExportToCSV(DocumentTypesGrid);
            }
        }
        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Calls the same export routine with true as an extra argument and ignores the
            // print-preview setting.
            ViewModelExportGridToFile.ExportToCSV(DocumentTypesGrid, true);
        }

        
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
          DocumentTypesViewModel vm=  (DataContext as DocumentTypesViewModel);
            // Saves first, then picks a row from the view model's filtered collection: a filter
            // leaving three rows selects the first of them, and one leaving none clears the
            // selection.
            vm.Save();
            Telerik.Windows.Data.QueryableCollectionView c = vm.DocumentTypesCollection;
            if (c.Count > 0) { DocumentTypesGrid.SelectedItem = c[0]; } else { DocumentTypesGrid.SelectedItem = null; };
        }

    }
}
