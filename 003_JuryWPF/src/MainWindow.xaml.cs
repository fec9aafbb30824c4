/*
 * Main shell window that restores and saves its bounds through the application settings and can
 * block closing. Loaded calls InitSize, which applies the saved bounds only when all four values
 * are set and the rectangle overlaps some screen's working area. Closing calls SavePosition and
 * then may cancel the close. A static field exposes the most recently constructed window through
 * GetInstance.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.ViewModels;
using Telerik.Windows.Controls;

namespace Jury.WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Overwritten by each constructor call, so GetInstance returns the latest window, or null
        /// before any has been created.
        /// </summary>
        private static MainWindow _this;
        public MainWindow()
        {
            //Set static
            _this = this;

            //Init visuals
            InitializeComponent();

            //Set the Title
            this.Title = Singleton.SystemName + "  " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #region Static
        public static MainWindow GetInstance()
        {
            return _this;
        }
        #endregion


        #region Resize Layout
        /// <summary>
        /// Both handlers copy the rendered window width into gridsize, so it follows resizing as
        /// well as maximize and restore.
        /// </summary>
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            gridsize.Width = ActualWidth;
        }

        private void Window_StateChanged(object sender, EventArgs e)
        {
            gridsize.Width = ActualWidth;
        }
        #endregion

        #region Size and Position
        public void InitSize()
        {
            // A value of -1 marks an unset bound; if any of the four is -1, the window keeps its
            // XAML size and position.
            if (Properties.Settings.Default.MainWindowTop != -1 &&
                Properties.Settings.Default.MainWindowLeft != -1 &&
                Properties.Settings.Default.MainWindowWidth != -1 &&
                Properties.Settings.Default.MainWindowHeight != -1)
            {
                // The doubles are truncated to int for the test. For example, a window saved at
                // Left -1800 on a screen that is no longer attached intersects no working area, so
                // the defaults are kept.
                if (IsVisibleOnAnyScreen(new System.Drawing.Rectangle()
                {
                    X = (int)Properties.Settings.Default.MainWindowLeft,
                    Y = (int)Properties.Settings.Default.MainWindowTop,
                    Width = (int)Properties.Settings.Default.MainWindowWidth,
                    Height = (int)Properties.Settings.Default.MainWindowHeight
                }))
                {
                    Top = Properties.Settings.Default.MainWindowTop;
                    Left = Properties.Settings.Default.MainWindowLeft;
                    Width = Properties.Settings.Default.MainWindowWidth;
                    Height = Properties.Settings.Default.MainWindowHeight;

                    // The saved maximized state is applied only when the saved bounds passed the
                    // screen test.
                    if (Properties.Settings.Default.MainWindowMaximised)
                    {
                        WindowState = WindowState.Maximized;
                    }
                }
            }
        }

        private bool IsVisibleOnAnyScreen(System.Drawing.Rectangle rect)
        {
            foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                    return true;
            }
            return false;
        }

        public void SavePosition()
        {
            Properties.Settings.Default.MainWindowTop = Top;
            Properties.Settings.Default.MainWindowLeft = Left;
            Properties.Settings.Default.MainWindowWidth = Width;
            Properties.Settings.Default.MainWindowHeight = Height;
            // Settings.Save persists these values; SaveStorage on exit also writes them to the
            // isolated-storage file.
            Properties.Settings.Default.MainWindowMaximised = this.WindowState == WindowState.Maximized;
            Properties.Settings.Default.Save();
        }
        #endregion

        #region Close
        /// <summary>
        /// The position is saved before the checks below, so it is stored even when the close is
        /// cancelled.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Store size setting
            SavePosition();

            //Preventifier - closing 
            if (Singleton.PreventClose)
            {
                e.Cancel = true;
            }

            //Confirm if import is running
            if (Singleton.ImportRunning)
            {
                // Asked even when PreventClose has already cancelled the close; answering Yes does
                // not clear that cancel.
                if ((DataContext as MainViewModel).MessageBoxService.Show("Importing is still running, are you sure you want to close and interrupt the import?", "Confirm Close", GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.No)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Bounds are restored on Loaded, after InitializeComponent, so the saved values
            // override those set in XAML.
            InitSize();
        }
    }
}
