/*
 * Code-behind for the juror view, which holds history, notes and documents grids and a tab
 * control. The constructor subscribes to the Prism ControlFocus event; when a message targets this
 * view's DataContext, the requested target is stored and a 200 ms WinForms timer is started. On
 * its tick, the timer stops itself and focuses the search button or juror ID box, or switches to
 * the notes tab. A right-click on any grid clears its sorting and filters. The documents grid
 * offers print preview and CSV or Excel export. A text box accepts only digits, periods and
 * hyphens, both when typed and when pasted.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Data;
using Jury.WPF.ViewModels.Admin;
using System.ComponentModel;
using Telerik.Windows.Controls.GridView;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using ViewModelExportGridToFileFormat;
using Timer = System.Windows.Forms.Timer;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using System.Windows.Controls;
using System.Drawing.Printing;

using Jury.Domain;
using Jury.ServiceAgent;
using System.Windows.Markup;
using System.Windows.Xps.Packaging;
using System.IO.Packaging;
using ImageGear.Document;
using InteractionType = Jury.Domain.InteractionType;
using System.Printing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Threading;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for JurorsView.xaml
    /// </summary>
    public partial class JurorsView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// Created lazily by the Timer property.
        /// </summary>
        Timer _timer;
        /// <summary>
        /// Runs on the next tick; ControlFocus sets it before starting the timer.
        /// </summary>
        Action _timerAction;
        /// <summary>
        /// Focus target that PerformFocus reads when the timer fires.
        /// </summary>
        ControlFocusEnum _focusAction;

        protected IEventAggregator EventAggregator
        {
            get
            {
                return this.GetService<IEventAggregator>();
            }
        }

        protected TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
        {
            return EventAggregator.GetEvent<TEvent>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

   
        public void RemoveEvents()
        {
            var baseVM = this.DataContext as Jury.WPF.Utility.ViewModelBase;

            if (baseVM == null)
                return;
            baseVM.UnSubscribeToEvents();
        }




        public JurorsView()
        {
            InitializeComponent();

            // The handler stays registered until UnSubscribeToEvents is called; RemoveEvents only
            // unsubscribes the view model.
            SubScribeToEvents();
        }

        void SubScribeToEvents()
        {
            GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }

  

        static public void DoEvents()
        {
            // A synchronous Invoke of an empty delegate at Background priority returns only after
            // the dispatcher has run queued work of higher priority.
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        public Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new Timer();
                    // Because TimerEvent stops the timer, each Start produces a single tick about
                    // 200 ms later.
                    _timer.Interval = 200;
                    _timer.Tick += TimerEvent;
                }

                return _timer;
            }
        }

        void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            // The timer is started only in ControlFocus, which assigns this delegate first, so it
            // is set whenever a tick fires.
            _timerAction();
        }

        void ControlFocus(ControlFocusAction action)
        {
            // Compares references, so messages meant for other view model instances are ignored.
            if (action.VM != DataContext)
                return;

            // If several messages arrive before the tick, the last target written here is the one
            // PerformFocus uses.
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;


            // The focus change happens on the timer tick, not while the event is being published.
            Timer.Start();
  
        }

        void PerformFocus()
        {

            switch (_focusAction)
            {
                case ControlFocusEnum.JurorSearch_SearchButton:
              
                    btnSearch.Focus();
                    
                    break;

                case ControlFocusEnum.JurorSearch_JurorID:
                    txtJurorID.Focus();
                    break;
                case ControlFocusEnum.JurorNoteTab:
                    // Index 1 is the second tab; enum values not listed in this switch do nothing.
                    tabControl.SelectedIndex = 1;
                    break;
            }



        }

        #region Events

        private void MouseRightButtonUpHistoryGrid(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(HistoryGrid);
        }

        private void MouseRightButtonUpnNotesGrid(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(NotesGrid);
        }

        private void MouseRightButtonUpDocumentsGrid(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(DocumentsGrid);
        }



        #endregion

        #region Grid Filter Methods
        /// <summary>
        /// Unlike the other admin views, no default sort is added, so each grid goes back to its
        /// unsorted order.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var c in grid.Columns)
                {
                    c.SortingState = SortingState.None;
                }

                grid.FilterDescriptors.SuspendNotifications();
                foreach (var c in grid.Columns)
                {
                    c.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            {
            }
        }
        #endregion

        private void printClick(object sender, RoutedEventArgs e)
        {
            // The "printlist" context menu resource is anchored to the clicked button and opened
            // there.
            var _contextMenu = this.FindResource("printlist") as ContextMenu;
            _contextMenu.PlacementTarget = sender as Button;
            _contextMenu.IsOpen = true;
        }

        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // Uses the documents grid only; a setting of 1 gives a landscape preview, and anything
            // else exports CSV.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                DocumentsGrid.PrintPreview(PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFile.ExportToCSV(DocumentsGrid, false, false, "", null);
            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            ViewModelExportGridToFile.ExportToCSV(DocumentsGrid, true, false, "", null);
        }

        #region text box for postponed
        //Function for preview not allow text beyond 0 to 9 digits and . - value
        private void TextBoxPasting(object sender,DataObjectPastingEventArgs e)
        {
            // Pasted strings are checked in full; for example, "12.5-3" is allowed and "1a" is
            // cancelled.
            if (e.DataObject.GetDataPresent(typeof(System.String)))
            {
                String text = (String)e.DataObject.GetData(typeof(System.String));
                if (!IsTextAllowed(text))
                {
                    e.CancelCommand();
                }
            }
            else
            {
                // Pastes that carry no string data are always rejected.
                e.CancelCommand();
            }
        }
        private static bool IsTextAllowed(string text)
        {
            // Matches any run of characters other than digits, '.' and '-'; an empty string or a
            // string like "--.." has no match and so passes.
            Regex regex = new Regex("[^0-9.-]+"); //regex that matches disallowed text
            return !regex.IsMatch(text);
        }

        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled suppresses the typed character when it contains a disallowed
            // character.
            e.Handled = !IsTextAllowed(e.Text);
        }

        #endregion
    }
}
