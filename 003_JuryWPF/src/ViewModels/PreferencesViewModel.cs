/*
 * Backs a preferences screen: it loads and saves printer choices and a swipe setting in the
 * application's user settings, and stores per-user signatures and a shared county logo as Base64
 * text through the service locator. Images go through GetImage, and the CountyLogoImage and
 * UserSignatureImage setters release the previous image's stream on each swap. Most lists and
 * commands are built lazily the first time the view binds to them. The view also gets commands for
 * log files, the release notes text file, navigation, password change, connection info and sending
 * a text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Practices.Prism.Modularity;
using Jury.ServiceAgent;
using System.Windows.Media.Imaging;
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.Infrastructure.CrossCutting.Utilities.Services;
using System.Diagnostics;
using Path = System.IO.Path;

namespace Jury.WPF.ViewModels
{
    public class PreferencesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Design mode skips all of this, so a designer never touches user settings or services.
        /// The printer fields are filled from settings here, before any getter reads them, so the
        /// default-printer fallback in those getters only runs when a stored value is empty.
        /// </summary>
        public PreferencesViewModel()
        {
            if (!NavigationController.IsInDesignMode)
            {
                _reportPrinter = Properties.Settings.Default.ReportPrinter;
                _imagePrinter = Properties.Settings.Default.ImagePrinter;
                _labelPrinter = Properties.Settings.Default.LabelPrinter;
                _checkPrinter = Properties.Settings.Default.CheckPrinter;

                // Going through the property setter, not the field, loads the logged-in user's
                // stored signature. If that user is not in Users, the selection stays null and no
                // signature is loaded.
                SignatureSelectedUser = Users.FirstOrDefault(x => x.Id == Singleton.LoggedInUser.Id);
                SetCountyLogo(Singleton.Setting.GetCountyLogoBytes());
            }
        }

        #region ShowAboutCommand

        /// <summary>
        /// A new command object is built on every read; this is harmless because it holds no state.
        /// </summary>
        public ICommand ShowAboutCommand
        {
            get { return new DelegateCommand(ShowAbout); }
        }

        void ShowAbout()
        {
            AboutWindow dia = new AboutWindow();
            dia.ShowDialog();
        }



        #endregion

        /// <summary>
        /// Names are kept in the order the system lists them, and a name that appears twice is
        /// added only once.
        /// </summary>
        public static List<string> InstalledPrinters()
        {
            List<String> prt = new List<string>();
            foreach (String printer in PrinterSettings.InstalledPrinters)
            {
                if (!prt.Contains(printer))
                {
                    prt.Add(printer);
                }
            }

            return prt;
        }

        ObservableCollection<string> _printers;
        /// <summary>
        /// Filled from InstalledPrinters on first read only, so printers added later are not seen
        /// until a new collection is assigned.
        /// </summary>
        public ObservableCollection<string> Printers
        {
            get
            {
                if (_printers == null)
                {
                    _printers = new ObservableCollection<string>(InstalledPrinters());
                }

                return _printers;
            }
            set
            {
                _printers = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Printers"));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        string _reportPrinter = "";
        public string ReportPrinter
        {
            get
            {
                // Fallback for a printer that was never set: when the stored name is empty and at
                // least one printer is installed, the system default queue's name is taken and
                // saved at once. With no printers installed, the empty string is returned and
                // nothing is saved.
                if (_reportPrinter == "" && Printers.Count() > 0)
                {
                    _reportPrinter = LocalPrintServer.GetDefaultPrintQueue().Name;
                    Properties.Settings.Default.ReportPrinter = _reportPrinter;
                    Properties.Settings.Default.Save();
                }

                return _reportPrinter;
            }
            set
            {
                // Each change is written to user settings and saved immediately, so the choice
                // persists without a separate save step.
                _reportPrinter = value;
                Properties.Settings.Default.ReportPrinter = _reportPrinter;
                Properties.Settings.Default.Save();
                PropertyChanged(this, new PropertyChangedEventArgs("ReportPrinter"));
            }
        }

        string _imagePrinter = "";
        /// <summary>
        /// Follows the same empty-value fallback and save-on-set rules as ReportPrinter, but for
        /// its own setting.
        /// </summary>
        public string ImagePrinter
        {
            get
            {
                if (_imagePrinter == "" && Printers.Count() > 0)
                {
                    _imagePrinter = LocalPrintServer.GetDefaultPrintQueue().Name;
                    Properties.Settings.Default.ImagePrinter = _imagePrinter;
                    Properties.Settings.Default.Save();
                }
                return _imagePrinter;
            }
            set
            {

                _imagePrinter = value;
                Properties.Settings.Default.ImagePrinter = _imagePrinter;
                Properties.Settings.Default.Save();
                PropertyChanged(this, new PropertyChangedEventArgs("ImagePrinter"));
            }
        }

        string _labelPrinter = "";
        /// <summary>
        /// Follows the same empty-value fallback and save-on-set rules as ReportPrinter, but for
        /// its own setting.
        /// </summary>
        public string LabelPrinter
        {
            get
            {
                if (_labelPrinter == "" && Printers.Count() > 0)
                {
                    _labelPrinter = LocalPrintServer.GetDefaultPrintQueue().Name;
                    Properties.Settings.Default.LabelPrinter = _labelPrinter;
                    Properties.Settings.Default.Save();
                }
                return _labelPrinter;
            }
            set
            {
                _labelPrinter = value;           
                Properties.Settings.Default.LabelPrinter = _labelPrinter;
                Properties.Settings.Default.Save();
                PropertyChanged(this, new PropertyChangedEventArgs("LabelPrinter"));
            }
        }

        string _checkPrinter = "";
        /// <summary>
        /// Follows the same empty-value fallback and save-on-set rules as ReportPrinter, but for
        /// its own setting.
        /// </summary>
        public string CheckPrinter
        {
            get
            {
                if (_checkPrinter == "" && Printers.Count() > 0)
                {
                    _checkPrinter = LocalPrintServer.GetDefaultPrintQueue().Name;
                    Properties.Settings.Default.CheckPrinter = _checkPrinter;
                    Properties.Settings.Default.Save();
                }

                return _checkPrinter;
            }
            set
            {
                _checkPrinter = value;
                Properties.Settings.Default.CheckPrinter = _checkPrinter;
                Properties.Settings.Default.Save();
                PropertyChanged(this, new PropertyChangedEventArgs("CheckPrinter"));
            }
        }

        List<String> _files = new List<string>();
        ObservableCollection<String> _obfiles;
        /// <summary>
        /// Lists log files once per view model. If the log directory does not exist, the property
        /// returns null and the next read tries again.
        /// </summary>
        public ObservableCollection<String> Files
        {
            get
            {
                if (_obfiles == null)
                {
                    String path = Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogPath();
                  
                    if (Directory.Exists(path))
                    {
                        String[] files = Directory.GetFiles(path + @"\", "applog*.txt");

                        foreach (String file in files)
                        {
                            // The name is cut to the 10 characters that follow the 7-character
                            // "applog " prefix, dropping the prefix and the ".txt" extension.
                            // ShowFile adds both back to rebuild the full name.
                            _files.Add(Path.GetFileName(file).Substring(7, 10));
                        }

                        _obfiles = new ObservableCollection<string>(_files);
                    }

                }
              
                return _obfiles;
            }
        }

        private string _selectedFile = "";
        public string SelectedFile
        {
            get
            {
                return _selectedFile;
            }

            set
            {
                _selectedFile = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedFile"));
            }
        }

        ICommand _showfilecommand = null;
        /// <summary>
        /// Cached after first creation, unlike most commands here, so the view always binds to the
        /// same instance.
        /// </summary>
        public ICommand ShowFileCommand
        {
            get
            {
                if (_showfilecommand == null)
                {
                    _showfilecommand = new SimpleDelegateCommand(ShowFile);
                }

                return _showfilecommand;
            }
        }

        /// <summary>
        /// Opens the selected log with whatever program the shell associates with .txt files. If
        /// nothing is selected, it shows a message instead.
        /// </summary>
        public void ShowFile()
        {
            if (_selectedFile == "")
            {
                MessageBox.Show("Please select a log file (if any in list).", "Nothing Selected");
                return;
            }

            String path = Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogPath();
            // Rebuilds the name that Files trimmed: the log path, then "applog ", then the
            // selected 10-character key, then ".txt".
            String filename = path + @"\" + "applog " + _selectedFile + ".txt";
            Process.Start(filename);
        }

        BitmapImage _userSignatureImage = null;
        public BitmapImage UserSignatureImage
        {
            get
            {
                return _userSignatureImage;
            }

            set
            {
                // Disposes the stream behind the image being replaced, because GetImage leaves
                // each image's MemoryStream open for its whole life.
                if (_userSignatureImage != null && _userSignatureImage.StreamSource != null)
                {
                    _userSignatureImage.StreamSource.Dispose();
                }

                _userSignatureImage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UserSignatureImage"));
                }
            }
        }

        BitmapImage _countyLogoImage = null;
        public BitmapImage CountyLogoImage
        {
            get
            {
                return _countyLogoImage;
            }

            set
            {
                // Disposes the stream of the outgoing logo for the same reason as
                // UserSignatureImage.
                if (_countyLogoImage != null && _countyLogoImage.StreamSource != null)
                {
                    _countyLogoImage.StreamSource.Dispose();
                }

                _countyLogoImage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CountyLogoImage"));
                }
            }
        }

        List<User> _users;
        /// <summary>
        /// Fetched once and sorted by NameInfo. The constructor reads it to find the logged-in
        /// user, so the service call happens when the view model is created.
        /// </summary>
        public List<User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = ServiceAgent.ServiceLocator.UserService.GetAll().OrderBy(t => t.NameInfo).ToList();
                }

                return _users;
            }
        }

        /// <summary>
        /// Always visible; unlike the other two visibility properties, no permission is checked.
        /// </summary>
        public Visibility SignSignatureVisibility
        {
            get
            {

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The permission is checked on every read, so the result follows the current user's rights
        /// at bind time.
        /// </summary>
        public Visibility UserSignatureUploadVisibility
        {
            get
            {
                if (ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.UploadSignature) == false)
                {
                   return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        public Visibility CountyLogoVisiblity
        {
            get
            {
                if (ServiceAgent.ServiceLocator.PermissionService.DoesHavePermission(RightConstants.UploadCountyLogo) == false)
                {
                    return Visibility.Collapsed;
                }

                return Visibility.Visible;
            }
        }

        User _signatureSelectedUser;
        public User SignatureSelectedUser
        {
            get
            {
                return _signatureSelectedUser;
            }
            // Selecting a user loads that user's "UserSignatureImage" preference. The image is set
            // before the change is announced, so listeners already see the matching signature.
            set
            {
                _signatureSelectedUser = value;

                if (_signatureSelectedUser != null)
                {
                    string pref = ServiceAgent.ServiceLocator.UserPreferenceManagementService.GetPreference("UserSignatureImage", _signatureSelectedUser.Id);
                    byte[] file = null;

                    // An empty preference leaves file null, and GetImage then returns a blank
                    // image, which clears the previous user's signature from view.
                    if (!pref.IsEmpty())
                    {
                        file = Convert.FromBase64String(pref);
                    }

                    SetUserSignatureImage(file);
                }

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SignatureSelectedUser"));
                }
            }
        }

        #region UploadUserSignatureCommand

        /// <summary>
        /// Each command below acts on SignatureSelectedUser, so a user must be selected before it
        /// is run.
        /// </summary>
        public ICommand UploadUserSignatureCommand
        {
            get { return new DelegateCommand(UploadUserSignatureImageCommand_Execute); }
        }

        public ICommand SignSignatureCommand
        {
            get { return new DelegateCommand(SignSignatureCommand_Execute); }
        }

        public ICommand UploadCountyLogoCommand
        {
            get { return new DelegateCommand(UploadCountyLogoCommand_Execute); }
        }


        /// <summary>
        /// Stores the chosen image as Base64 in the "countylogo" setting, which is found by a
        /// case-insensitive key match. It then writes the setting back through SettingService and
        /// shows the new logo.
        /// </summary>
        void UploadCountyLogoCommand_Execute()
        {
            var fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = "JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg";
            fileDialog.DefaultExt = ".png";      

            var result = fileDialog.ShowDialog();
            if (result == true)
            {            
                byte[] imageContents = File.ReadAllBytes(fileDialog.FileName);
                string pref = Convert.ToBase64String(imageContents);

                Setting setting = Singleton.Setting.Prefs.FirstOrDefault(x => x.SettingKey.ToLower() == "countylogo");

                setting.SettingValue = pref;

                ServiceAgent.ServiceLocator.SettingService.ModifyAndUpdateDBCopy(setting);

                // The file is read from disk a second time here to build the displayed image. The
                // bytes already stored are not reused.
                SetCountyLogo(fileDialog.FileName);
            }
        }

        /// <summary>
        /// Opens a signature capture window. Only a confirmed dialog that returned signature bytes
        /// is saved, Base64-encoded, under the selected user.
        /// </summary>
        void SignSignatureCommand_Execute()
        {
            SignatureWindow signature = new SignatureWindow("Signature", null, "");
            signature.ShowDialog();
            if (signature.DialogResult == true && signature.Signature != null)
            {
                string pref = Convert.ToBase64String(signature.Signature);
                ServiceAgent.ServiceLocator.UserPreferenceManagementService.SavePreference("UserSignatureImage", pref, SignatureSelectedUser.Id); 
                SetUserSignatureImage(signature.Signature);
            }
        }

        /// <summary>
        /// Reads the whole chosen file, saves it Base64-encoded as the selected user's signature,
        /// and displays it from the same bytes.
        /// </summary>
        void UploadUserSignatureImageCommand_Execute()
        {
            var fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = "JPEG Files (*.jpeg)|*.jpeg|PNG Files (*.png)|*.png|JPG Files (*.jpg)|*.jpg";
            fileDialog.DefaultExt = ".png";

            var result = fileDialog.ShowDialog();
            if (result == true)
            {
                byte[] imageContents = File.ReadAllBytes(fileDialog.FileName);
                string pref = Convert.ToBase64String(imageContents); 
                ServiceAgent.ServiceLocator.UserPreferenceManagementService.SavePreference("UserSignatureImage", pref, SignatureSelectedUser.Id);

                SetUserSignatureImage(imageContents);
            }
        }

        void SetUserSignatureImage(String file)
        {
            UserSignatureImage = GetImage(File.ReadAllBytes(file));
        }

        void SetUserSignatureImage(byte[] file)
        {
            UserSignatureImage = GetImage(file);
        }

        /// <summary>
        /// Decodes the bytes into a BitmapImage from a MemoryStream that stays open; the property
        /// setters dispose it when the image is replaced. Null input, or input of length 0 or 1,
        /// gives an uninitialized image.
        /// </summary>
        BitmapImage GetImage(byte[] file)
        {
            BitmapImage bi3 = new BitmapImage();
            if (file != null && file.Length > 1)
            {
                MemoryStream stream = new MemoryStream(file);
                bi3.BeginInit();
                bi3.StreamSource = stream;
                bi3.EndInit();
                // Freezing makes the bitmap read-only, so WPF can share it and use it across
                // threads.
                bi3.Freeze();
            }

            return bi3;
        }

        void SetCountyLogo(String file)
        {
            CountyLogoImage = GetImage(File.ReadAllBytes(file));
        }

        void SetCountyLogo(byte[] file)
        {
            CountyLogoImage = GetImage(file);
        }
        #endregion
        /// <summary>
        /// Starts hidden; the ShowChild and HideChild commands switch it between Visible and
        /// Collapsed.
        /// </summary>
        Visibility _childVisible =Visibility.Collapsed;
        public Visibility ChildVisible
        {
            get
            {
                return _childVisible;
            }
            set
            {
                _childVisible = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ChildVisible"));
            }
        }

        public ICommand ShowChildCommand
        {

            get { return new DelegateCommand(ShowChild); }

        }

        void ShowChild()
        {
            ChildVisible = Visibility.Visible;
        
        }

        public ICommand HideChildCommand
        {

            get { return new DelegateCommand(HideChild); }

        }

        void HideChild()
        {
            ChildVisible = Visibility.Collapsed;

        }

        WorkStation _ws;
        /// <summary>
        /// Created on first read and filled by UpdateInfo before it is returned, so later reads
        /// return the same populated object.
        /// </summary>
        public WorkStation WorkStation
        {
            get
            {
                if (_ws == null)
                {
                    _ws = new WorkStation();
                    WorkStation.UpdateInfo(_ws);
                }

                return _ws;
            }           
        }

        bool _isBusy;
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            set
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        ICommand _showwhatsnews = null;
        public ICommand ShowWhatsNewCommand
        {
            get
            {
                if (_showwhatsnews == null)
                {
                    _showwhatsnews = new SimpleDelegateCommand(ShowNews);
                }

                return _showwhatsnews;
            }
        }

        /// <summary>
        /// Opens whatsnew.txt from the folder that holds the running assembly, using the shell's
        /// default handler for that file type.
        /// </summary>
        void ShowNews()
        {
            string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string filename = path + @"\" + "whatsnew.txt";
            Process.Start(filename);

        }

        #region NavigationWorkspaceCommand

        public ICommand ShowHomeCommand
        {

            get { return new SimpleDelegateCommand(ShowHome); }

        }

        public void ShowHome()
        {
            NavigationController.NavigateToWorkspace(Workspace.Home);

        }

        #endregion

        public ICommand ShowMenuCommand
        {

            get { return new SimpleDelegateCommand(ShowMenu); }

        }


        public void ShowMenu()
        {
            NavigationController.ShowNavigationMenu();

        }

        public ICommand EvalCommand
        {

            get { return new DelegateCommand(() => Eval()); }

        }

        public void Eval()
        {
           ImagingLicenseManager.EvalLicense();

        }

        ObservableCollection<string> _locations;
        public ObservableCollection<string> Locations
        {
            get
            {
                if (_locations == null)
                {
                    _locations = new ObservableCollection<string>(Singleton.Setting.Locations);
                }

                return _locations;
            }
        }

        string _selectedLocation = "";
        /// <summary>
        /// While the value is empty, each read asks the preference service for the stored location.
        /// If none is stored and exactly one location exists, that location is picked and saved, so
        /// a single-location install never asks the user.
        /// </summary>
        public string SelectedLocation
        {
            get
            {
                if(_selectedLocation=="")
                {
                    _selectedLocation = ServiceAgent.ServiceLocator.UserPreferenceManagementService.GetUserLocationPreference();
                }

                if(_selectedLocation =="" && Locations.Count==1)
                {
                    _selectedLocation = Locations[0];
                   ServiceAgent.ServiceLocator.UserPreferenceManagementService.SaveUserLocationPreference(_selectedLocation);

                }

                return _selectedLocation;
            }
            set
            {
                _selectedLocation = value;
                ServiceAgent.ServiceLocator.UserPreferenceManagementService.SaveUserLocationPreference(_selectedLocation);
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedLocation"));
            }
        }

        #region ChangePasswordCommand

        public ICommand ChangePasswordCommand
        {
            get
            {
                return new DelegateCommand(ChangePassword);
            }
        }

        /// <summary>
        /// Opens the change-password window in non-admin mode, for the user ID of the active
        /// connection.
        /// </summary>
        void ChangePassword()
        {
            ChangePasswordParms parms = new ChangePasswordParms();
            parms.AdminMode = false;
            parms.UserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
            NavigationController.ShowChangePasswordWindow(parms);
        }

        #endregion

        #region Show connectioninfo

        public ICommand ShowConnectionInfoCommand
        {
            get
            {
                return new DelegateCommand(ShowConnectionInfo);
            }
        }

        void ShowConnectionInfo()
        {
            ServiceAgent.ConnectionSingleton.Instance.ActiveConnection.ShowConnectionInfo();
        }
        #endregion


        /// <summary>
        /// Reads and writes straight through to user settings, with no local field; every set saves
        /// at once.
        /// </summary>
        public string DLSwipe
        {
            get
            {
                return Properties.Settings.Default.DLSwipe;
            }
            set
            {
                Properties.Settings.Default.DLSwipe = value;
                Properties.Settings.Default.Save();
                PropertyChanged(this, new PropertyChangedEventArgs("DLSwipe"));
            }
        }
    
        public ICommand SendTextCommand
        {
            get
            {
                return new DelegateCommand(SendText);
            }
        }

        /// <summary>
        /// Expects one input of the form "number, message". For example, "123,hi there" sends "hi
        /// there" to "123". Empty input, or input with no comma, does nothing.
        /// </summary>
        void SendText()
        {
            string phone = Singleton.InputBox("Send Text", "Enter phone, message", "", null);

            if (phone.IsEmpty())
            {
                return;
            }

            // Only the first two comma-separated parts are used. In "123,a,b" the body is "a" and
            // ",b" is dropped, so a message cannot contain a comma.
            string[] numsandtxt = phone.Split(',');

            if(numsandtxt.Length <= 1)
            {
                return;
            }

            string args = numsandtxt[0];
            string body = numsandtxt[1].NullSafeTrim();
            Singleton.SendText(args, body, false);
        }
    }
}
