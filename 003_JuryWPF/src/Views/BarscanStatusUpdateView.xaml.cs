/*
 * A window pairing a barcode entry field with a juror grid. Each new instance overwrites a static
 * reference, subscribes to the shared Prism ControlFocus event and focuses the barcode box. When a
 * focus request arrives for the view model bound to this window, the target is stored and a 200 ms
 * timer is started, and its tick applies the focus. Right-clicking the grid resets its sorting and
 * filters. The export handlers either open a print preview or pass the grid to the shared export
 * helper. On close, UnSubscribeToEvents drops the window's subscription and RemoveEvents drops the
 * view model's.
 */
namespace Jury.WPF.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Jury.WPF.Events;
    using Microsoft.Practices.Prism.Events;
    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using Telerik.Windows.Data;
    using System.Windows.Controls.Primitives;
    using Jury.WPF.ViewModelExportGridToFileFormat;
    using Jury.WPF.Utility;
    using Jury.Domain;

    public partial class BarscanStatusUpdateView : Window
    {
        /// <summary>
        /// Holds the most recently constructed window and is overwritten by each new one; it is
        /// null until the first construction.
        /// </summary>
        private static BarscanStatusUpdateView _this;
        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;
        private ControlFocusEnum _focusAction;
        public BarscanStatusUpdateView()
        {
            BarscanStatusUpdateView._this = this;
            InitializeComponent();
            SubScribeToEvents();
            BarcodeID.Focus();
        }
        public static BarscanStatusUpdateView GetInstance()
        {
            return _this;
        }

        #region Subscribers and Event Handlers
        private void SubScribeToEvents()
        {
            GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }
        #endregion

        #region Closing Memory Cleanup!
        /// <summary>
        /// Only a DataContext deriving from ViewModelBase is unsubscribed; any other or null
        /// DataContext leaves nothing to do.
        /// </summary>
        public void RemoveEvents()
        {
            Jury.WPF.Utility.ViewModelBase thisVM = this.DataContext as Jury.WPF.Utility.ViewModelBase;
            if (thisVM == null)
                return;

            thisVM.UnSubscribeToEvents();
        }
        #endregion

        #region Timer Events
        /// <summary>
        /// Dispatcher.Invoke blocks until the empty delegate runs at Background priority, so queued
        /// work of higher priority, such as input and rendering, is processed first.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate { }));
        }

        public System.Windows.Forms.Timer Timer
        {
            // Created lazily and only once, so Tick is wired to TimerEvent a single time no matter
            // how often Start is called.
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += new EventHandler(TimerEvent);
                }

                return _timer;
            }
        }

        private void TimerEvent(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot, so the action runs once per Start.
            this.Timer.Stop();

            _timerAction.Invoke();
        }
        #endregion

        #region Navigation Methods
        /// <summary>
        /// ControlFocus is published to every subscriber, so the reference check keeps other
        /// windows' focus requests from acting here.
        /// </summary>
        void ControlFocus(ControlFocusAction action)
        {
            if (action.VM != this.DataContext)
                return;

            //Do a delay and do the focus
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            // Start on a timer that is already running does not queue a second tick, so of several
            // requests within 200 ms only the last stored target is focused.
            this.Timer.Start();
        }

        void PerformFocus()
        {
            // Only the barcode field is handled; any other enum value is ignored.
            switch (this._focusAction)
            {
                case ControlFocusEnum.BarcodeScan_BarcodeID:
                    BarcodeID.Focus(); break;
            }
        }
        #endregion

        #region PRISM Helpers
        protected IEventAggregator EventAggregator
        {
            // Resolved from the service container on each access rather than cached.
            get { return this.GetService<IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return this.EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ClientServices.Container.ServiceContainer.Instance.GetService<T>();
        }
        #endregion

        #region Grid Filtering Events
        private void MouseRightButtonUpJurorGrid(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(this.jurorsgrid);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }
                // Suspending notifications while every column's filters are cleared keeps the grid
                // from refiltering once per column; resuming applies the result in one pass.
                grid.FilterDescriptors.SuspendNotifications();

                foreach (var column in grid.Columns)
                {
                    column.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Export 
        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // When the setting equals 1, the button shows a landscape preview two pages wide
            // instead of writing a file.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                PrintExtensions.PrintPreview(jurorsgrid, System.Printing.PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
                return;
            }

            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(jurorsgrid, false, false, "", null);
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // This call differs from the CSV export only in its second argument.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(jurorsgrid, true, false, "", null);
        }

        #endregion
    }
}
