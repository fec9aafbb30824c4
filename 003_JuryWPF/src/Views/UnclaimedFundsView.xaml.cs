/*
 * Handles a window that shows SearchResultsGrid with print, CSV and Excel actions and a
 * right-click reset of sorting and filtering. The most recently built instance is kept in a static
 * field for GetInstance. ControlFocus events come from the Prism event aggregator, which is
 * resolved through ServiceContainer; a request that matches this window's DataContext is stored,
 * and PerformFocus runs after a 200 ms WinForms timer. On load the window takes on the main
 * window's maximized state, or otherwise its position and size.
 */
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.WPF.Interfaces;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Action = System.Action;

using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Printing;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for UnclaimedFundsView.xaml
    /// </summary>
    public partial class UnclaimedFundsView : Window
    {
        /// <summary>
        /// Overwritten by each constructor, so GetInstance returns the newest window, even after it
        /// has closed.
        /// </summary>
        static UnclaimedFundsView _this;
        private System.Windows.Forms.Timer _timer;
        /// <summary>
        /// The work to run on the next timer tick; it is set before the timer is started.
        /// </summary>
        private System.Action _timerAction;
        private ControlFocusEnum _focusAction;

        public UnclaimedFundsView()
        {
            _this = this;
            InitializeComponent();
        }

        public static UnclaimedFundsView GetInstance()
        {
            return _this;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void SubScribeToEvents()
        {
            this.GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        /// <summary>
        /// Must pass the same ControlFocus method that SubScribeToEvents registered, or the
        /// subscription stays in place.
        /// </summary>
        public void UnSubscribeToEvents()
        {
            this.GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }

        public void RemoveEvents()
        {
            // Only view models derived from ViewModelBase are unsubscribed; a null or other
            // DataContext is ignored.
            var vm = this.DataContext as Jury.WPF.Utility.ViewModelBase;
            if (vm == null) return;

            vm.UnSubscribeToEvents();
        }

        /// <summary>
        /// Blocks until the dispatcher has worked through queued items above Background priority,
        /// such as layout and rendering, by synchronously invoking an empty delegate at that
        /// priority.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }

        /// <summary>
        /// Created on first access with a 200 ms interval; as a WinForms timer it raises Tick on
        /// the UI thread that started it.
        /// </summary>
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += TimerEvent;
                }

                return _timer;
            }
        }

        private void TimerEvent(object sender, EventArgs e)
        {
            // The timer is stopped first so each Start runs the stored action only once.
            Timer.Stop();
            _timerAction.Invoke();
        }

        private void ControlFocus(ControlFocusAction action)
        {
            // The aggregator is shared across windows, so a request is matched to this window by
            // comparing its view model reference with DataContext.
            if (action.VM != DataContext) return;
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            Timer.Start();
        }

        private void PerformFocus()
        {
        }

        protected IEventAggregator EventAggregator
        {
            // Resolved from the container on every access rather than cached.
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

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void win_loaded(object sender, RoutedEventArgs e)
        {
            if (MainWindow.GetInstance().WindowState == WindowState.Maximized)
            {
                this.WindowState = System.Windows.WindowState.Maximized;
            }
            else
            {
                this.Left = MainWindow.GetInstance().Left;
                this.Top = MainWindow.GetInstance().Top;
                this.Width = MainWindow.GetInstance().Width;
                this.Height = MainWindow.GetInstance().Height;
            }
        }

        private void gotfocus(object sender, RoutedEventArgs e)
        {
        }
        private void printClick(object sender, RoutedEventArgs e)
        {

            // Opens the "printlist" resource menu anchored to the clicked button; FindResource
            // throws if the key is missing.
            var contextMenu = this.FindResource("printlist") as ContextMenu;
            contextMenu.PlacementTarget = sender as Button;
            contextMenu.IsOpen = true;
        }

        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
        }

        /// <summary>
        /// Sorting is cleared both in the descriptors and in each column's sorting state. Filter
        /// notifications are suspended while every column's filters are cleared and resumed
        /// afterwards. Any exception is swallowed.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                grid.FilterDescriptors.SuspendNotifications();

                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }

        private void ExportToCSV(object sender, RoutedEventArgs e)
        {

            // When this setting equals 1, the CSV handler shows a landscape print preview with
            // ZoomType.TwoWide instead of exporting.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PrintExtensions.PrintPreview(SearchResultsGrid, PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(SearchResultsGrid, false, false, "", null);
            }
        }
        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Makes the same export call as the CSV path, with the second argument set to true.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(SearchResultsGrid, true, false, "", null);

        }
    }
}
