/*
 * Drives a cash payments window that keeps focus on the barcode lookup box and matches the main
 * window's placement when loaded. The last constructed instance is kept in a static field for
 * GetInstance. Focus requests arrive as ControlFocus events from the Prism event aggregator, which
 * is resolved through the service container. A request records its target and a callback, then
 * starts a lazily created 200 ms WinForms timer whose tick stops it and runs the callback. Closing
 * is refused while the view model's Parms.AllowClose is false.
 */
using Jury.Domain;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for CashPaymentsView.xaml
    /// </summary>
    public partial class CashPaymentsView : Window
    {
        /// <summary>
        /// Each constructor call overwrites this, so GetInstance returns the most recently created
        /// window, or null before any exists.
        /// </summary>
        private static CashPaymentsView _this;
        private Timer _timer;
        private System.Action _timerAction;
        private ControlFocusEnum _focusAction;

        public CashPaymentsView()
        {
            _this = this;
            this.InitializeComponent();
        }

        public static CashPaymentsView GetInstance()
        {
            return _this;
        }


        private void SubScribeToEvents()
        {
            GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<ControlFocus>().Unsubscribe(ControlFocus);

        }

        public void RemoveEvents()
        {
            // Only a DataContext deriving from ViewModelBase is unsubscribed; any other value is
            // ignored.
            var vm = DataContext as ViewModelBase;
            if (vm != null)
                vm.UnSubscribeToEvents();

        }
        public static void DoEvents()
        {
            // A synchronous Invoke at Background priority returns only after the dispatcher has
            // handled pending work of higher priority, such as input and rendering.
            System.Windows.Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new System.Threading.ThreadStart(delegate { }));

        }

        public System.Windows.Forms.Timer Timer
        {
            get
            {
                // Created on first access, so every caller shares one timer whose ticks go to
                // TimerEvent.
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += TimerEvent;
                }
                return _timer;
            }
        }

        private void TimerEvent(object sender, System.EventArgs e)
        {
            // Stopping before the callback makes each Start yield a single tick, so one request
            // gives one focus attempt.
            Timer.Stop();
            _timerAction.Invoke();

        }

        private void ControlFocus(ControlFocusAction action)
        {
            // The aggregator is shared, so a request is handled only when its VM is this window's
            // own DataContext.
            if (action.VM != DataContext)
                return;

            // A later request made before the tick overwrites this, so only the latest target is
            // applied.
            _focusAction = action.FocusItem;

            _timerAction = new System.Action(PerformFocus);

            Timer.Start();
        }

        private void PerformFocus()
        {
            // Only CashPayment_LookupField moves focus; any other value does nothing.
            switch (_focusAction)
            {
                case ControlFocusEnum.CashPayment_LookupField:
                    this.txtBarCodeId.Focus();
                    break;
            }


        }

        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
        {
            get { return this.GetService<Microsoft.Practices.Prism.Events.IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return Jury.WPF.ClientServices.Container.ServiceContainer.Instance.GetService<T>();
        }

        #region Action Methods

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A null DataContext lets the window close; otherwise closing is cancelled while
            // AllowClose is false.
            if (DataContext != null)
                if ((DataContext as CashPaymentViewModel).Parms.AllowClose == false)
                    e.Cancel = true;

        }


        #endregion

        private void win_loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.txtBarCodeId.Focus();
            // When the main window is maximized this one is maximized too and its bounds are left
            // as they are.
            if (MainWindow.GetInstance().WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Maximized;
                return;
            }
            this.Left = MainWindow.GetInstance().Left;
            this.Top = MainWindow.GetInstance().Top;
            this.Width = MainWindow.GetInstance().Width;
            this.Height = MainWindow.GetInstance().Height;


        }

        private void gotfocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.txtBarCodeId.Focus();

        }

        private void printClick(object sender, System.Windows.RoutedEventArgs e)
        {

            // The printlist menu is anchored to the clicked button and opened.
            var cm = (this.FindResource("printlist") as System.Windows.Controls.ContextMenu);
            cm.PlacementTarget = (sender as System.Windows.Controls.Button);
            cm.IsOpen = true;

        }
    }
}
