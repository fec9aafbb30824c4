/*
 * Search window for pools. Pressing Enter in the search box runs the view model's search, and a
 * right click on the results grid removes all of its sorts and column filters, leaving it
 * unsorted.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.WPF.ClientServices.Contract;
using Jury.WPF.ViewModels;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SearchPools.xaml
    /// </summary>
    public partial class SearchPoolsView : System.Windows.Window
    {
        public SearchPoolsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DataContext is cast to SearchPoolsViewModel, so the window must be bound to that type
        /// for Enter to work.
        /// </summary>
        private void txtSearchValue_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Return triggers the search; other keys just edit the text.
            if (e.Key == Key.Return)
            {
                ((SearchPoolsViewModel)DataContext).Search();
            }
        }
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
        }
        /// <summary>
        /// Clears the grid filters.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }
                // Filter changes are batched so the grid re-filters once, not once per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (GridViewColumn col in grid.Columns)
                {
                    col.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            { }
        }
    }
}
