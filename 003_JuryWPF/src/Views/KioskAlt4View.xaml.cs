/*
 * Kiosk window code-behind that keeps the barcode lookup box focused and is maximized once loaded.
 * When a Prism ControlFocus event names this view's DataContext, it shifts focus among the lookup
 * box, the employer-pay check box and the email box. The constructor subscribes to that event
 * straight away. Each request is applied on the tick of a one-shot 200 ms WinForms timer. The
 * window refuses to close unless the KioskViewModel's Parms.AllowClose is true. Services,
 * including the event aggregator, come from ServiceContainer.Instance on each use.
 */
using System;
using System.Windows;
using System.Threading;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.Utility;
using Jury.WPF.Events;
using Jury.WPF.ClientServices.Container;
using System.ComponentModel;
using Jury.WPF.ViewModels;
using System.Windows.Controls;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for KioskAlt4View.xaml
    /// </summary>
    public partial class KioskAlt4View : Window, IKioskView
    {
        #region Timer
        /// <summary>
        /// Stays null until the Timer property first builds it.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Builds one 200 ms timer on first read and attaches TimerEvent once, so repeated reads
        /// never add duplicate Tick handlers.
        /// </summary>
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
        /// <summary>
        /// Stopping first turns each Start into a single delayed call, so a focus request made at
        /// time t is applied once, about t+200 ms later.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            _timerAction();
        }
        #endregion
        #region Focus
        /// <summary>
        /// Set by ControlFocus right before the timer starts and run by the next tick.
        /// </summary>
        private Action _timerAction;
        /// <summary>
        /// Overwritten by every accepted request, so if two arrive within 200 ms only the later
        /// field gets focus.
        /// </summary>
        private ControlFocusEnum _focusAction;
        private void ControlFocus(ControlFocusAction action)
        {
            // Several windows share one aggregator, so requests for any other view model object
            // are ignored.
            if (action.VM != this.DataContext)
                return;
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            Timer.Start();
        }

        private void PerformFocus()
        {
            // Focus items with no case here are ignored, and the tick then changes nothing.
            switch (_focusAction)
            {
                case ControlFocusEnum.Kiosk_LookupField:
                    txtBarCodeId.Focus();
                    break;
                case ControlFocusEnum.Kiosk_EmployeerField:
                    chkEmployeerPay.Focus();//chk
                    break;
                case ControlFocusEnum.Kiosk_EmailField:
                    txtEmail.Focus();
                    break;
            }
        }
        #endregion
        /// <summary>
        /// InitializeComponent has to run first because it assigns the named controls such as
        /// txtBarCodeId, and the subscription then stays live until UnSubscribeToEvents is called.
        /// </summary>
        public KioskAlt4View()
        {
            InitializeComponent();
            SubScribeToEvents();
            txtBarCodeId.Focus();
        }
        private void SubScribeToEvents()
        {
            this.GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        /// <summary>
        /// Removes the handler bound to this instance, undoing the subscription made in the
        /// constructor.
        /// </summary>
        public void UnSubscribeToEvents()
        {
            this.GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }

        /// <summary>
        /// Detaches the view model's subscriptions, not this view's; it does nothing when
        /// DataContext is null or is not a ViewModelBase.
        /// </summary>
        public void RemoveEvents()
        {
            var vm = this.DataContext as ViewModelBase;
            if (vm == null)
                return;
            vm.UnSubscribeToEvents();
        }

        /// <summary>
        /// An empty delegate invoked at Background priority returns only after the dispatcher has
        /// run queued work of higher priority, such as layout and rendering.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
        }
        #region Prism
        /// <summary>
        /// Fetched from the service container on every read rather than cached.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        /// <summary>
        /// Prism hands back the same event instance per type for one aggregator, so subscribing and
        /// unsubscribing meet the same event.
        /// </summary>
        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }
        #endregion

        #region Service
        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }
        #endregion

        /// <summary>
        /// DragMove throws when the left button is not pressed; any exception is dropped, so the
        /// mouse handler never fails.
        /// </summary>
        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Sends keyboard focus back to the barcode box whenever this handler runs, whichever
        /// element raised it.
        /// </summary>
        private void gotfocus(object sender, RoutedEventArgs e)
        {
            txtBarCodeId.Focus();
        }

        /// <summary>
        /// The close proceeds when DataContext is null; otherwise the cast assumes a
        /// KioskViewModel, and the close is cancelled while Parms.AllowClose is false.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.DataContext != null)
            {
                if (!((KioskViewModel)this.DataContext).Parms.AllowClose)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Maximizes the kiosk window once it has loaded.
        /// </summary>
        private void win_loaded(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Maximized;
        }
    }

}
