/*
 * Code-behind for a user control around the LookupListsGrid RadGridView. When built, it stores
 * itself in a static field returned by GetInstance and resets the grid to an ascending sort on the
 * "ListName" column with no filters; a right-click repeats this reset. The export buttons either
 * open a landscape print preview or write CSV/Excel through ViewModelExportGridToFile, depending
 * on a setting. Each filter change saves the view model and selects the first item of its
 * LookupListsCollection.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Jury.WPF.ViewModels.Admin;
using System.ComponentModel;
using Telerik.Windows.Controls.GridView;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using ViewModelExportGridToFileFormat;
using System.Windows.Controls;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using System.Printing;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for LookupListView.xaml
    /// </summary>
    public partial class LookupListView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Overwritten by every new instance, so GetInstance returns the last one built.
        /// </summary>
        static LookupListView _this;
        public LookupListView()
        {
            _this = this;
            InitializeComponent();
            // Runs after InitializeComponent so LookupListsGrid exists; the handler ignores its
            // arguments, so passing null works.
            MouseRightButtonUp(this, null);  //Clear Filters from grid
        }

        public static LookupListView GetInstance()
        {
            return _this;
        }

        public void RemoveEvents()
        {


            // Does nothing when the DataContext is not a ViewModelBase.
            var baseVM = this.DataContext as Jury.WPF.Utility.ViewModelBase;

            if (baseVM == null)
                return;
            baseVM.UnSubscribeToEvents();
        }

        protected IEventAggregator EventAggregator
        {
            get
            {
                // Resolved from ServiceContainer each time it is read.
                return this.GetService<IEventAggregator>();
            }
        }

        protected TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            return EventAggregator.GetEvent<TEvent>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        #region Events

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(LookupListsGrid);
        }

        #endregion

        #region Grid Filter Methods
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                // Clearing first leaves the ListName descriptor as the only active sort.
                grid.SortDescriptors.Clear();

                foreach (var c in grid.Columns)
                {
                    c.SortingState = SortingState.None;
                }
                // An exception here or below, for example when no ListName column exists, is
                // caught and ignored, leaving the reset partly done.
                var descriptor = new ColumnSortDescriptor { Column = grid.Columns["ListName"] };
                descriptor.SortDirection = System.ComponentModel.ListSortDirection.Ascending;
                grid.SortDescriptors.Add(descriptor);

                // Filter clears are batched so the grid refilters once on resume.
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
        
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // A setting of 1 switches this button to print preview; other values export CSV.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                LookupListsGrid.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFile.ExportToCSV(LookupListsGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Passing true as the first flag gives Excel output instead of CSV.
            ViewModelExportGridToFile.ExportToCSV(LookupListsGrid, true, false, "", null);
        }
        #endregion

        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (this.DataContext as LookupListsViewModel).Save();
            var collection = (this.DataContext as LookupListsViewModel).LookupListsCollection;
            // Selects the collection's first element, for example index 0 of 3 items; an empty
            // collection clears the selection.
            if (collection.Count > 0)
            {
                LookupListsGrid.SelectedItem = collection[0];
            }
            else
            {
                LookupListsGrid.SelectedItem = null;
            }
        }
    }
}
