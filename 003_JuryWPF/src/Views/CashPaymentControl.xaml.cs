/*
 * A control for cash payments holding a barcode lookup box, a search results grid and a checks
 * grid. Loading, focus events and ControlFocus requests all move focus to the barcode box, so
 * scanning can continue without a click. ControlFocus requests are handled only when their view
 * model is this control's DataContext and are applied after a 200 ms timer. Double-clicking a
 * juror-identifying column in either grid asks the view model to show the juror screen. The print
 * button opens a context menu defined as a resource.
 */
namespace Jury.WPF.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Jury.WPF.Events;
    using Jury.WPF.ViewModels;

    using Microsoft.Practices.Prism.Events;

    using Telerik.Windows.Controls;
    using Telerik.Windows.Controls.GridView;
    using Telerik.Windows.Data;

    public partial class CashPaymentControl : UserControl
    {
        /// <summary>
        /// Holds the latest constructed control; each new instance replaces it.
        /// </summary>
        private static CashPaymentControl _this;
        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;
        private ControlFocusEnum _focusAction;
        /// <summary>
        /// Stays at DateTime.MinValue until assigned; that value disables the two-second guard in
        /// ChecksGrid_MouseDoubleClick.
        /// </summary>
        private DateTime _lastnavigated;

        public CashPaymentControl()
        {
            CashPaymentControl._this = this;
            InitializeComponent();
            SubScribeToEvents();
        }
        public static CashPaymentControl GetInstance()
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
        /// A DataContext that is not a ViewModelBase, null included, leaves nothing to unsubscribe.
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
        /// Returns only after the dispatcher has processed queued work above Background priority,
        /// since the empty delegate waits behind it.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate { }));
        }

        public System.Windows.Forms.Timer Timer
        {
            // Built once on first use, so repeated Start calls never attach a second Tick handler.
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
            // Stopped before the action runs so the timer fires once per request.
            this.Timer.Stop();

            _timerAction.Invoke();
        }
        #endregion

        #region Navigation Methods
        void ControlFocus(ControlFocusAction action)
        {
            // The event is broadcast to all subscribers; the reference check keeps other views'
            // requests from moving focus here.
            if (action.VM != this.DataContext)
                return;

            //Do a delay and do the focus
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            // If the timer is already running, Start does not queue another tick; the last target
            // stored is the one focused.
            this.Timer.Start();
        }

        void PerformFocus()
        {
            switch (this._focusAction)
            {
                // The only target handled here; other enum values leave focus unchanged.
                case ControlFocusEnum.CashPayment_LookupField:
                    this.txtBarCodeId.Focus();
                    break;
            }
        }
        #endregion

        #region PRISM Helpers
        protected IEventAggregator EventAggregator
        {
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


        private void win_loaded(object sender, RoutedEventArgs e)
        {
            this.txtBarCodeId.Focus();
        }

        /// <summary>
        /// Whenever this handler runs, focus is sent back to the barcode box.
        /// </summary>
        private void gotfocus(object sender, RoutedEventArgs e)
        {
            this.txtBarCodeId.Focus();
        }

        private void SearchResultsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click outside any column, or on a column without a header, is ignored.
            if (this.SearchResultsGrid.CurrentColumn == null || this.SearchResultsGrid.CurrentColumn.Header == null)
                return;

            // Matching is on the header text, so renaming a column header in the markup stops its
            // double-click from opening the juror screen.
            switch (this.SearchResultsGrid.CurrentColumn.Header.ToString())
            {
                case "Barcode ID":
                case "Juror ID":
                case "Juror Name":
                case "Juror Number":
                    ((CashPaymentViewModel)this.DataContext).ShowJurorScreen();
                    break;
            }
        }

        private void ChecksGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-clicks within two seconds after _lastnavigated are ignored: with
            // _lastnavigated at 10:00:00, a click at 10:00:01 returns here and one at 10:00:03
            // goes on.
            if (_lastnavigated != DateTime.MinValue && _lastnavigated.AddSeconds(2) > DateTime.Now)
                return;

            if (this.ChecksGrid.CurrentColumn == null || this.ChecksGrid.CurrentColumn.Header == null)
                return;

            // The same header text match as the search grid, so these header names must stay in
            // step with the markup.
            switch (this.ChecksGrid.CurrentColumn.Header.ToString())
            {
                case "Barcode ID":
                case "Juror ID":
                case "Juror Name":
                case "Juror Number":
                    ((CashPaymentViewModel)this.DataContext).ShowJurorScreen();
                    break;
            }
        }
        private void printClick(object sender, RoutedEventArgs e)
        {
            var menu = this.FindResource("printlist") as ContextMenu;
            // The menu is anchored to the clicked button before opening, so it appears next to it.
            menu.PlacementTarget = sender as Button;
            menu.IsOpen = true;
        }
    }
}
