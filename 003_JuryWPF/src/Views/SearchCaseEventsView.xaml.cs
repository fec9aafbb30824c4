/*
 * Code-behind for a case-events search window. Pressing Return in the search box asks the
 * SearchCaseEventsViewModel in DataContext to search. Releasing the right mouse button resets
 * sorting and filtering on SearchResultsGrid. The constructor also stores the window in a static
 * field that GetInstance returns.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SearchCaseEventsView.xaml
    /// </summary>
    public partial class SearchCaseEventsView : Window
    {
        /// <summary>
        /// Holds the most recently constructed window; it is null until the first constructor runs
        /// and is replaced by each later one.
        /// </summary>
        private static SearchCaseEventsView _this = null;

        public SearchCaseEventsView()
        {
            _this = this;
            InitializeComponent();
        }
        public static SearchCaseEventsView GetInstance()
        {
            return _this;
        }



        private void txtSearchValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                (this.DataContext as ViewModels.SearchCaseEventsViewModel).Search();
            }
        }
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(this.SearchResultsGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var col in grid.Columns)
                {
                    col.SortingState = Telerik.Windows.Controls.SortingState.None;
                }
                // Groups the per-column filter removals into one change notification.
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
