/*
 * Drives an admin screen whose Telerik grid shows panel statuses in ascending Description order.
 * ClearGridFilters is the single reset routine: the constructor runs it to set the default sort,
 * and a right click runs it again to discard user sorts and filters. One button chooses between
 * print preview and CSV export from a shared setting, and the other always exports through the
 * same helper. Each filter change saves the view model and then points the grid selection at the
 * first entry of its collection.
 */
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.WPF.Domain.ServicesAdapter;
using Jury.WPF.Domain.DataContracts.GetPanelStatus;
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
    /// Interaction logic for PanelStatusesView.xaml
    /// </summary>
    public partial class PanelStatusesView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Overwritten by every constructor call, so it always refers to the newest instance.
        /// </summary>
        private static PanelStatusesView _this;
        
        public PanelStatusesView()
        {
            _this = this;
            InitializeComponent();
            // Runs only after InitializeComponent, because PanelStatussGrid is assigned during
            // XAML loading and would be null earlier.
            MouseRightButtonUp(this, null); // for default sorting
        }

        /// <summary>
        /// Returns the newest constructed view, or null before any has been created.
        /// </summary>
        public static PanelStatusesView GetInstance()
        {
            return _this;
        }

        public void RemoveEvents()
        {
            // The null-conditional call means a DataContext of any other type, or no DataContext
            // at all, leaves subscriptions untouched.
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
            ClearGridFilters(PanelStatussGrid);
        }

        /// <summary>
        /// Clear all filters for the grid
        /// </summary>
        /// <param name="grid"></param>
        public void ClearGridFilters(RadGridView grid)
        {
            // Any exception aborts the remaining steps silently, which can leave sorting reset but
            // filters still applied.
            try
            {
                grid.SortDescriptors.Clear();
                
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    // Clears the sort arrow shown on each header so it matches the now-empty
                    // descriptor list.
                    column.SortingState = SortingState.None;
                }
            
                ColumnSortDescriptor sort = new ColumnSortDescriptor
                {
                    Column = grid.Columns["Description"],
                    SortDirection = System.ComponentModel.ListSortDirection.Ascending
                };
                // After this, the grid is sorted by Description A to Z, whatever sorting the user
                // had applied.
                grid.SortDescriptors.Add(sort);

                // Batching the per-column clears between Suspend and Resume lets the grid refresh
                // once instead of once per column.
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
            // Only the value 1 selects print preview. A value of 0 or 2, for example, falls
            // through to the CSV export.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PanelStatussGrid.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFile.ExportToCSV(PanelStatussGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Same call as the CSV branch except for true in the second argument.
            ViewModelExportGridToFile.ExportToCSV(PanelStatussGrid, true, false, "", null);
        }

        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as PanelStatusesViewModel).Save();
            var items = (DataContext as PanelStatusesViewModel).PanelStatussCollection;
            // For example, if the collection holds 3 statuses, the first is selected; if it holds
            // none, nothing is selected.
            if (items.Count>0)
                PanelStatussGrid.SelectedItem = items[0];
            else
                PanelStatussGrid.SelectedItem = null;
        }
    }
}
