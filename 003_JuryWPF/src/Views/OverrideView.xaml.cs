using System;
using System.Windows;
using Jury.ServiceAgent;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for OverrideView.xaml
    /// </summary>
    public partial class OverrideView
    {
        private static OverrideView _this;
        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;
        /// <summary>
        /// Initializes the view.
        /// </summary>
        public OverrideView()
        {
            // GetInstance returns the view built most recently.
            _this = this;
            InitializeComponent();
        }

        /// <summary>
        /// Gets the instance of the view.
        /// </summary>
        /// <returns></returns>
        public static OverrideView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// The view's start method that fires when the view is loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Pre-checks the Windows-authentication option to match the active connection setting.
            if (ConnectionSingleton.Instance.ActiveConnection.UseWindowsAuthentication == true)
                winauth.IsChecked = true;
            // Password focus is delayed so it is applied after loading has finished.
            PerformDelayedAction(FocusPassword);
        }

        #region Timer
        /// <summary>
        /// Gets the _timer.
        /// </summary>
        /// <value>The _timer.</value>
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    // Delay of 100 ms, shorter than the 200 ms used by the kiosk views.
                    _timer.Interval = 100;
                    _timer.Tick += TimerEvent;
                }

                return _timer;
            }
        }

        void TimerEvent(object sender, EventArgs e)
        {
            // Stopped before running so the action fires only once.
            Timer.Stop();
            _timerAction();
        }

        private void PerformDelayedAction(Action action)
        {
            // A call made before the tick replaces the pending action.
            _timerAction = action;
            Timer.Start();
        }

        #endregion

        #region Implementation

        private void FocusPassword()
        {
            txtPass.Focus();
        }

        #endregion

    }
}
