/*
 * Code-behind for a close-out screen with two Telerik grids, CloseoutsGrid and
 * SearchResultsGrid_Copy. Right-clicking either grid resets that grid's sorting and filtering, and
 * a print button opens a context menu. Focus requests arriving through the Prism event aggregator,
 * which is resolved from the ServiceContainer singleton, are filtered by view model. They are then
 * delayed through a 200 ms Windows Forms timer before PerformFocus runs, and PerformFocus has no
 * branch for any specific focus item.
 */
using Jury.Application.Jury.Reports;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Classes;
using Jury.WPF.Events;
using Jury.WPF.Resources.Properties;
using Jury.WPF.UserSettings;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.Infrastructure.Core.Singleton;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using System.Drawing.Imaging;
using Jury.Application;
using ScreenShotDemo;
using Jury.WPF.Displays;
using Jury.WPF.Displays.Barcode;
using System.Windows.Media.Effects;
using System.ComponentModel;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using ViewModelBase = Jury.WPF.Utility.ViewModelBase;

namespace Jury.WPF.Views
{
    #region Imports

    #endregion
    public partial class CloseOutView : System.Windows.Controls.UserControl
    {
        #region Fields

        /// <summary>
        /// Last constructed instance, returned by GetInstance and overwritten on each construction.
        /// </summary>
        static CloseOutView _this;
        System.Windows.Forms.Timer _timer;
        System.Action _timerAction;
        ControlFocusEnum _focusAction;

        #endregion

        #region Constructors

        public CloseOutView()
        {
            _this = this;
            InitializeComponent();



        }
        /// <summary>
        /// Get's the instance of this user control.
        /// </summary>
        public static CloseOutView GetInstance()
        {

            return _this;
        }
        private void SubScribeToEvents()
        {

            // Registers ControlFocus with the shared aggregator event; UnSubscribeToEvents removes
            // the same handler.
            this.GetEvent<ControlFocus>().Subscribe(ControlFocus);


        }

        public void UnSubscribeToEvents()
        {
            this.GetEvent<ControlFocus>().Unsubscribe(ControlFocus);

        }
        public void RemoveEvents()
        {
            // Unsubscribes the view model's handlers; a DataContext that is null or not a
            // ViewModelBase is ignored.
            ViewModelBase vm = this.DataContext as ViewModelBase;
            if (vm == null)
                return;
            vm.UnSubscribeToEvents();
        }


        #region "Timer"
        public static void DoEvents()
        {
            // Runs an empty delegate at Background priority and waits for it, so pending
            // dispatcher work of higher priority is processed first.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
        }
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += new EventHandler(TimerEvent);
                }
                return (_timer);
            }
        }
        void TimerEvent(object sender, EventArgs e)
        {
            // Stopping before running the action makes each Start a single delayed call about 200
            // ms later.
            Timer.Stop();
            _timerAction();
        }
        #endregion


        #region Events

        /// <summary>
        /// Focus Called
        /// </summary>
        private void ControlFocus(ControlFocusAction action)
        {
            // Requests carrying another view model are ignored.
            if (action.VM != this.DataContext)
                return;
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            Timer.Start();
        }




        private void PerformFocus()
        {

            // No focus item has its own branch here, so the deferred call returns without focusing
            // anything.
            switch (_focusAction)
            {

                default:
                    break;


            }
        }
        #endregion



        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
        {
            get
            {
                // Looked up from the service container on each access.
                return GetService<Microsoft.Practices.Prism.Events.IEventAggregator>();
            }
        }

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return Jury.WPF.ClientServices.Container.ServiceContainer.Instance.GetService<T>();
        }





        #endregion

       
        private void win_loaded(object sender, RoutedEventArgs e)
        {
        }

        #region "General Functions"

        /// <summary>
        /// Each right-click handler resets only the grid it is attached to.
        /// </summary>
        private void MouseRightButtonUpCloseoutsGrid(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(CloseoutsGrid);
        }

        private void MouseRightButtonUpSearchResultsGrid_Copy(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid_Copy);
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                // Resets the sort descriptors and each column's sort indicator, then clears the
                // column filters in one suspended batch so the grid re-filters once; any exception
                // is discarded.
                grid.SortDescriptors.Clear();
                foreach (GridViewColumn col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }

                grid.FilterDescriptors.SuspendNotifications();
                foreach (GridViewColumn col in grid.Columns)
                {
                    col.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch { }
        }
        #endregion



        #region "Printing"

        void printClick(object sender, RoutedEventArgs e)
        {

            // Always shows the printlist menu, anchored to the clicked button.
            var cm = this.FindResource("printlist") as System.Windows.Controls.ContextMenu;
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;

        }

        #endregion



    }
}
