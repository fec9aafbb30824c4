/*
 * Main-window view model that exposes commands sending NavigationController to each workspace, a
 * busy flag and a menu size for binding, and an auto-hiding navigation menu. Setting MenuVisible
 * to Visible restarts a one-second Windows Forms timer whose tick hides the menu unless the mouse
 * is over it. The workspace commands are built with IsLoggedIn as their second argument, while the
 * Home, menu and closing commands are not. ClosingCommand releases a juror lock if the juror admin
 * workspace was last open, then publishes the Closing event, which the admin view models answer by
 * saving.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Jury.WPF.Views;
using Jury.WPF.Properties;
using System.Windows;
using Jury.WPF.ClientServices;
using System.Windows.Input;
using Jury.WPF.Events;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace Jury.WPF.ViewModels
{
    public class MainViewModel : Utility.ViewModelBase, INotifyPropertyChanged
    {
        #region private members

        /// <summary>
        /// Starts collapsed; only a change to Visible starts the hide timer.
        /// </summary>
        private Visibility _menuVisible = Visibility.Collapsed;
        private bool _isBusy;
        private int _homeMenuSize;
        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;

        #endregion

        #region public properties

        public event PropertyChangedEventHandler PropertyChanged;

        #region constructor

        public MainViewModel()
        {
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                // PropertyChanged is raised only once a binding has subscribed.
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public int HomeMenuSize
        {
            get { return _homeMenuSize; }
            set
            {
                _homeMenuSize = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("HomeMenuSize"));
            }
        }

        /// <summary>
        /// Setting Visible restarts the one-second countdown; Collapsed or Hidden only notify and
        /// leave any running timer alone.
        /// </summary>
        public Visibility MenuVisible
        {
            get { return _menuVisible; }
            set
            {
                _menuVisible = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("MenuVisible"));
                if (_menuVisible == Visibility.Visible)
                {
                    SetTimeOut();
                }
            }
        }

        /// <summary>
        /// Runs on the timer tick; the cast requires the application's main window to be a
        /// MainWindow. If the pointer is over menugrid, the menu stays open and no new countdown
        /// starts here, so it remains until MenuVisible is set to Visible again or HideMenu runs.
        /// </summary>
        private void HideIfNeeded()
        {
            MainWindow mainWindow = (MainWindow)System.Windows.Application.Current.MainWindow;
            if (mainWindow.menugrid.IsMouseOver)
            {
                return;
            }
            HideMenu();
        }

        /// <summary>
        /// Stop followed by Start resets the countdown, so showing the menu again within a second
        /// pushes the hide back a full second each time.
        /// </summary>
        private void SetTimeOut()
        {
            // _timerAction must be set before the first tick, since TimerEvent invokes it without
            // checking.
            _timerAction = new Action(HideIfNeeded);
            Timer.Stop();
            Timer.Start();
        }

        /// <summary>
        /// Created on first use with a 1000 ms interval and one Tick handler; the same timer is
        /// reused afterwards, so the handler is attached only once.
        /// </summary>
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 1000; //1 Second;
                    _timer.Tick += TimerEvent;
                }
                return _timer;
            }
        }

        /// <summary>
        /// Stops first so the timer fires once per start rather than every second, then runs the
        /// stored action.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            _timerAction();
        }

        #endregion

        #region commands

        public ICommand ShowHomeCommand
        {
            get { return new Utility.SimpleDelegateCommand(ShowHome); }
        }

        public void ShowHome()
        {
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new Utility.SimpleDelegateCommand(ShowMenu); }
        }

        public void ShowMenu()
        {
            NavigationController.ShowNavigationMenu();
        }

        public ICommand HideMenuCommand
        {
            get { return new Utility.SimpleDelegateCommand(HideMenu); }
        }

        private void HideMenu()
        {
            NavigationController.HideNavigationMenu();
        }

        public bool IsLoggedIn()
        {
            return Singleton.LoggedIn;
        }

        /// <summary>
        /// IsLoggedIn is passed with ShowPanels to Utility.DelegateCommand; the same pairing is
        /// used for each workspace command below.
        /// </summary>
        public ICommand ShowPanelsCommand
        {
            get { return new Utility.DelegateCommand(ShowPanels, IsLoggedIn); }
        }

        public void ShowPanels()
        {
            NavigationController.NavigateToWorkspace(Workspace.Panels);
        }

        public ICommand ShowSchedulesCommand
        {
            get { return new Utility.DelegateCommand(ShowSchedules, IsLoggedIn); }
        }

        /// <summary>
        /// The schedules command navigates to the Pools workspace.
        /// </summary>
        public void ShowSchedules()
        {
            NavigationController.NavigateToWorkspace(Workspace.Pools);
        }

        public ICommand ShowCheckInCommand
        {
            get { return new Utility.DelegateCommand(ShowCheckIn, IsLoggedIn); }
        }

        public void ShowCheckIn()
        {
            NavigationController.NavigateToWorkspace(Workspace.CheckIn);
        }

        public ICommand ShowImportCommand
        {
            get { return new Utility.DelegateCommand(ShowImport, IsLoggedIn); }
        }

        public void ShowImport()
        {
            NavigationController.NavigateToWorkspace(Workspace.Import);
        }

        public ICommand ShowAttendanceCommand
        {
            get { return new Utility.DelegateCommand(ShowAttendance, IsLoggedIn); }
        }

        public void ShowAttendance()
        {
            NavigationController.NavigateToWorkspace(Workspace.Attendance);
        }

        public ICommand ShowPaymentsCommand
        {
            get { return new Utility.DelegateCommand(ShowPayments, IsLoggedIn); }
        }

        public void ShowPayments()
        {
            NavigationController.NavigateToWorkspace(Workspace.Payments);
        }

        public ICommand ShowExcusalsCommand
        {
            get { return new Utility.DelegateCommand(ShowExcusals, IsLoggedIn); }
        }

        /// <summary>
        /// The excusals command opens the Admin_Jurors workspace.
        /// </summary>
        public void ShowExcusals()
        {
            NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
        }

        public ICommand ShowReportsCommand
        {
            get { return new Utility.DelegateCommand(ShowReports, IsLoggedIn); }
        }

        public void ShowReports()
        {
            NavigationController.NavigateToWorkspace(Workspace.Reports);
            // After navigating, opens the stored report directly when SkipReportScreenCache is on
            // and the stored report id is above zero; with id 0, only the workspace is shown.
            if (Properties.Settings.Default.SkipReportScreenCache && Singleton.SelectedReportId > 0)
            {
                GetEvent<OpenReportById>().Publish(Singleton.SelectedReportId);
            }
        }

        public ICommand ShowAdministrationCommand
        {
            get { return new Utility.DelegateCommand(ShowAdministration, IsLoggedIn); }
        }

        public void ShowAdministration()
        {
            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }

        public ICommand ShowPreferencesCommand
        {
            get { return new Utility.DelegateCommand(ShowPreferences, IsLoggedIn); }
        }

        public void ShowPreferences()
        {
            NavigationController.NavigateToWorkspace(Workspace.Preferences);
        }

        public ICommand ClosingCommand
        {
            get { return new Utility.SimpleDelegateCommand(Closing); }
        }

        /// <summary>
        /// Does nothing when logged out, so neither the unlock nor the Closing event happens.
        /// </summary>
        private void Closing()
        {
            if (!Singleton.LoggedIn)
            {
                return;
            }

            // The lock is released before Closing is published, and only when Admin_Jurors was the
            // last workspace; false is passed as UnlockJuror's argument.
            if (NavigationController.LastWorkspaceNavigatedTo == Workspace.Admin_Jurors)
            {
                NavigationController.UnlockJuror(false);
            }

            // Subscribers such as CourtRoomsViewModel and DocumentTypesViewModel respond by saving
            // their selected item.
            GetEvent<Closing>().Publish(true);
        }

        #endregion

        #endregion
    }
}
