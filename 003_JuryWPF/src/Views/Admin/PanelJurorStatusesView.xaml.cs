/*
 * Backs an admin screen whose Telerik grid lists panel juror statuses and keeps them sorted by the
 * Description column. Construction and a right click both run ClearGridFilters, which drops all
 * sorting and column filters and then reapplies an ascending Description sort. The export buttons
 * open a landscape print preview or export the grid, depending on a shared setting. After each
 * filter change, the view model is saved and the selection moves to the first item of its
 * collection.
 */
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.WPF.Domain.ServicesAdapter;
using Jury.WPF.Domain.DataContracts.GetPanelJurorStatus;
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
    /// Interaction logic for PanelJurorStatusesView.xaml
    /// </summary>
    public partial class PanelJurorStatusesView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Holds the most recently constructed view. Each new instance overwrites it, and it stays
        /// null until the first one is built.
        /// </summary>
        private static PanelJurorStatusesView _this;
        
        public PanelJurorStatusesView()
        {
            _this = this;
            InitializeComponent();
            // Must follow InitializeComponent, because the grid field is only set once the XAML
            // has loaded. Passing null arguments works because the handler ignores both of them.
            MouseRightButtonUp(this, null); // for default sorting
        }

        /// <summary>
        /// Returns the last instance constructed, which need not be the one currently shown, or
        /// null if none has been built yet.
        /// </summary>
        public static PanelJurorStatusesView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// If DataContext is not a ViewModelBase, the cast yields null and the call is skipped, so
        /// nothing is unsubscribed.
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
            ClearGridFilters(PanelJurorStatussGrid);
        }

        /// <summary>
        /// Clear all filters for the grid
        /// </summary>
        /// <param name="grid"></param>
        public void ClearGridFilters(RadGridView grid)
        {
            // If any step throws, the later steps are skipped and the exception is swallowed, so
            // the grid can be left partly reset with no error shown.
            try
            {
                // Existing descriptors are removed first so that the Description sort added below
                // is the only one in effect.
                grid.SortDescriptors.Clear();
                
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    // Resets each column's header sort state, because clearing the descriptors
                    // does not change it.
                    column.SortingState = SortingState.None;
                }
            
                ColumnSortDescriptor sort = new ColumnSortDescriptor
                {
                    Column = grid.Columns["Description"],
                    SortDirection = System.ComponentModel.ListSortDirection.Ascending
                };
                grid.SortDescriptors.Add(sort);

                // With notifications suspended, every column's filters are cleared before the grid
                // reacts once, on resume.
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
            // A setting value of exactly 1 makes this button open a print preview. Any other
            // value, such as 0, exports the grid as CSV instead.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PanelJurorStatussGrid.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFile.ExportToCSV(PanelJurorStatussGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Calls the same exporter as the CSV path and differs only in passing true as the
            // second argument.
            ViewModelExportGridToFile.ExportToCSV(PanelJurorStatussGrid, true, false, "", null);
        }

        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as PanelJurorStatusesViewModel).Save();
            var items = (DataContext as PanelJurorStatusesViewModel).PanelJurorStatussCollection;
            // With at least one entry, the first one becomes selected. An empty collection clears
            // the selection.
            if (items.Count>0)
                PanelJurorStatussGrid.SelectedItem = items[0];
            else
                PanelJurorStatussGrid.SelectedItem = null;
        }
    }
}
