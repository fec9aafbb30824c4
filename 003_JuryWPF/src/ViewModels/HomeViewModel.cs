/*
 * Backs the home screen: the login form, the connection list, the coloured bottom bar and the
 * buttons that open each workspace. Login sends the chosen connection, with the typed or Windows
 * credentials, to ServiceLocator.Logon. It then runs a minimum-version check and an
 * operating-system check before setting Singleton.LoggedIn, saving the choices to Settings and
 * setting up the shared classes; Logout undoes this. Several visibility and enablement answers are
 * read live from Singleton, so login and logout raise PropertyChanged for them by hand. The
 * connection list and its selection load on the first read of Connections, and each selection
 * change recolours the main window's bottom bar.
 */
using Jury.Application.BLL;
using Jury.Infrastructure.CrossCutting.Utilities.OSVersion;
using Jury.WPF.Utility;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Jury.Domain.Entities;
using Jury.WPF.Events;
using Jury.WPF.Reports;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.WPF.Views;
using System.Windows.Controls;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Properties;
using ExpressMath;
using System.Linq;
using System.Configuration;


namespace Jury.WPF.ViewModels
{
    public class HomeViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private Visibility _logonError = Visibility.Hidden;
        private string _loginName = "";
        private string _password = "";
        /// <summary>
        /// Null means the file check has not run yet. UserGuideVisible and ClearLogin fill these in
        /// on first read and keep the answer for the life of this view model.
        /// </summary>
        private bool? _guideVisible = null;
        private bool _isBusy = false;
        private bool? _clearLogin;
        private bool _useWindowsLogin = false;
        private  ObservableCollection<JuryConnection> _connections;
        private JuryConnection _selectedConnection;
        public event PropertyChangedEventHandler PropertyChanged;
        private ICommand _showwhatsnews;

        /// <summary>
        /// Runs before any view has subscribed to PropertyChanged, so it only goes through setters
        /// that test the event for null first (Password, UseWindowsLogin, LoginName). The saved
        /// login is restored only when the field is still empty and no clearlogin.txt sits beside
        /// the assembly.
        /// </summary>
        public HomeViewModel()
        {
            if (System.Diagnostics.Debugger.IsAttached)
            {
                Password = "z";
            }
            this.UseWindowsLogin = Settings.Default.UseWindowsLogin;
            if (_loginName == "" && !this.ClearLogin)
            {
                LoginName = Settings.Default.ConnectionLogin;
            }

        }

        /// <summary>
        /// Queues an empty delegate at Background priority and waits for it with a synchronous
        /// Invoke. The dispatcher runs higher-priority work such as rendering and input first, so
        /// pending UI updates show before the caller continues on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate
            {
                //do nothing
            }));

        }

        // Color on bottom bar of login connection
        public void UpdateTitleBarColor()
        {
            // Needs the main window to exist and SelectedConnection to be non-null. An empty
            // BottomBarColor hides the bar and leaves the label untouched. Otherwise the bar is
            // shown, and both colours and the label text are taken from the connection.
            var sp = WPF.MainWindow.GetInstance().colorbar;
            if (sp == null) return;
            if (SelectedConnection.BottomBarColor.IsEmpty())
            {
                sp.Visibility = Visibility.Collapsed;
                return;
            }
            var lbl = WPF.MainWindow.GetInstance().lblConnectInfo;
            sp.Visibility = Visibility.Visible;

            try
            {
                // The colour string goes through BrushConverter, so named colours and hex forms
                // both work. A string it cannot turn into a brush throws, and the bar falls back
                // to red. The text colour below works the same way, with white as its fallback.
                object objColor = new BrushConverter().ConvertFromString(SelectedConnection.BottomBarColor);
                Brush selectedBackground = (Brush)objColor;
                sp.Background = selectedBackground;
            }
            catch
            {
                sp.Background = new SolidColorBrush(Colors.Red);
            }
            try
            {
                object objColor = new BrushConverter().ConvertFromString(SelectedConnection.BottomBarTextColor);
                Brush selectedForeground = (Brush)objColor;
                lbl.Foreground = selectedForeground;
            }
            catch
            {
                lbl.Foreground = new SolidColorBrush(Colors.White);
            }
            // The label shows the custom bottom bar text when one is set, and the connection's
            // friendly name otherwise.
            if (SelectedConnection.BottomBarText.IsEmpty())
            {
                lbl.Content = SelectedConnection.FriendlyConnectionName;
            }
            else
            {
                lbl.Content = SelectedConnection.BottomBarText;
            }
        }


        public string Copyright
        {
            get
            {
                // Scans the executing assembly's own attributes and returns the text of the first
                // one whose exact type is AssemblyCopyrightAttribute. If none is declared, it
                // returns an empty string.
                Assembly thisAssembly = Assembly.GetExecutingAssembly();
                object[] attributes = thisAssembly.GetCustomAttributes(false);

                foreach (object attribute in attributes)
                {
                    if( attribute.GetType()==typeof( AssemblyCopyrightAttribute))
                    {
                        var x = (AssemblyCopyrightAttribute)attribute;
                         return x.Copyright;
                    }
                }
                return string.Empty;
            }
        }

        public bool IsLoggedIn()
        {
            return Singleton.LoggedIn; 
        }

        public Visibility LoginVisible
        {
            get
            {
                // Computed from Singleton.LoggedIn on every read, with no backing field, so Login
                // and Logout raise PropertyChanged for this and for LogoutVisible themselves.
                // Exactly one of the two is visible at any time.
                if (Domain.Entities.Singleton.LoggedIn)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible; 
            }
        }

        public Visibility LogoutVisible
        {
            get
            {
                if (!Singleton.LoggedIn)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Built with only the action, unlike the workspace commands below, which also pass
        /// IsLoggedIn. A new command object is created on every read.
        /// </summary>
        public ICommand LoginCommand
        {
            get { return new SimpleDelegateCommand(Login); }
        }

        public Visibility LogonError
        {
            get
            {
                return _logonError;
            }
            set
            {
                _logonError = value;
                PropertyChanged(this, new PropertyChangedEventArgs("LogonError"));
            }
        }

        public string ConnectionInfo
        {
            get
            {
                return Singleton.ConnectionInfo;
            }
            set
            {
                Singleton.ConnectionInfo = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ConnectionInfo"));
            }
        }

        public string JuryInfo
        {
            get
            {
                // Application name, two spaces, then the four-part version of the executing
                // assembly. Login and Logout build the window title from the same pieces.
                return Singleton.SystemName + "  " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public string VersionInfo
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public ICommand ShowConnectionInfoCommand
        {
            get { return new DelegateCommand(ShowConnectionInfo); }
        }

        private void ShowConnectionInfo()
        {
            SelectedConnection.ShowConnectionInfo();
        }

        /// <summary>
        /// Does nothing without a selected connection. A few reserved login names short-circuit to
        /// maintenance actions. Any other name is a real logon attempt: failure shows a message and
        /// sets LogonError, and success runs the version and OS checks before the session is marked
        /// logged in.
        /// </summary>
        public void Login()
        {
            if (SelectedConnection == null) {return;}

            // Reserved names are matched after trimming and lower-casing, so " AutoLicense" also
            // matches. They never contact the server and need no password.
            if (LoginName.NullSafeTrim().ToLower() == "evallicense") { EvalLicense(); return; }
            if (LoginName.NullSafeTrim().ToLower() == "manuallicense") { ManualLicense(); return; }
            if (LoginName.NullSafeTrim().ToLower() == "autolicense") { AutoLicense(); return; }

            if (LoginName.NullSafeTrim().ToLower() == "preferences")
            {
                try // Use preferences on the company profile screen without connection
                {
                    // The finally resets the flag even if navigation throws, so it never outlives
                    // this one call.
                    Singleton.AllowPreferencesView = true;
                    ShowPreferences();
                }
                finally
                {
                    Singleton.AllowPreferencesView = false;
                }
                return;
            }

            // IsBusy goes true before any server call. The outer finally clears it on every exit,
            // including the early returns from the version and OS checks.
            this.IsBusy = true;
            try
            {
                // The typed credentials and the Windows-login choice are copied onto the
                // connection object itself, which is what ServiceLocator.Logon receives. With
                // Windows login on, LoginName here is the network login and Password is empty.
                SelectedConnection.EncryptPasswordIfNeeded();

                SelectedConnection.UserName = LoginName;
                SelectedConnection.Password = Password;
                _selectedConnection.UseWindowsAuthentication = UseWindowsLogin;
                // The client version sent is the entry assembly's, whereas the titles and JuryInfo
                // use the executing assembly's version.
                _selectedConnection.WCF_ClientVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();

                var ji = ServiceLocator.Logon(SelectedConnection);

                if (ji.LoginAttempResult)
                {
                    //Minimum Required Version check
                    var wslist = ServiceLocator.WorkStationService.GetAll();
                    // The current workstation record, taken from the full workstation list,
                    // supplies the application version and OS text that the two checks below
                    // compare.
                    var ws1 = WorkStation.GetCurrentUpdatedWorkStation(wslist);

                    // Any exception inside the version check is swallowed, and login goes on. The
                    // check runs only when both the minimum version and the workstation version
                    // split into exactly four dotted parts; otherwise it is skipped.
                    try
                    {
                        var s = ji.MinWinVersion.NullSafeTrim();  // example "3.9.6.99"
                        var minArray = s.Split('.');
                        if (minArray.Length == 4)
                        {
                            var curArray = ws1.ApplicationVersion.NullSafeTrim().Split('.');
                            if (curArray.Length == 4)
                            {
                                int m = 0;
                                int c = 0;
                                for (int i = 0; i < 4; i++)
                                {
                                    m = 0; c = 0;
                                    // A part that is not a number parses as 0, so "3.9.x.1" is
                                    // read as 3.9.0.1.
                                    int.TryParse(minArray[i], out m);
                                    int.TryParse(curArray[i], out c);
                                    if (c < m)
                                    {
                                        ji.LoginAttempResult = false;
                                        ji.LoginFailureReason = "Minimum Required Version is " + s;
                                        LogonError = Visibility.Visible;
                                        _messageBoxService.Show(ji.LoginFailureReason, "Login Failure");
                                        return;
                                    }
                                    if (c > m)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch { }

                    //Check Allowed OS Versions
                    var sCheck = ConfigurationManager.AppSettings["oscheck"] ?? "";
                    // A workstation whose OS text contains "windows xp" anywhere, in any case, is
                    // turned away. The exception is when the oscheck app setting equals today's
                    // day of the month, for example "7" on the 7th. A missing setting compares as
                    // an empty string and never matches.
                    var OS = ws1.OSVersion.NullSafeTrimToLower();
                    if (OS.NullSafeTrimToLower().IndexOf("windows xp") > -1) 
                    {
                        if (sCheck.NullSafeTrim() != DateTime.Now.Day.ToString())
                        {
                            ji.LoginAttempResult = false;
                            ji.LoginFailureReason = ws1.OSVersion.ToString() + " is not supported"; 
                            LogonError = Visibility.Visible;
                            _messageBoxService.Show(ji.LoginFailureReason, "Login Failure");
                            return;
                        }
                    }

                    // Only here, after both checks pass, is the session marked logged in. The two
                    // visibility notifications follow because those getters read this flag
                    // directly.
                    Singleton.LoggedIn = true;
                    PropertyChanged(this, new PropertyChangedEventArgs("LoginVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("LogoutVisible"));

                    // Builds, for example, "user1 | Main" from the server reply, with the WCF
                    // version appended for WCF connections. The window title then becomes the
                    // system name, the version and this text in brackets.
                    ConnectionInfo = ji.UserName + " | " + ji.FriendlyConnectionName;
                    if (_selectedConnection.WCFConnection)
                    {
                        ConnectionInfo = ConnectionInfo + " " + ServiceLocator.WCFVersion();
                    }
                    MainWindow.GetInstance().Title = Singleton.SystemName + "  " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "  (" + ConnectionInfo + ")";
                    LogonError = Visibility.Hidden;
                    Settings.Default.ConnectionName = ji.FriendlyConnectionName;

                    // The login name is remembered only for ordinary logins, since under Windows
                    // login LoginName returns the network login rather than a typed value. The
                    // connection name and the Windows-login choice are saved either way.
                    if (!UseWindowsLogin)
                    {
                        Settings.Default.ConnectionLogin = LoginName;
                    }
                    Settings.Default.UseWindowsLogin = UseWindowsLogin;

                    Settings.Default.Save();
                    // The typed password is cleared after a successful login, except while a
                    // debugger is attached.
                    if (!Debugger.IsAttached) Password = "";

                    // Shared data and fee calculation are set up only after Singleton.LoggedIn is
                    // set and the settings are saved.
                    Singleton.InitClasses();
                    Singleton.InitFeeCalculation(false);

                    // If a fee exists whose ProgramControl compares equal to "payment" and whose
                    // Id is positive, it is run through FeeCalculator once, right after login.
                    var fee = Singleton.Fees.FirstOrDefault(t => t.ProgramControl.CompareValue() == "payment");
                    if (fee != null && fee.Id > 0)
                    {
                        FeeCalculator.Calculate(fee);
                        var collect_amount = fee.DisburseAmount;
                    }
                }
                else
                {
                    // Any logon the server rejects ends here with a generic message. The version
                    // and OS failures above show their own reason instead.
                    LogonError = Visibility.Visible;
                    _messageBoxService.Show("Login or password incorrect", "Login Failure");
                }
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        public ICommand ShowUserGuideCommand
        {
            get { return new DelegateCommand(ShowUserGuide); }
        }

        private void ShowUserGuide()
        {
            // Opens JurymarkUserGuide.pdf from the folder of the executing assembly. Process.Start
            // hands the path to the shell, so the file opens in whatever program is associated
            // with PDF files.
            string exepath = Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location);
            string userguide = exepath + @"\JurymarkUserGuide.pdf" ;
            Process.Start(userguide);
        }

        public bool UserGuideVisible
        {
            get {
                // The file's existence is checked once and cached, so a guide added while this
                // view model lives is not picked up.
                if (_guideVisible == null)
                {
		            string exepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		            string userguide = exepath + @"\JurymarkUserGuide.pdf";
		            _guideVisible = File.Exists(userguide);
                }
                return _guideVisible.GetValueOrDefault();

            }

        }

        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }
            set
            {
                this._isBusy = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public string LoginName
        {
            get
            {
                // With Windows login on, the typed name is ignored and the current network login
                // is returned instead. The stored _loginName is kept and comes back when Windows
                // login is turned off.
                if (UseWindowsLogin)
                {
                    return OSVersionInfo.NetworkLogin();
                }
                return _loginName;
            }
            set
            {
                _loginName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("LoginName"));
                }
            }
        }

        public string Password
        {
            get {
                // Windows login sends an empty password, while the typed one stays in _password.
                if (UseWindowsLogin)
                {
                    return "";
                }
                return _password;
            }
            set
            {
                _password = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Password"));
                }
            }
        }

        private bool ClearLogin
        {
            get {
		        // True when clearlogin.txt exists beside the executing assembly, checked once.
		        // When true, the saved login is not restored at start-up and the login name is
		        // emptied on logout.
		        if (_clearLogin == null)
		        {
		            string exepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		            string file = exepath + @"\clearlogin.txt";
		            _clearLogin = File.Exists(file);
		        }
		        return _clearLogin.GetValueOrDefault();
            }
        }

        public bool UseLandmarkLogin
        {
            get
            {
                // Always the opposite of UseWindowsLogin. It has no setter and is refreshed
                // through UseWindowsLogin's notifications.
                return !_useWindowsLogin;
            }
        }

        public bool UseWindowsLogin
        {
            get
            {
               return _useWindowsLogin; 
            }
            set
            {
                // LoginName, Password and UseLandmarkLogin all derive from this flag, so their
                // notifications are raised with it to make the bound fields switch over.
                _useWindowsLogin = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UseWindowsLogin"));
                    PropertyChanged(this, new PropertyChangedEventArgs("UseLandmarkLogin"));
                    PropertyChanged(this, new PropertyChangedEventArgs("LoginName"));
                    PropertyChanged(this, new PropertyChangedEventArgs("Password"));
                }
            }
        }

        public ICommand LogoutCommand
        {
            get { return new SimpleDelegateCommand(Logout); }
        }

        public void Logout()
        {
            // log/deselect current user in database
            ServiceLocator.FeeCalculationService.Refresh();
            // The fee calculation service is refreshed and the server session is closed before the
            // shared Singleton state is cleared. The visibility notifications then make the login
            // and logout controls re-read Singleton.LoggedIn.
            ServiceLocator.LogOff();
            Singleton.Clear();

            PropertyChanged(this, new PropertyChangedEventArgs("LoginVisible"));
            PropertyChanged(this, new PropertyChangedEventArgs("LogoutVisible"));
            NavigationController.Clear(); // Need to close any popup windows

            // Only the login name is emptied here, and only when clearlogin.txt exists.
            if (ClearLogin)
            {
                LoginName = "";
            }
            // Restores the title without the connection info that Login appended, then moves focus
            // back to the login field.
            MainWindow.GetInstance().Title = Singleton.SystemName + "  " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            HomeView.GetInstance().FocusLogin();
        }

        public string SystemName
        {
            get
            {
                return Singleton.SystemName;
            }
        }

        public ObservableCollection<JuryConnection> Connections
        {
            get
            {
                // only load the connections once
                if (_connections == null)
                {

                    // Built once, on first read: the list comes from ServiceLocator.Connections,
                    // and the selection starts at its default connection. Each assignment to
                    // SelectedConnection here also recolours the bottom bar.
                    _connections = new ObservableCollection<JuryConnection>(ServiceLocator.Connections.Connections);

                    SelectedConnection = ServiceLocator.Connections.GetDefaultConnection(); // default is first connection  

                    JuryConnection conn = null;
                    // A friendly name saved by an earlier successful login replaces the default
                    // when it still matches a connection. A blank or unknown name keeps the
                    // default.
                    var name = (Settings.Default.ConnectionName ?? "").Trim(); // see if user had previously used a connection
                    if (name != "")
                    {
                        conn = ServiceLocator.Connections.GetByFriendlyName(name);
                    }
                    if (conn != null)
                    {
                        SelectedConnection = conn;
                    }
                }
                return _connections; 
            }
            set
            {
                _connections = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("Connections"));
            }
        }

        public JuryConnection SelectedConnection
        {
            get
            {
                return _selectedConnection;
            }
            set
            {
                // Every change, including those made while Connections loads, updates the main
                // window's bottom bar at once. UpdateTitleBarColor reads the new connection's
                // fields, so it expects a non-null value.
                _selectedConnection = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedConnection"));

                this.UpdateTitleBarColor();
            }
        }

        public ICommand ShowWhatsNewCommand
        {
            get {
                // Unlike the other commands, this one is created once and reused on later reads.
                if (_showwhatsnews == null)
                {
                    _showwhatsnews = new SimpleDelegateCommand(ShowNews);
                }
                return _showwhatsnews; 
            }
        }

        private void ShowNews()
        {
            // Opens whatsnew.txt from the executing assembly's folder through the shell, the same
            // way as the user guide.
            string exepath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            string userguide = exepath + @"\whatsnew.txt";
            Process.Start(userguide);

        }

        public ICommand ShowPanelsCommand
        {
            // Each workspace command passes IsLoggedIn as its can-execute check, so these buttons
            // act only while a session is open. Each read builds a new command.
            get { return new DelegateCommand(ShowPanels, IsLoggedIn); }
        }

        public void ShowPanels()
        {
            NavigationController.NavigateToWorkspace(Workspace.Panels);
        }

        public ICommand ShowSchedulesCommand
        {
            get { return new DelegateCommand(ShowSchedules, IsLoggedIn); }
        }

        public void ShowSchedules()
        {
            NavigationController.NavigateToWorkspace(Workspace.Pools);
        }

        public ICommand ShowCheckInCommand
        {
            get { return new DelegateCommand(ShowCheckIn, IsLoggedIn); }
        }

        public void ShowCheckIn()
        {
            NavigationController.NavigateToWorkspace(Workspace.CheckIn);
        }

        public ICommand ShowImportCommand
        {
            get { return new DelegateCommand(ShowImport, IsLoggedIn); }
        }

        public void ShowImport()
        {
            NavigationController.NavigateToWorkspace(Workspace.Import);
        }

        public ICommand ShowAttendanceCommand
        {
            get { return new DelegateCommand(ShowAttendance, IsLoggedIn); }
        }

        public void ShowAttendance()
        {
            NavigationController.NavigateToWorkspace(Workspace.Attendance);
        }

        public ICommand ShowPaymentsCommand
        {
            get { return new DelegateCommand(ShowPayments, IsLoggedIn); }
        }

        public void ShowPayments()
        {
            NavigationController.NavigateToWorkspace(Workspace.Payments);
        }

        public ICommand ShowExcusalsCommand
        {
            get { return new DelegateCommand(ShowExcusals, IsLoggedIn); }
        }

        public void ShowExcusals()
        {
            NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
        }

        public ICommand ShowReportsCommand
        {
            get { return new DelegateCommand(ShowReports, IsLoggedIn); }
        }

        public void ShowReports()
        {
            // set this to open the selected report screen now
            var rptId = Singleton.SelectedReportId;
            // The selected report id is read before navigating to Reports. When
            // SkipReportScreenCache is on and the id is above zero, OpenReportById is then
            // published with it.
            NavigationController.NavigateToWorkspace(Workspace.Reports);
            if (Settings.Default.SkipReportScreenCache && rptId > 0)
            {
                this.GetEvent<OpenReportById>().Publish(rptId);
            }
        }

        public ICommand ShowAdministrationCommand
        {
            get { return new DelegateCommand(ShowAdministration, IsLoggedIn); }
        }

        public void ShowAdministration()
        {
            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }


        public ICommand ShowPreferencesCommand
        {
            // Guarded by IsLoggedIn like the others. The reserved "preferences" login name in
            // Login calls ShowPreferences directly, so it is reached without a session.
            get { return new DelegateCommand(ShowPreferences, IsLoggedIn); }
        }

        public void ShowPreferences()
        {
            NavigationController.NavigateToWorkspace(Workspace.Preferences);
        }


        // Expiring imaging licenses
        public void EvalLicense()
        {
            // Login reaches these three through the matching reserved names, and each forwards
            // straight to ImagingLicenseManager.
            ImagingLicenseManager.EvalLicense();
        }
        public void ManualLicense()
        {
            ImagingLicenseManager.ManualLicense();
        }

        public void AutoLicense()
        {
            ImagingLicenseManager.AutoLicense();
        }


    }

    

}
