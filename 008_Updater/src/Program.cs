/*
 * Launcher entry point. If the configured target process is already running from this folder, it
 * tells the user and tries to bring that window forward. Otherwise it compares the local and
 * repository version files, shows MainWindow and copies files when an update is needed, then
 * starts the configured application and exits. The form is never run with Application.Run; it is
 * shown modelessly and kept responsive only by the DoEvents calls around the synchronous copy.
 */
using System;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Linq;

namespace Updater
{
    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (AppStillRunning())
            {
                System.Windows.Forms.MessageBox.Show("Jury is already running, cannot start again.", "Jury Already Running", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Looks the process up again because its window handle is needed; it may have
                // exited since the check, in which case nothing is raised.
                var juryProc = Process.GetProcessesByName("Jury.WPF").FirstOrDefault(p => IsFromStartupPath(p));

                if (juryProc != null)
                    try
                    {
                        var handle = juryProc.MainWindowHandle;
                        SetForegroundWindow(handle);
                        // 1 is the Win32 SW_SHOWNORMAL command, which restores a minimized window
                        // to its normal size.
                        ShowWindowAsync(handle, 1);
                    }
                    catch { }
            }
            else
            {
                if (NeedsUpdate())
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Keeps the window on screen for about half a second before and after the
                    // copy, pumping messages so it is drawn.
                    MainWindow mw = new MainWindow();
                    mw.Show();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(500);
                    Application.DoEvents();
                    mw.GetLatestVersion();
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(500);
                    Application.DoEvents();
                }
                
                // Runs whether or not an update happened, including after a failed copy.
                StartApp();
            }
        }

        [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        #region Private Methods

        /// <summary>
        /// Both version files hold date text; an update is needed when the repository date is later
        /// than the local one, or when either file cannot be opened or read. A value TryParse
        /// cannot read becomes DateTime.MinValue, so an unreadable local date with a valid remote
        /// one returns true, while an unreadable remote date gives false.
        /// </summary>
        private static bool NeedsUpdate()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            string networkPath = string.Empty;

            networkPath = config.AppSettings.Settings["FileRepository"].Value;

            //get local and remote version numbers
            string local = string.Empty;
            DateTime dLocal;

            string remote = string.Empty;
            DateTime dRemote;

            try
            {
                // The local version file sits in the startup folder, joined with a backslash.
                string file = Application.StartupPath + @"\" + config.AppSettings.Settings["ApplicationVersionFile"].Value;
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    local = sr.ReadToEnd().Trim();
                    sr.Close();

                    //check the build number
                    DateTime.TryParse(local, out dLocal);
                }
            }
            catch
            {
                //if anything goes wrong then just update.
                return true;
            }

            try
            {
                // Unlike the local path, the file name is appended straight to the FileRepository
                // value with no separator added.
                string file = networkPath + config.AppSettings.Settings["ApplicationVersionFile"].Value;
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (StreamReader sr = new StreamReader(fs))
                {
                    sr.BaseStream.Seek(0, SeekOrigin.Begin);
                    remote = sr.ReadToEnd().Trim();
                    sr.Close();
                    DateTime.TryParse(remote, out dRemote);
                }
            }
            catch
            {
                //if anything goes wrong then just update.
                return true;
            }

            // Equal dates return false, so no copy takes place.
            return dLocal < dRemote;
        }

        private static bool AppStillRunning()
        {
            var juryProc = Process.GetProcessesByName("Jury.WPF").FirstOrDefault(p => IsFromStartupPath(p));

            bool exists = juryProc != null;

            return exists;
        }

        /// <summary>
        /// Matches by case-insensitive prefix of the executable path; reading MainModule can throw
        /// for processes this one cannot inspect, and those count as not matching.
        /// </summary>
        private static bool IsFromStartupPath(Process p)
        {
            try
            {
                return p.MainModule.FileName.StartsWith(Application.StartupPath, StringComparison.InvariantCultureIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        private static void StartApp()
        {
            try
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
                // AppToStart is resolved relative to the startup folder; any failure, including a
                // missing setting, is shown as full exception text.
                Process.Start(Application.StartupPath + @"\" + config.AppSettings.Settings["AppToStart"].Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error Launching Application", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Called on both success and failure, so the launcher always ends here.
            Application.Exit();
        }



        #endregion

    }
}
