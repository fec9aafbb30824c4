/*
 * Code-behind for a kiosk window that sends keyboard focus to its barcode field and shifts it on
 * request from the view model. A Prism ControlFocus event, resolved through the service container,
 * delivers the requests. Those whose VM is this window's DataContext are saved and then applied by
 * a 200 ms Windows Forms timer tick on the UI thread. The window maximizes on load and will not
 * close while the KioskViewModel's Parms.AllowClose is false.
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
    /// Interaction logic for KioskView.xaml
    /// </summary>
    public partial class KioskView : Window, IKioskView
    {
        private Timer _timer;
        private Action _timerAction;
        /// <summary>
        /// Holds the last accepted request until the tick; Kiosk_LookupField and
        /// Kiosk_EmployeerField are the values PerformFocus acts on.
        /// </summary>
        private ControlFocusEnum _focusAction;

        public KioskView()
        {
            InitializeComponent();
            SubScribeToEvents();
            txtBarCodeId.Focus();
        }

        private void SubScribeToEvents()
        {
            // UnSubscribeToEvents passes this same method, which is what lets the subscription be
            // found and removed.
            GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }

        public void RemoveEvents()
        {
            // A null or non-ViewModelBase DataContext means there is nothing to unsubscribe.
            var vm = DataContext as Utility.ViewModelBase;
            if (vm == null) return;
            vm.UnSubscribeToEvents();
        }

        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        #region Timer
        public Timer Timer
        {
            get
            {
                // Created on first use and then reused, so every request shares one timer and one
                // Tick handler.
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
            Timer.Stop();
            _timerAction();
        }
        #endregion

        #region Control Focus Events

        private void ControlFocus(ControlFocusAction action)
        {
            // Requests whose VM is not this window's DataContext are dropped, since the same event
            // is also subscribed to by other views.
            if (action.VM != DataContext) return;
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            Timer.Start();
        }

        private void PerformFocus()
        {
            switch (_focusAction)
            {
                case ControlFocusEnum.Kiosk_LookupField:
                    txtBarCodeId.Focus();
                    break;

                case ControlFocusEnum.Kiosk_EmployeerField:
                    chkEmployeerPay.Focus();
                    break;
            }
        }
        #endregion
        #region service locator

        protected IEventAggregator EventAggregator
        {
            // Looked up in ServiceContainer.Instance on each access; the window keeps no reference
            // of its own.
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
                // DragMove throws InvalidOperationException when the left mouse button is not
                // pressed; the empty catch makes such clicks do nothing.
                DragMove();
            }
            catch { }
        }

        private void gotfocus(object sender, System.EventArgs e)
        {
            txtBarCodeId.Focus();
        }

        /// <summary>
        /// A null DataContext allows closing; otherwise the DataContext is cast to KioskViewModel,
        /// and an AllowClose of false cancels the close.
        /// </summary>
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
