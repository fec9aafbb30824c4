/*
 * Code-behind for the sequence numbers admin screen, with one Telerik grid backed by the
 * SequenceNumbersViewModel set as DataContext. When the view is built, it sorts the grid ascending
 * by Code and removes all filters. Each filter change saves through the view model and selects the
 * first remaining row. A text-input handler lets only numeric characters into the sequence box.
 * The export buttons either print-preview or export the grid, depending on a global setting.
 */
using System;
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
    /// Interaction logic for SequenceNumbersView.xaml
    /// </summary>
    public partial class SequenceNumbersView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// The most recently constructed view; a new instance replaces it, and GetInstance returns
        /// null until the first one exists.
        /// </summary>
        private static SequenceNumbersView _this;

        public SequenceNumbersView()
        {
            _this = this;
            InitializeComponent();

            // Runs the grid reset once at startup with a null event argument; SequenceNumbersGrid
            // exists only after InitializeComponent.
            MouseRightButtonUp(this, null);
        }

        public static SequenceNumbersView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Delegates to the view model's UnSubscribeToEvents and does nothing when DataContext is
        /// not a ViewModelBase.
        /// </summary>
        public void RemoveEvents()
        {
            ViewModelBase WpfModel = this.DataContext as ViewModelBase;
            if (WpfModel == null)
                return;

            WpfModel.UnSubscribeToEvents();
        }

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
            // Every call goes to the shared ServiceContainer; nothing is cached in the view.
            return ServiceContainer.Instance.GetService<T>();
        }

        private void txtSeq_PrevKeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Returns true for an empty string, and Char.IsNumber also accepts Unicode numerals such
        /// as superscript digits and fraction characters, not only 0-9.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (Char c in str)
            {
                if (!Char.IsNumber(c)) return false;
            }

            return true;
        }

        private void txtSeq_PrevKeyDown(object sender, TextCompositionEventArgs e)
        {
           

            // Marking the event handled blocks the input: the text "7" passes, so Handled stays
            // false and the digit is inserted, while "a" fails the check and is dropped.
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);

        }
    
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SequenceNumbersGrid);
        }

        /// <summary>
        /// Clears every sort, restores an ascending sort on the Code column, then clears all column
        /// filters; any exception is swallowed, which can leave the grid half reset.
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

                ColumnSortDescriptor cs = new ColumnSortDescriptor()
                {
                    Column = grid.Columns["Code"],
                    SortDirection = ListSortDirection.Ascending
                };

                grid.SortDescriptors.Add(cs);



                // Suspending notifications groups the per-column filter clears into a single
                // change that is reported on resume.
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
        /// When ReportGridPrintPreview is 1, this opens a landscape print preview zoomed two pages
        /// wide instead of exporting; any other value exports with the first flag false.
        /// </summary>
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {

            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PrintExtensions.PrintPreview(SequenceNumbersGrid,
                    PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
                ViewModelExportGridToFile.ExportToCSV(SequenceNumbersGrid, false, false, "", null);


        }

        /// <summary>
        /// Always exports and never previews, passing true as the first flag where the CSV handler
        /// passes false.
        /// </summary>
        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFile.ExportToCSV(SequenceNumbersGrid, true, false, "", null);
        }
        /// <summary>
        /// Saves through the view model before reselecting; with an empty SequenceNumbersCollection
        /// the selection is cleared, otherwise item 0 is selected.
        /// </summary>
        private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as SequenceNumbersViewModel).Save();
            var collectionView = (DataContext as SequenceNumbersViewModel).SequenceNumbersCollection;
            if (collectionView.Count > 0)
                SequenceNumbersGrid.SelectedItem = collectionView[0];
            else
                SequenceNumbersGrid.SelectedItem = null;
        }
    }
}
