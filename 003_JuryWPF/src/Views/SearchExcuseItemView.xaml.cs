/*
 * Code-behind for a dialog that searches excuse items and ends through the
 * SearchExcuseItemsViewModel in DataContext. Return in the search box runs Search, Return in the
 * results grid calls Success, and Escape in the window calls Fail. Releasing the right mouse
 * button resets the grid's sorting and filters.
 */
using System.Windows;
using System.Windows.Input;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SearchExcuseItemView.xaml
    /// </summary>
    public partial class SearchExcuseItemView : Window
    {
        public SearchExcuseItemView()
        {
            InitializeComponent();
            // Replaces the grid's keyboard command provider with a CustomKeyboardHandler bound to
            // this grid; this must come after InitializeComponent, which creates SearchResultsGrid
            // from the XAML.
            SearchResultsGrid.KeyboardCommandProvider = new CustomKeyboardHandler(SearchResultsGrid);
        }

        private void grid_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                (this.DataContext as SearchExcuseItemsViewModel).Success();
            }
        }

        private void win_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                (this.DataContext as SearchExcuseItemsViewModel).Fail();
            }
        }


        private void txtSearchValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                (this.DataContext as SearchExcuseItemsViewModel).Search();
            }
        }

        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }




        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(this.SearchResultsGrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                // Clearing the descriptors removes the applied sort, and the loop then sets each
                // column's SortingState to None as well.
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
