/*
 * Keeps keyboard focus on the barcode field of a kiosk window and moves focus when its view model
 * asks. Requests come through a Prism ControlFocus event taken from the service container.
 * ControlFocus keeps only those naming this window's DataContext, stores the target and starts a
 * Windows Forms timer; 200 ms later, on the UI thread, the tick stops the timer and runs
 * PerformFocus. Closing is refused while the KioskViewModel's Parms.AllowClose is false.
 */
using Jury.WPF.Views.Controls;
using System;
using System.ComponentModel;
using System.Windows;
using IEventAggregator = Microsoft.Practices.Prism.Events.IEventAggregator;
using Timer = System.Windows.Forms.Timer;
using System.Threading;
using System.Windows.Threading;
using Jury.WPF.Events;
using Jury.WPF.ClientServices.Container;
using ControlFocus = Jury.WPF.Events.ControlFocus;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for KioskAltView.xaml
    /// </summary>
    public partial class KioskAltView : Window, IKioskView
    {
        private Timer _timer;
        private Action _timerAction;
        /// <summary>
        /// Overwritten by each accepted request, so if two arrive before the tick only the later
        /// one is focused.
        /// </summary>
        private ControlFocusEnum _focusAction;

        public KioskAltView()
        {
            // Must run before the Focus call below, since it creates txtBarCodeId.
            InitializeComponent();
            SubScribeToEvents();
            txtBarCodeId.Focus();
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
            // Removes the view model's subscriptions, whereas UnSubscribeToEvents removes this
            // window's own; a null DataContext or one that is not a ViewModelBase is skipped.
            var vm = DataContext as Utility.ViewModelBase;
            if (vm == null) return;
            vm.UnSubscribeToEvents();
        }

        public static void DoEvents()
        {
            // Blocks until the dispatcher reaches this empty delegate at Background priority, so
            // queued work of higher priority, such as input and rendering, runs first.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        #region Timer
        public Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new Timer();
                    _timer.Interval = 200;
                    _timer.Tick += TimerEvent;
                }

                return _timer;
            }
        }

        private void TimerEvent(object sender, EventArgs e)
        {
            // Stopping before the action makes the timer fire once per Start.
            Timer.Stop();
            _timerAction();
        }
        #endregion

        #region Control Focus Events

        private void ControlFocus(ControlFocusAction action)
        {
            if (action.VM != DataContext) return;
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            Timer.Start();
        }

        private void PerformFocus()
        {
            // Besides the lookup and employer fields, this window also handles Kiosk_EmailField;
            // any other value changes nothing.
            switch (_focusAction)
            {
                case ControlFocusEnum.Kiosk_LookupField:
                    txtBarCodeId.Focus();
                    break;
                case ControlFocusEnum.Kiosk_EmployeerField:
                    chkEmployeerPay.Focus();
                    break;
                case ControlFocusEnum.Kiosk_EmailField:
                    txtEmail.Focus();
                    break;
            }
        }
        #endregion
        #region service locator

        protected IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }
        #endregion

        private void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException unless the left mouse button is down;
                // the empty catch turns such calls into no-ops.
                DragMove();
            }
            catch { }
        }

        private void gotfocus(object sender, System.EventArgs e)
        {
            // Any focus the window receives is passed straight to the barcode field.
            txtBarCodeId.Focus();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // to stop the scanner from not reading the barcode after IO timeout occurred and message box was OK'ed
            if (DataContext != null && ((ViewModels.KioskViewModel)DataContext).Parms.AllowClose == false)
                e.Cancel = true;
        }
        private void win_loaded(object sender, System.EventArgs e)
        {
            WindowState = System.Windows.WindowState.Maximized;
        }
    }
}
