/*
 * Supports the admin grid of pool juror statuses, whose rows are sorted ascending by Description
 * by default. ClearGridFilters restores that state by removing every sort and column filter and
 * adding the Description sort back; it runs once at construction and again on each right click.
 * The two buttons export the grid through a shared helper, or open a landscape print preview when
 * a setting asks for it. Filtering triggers a save on the view model and reselects the first item
 * of its collection.
 */
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.WPF.Domain.ServicesAdapter;
using Jury.WPF.Domain.DataContracts.GetPoolJurorStatus;
using Jury.WPF.Utility;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Jury.WPF.ViewModels.Admin;
using ViewModelExportGridToFileFormat;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for PoolJurorStatusesView.xaml
    /// </summary>
    public partial class PoolJurorStatusesView : UserControl, IUnSubscribe
    {
        public PoolJurorStatusesView()
        {
            InitializeComponent();
            // Placed after InitializeComponent because the grid only exists once the XAML is
            // loaded. The null event arguments are unused by the handler.
            MouseRightButtonUp(this, null); // for default sorting
        }

        /// <summary>
        /// Unsubscribes the view model's events only when DataContext is a ViewModelBase; otherwise
        /// the call does nothing.
        /// </summary>
        public void RemoveEvents()
        {
            var vm = DataContext as Jury.WPF.Utility.ViewModelBase;
            vm?.UnSubscribeToEvents();
        }

        #region ServiceLocator

        /// <summary>
        /// Returns an instance of <see cref="IEventAggregator"/>.
        /// </summary>
        protected IEventAggregator EventAggregator => GetService<IEventAggregator>();

        /// <summary>
        /// Gets an event given its type.
        /// </summary>
        /// <typeparam name="T">A subclass of <see cref="EventBase"/>.</typeparam>
        /// <returns>An event given its type.</returns>
        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        /// <summary>
        /// Gets an instance of a registered type from <see cref="ServiceContainer"/>
        /// </summary>
        /// <typeparam name="T">Registered type</typeparam>
        /// <returns>The requested type.</returns>
        protected T GetService<T>() where T : class
        {
            return ClientServices.Container.ServiceContainer.Instance.GetService<T>();
        }

        #endregion

        /// <summary>
        /// Right Click event handler to reset all grid filters
        /// </summary>
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(PoolJurorStatussGrid);
        }

        /// <summary>
        /// Clear all filters for the grid
        /// </summary>
        /// <param name="grid"></param>
        public void ClearGridFilters(RadGridView grid)
        {
            // A thrown exception skips the remaining steps and is not reported, so the grid may be
            // only partly reset.
            try
            {
                // Removing all descriptors first guarantees that the Description sort added below
                // is the sole sort.
                grid.SortDescriptors.Clear();
                
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    // Each column's displayed sort state is set to none, because clearing the
                    // descriptors does not reset it.
                    column.SortingState = SortingState.None;
                }
            
                ColumnSortDescriptor sort = new ColumnSortDescriptor
                {
                    Column = grid.Columns["Description"],
                    SortDirection = System.ComponentModel.ListSortDirection.Ascending
                };
                // For example, rows listed as C, A, B end up shown as A, B, C.
                grid.SortDescriptors.Add(sort);

                // The filter collection stays quiet while each column is cleared and refreshes
                // once after resume.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {}
        }

        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // Exactly 1 selects the landscape print preview; every other value exports to CSV.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PoolJurorStatussGrid.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFile.ExportToCSV(PoolJurorStatussGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Passes true as the second argument where the CSV branch passes false; otherwise the
            // calls are identical.
            ViewModelExportGridToFile.ExportToCSV(PoolJurorStatussGrid, true, false, "", null);
        }

        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as PoolJurorStatusesViewModel).Save();
            var items = (DataContext as PoolJurorStatusesViewModel).PoolJurorStatussCollection;
            // A non-empty collection puts its first entry into SelectedItem, while an empty one
            // sets SelectedItem to null.
            if (items.Count>0)
                PoolJurorStatussGrid.SelectedItem = items[0];
            else
                PoolJurorStatussGrid.SelectedItem = null;
        }
    }
}
