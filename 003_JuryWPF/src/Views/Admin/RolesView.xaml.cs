/*
 * Code-behind for a roles admin screen with three Telerik grids (roles, role rights and role
 * users) whose data comes from the RolesViewModel set as DataContext. When the view is built, it
 * sorts the roles grid ascending by RoleName and removes all filters. After each filter change, it
 * saves through the view model and selects the first remaining role. Each grid has button handlers
 * that either open a print preview or export the grid, depending on a global setting. The event
 * aggregator and other services are looked up in the shared ServiceContainer.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Jury.WPF.ViewModels.Admin;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using ViewModelExportGridToFileFormat;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.WPF.Utility;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for RolesView.xaml
    /// </summary>
    public partial class RolesView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Holds the most recently constructed view; every new instance overwrites it, and it is
        /// null until the first one is built.
        /// </summary>
        private static RolesView _this;

        public RolesView()
        {
            _this = this;
            InitializeComponent();

            // Called directly, with a null event argument, to apply the default sort and cleared
            // filters once; it must come after InitializeComponent, which creates RolesGrid.
            MouseRightButtonUp(this, null);
        }

        public static RolesView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Unsubscribing is left to the view model; if DataContext is not a ViewModelBase, nothing
        /// happens.
        /// </summary>
        public void RemoveEvents()
        {
            ViewModelBase WpfModel = this.DataContext as ViewModelBase;
            if (WpfModel == null)
                return;

            WpfModel.UnSubscribeToEvents();
        }

        /// <summary>
        /// Resolved from the ServiceContainer on every access rather than cached.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        protected TEvent GetEvent<TEvent>()
          where TEvent : EventBase, new()
        {
            return this.EventAggregator.GetEvent<TEvent>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(RolesGrid);
        }

        /// <summary>
        /// Resets sorting first and filtering second; any exception is swallowed, so a failure
        /// partway through leaves the grid partly reset.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();

                foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }

                // After the clear, the grid is always re-sorted ascending on the RoleName column,
                // so a reset means "by name" rather than unsorted.
                ColumnSortDescriptor cs = new ColumnSortDescriptor()
                {
                    Column = grid.Columns["RoleName"],
                    SortDirection = ListSortDirection.Ascending
                };

                grid.SortDescriptors.Add(cs);



                // Suspending notifications makes the per-column ClearFilters calls report as one
                // change when resumed, instead of one change per column.
                grid.FilterDescriptors.SuspendNotifications();

                foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                {
                    col.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();

            }
            catch { }
        }

        /// <summary>
        /// When ReportGridPrintPreview equals 1, this shows a landscape print preview of RolesGrid
        /// zoomed two pages wide; any other value exports the grid with the exporter's first flag
        /// false.
        /// </summary>
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {

            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PrintExtensions.PrintPreview(RolesGrid,
                    PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
                ViewModelExportGridToFile.ExportToCSV(RolesGrid, false, false, "", null);


        }

        /// <summary>
        /// Uses the same exporter as the CSV handler, but with its first flag true and no
        /// print-preview branch.
        /// </summary>
        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFile.ExportToCSV(RolesGrid, true, false, "", null);
        }

        /// <summary>
        /// The handlers numbered 2 and 3 repeat the same logic for RoleRightsGrid and
        /// RoleUsersGrid.
        /// </summary>
        private void ExportToCSV2(object sender, RoutedEventArgs e)
        {

            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PrintExtensions.PrintPreview(RoleRightsGrid,
                    PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
                ViewModelExportGridToFile.ExportToCSV(RoleRightsGrid, false, false, "", null);


        }

        private void ExportToExcel2(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFile.ExportToCSV(RoleRightsGrid, true, false, "", null);
        }

        private void ExportToCSV3(object sender, RoutedEventArgs e)
        {

            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PrintExtensions.PrintPreview(RoleUsersGrid,
                    PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
                ViewModelExportGridToFile.ExportToCSV(RoleUsersGrid, false, false, "", null);


        }

        private void ExportToExcel3(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFile.ExportToCSV(RoleUsersGrid, true, false, "", null);
        }
        /// <summary>
        /// Saves through the view model first, then selects the first item of RolesCollection, or
        /// clears the selection if the collection is empty; for example, if a filter leaves 3
        /// roles, item 0 becomes selected.
        /// </summary>
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as RolesViewModel).Save();
            var collectionView = (DataContext as RolesViewModel).RolesCollection;
            if (collectionView.Count > 0)
                RolesGrid.SelectedItem = collectionView[0];
            else
                RolesGrid.SelectedItem = null;
        }
    }
}
