/*
 * Code-behind for the OMR summons window. It creates its own OMRSummonsViewModel, passing itself
 * in, and exposes the most recently constructed instance through a static accessor. Like the kiosk
 * windows, it subscribes to the shared ControlFocus event, accepts requests only for its own view
 * model and defers them through a 200 ms Windows Forms timer that runs PerformFocus on the UI
 * thread.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.WPF.ViewModels;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for OMRSummonsView.xaml
    /// </summary>
    public partial class OMRSummonsView
    {
        /// <summary>
        /// Helper to find the view from the model
        /// </summary>
        private static OMRSummonsView _this;
        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;
        private ControlFocusEnum _focusAction;
        /// <summary>
        /// Initializes the view.
        /// </summary>
        public OMRSummonsView()
        {
            // Set before InitializeComponent and the view model, so GetInstance already returns
            // this view while they are being built; a later construction replaces it.
            _this = this;
            InitializeComponent();
            // DataContext is set here before subscribing, so the VM check in ControlFocus compares
            // against this view model.
            DataContext = new OMRSummonsViewModel(this);
            SubScribeToEvents();
        }

        /// <summary>
        /// Gets the instance of the view.
        /// </summary>
        /// <returns></returns>
        public static OMRSummonsView GetInstance()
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
            // Only a ViewModelBase DataContext has subscriptions to remove here.
            var vm = DataContext as Utility.ViewModelBase;
            if (vm == null) return;
            vm.UnSubscribeToEvents();
        }

        public static void DoEvents()
        {
            // Waits until the dispatcher runs an empty delegate at Background priority, letting
            // queued work of higher priority, such as rendering, finish first.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
        }

        #region Timer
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
            // Stopped before running the action, so each Start yields a single call.
            Timer.Stop();
            _timerAction();
        }
        #endregion

        #region Control Focus Events

        private void ControlFocus(ControlFocusAction action)
        {
            if (action.VM != DataContext) return;
            // A second request before the tick replaces the stored target.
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

        #region service locator

        protected IEventAggregator EventAggregator
        {
            // Resolved from the shared service container each time it is read.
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

    }
}
