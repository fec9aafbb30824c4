/*
 * Keeps the document window's size, position and maximised state in the user settings so they
 * carry over from one session to the next. When the window loads it restores the saved bounds, and
 * when it closes it saves them. A static field holds the most recently constructed instance so
 * other code can reach the window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Jury.WPF.Properties;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for DocumentWindow.xaml
    /// </summary>
    public partial class DocumentWindow : Window
    {
        #region member variables

        /// <summary>
        /// Set by each constructor call and never cleared here, so it always refers to the last
        /// window created.
        /// </summary>
        private static DocumentWindow _this;

        #endregion

        #region constructor/destructor

        public DocumentWindow()
        {
            _this = this;
            InitializeComponent();
        }
        #endregion

        #region public member functions

        /// <summary>
        /// Returns the last constructed window, or null if none has been created yet.
        /// </summary>
        public static DocumentWindow GetInstance()
        {
            return _this;
        }

        public void SavePosition()
        {
            Settings.Default.DocImageWindowTop = Top;
            Settings.Default.DocImageWindowLeft = Left;
            Settings.Default.DocImageWindowWidth = Width;
            Settings.Default.DocImageWindowHeight = Height;
            Settings.Default.DocImageWindowMaximised = this.WindowState == WindowState.Maximized;
            // Without this call the values last only for the current run.
            Settings.Default.Save();
        }

        /// <summary>
        /// Any overlap with a screen's working area counts, even a strip one pixel wide.
        /// </summary>
        private bool IsVisibleOnAnyScreen(System.Drawing.Rectangle rect)
        {
            foreach (System.Windows.Forms.Screen screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (screen.WorkingArea.IntersectsWith(rect))
                {
                    return true;
                }
            }
            return false;
        }

        public void LoadPosition()
        {
            // A value of -1 in any of the four settings means nothing was saved, so the window
            // keeps its XAML defaults.
            if (Settings.Default.DocImageWindowTop != -1 && Settings.Default.DocImageWindowLeft != -1 &&
               Settings.Default.DocImageWindowWidth != -1 && Settings.Default.DocImageWindowHeight != -1)
            {
                // If the saved monitor is gone (say Left is 3000 and only one 1920-wide screen
                // remains), nothing is restored and the window cannot open off-screen.
                if (IsVisibleOnAnyScreen(new System.Drawing.Rectangle((int)Settings.Default.DocImageWindowLeft, (int)Settings.Default.DocImageWindowTop,
                                           (int)Settings.Default.DocImageWindowWidth, (int)Settings.Default.DocImageWindowHeight)))
                {
                    Top = Settings.Default.DocImageWindowTop;
                    Left = Settings.Default.DocImageWindowLeft;
                    Width = Settings.Default.DocImageWindowWidth;
                    Height = Settings.Default.DocImageWindowHeight;
                    // The maximised state is only restored together with valid bounds.
                    if (Settings.Default.DocImageWindowMaximised)
                    {
                        this.WindowState = WindowState.Maximized;
                    }
                }
            }
        }
        #endregion

        #region Event handlers

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            SavePosition();
            // Runs after the position has been saved.
            NavigationController.NullDocumentWindow();
        }

        private void WinLoaded(object sender, RoutedEventArgs e)
        {
            LoadPosition();
        }

        #endregion
    }
}
