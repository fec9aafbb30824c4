/*
 * Window code-behind that can move focus when a Prism ControlFocus event names this window's
 * DataContext. The focus work is deferred through a one-shot 200 ms WinForms timer. When the
 * window closes, it sets Parms.AllowClose to true on its JurorRoomViewModel. Services, including
 * the event aggregator, are looked up from ServiceContainer.Instance on each use. RemoveEvents
 * detaches the view model's subscriptions, while UnSubscribeToEvents detaches the view's own.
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
    /// Interaction logic for JurorRoomView.xaml
    /// </summary>
    public partial class JurorRoomView : Window
    {
        #region Timer
        /// <summary>
        /// Stays null until the Timer property first builds it.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Builds one timer with a 200 ms interval on first read and attaches TimerEvent, so the
        /// Tick handler is added only once however often the property is read.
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
        /// Stopping before running the stored action makes each Start a single delayed call: an
        /// action queued at time t runs once, about t+200 ms, on the thread pumping the timer's
        /// messages.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            _timerAction();
        }
        #endregion
        #region Focus
        /// <summary>
        /// Action for the next tick; ControlFocus sets it just before starting the timer.
        /// </summary>
        private Action _timerAction;
        /// <summary>
        /// Read by PerformFocus when the tick fires; a second request before then overwrites the
        /// first, so only the last one is applied.
        /// </summary>
        private ControlFocusEnum _focusAction;
        private void ControlFocus(ControlFocusAction action)
        {
            // The aggregator is shared by every view, so requests carrying any other view model
            // object are ignored.
            if (action.VM != this.DataContext)
                return;
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            Timer.Start();
        }

        private void PerformFocus()
        {
            switch (_focusAction)
            {
            }
        }
        #endregion
        public JurorRoomView()
        {
            InitializeComponent();
        }
        private void SubScribeToEvents()
        {
            this.GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        /// <summary>
        /// Removes the ControlFocus handler bound to this instance, so it only takes effect on the
        /// same view that subscribed.
        /// </summary>
        public void UnSubscribeToEvents()
        {
            this.GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }

        /// <summary>
        /// Detaches the view model's subscriptions, not this view's; does nothing when DataContext
        /// is null or is not a ViewModelBase.
        /// </summary>
        public void RemoveEvents()
        {
            var vm = this.DataContext as ViewModelBase;
            if (vm == null)
                return;
            vm.UnSubscribeToEvents();
        }

        /// <summary>
        /// Invoking an empty delegate at Background priority blocks until the dispatcher has run
        /// queued work of higher priority, such as pending layout and rendering.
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
        /// Prism returns one event instance per event type for a given aggregator, so Subscribe and
        /// Unsubscribe act on the same event.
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
        /// DragMove throws when the left mouse button is not down; any exception is swallowed, so
        /// the mouse handler never fails.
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

        private void gotfocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Never cancels the close; it only sets AllowClose on the view model, and the cast assumes
        /// any non-null DataContext is a JurorRoomViewModel.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (this.DataContext != null)
            {
                ((JurorRoomViewModel)this.DataContext).Parms.AllowClose = true;
            }
        }

        private void win_loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
