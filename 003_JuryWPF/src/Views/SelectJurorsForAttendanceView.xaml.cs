/*
 * Code-behind for a window that selects jurors for attendance. Apart from loading the XAML, its
 * only behavior is resetting SearchResultsGrid's sorting and column filters when the right mouse
 * button is released.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for SelectJurorsForAttendanceView.xaml
    /// </summary>
    public partial class SelectJurorsForAttendanceView : Window
    {
        public SelectJurorsForAttendanceView()
        {
            InitializeComponent();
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
                    // ClearFilters runs for each column while notifications are suspended, so the
                    // grid refilters once, at ResumeNotifications.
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
