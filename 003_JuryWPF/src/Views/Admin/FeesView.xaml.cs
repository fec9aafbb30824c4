/*
 * Code-behind for an admin fee screen with two Telerik grids, one for fees and one for fee
 * disbursements, plus a formula text box. The constructor stores the newest instance in a static
 * field that GetInstance returns, then applies the default sort and clears filters on both grids.
 * Key presses in the formula box open its context menu, and picking a menu item inserts that
 * item's header in braces at the caret. Export handlers either show a print preview or export a
 * grid, and Grid_Filtered saves through the view model before selecting the first row left in
 * FeesGrid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Reflection;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Jury.WPF.ViewModels.Admin;
using Jury.WPF.Utility;
using Singleton;

namespace Jury.WPF.Views.Admin
{
    public partial class FeesView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Holds only the most recently constructed view; each new FeesView overwrites it.
        /// </summary>
        static FeesView _this;
        
        protected T GetService<T>() where T : class
        {
            return ClientServices.Container.ServiceContainer.Instance.GetService<T>();
        }

        public FeesView()
        {
            _this = this;
            InitializeComponent();

            // These handlers are called directly with null arguments so both grids start with the
            // default sort and no filters. They must run after InitializeComponent, because the
            // grid fields are only set once the XAML has loaded.
            MouseRightButtonUp(this, null);
            MouseRightButtonUpFDB(this, null);
        }

        public static FeesView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Does nothing when the DataContext is not a ViewModelBase.
        /// </summary>
        public void RemoveEvents()
        {
            ViewModelBase viewModel = DataContext as ViewModelBase;
            if (viewModel == null)
                return;

            viewModel.UnSubscribeToEvents();
        }

        /// <summary>
        /// Resolved from the service container on every access rather than cached.
        /// </summary>
        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
        {
            get { return GetService<Microsoft.Practices.Prism.Events.IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        #region Events
        private void InsertField(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // F12, or F with either Ctrl key held, opens the formula box's context menu.
                case Key.F12:
                    RadContextMenu contextMenu = RadContextMenu.GetContextMenu(formula);
                    contextMenu.IsOpen = true;
                    break;
                case Key.F when e.KeyboardDevice.IsKeyDown(Key.LeftCtrl) || e.KeyboardDevice.IsKeyDown(Key.RightCtrl):
                    RadContextMenu contextMenu2 = RadContextMenu.GetContextMenu(formula);
                    contextMenu2.IsOpen = true;
                    break;
            }
        }

        /// <summary>
        /// Example: with text "A+B", caret at 2 and field " {X} ", the text becomes "A+ {X} B" and
        /// the caret moves to 7, just after the inserted text.
        /// </summary>
        private void InsertField(string field)
        {
            int originalPos = formula.CaretIndex;
            formula.Text = formula.Text.Insert(formula.CaretIndex, field);
            formula.CaretIndex = originalPos + field.Length;
        }

        private void RadMenuItem_Click(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // A header of "Rate" inserts " {Rate} ", with a space on each side.
            InsertField(" {" + ((sender as RadMenuItem).Header).ToString() + "} ");
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(FeesGrid);
        }

        private void MouseRightButtonUpFDB(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(FeesDisbursementGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            // Any exception is discarded, so a reset can stop partway without notice.
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                // FeesGrid is sorted ascending by Description. Any other grid is sorted ascending
                // by Id, which requires a column with that key.
                if (grid.Name == "FeesGrid")
                {
                    ColumnSortDescriptor sortDescriptor = new ColumnSortDescriptor
                    {
                        Column = grid.Columns["Description"],
                        SortDirection = System.ComponentModel.ListSortDirection.Ascending
                    };
                    grid.SortDescriptors.Add(sortDescriptor);
                }
                else
                {
                    ColumnSortDescriptor sortDescriptor = new ColumnSortDescriptor
                    {
                        Column = grid.Columns["Id"],
                        SortDirection = System.ComponentModel.ListSortDirection.Ascending
                    };
                    grid.SortDescriptors.Add(sortDescriptor);
                }

                // Notifications are suspended so that clearing each column's filters causes one
                // refresh instead of one per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var column in grid.Columns)
                {
                    column.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {

            }
        }
        #endregion

        #region Export

        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // When the setting equals 1, the CSV button shows a landscape print preview two pages
            // wide instead of exporting.
            if (Setting.ReportGridPrintPreview == 1)
            {
                FeesGrid.PrintPreview(System.Printing.PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(FeesGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // This is the same call as the CSV path except that the second argument is true, and
            // no print-preview setting is checked.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(FeesGrid, true, false, "", null);
        }

        /// <summary>
        /// Repeats ExportToCSV for the disbursement grid.
        /// </summary>
        private void ExportToCSV2(object sender, RoutedEventArgs e)
        {
            if (Setting.ReportGridPrintPreview == 1)
            {
                FeesDisbursementGrid.PrintPreview(System.Printing.PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(FeesDisbursementGrid, false, false, "", null);
            }
        }

        private void ExportToExcel2(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(FeesDisbursementGrid, true, false, "", null);
        }
        #endregion
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as FeesViewModel).Save();
            // Save runs before the filtered collection view is read.
            QueryableCollectionView view = (DataContext as FeesViewModel).FeesCollection;
            // Row 0 of the collection view becomes the selection, and an empty result clears the
            // selection.
            if (view.Count > 0)
            {
                FeesGrid.SelectedItem = view[0];
            }
            else
            {
                FeesGrid.SelectedItem = null;
            }
        }
    }
}
