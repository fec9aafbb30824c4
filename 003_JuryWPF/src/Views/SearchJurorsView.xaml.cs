/*
 * Code-behind for a juror search dialog driven by the SearchJurorsViewModel in DataContext. Return
 * in the search box runs Search, Return in the results grid calls Success, and Escape calls Fail.
 * Releasing the right mouse button resets the grid's sorting and filters. Releasing S while focus
 * is elsewhere moves focus back to the search box.
 */
using System.Windows;
using System.Windows.Input;
using Jury.WPF.Utility;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SearchJurorsView.xaml
    /// </summary>
    public partial class SearchJurorsView : Window
    {
        public SearchJurorsView()
        {
            InitializeComponent();
            // Installs a CustomKeyboardHandler for this grid in place of its default keyboard
            // command provider.
            SearchResultsGrid.KeyboardCommandProvider = new CustomKeyboardHandler(SearchResultsGrid);
        }

        private void grid_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                (this.DataContext as ViewModels.SearchJurorsViewModel).Success();
            }
        }

        private void win_keydown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                (this.DataContext as ViewModels.SearchJurorsViewModel).Fail();
            }
        }


        private void txtSearchValue_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                (this.DataContext as ViewModels.SearchJurorsViewModel).Search();
            }
        }

        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // S acts as a shortcut only when focus is outside the search box; inside it, S is left
            // as ordinary typing. For example, with a grid row focused, releasing S marks the
            // event handled and moves focus to txtSearchValue.
            if (Keyboard.FocusedElement != this.txtSearchValue)
            {
                if (e.Key == Key.S)
                {
                    e.Handled = true;
                    this.txtSearchValue.Focus();
                }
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
