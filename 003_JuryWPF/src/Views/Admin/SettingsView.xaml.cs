/*
 * Code-behind for the settings grid screen. The constructor records the newest instance in a
 * static field for GetInstance and resets the grid's sorting and filters once the XAML is loaded.
 * Toolbar handlers either show a print preview or export the grid, depending on a setting flag.
 * Applying a filter saves the view model and reselects the first setting. RemoveEvents lets the
 * owner detach the view model's event subscriptions when the view is discarded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.WPF.Utility;
using Telerik.Windows.Controls;
using Jury.WPF.ViewModels.Admin;
using System.Windows.Threading;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Telerik.Windows.Media.Imaging;
using Telerik.Windows.Controls.Calendar;
using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices;
using Jury.WPF.Admin.Models;
using Jury.WPF.ClientServices.Container;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : UserControl, IUnSubscribe 
    {
        /// <summary>
        /// Holds only the most recently constructed view; GetInstance returns null before any view
        /// exists.
        /// </summary>
        private static SettingsView _this;

        public SettingsView()
        {   
            _this = this;
            this.InitializeComponent();
            // Called directly with null arguments after InitializeComponent, because SettingsGrid
            // only exists once the XAML is loaded.
            this.MouseRightButtonUp(this, null);
        }

        public static SettingsView GetInstance()
        {
            return _this;
        }

        public void RemoveEvents()
        {
            ViewModelBase dc = this.DataContext as ViewModelBase;
            if (dc == null)
                return;
            dc.UnSubscribeToEvents();
        }


        /// <summary>
        /// Resolved from the service container on every access; nothing is cached here.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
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

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // When the user clicks on the GRID we clear all the grid filters
            this.ClearGridFilters(this.SettingsGrid);
        }
        /// <summary>
        /// Clears all sorting, applies a default ascending sort on the SettingKey column, then
        /// removes every column filter. Any exception ends the method silently, so the grid can be
        /// left partly reset.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var item in grid.Columns)
                {
                    item.SortingState = Telerik.Windows.Controls.SortingState.None;
                }
                ColumnSortDescriptor colDesc = new ColumnSortDescriptor();
                colDesc.Column = grid.Columns["SettingKey"];
                colDesc.SortDirection = ListSortDirection.Ascending;
                grid.SortDescriptors.Add(colDesc);
                // Suspending notifications lets every column's filters be cleared with a single
                // refresh when notifications resume, instead of one per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var item in grid.Columns)
                {
                    item.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
                return;
            }   
        }
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // A flag value of exactly 1 shows a landscape preview two pages wide; any other value
            // exports the grid to CSV instead.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
                PrintExtensions.PrintPreview(this.SettingsGrid, System.Printing.PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            else
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(this.SettingsGrid, false, false, "", null);
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Uses the same export helper as the CSV branch, passing true instead of false as the
            // second argument.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(this.SettingsGrid, true, false, "", null);
        }
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            // Once the user applies a filter the settings are saved again.
            (this.DataContext as Jury.WPF.ViewModels.Admin.SettingsViewModel).Save();

            // The collection is read only after Save has run; the first row is selected, or
            // nothing when the list is empty.
            var settings = (this.DataContext as Jury.WPF.ViewModels.Admin.SettingsViewModel).SettingsCollection;
            if (settings.Count > 0)
                this.SettingsGrid.SelectedItem = settings[0];
            else
                this.SettingsGrid.SelectedItem = null;
        }
        
    }
}
