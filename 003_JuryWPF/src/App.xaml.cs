/*
 * Wires up the WPF application's lifetime: the constructor hooks startup, exit and three
 * unhandled-exception sources, renames older desktop shortcuts and sets JSON defaults before any
 * window exists. Startup logs the version and workstation details, restores user settings from a
 * comma-separated file in isolated storage, retries exception logs left unsent by an earlier run,
 * then builds the IoC container, loads services, sets the Telerik theme and initializes ImageGear.
 * Exceptions flow through HandleException, which filters known harmless ones, logs the rest
 * locally and to the backend via LogException, and shows either a field-length summary or an
 * exception viewer. Exit writes the settings file back, logs off when logged in and swaps a staged
 * updater1.exe into updater.exe.
 */
using System;
using System.Configuration;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using System.Windows;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.ClientServices.ServiceLocator;
using Jury.WPF.Views;
using Newtonsoft.Json;
using Telerik.Windows.Controls;

namespace Jury.WPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public delegate void InitializeDelegate();
        /// <summary>
        /// Factory signature used by AddFormat: it returns an ImageGear format object, or null when
        /// nothing is to be registered.
        /// </summary>
        public delegate ImageGear.Formats.IImGearFormat InsertDelegate();

        public App()
        {
            // Set at the very start of construction, so the recorded time precedes the Startup
            // event and everything it loads.
            Singleton.StartupTime = DateTime.Now;
            // Attached in the constructor because Startup is raised later, when the application
            // starts running; a handler attached after that point would never see it.
            Startup += App_Startup;
            Exit += App_Exit;
            // handle exception - dispatcher (main) thread only
            Dispatcher.UnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(AppDispatcherUnhandledException);
            // handle exception - Non-UI thread
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            // handle UI threads for any process that is not the main thread
            System.Windows.Forms.Application.ThreadException += UnhandledThreadExceptionCather;

            //Cater for ClickOnce
            try
            {
                //Get profile path
                string profilePath = System.Environment.GetEnvironmentVariable("USERPROFILE");

                //Rename shortcut to avoid duplicated entry the start menu
                if(File.Exists(profilePath + "\\desktop\\Jury.lnk"))
                {
                    // All three renames target the same Jurymark.lnk, so if more than one old
                    // shortcut exists, the next File.Move throws because the target is already
                    // there, and the empty catch skips the remaining renames.
                    File.Move(profilePath + "\\desktop\\Jury.lnk", profilePath + "\\desktop\\Jurymark.lnk");
                }
                if (File.Exists(profilePath + "\\desktop\\P A N E L.lnk"))
                {
                    File.Move(profilePath + "\\desktop\\P A N E L.lnk", profilePath + "\\desktop\\Jurymark.lnk");
                }
                if (File.Exists(profilePath + "\\desktop\\PANEL.lnk"))
                {
                    File.Move(profilePath + "\\desktop\\PANEL.lnk", profilePath + "\\desktop\\Jurymark.lnk");
                }
            }
            catch
            {
            }

            //Cater for recursion for WorkStationMonitor
            JsonConvert.DefaultSettings = () =>
                new JsonSerializerSettings
                {
                    MaxDepth = 128
                };
            // Static flag set once, before Startup runs, so it is already in place when services
            // load and any PoolJuror is used.
            PoolJuror.SkipAllJurorsSaveQuestionnaireResponses = true;
        }

        #region Exit
        /// <summary>
        /// Called when App is exiting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void App_Exit(object sender, ExitEventArgs e)
        {
            // Exit runs in this order: save settings, release the license, then swap the updater.
            // SaveStorage and the updater swap each swallow their own errors, so a failure in one
            // does not stop the next.
            TraceLogging.LogInfo("$$$$$ Client Ending... $$$$$");

            //Save storage
            SaveStorage();

            //Release license if logged in
            if (Singleton.LoggedIn)
            {
                // LogOff is called only while Singleton.LoggedIn is true, so exiting from before
                // login makes no logoff call.
                ServiceLocator.LogOff();
            }

            // Reset Updater
            try
            {
                //Get assembly folder
                string fullName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // Adds a trailing separator; the concatenations below prepend another backslash as
                // well, giving a doubled separator, which Windows path APIs accept.
                if (!fullName.EndsWith("\\"))
                {
                    fullName = fullName + "\\";
                }

                //Reset Updater
                if (File.Exists(fullName + "\\updater1.exe"))
                {
                    //Delete prev
                    if (File.Exists(fullName + "\\updater.exe"))
                    {
                        // The old updater.exe is deleted first because File.Move throws when the
                        // destination file already exists.
                        File.Delete(fullName + "\\updater.exe");
                    }

                    //Rename to updater1
                    File.Move(fullName + "\\updater1.exe", fullName + "\\updater.exe");
                }
            }
            catch
            {
                //Just ignore
            }

            // The start and end markers bracket the exit steps in the trace log.
            TraceLogging.LogInfo("$$$$$ Client End $$$$$");
        }
        #endregion

        #region Startup
        /// <summary>
        /// The order of steps matters: settings are restored before any view reads them, unsent
        /// exception files are retried before InitializeIoc and LoadRuntimeServices run, and
        /// ImageGear is initialized last, after the theme.
        /// </summary>
        private void App_Startup(object sender, StartupEventArgs e)
        {
            //Log start of client
            TraceLogging.LogInfo("$$$$$ Client Start " + Assembly.GetExecutingAssembly().GetName().Version + " $$$$$");

            //Get Workstation Info and log to Trace
            var wsInfo = new WorkStation();
            // UpdateInfo fills the new WorkStation object in place; its XML form is then traced,
            // so each session's log begins with machine details.
            WorkStation.UpdateInfo(wsInfo);
            TraceLogging.LogInfo(wsInfo.ToXML());

            //Init local Storage
            InitStorage();

            //Check for unsent exceptions
            CheckUnSentExceptions();

            //Initialize Container
            ServiceLocator.Bootstrapper.InitializeIoc();

            //Load services
            ServiceLoader.LoadRuntimeServices();

            //Theme
            StyleManager.ApplicationTheme = new Telerik.Windows.Controls.Expression_DarkTheme();

            //Init Image Gear
            InitImGear();
        }

        /// <summary>
        /// Retrieve stored info
        /// </summary>
        private void InitStorage()
        {
            // The store is isolated per Windows user and per application identity, so each user
            // has a separate settings file.
            var store = IsolatedStorageFile.GetUserStoreForDomain();
            try
            {
                // On first run there is no file, and every setting keeps its compiled default.
                if (store.FileExists("Jury.Settings.txt"))
                {
                    using (var stream = new IsolatedStorageFileStream("Jury.Settings.txt",
                        FileMode.Open, store))
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            while (!reader.EndOfStream)
                            {
                                // Each line is name,value as written by SaveStorage. A value
                                // containing a comma is cut at the first comma. An unknown name
                                // gives a null Properties entry and throws, and the catch below
                                // then abandons all remaining lines.
                                var vals = reader.ReadLine().Split(',');
                                // Dispatches on the declared setting type. For example,
                                // "MainWindowMaximised,True" takes the Boolean case, and
                                // Convert.ToBoolean("True") gives true. Settings of any other type
                                // are skipped silently.
                                switch (Jury.WPF.Properties.Settings.Default.Properties[vals[0]].PropertyType.ToString())
                                {
                                    case "System.Boolean":
                                        Jury.WPF.Properties.Settings.Default[vals[0]] = Convert.ToBoolean(vals[1]);
                                        break;

                                    case "System.Int32":
                                        Jury.WPF.Properties.Settings.Default[vals[0]] = Convert.ToInt32(vals[1]);
                                        break;

                                    case "System.Double":
                                        Jury.WPF.Properties.Settings.Default[vals[0]] = Convert.ToDouble(vals[1]);
                                        break;

                                    case "System.String":
                                        Jury.WPF.Properties.Settings.Default[vals[0]] = vals[1];
                                        break;

                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Save position info
        /// </summary>
        private void SaveStorage()
        {
            // FileMode.Create truncates an existing file, so the file is rewritten from scratch
            // each exit in property-enumeration order.
            try
            {
                var store = IsolatedStorageFile.GetUserStoreForDomain();
                using (var stream = new IsolatedStorageFileStream("Jury.Settings.txt",
                    FileMode.Create, store))
                {
                    using (var writer = new StreamWriter(stream))
                    {
                        foreach (SettingsProperty prop in Jury.WPF.Properties.Settings.Default.Properties)
                        {
                            // ToString gives True/False for booleans and culture-formatted
                            // numbers, which is what InitStorage parses back. A null setting value
                            // throws here, and the catch ends writing with only the earlier lines
                            // saved.
                            writer.WriteLine("{0},{1}", prop.Name, Jury.WPF.Properties.Settings.Default[prop.Name].ToString());
                        }
                    }
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Exceptions
        /// <summary>
        /// Log Exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Raised for exceptions on any thread of the domain; when IsTerminating is true, the
            // runtime still ends the process after this handler returns.
            HandleException((Exception)e.ExceptionObject, e.IsTerminating);
        }

        /// <summary>
        /// Handle Dispatcher Exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppDispatcherUnhandledException(object sender,
          System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled keeps the dispatcher loop alive, so the app continues
            // after the error dialog instead of terminating.
            e.Handled = true;
            HandleException(e.Exception, false);
        }

        /// <summary>
        /// Handle Thread Exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void UnhandledThreadExceptionCather(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Raised for Windows Forms message loops; once this handler is attached, the loop
            // continues after the report instead of ending.
            HandleException(e.Exception, false);
        }

        /// <summary>
        /// Handle App and thread Exceptions
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="shuttingDown"></param>
        /// 
        public void HandleException(Exception ex, bool shuttingDown)
        {
            //Ignore Crystal report harmless exception errors
            if (ex.Message.CompareValue().IndexOf("Value cannot be null".ToLower()) > -1 && ex.StackTrace.IndexOf("SAPBusinessObjects") > -1)
            {
                //Log but don't show
                TraceLogging.LogInfo("Ignoring Crystal Error: " + ex.Message);
                // Returning early skips LogException, so these exceptions are only traced: nothing
                // is saved locally or sent to the backend.
                return;
            }
            // A second known-harmless pattern from the same reporting stack, given the same
            // trace-only handling.
            if (ex.Message.CompareValue().IndexOf("VisualChildrenCount".ToLower()) > 0 && ex.StackTrace.IndexOf("SAPBusinessObjects") > -1)
            {
                //Log but don't show
                TraceLogging.LogInfo("Ignoring Crystal Error: " + ex.Message);
                return;
            }


            //Log error
            LogException(ex);

            // Matched against the full ToString rather than Message, so the text is found even
            // when it sits in an inner exception.
            if (ex.ToString().CompareValue().Contains("must be a string or array type with a maximum length of"))
            {
                ShowFriendlyFieldLengthMessage(ex);
                return;
            }

            // Every other exception gets the modal ExceptionViewer, and ShowDialog blocks the
            // calling thread until the viewer is closed.
            var dialog = new ExceptionViewer("An unhandled exception occurred in " + Singleton.SystemName, ex);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Generate the friendly invalid field lengths exception message
        /// </summary>
        /// <param name="ex"></param>
        public void ShowFriendlyFieldLengthMessage(Exception ex)
        {
            // Keeps only lines that begin with "The field". For example, "The field Surname must
            // be a string or array type with a maximum length of '50'." becomes "Surname has
            // maximum length of '50'.".
            string newmsg = "The following field(s) are too long:\n\n";
            foreach (string ln in ex.Message.Split('\n'))
            {
                if (ln.StartsWith("The field"))
                {
                    newmsg += ln.Replace("must be a string or array type with a", "has").Replace("The field ", "") + "\n\n";
                }
            }

            // Only the first inner exception is scanned; if the matching lines sit deeper, the
            // message box shows just the heading.
            if (ex.InnerException != null)
            {
                foreach (string ln in ex.InnerException.Message.Split('\n'))
                {
                    if (ln.StartsWith("The field"))
                    {
                        newmsg += ln.Replace("must be a string or array type with a", "has").Replace("The field ", "") + "\n\n";
                    }
                }
            }

            new MessageBoxService().Show(newmsg, "Invalid Field Lengths");
        }

        public void LogException(Exception ex)
        {
            // The trace write has its own try block, so a logging failure still lets the
            // local-file and backend steps run.
            try
            {
                TraceLogging.LogInfo("!!!!!!! Exception !!!!!!!!");
                TraceLogging.LogInfo(ex.ToString());
                TraceLogging.LogInfo("!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
            catch
            {
            }

            //Log exception
            var info = LogInfo.CreateNew(ex, ConnectionSingleton.Instance.ActiveConnection.UserID);

            //Save Log localy
            string s = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // Each record is written to UnSent first and moved to Sent only after the backend
            // accepts it. A failed send therefore leaves a file for CheckUnSentExceptions to retry
            // at the next startup.
            string UnSentLokaLog = s + "\\Jury\\Local Exceptions UnSent\\";
            string SentLokaLog = s + "\\Jury\\Local Exceptions Sent\\";
            string sfilenname = "";
            // The name is the log time plus a random 0000–9999 suffix. Because hh is the 12-hour
            // clock, 03:45:12 and 15:45:12 both format as 034512. The suffix separates names
            // within the same second.
            sfilenname = info.LogTime.Value.ToString("yyyyMMdd hhmmss") + " " + new Random().Next(1000 * 10).ToString("0000") + ".xml";

            //Save Log in local storage
            try
            {
                if (!Directory.Exists(UnSentLokaLog))
                {
                    Directory.CreateDirectory(UnSentLokaLog);
                }
                info.SaveToXML(UnSentLokaLog + sfilenname);
            }
            catch (Exception)
            {

            }

            //Attempt to send to backend
            try
            {
                // If Add throws, the Sent copy is never written and the UnSent file stays in place
                // for retry.
                ServiceLocator.LogInfoService.Add(info);

                try
                {
                    if (!Directory.Exists(SentLokaLog))
                    {
                        Directory.CreateDirectory(SentLokaLog);
                    }
                    info.SaveToXML(SentLokaLog + sfilenname);
                    // The delete comes after the Sent copy is saved, so a failure between the two
                    // leaves the record in UnSent rather than losing it.
                    File.Delete(UnSentLokaLog + sfilenname);
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs at startup. For each UnSent file with no same-named file in Sent, it loads the
        /// record, sends it when its Id is 0, then moves it to Sent.
        /// </summary>
        private void CheckUnSentExceptions()
        {
            try
            {
                // The folder names are built as suffixes and prefixed with LocalApplicationData at
                // each use, which yields the same paths that LogException writes.
                string s = "";
                string UnSentLokaLog = s + "\\Jury\\Local Exceptions UnSent\\";
                string SentLokaLog = s + "\\Jury\\Local Exceptions Sent\\";

                s = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                LogInfo info = null;

                //Check for unsent log
                if (Directory.Exists(s + UnSentLokaLog))
                {
                    foreach (var s2 in Directory.GetFiles(s + UnSentLokaLog))
                    {
                        // A file that already has a copy in Sent stays in UnSent untouched; it is
                        // neither resent nor deleted.
                        if (File.Exists(s + SentLokaLog + Path.GetFileName(s2)) == false)
                        {
                            // LoadXML sits outside the inner try blocks, so a file that fails to
                            // load throws to the outer catch, and no further files are processed.
                            info = LogInfo.LoadXML(File.ReadAllText(s2));

                            //Attempt to send to backend
                            try
                            {
                                // Records with a non-zero Id skip Add and are only copied to Sent
                                // and removed from UnSent.
                                if (info.Id == 0)
                                {
                                    ServiceLocator.LogInfoService.Add(info);
                                }

                                try
                                {
                                    if (!Directory.Exists(s + SentLokaLog))
                                    {
                                        Directory.CreateDirectory(s + SentLokaLog);
                                    }
                                    info.SaveToXML(s + SentLokaLog + Path.GetFileName(s2));
                                    File.Delete(s2);
                                }
                                catch (Exception)
                                {
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Image Gear init
        /// <summary>
        /// Picks a license by machine name, registers ImageGear's format families and DOCX support,
        /// and routes warnings to the WinForms handler. Any failure is traced and shown in a
        /// message box, but startup still continues.
        /// </summary>
        public void InitImGear()
        {
            TraceLogging.LogInfo("InitImGear - Start");

            //Wrap in try catch as a safeguard.
            bool devcomputer = false;
            bool trydev = false;

            try
            {
                trydev = true;

                //As a double failsafe
                if (trydev)
                {
                    //Change Image gear to use deployment license
                    string mn = Environment.MachineName;
                    // The three tests differ: the first name is found as a substring of the
                    // upper-cased name, the second needs an exact match, and the third matches
                    // after lower-casing.
                    if ((mn != null && (mn.ToUpper().IndexOf("DEVBOX-A.EXAMPLE") > -1 || mn == "CONFROOM.EXAMPLE")) || mn.ToLower() == "devbox-b.example")
                    {
                        devcomputer = true;
                    }
                    else
                    {
                        devcomputer = false;
                    }
                }

                if (devcomputer)
                {
                    UseDevelopmentLicense();
                }
                else
                {
                    UseDeploymentLicense();
                }

                //Need to initialize the ImGearFormats
                ImageGear.Formats.ImGearCommonFormats.Initialize();
                ImageGear.Formats.ImGearCameraRawFormats.Initialize();
                ImageGear.Formats.ImGearCommonFormats.Initialize();
                ImageGear.Formats.ImGearAdvancedFormats.Initialize();
                //Add the needed formats (I do not need all so I add the ones I need)
                AddFormat(ImageGear.Formats.Office.ImGearOffice.CreateWordFormat, "DOCX");
                // Specify the method to call to associate warning text with warning number
                ImageGear.Core.ImGearWarning.AddWarning = ImageGear.Windows.Forms.ImGearWinForms.AddWarning;

                TraceLogging.LogInfo("InitImGear - End");
            }
            catch (Exception ex)
            {
                TraceLogging.LogInfo("InitImGear - Exception: " + ex.ToString());

                if (ex.ToString().ToLower().Trim().IndexOf("license") > -1)
                {
                    if (devcomputer)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                    else
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
                else
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        //Used in Init ImGear
        public static void AddFormat(InsertDelegate dlgt, string formatName)
        {
            // A null format is ignored silently. A missing native DLL or any other failure shows a
            // warning and disables only that format, so the remaining initialization continues.
            try
            {
                // create the image format object
                ImageGear.Formats.IImGearFormat format = dlgt();
                // if the format created OK then insert it into the filters
                if (format != null)
                {
                    ImageGear.Formats.ImGearFileFormats.Filters.Add(format);
                }
            }
            catch (System.DllNotFoundException)
            {
                // failed to find the needed native DLL
                System.Windows.MessageBox.Show(string.Format("{0} DLL can not be found. " +
                "{0} image support will be disabled.", formatName), "Warning");
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message);
                System.Windows.MessageBox.Show(string.Format("Failed to initialize {0} format. " +
                "{0} image support will be disabled.", formatName), "Warning");
            }
        }

        /// <summary>
        /// Used when this is running on your development computer.
        /// Development license is an expiring license that typically works on 
        /// anyone’s computer for 30 days after it has been released.
        /// </summary>
        public void UseDevelopmentLicense()
        {
            try
            {
                //Initialize for trial
                ImageGear.Evaluation.ImGearEvaluationManager.Initialize();

                // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, which selects the
                // solution name for the bitness the process runs with.
                if (IntPtr.Size == 8)
                {
                    // x64
                    ImageGear.Core.ImGearLicense.SetSolutionName("DEV_SOLUTION_NAME_X64");
                }
                else
                {
                    // x86
                    ImageGear.Core.ImGearLicense.SetSolutionName("DEV_SOLUTION_NAME_X86");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Used when you deploy your application to your customer.
        /// Deployment license can not expire and it is solution dependent.
        /// Deployment licensing will allow you to stamp your computer until you are ready to give it away.
        /// </summary>
        public void UseDeploymentLicense()
        {
            try
            {
                //Deployment (Non expiring)
                ImageGear.Core.ImGearLicense.SetSolutionName("YOUR_SOLUTION_NAME");
                ImageGear.Core.ImGearLicense.SetSolutionKey(0x00000000u, 0x00000000u, 0x00000000u, 0x00000000u);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion
    }
}
