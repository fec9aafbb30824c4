/*
 * Code-behind for a payment search window. Return in the search box calls Search on the
 * SearchPaymentsViewModel in DataContext, and releasing the right mouse button clears
 * SearchResultsGrid's sorting and column filters.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SearchPaymentsView.xaml
    /// </summary>
    public partial class SearchPaymentsView : Window
    {
        public SearchPaymentsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only Return starts a search; this handler does nothing for any other key.
        /// </summary>
        private void txtSearchValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                (this.DataContext as ViewModels.SearchPaymentsViewModel).Search();
            }
        }
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(this.SearchResultsGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            // Sorting is reset first, then column filters are cleared under suspended
            // notifications; an exception at any step is swallowed, and whatever was already
            // cleared stays cleared.
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var col in grid.Columns)
                {
                    col.SortingState = Telerik.Windows.Controls.SortingState.None;
                }
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var col in grid.Columns)
                {
                    col.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }

        }

    }
}
