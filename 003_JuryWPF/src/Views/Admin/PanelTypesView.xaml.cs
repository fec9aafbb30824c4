/*
 * Code-behind for the panel types admin grid, which defaults to an ascending sort on Description.
 * The constructor and the right-click handler share ClearGridFilters, which removes all sorts and
 * column filters and then reapplies that default sort. Printing and exporting go through a helper,
 * and a shared setting decides whether the first button previews or exports. When the user
 * filters, the view model is saved and the first item of its collection becomes the selected row.
 */
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.WPF.Domain.ServicesAdapter;
using Jury.WPF.Domain.DataContracts.GetPanelType;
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
    /// Interaction logic for PanelTypesView.xaml
    /// </summary>
    public partial class PanelTypesView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Static reference to the latest PanelTypesView built; it is replaced each time a new one
        /// is constructed.
        /// </summary>
        private static PanelTypesView _this;
        
        public PanelTypesView()
        {
            _this = this;
            InitializeComponent();
            // Applies the default Description sort at startup, which is why it must come after
            // InitializeComponent has created PanelTypesGrid.
            MouseRightButtonUp(this, null); // for default sorting
        }

        /// <summary>
        /// Gives callers the most recent instance, or null if the view was never constructed.
        /// </summary>
        public static PanelTypesView GetInstance()
        {
            return _this;
        }

        public void RemoveEvents()
        {
            // When DataContext is not a ViewModelBase, vm is null and the unsubscribe is skipped.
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
            // All services come from the shared container singleton, and an unregistered type
            // yields whatever that container returns.
            return ClientServices.Container.ServiceContainer.Instance.GetService<T>();
        }

        #endregion

        /// <summary>
        /// Right Click event handler to reset all grid filters
        /// </summary>
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(PanelTypesGrid);
        }

        /// <summary>
        /// Clear all filters for the grid
        /// </summary>
        /// <param name="grid"></param>
        public void ClearGridFilters(RadGridView grid)
        {
            // Exceptions are caught and discarded, so a failure midway leaves the grid in whatever
            // state the completed steps produced.
            try
            {
                // Descriptors are cleared before the new one is added, so exactly one sort remains
                // afterwards.
                grid.SortDescriptors.Clear();
                
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    // Header sort state is reset separately, because it is not tied to the cleared
                    // descriptor list.
                    column.SortingState = SortingState.None;
                }
            
                ColumnSortDescriptor sort = new ColumnSortDescriptor
                {
                    Column = grid.Columns["Description"],
                    SortDirection = System.ComponentModel.ListSortDirection.Ascending
                };
                grid.SortDescriptors.Add(sort);

                // Suspending change notifications makes clearing every column's filters count as
                // one update when resumed.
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
            // The setting must equal 1 for the preview; otherwise the grid is exported to CSV.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PanelTypesGrid.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFile.ExportToCSV(PanelTypesGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Reuses the CSV exporter, passing true instead of false as the second argument.
            ViewModelExportGridToFile.ExportToCSV(PanelTypesGrid, true, false, "", null);
        }

        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as PanelTypesViewModel).Save();
            var items = (DataContext as PanelTypesViewModel).PanelTypesCollection;
            // Selects the first of the view model's panel types when any exist, and otherwise
            // clears the selection.
            if (items.Count>0)
                PanelTypesGrid.SelectedItem = items[0];
            else
                PanelTypesGrid.SelectedItem = null;
        }
    }
}
