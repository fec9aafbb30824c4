/*
 * Venire grid view with a juror number box and a juror name box; as the user types in either, all
 * grid filters are replaced by one column filter. The constructor subscribes to the ControlFocus
 * and ClearGridFilters events through the event aggregator. Focus requests for this view's own
 * view model wait on a 200 ms timer, after which PerformFocus moves focus to the chosen control.
 * Double-clicking a cell opens a view model window chosen by the column header. Right click, mouse
 * down and the ClearGridFilters event all reset the grid and empty both search boxes.
 */
using System;
using System.Windows.Controls;
using Jury.WPF.Utility;
using Jury.WPF.Events;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using System.Text.RegularExpressions;
using System.Windows.Media.Animation;
using Jury.WPF.ViewModels;
using System.Windows;
using Telerik.Windows.Data;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using Timer = System.Windows.Forms.Timer;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for VenireView.xaml
    /// </summary>
    public partial class VenireView : UserControl, IUnSubscribe
    {
        private Timer _timer;  //used to delay a focus change.
        /// <summary>
        /// The work run by the next timer tick; ControlFocus sets it before starting the timer.
        /// </summary>
        private System.Action _timerAction;
        /// <summary>
        /// The control PerformFocus targets, kept from the latest ControlFocus request.
        /// </summary>
        private ControlFocusEnum _focusAction;

        public VenireView()
        {
            InitializeComponent();
            // Pairs with UnSubscribeToEvents, which removes the same two handlers.
            SubScribeToEvents();
        }
        private void SubScribeToEvents()
        {
            this.GetEvent<ControlFocus>().Subscribe(ControlFocus);
            this.GetEvent<ClearGridFilters>().Subscribe(ClearGridFilters);
        }
        public void UnSubscribeToEvents()
        {
            this.GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
            this.GetEvent<ClearGridFilters>().Unsubscribe(ClearGridFilters);
        }
        public void RemoveEvents()
        {
            // Only the view model is unsubscribed here; the view's own subscriptions are removed
            // by UnSubscribeToEvents.
            if (DataContext is Utility.ViewModelBase vm)
            {
                vm.UnSubscribeToEvents();
            }
        }
        /// <summary>
        /// Processes pending dispatcher work.
        /// </summary>
        public static void DoEvents()
        {
            // Invoking an empty delegate synchronously at Background priority blocks until queued
            // work of higher priority, such as layout and rendering, has run.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                    new System.Threading.ThreadStart(delegate { }));
        }
        public Timer Timer
        {
            get
            {
                // The timer is created on first use with a 200 ms interval and a single Tick
                // handler, so later accesses never add the handler again.
                if (_timer == null)
                {
                    _timer = new Timer();
                    _timer.Interval = 200;
                    _timer.Tick += new EventHandler(TimerEvent);
                }
                return _timer;
            }
        }
        private void TimerEvent(object sender, EventArgs e)
        {
            // Stopping first makes each Start fire only once, giving a one-shot delay.
            Timer.Stop();
            _timerAction.Invoke();
        }

        /// <summary>
        /// Set the control focus.
        /// </summary>
        /// <param name="action"></param>
        private void ControlFocus(ControlFocusAction action)
        {
            // Every view hears the same event, so requests that carry another view model are
            // ignored.
            if (action.VM != DataContext) return;
            this._focusAction = action.FocusItem;
            this._timerAction = new System.Action(PerformFocus);
            // Each request overwrites the focus item, so the tick focuses whichever control was
            // asked for last.
            Timer.Start();
        }
        /// <summary>
        /// Focus on the control after the timer delay.
        /// </summary>
        private void PerformFocus()
        {
            // Only PoolID is handled; any other focus item makes the tick do nothing.
            switch (_focusAction)
            {
                case ControlFocusEnum.PoolID:
                    txtPoolID.Focus();
                    break;
            }
        }
        /// <summary>
        /// Gets the <see cref="IEventAggregator"/> instance against which events can be subscribed.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get
            {
                return GetService<IEventAggregator>();
            }
        }
        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        #region IServices

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        private void SearchResultsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With no current column, the double-click resets the grid filters and search boxes
            // instead of opening a window.
            if (SearchResultsGrid.CurrentColumn == null)
            {
                ClearGridFilters(GridToClear.Venire);
            }
            else
            {
                var col = SearchResultsGrid.CurrentColumn.Header.ToString(); // get the header name
                switch (col)  // test the header name.
                {
                    // These headers are ignored, so double-clicking them opens nothing. The blank
                    // header " " below opens documents, and any header not listed opens the juror.
                    case "Active": // just return do nothing
                    case "Miles":
                    case "Miles Status":
                    case "RQ":
                    case "Waive Pay":
                    case "Quest Ret":
                    case "Emp Paid":
                        break;
                    case "Status":
                    case "Panel":
                        ((VenireViewModel)DataContext).ShowPanel();
                        break;
                    case "Excused":
                        ((VenireViewModel)DataContext).ShowExcuseWindow();
                        break;
                    case " ":
                        ((VenireViewModel)DataContext).ShowDocuments();
                        break;
                    default:
                        ((VenireViewModel)DataContext).ShowJuror();
                        break;
                }
            }
        }
        /// <summary>
        /// Validates input for juror number text box.
        /// </summary>
        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any run of non-digits, so typing "7" is accepted while "a" or
            // "-" is marked handled and dropped.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }
        /// <summary>
        /// Performs juror number search.
        /// </summary>
        private void txtJurorNumber_KeyUp(object sender, KeyEventArgs e)
        {
            // Every column filter is cleared first, so the number search replaces any existing
            // filter, including a name search, rather than combining with it.
            this.SearchResultsGrid.FilterDescriptors.SuspendNotifications();
            foreach (GridViewColumn col in this.SearchResultsGrid.Columns)
            {
                col.ClearFilters();
            }
            this.SearchResultsGrid.FilterDescriptors.ResumeNotifications();
            // Whitespace-only text leaves the grid unfiltered. Otherwise the untrimmed text must
            // equal JurorNumber, so "123" keeps only rows whose JurorNumber is 123.
            if ((txtJurorNumber.Text ?? "").Trim() != "")
            {
                var filter = this.SearchResultsGrid.Columns["JurorNumber"].ColumnFilterDescriptor;
                filter.SuspendNotifications();
                filter.FieldFilter.Filter1.Operator = FilterOperator.IsEqualTo;
                filter.FieldFilter.Filter1.Value = txtJurorNumber.Text;
                filter.ResumeNotifications();
            }
        }
        /// <summary>
        /// Performs juror name search.
        /// </summary>
        private void txtJurorName_KeyUp(object sender, KeyEventArgs e)
        {
            this.SearchResultsGrid.FilterDescriptors.SuspendNotifications();
            foreach (GridViewColumn col in this.SearchResultsGrid.Columns)
            {
                col.ClearFilters();
            }
            this.SearchResultsGrid.FilterDescriptors.ResumeNotifications();
            if ((txtJurorName.Text ?? "").Trim() != "")
            {
                var filter = this.SearchResultsGrid.Columns["Juror.FullName"].ColumnFilterDescriptor;
                filter.SuspendNotifications();
                // Names use Contains, so "smi" keeps any row whose FullName includes that text,
                // unlike the exact number match.
                filter.FieldFilter.Filter1.Operator = FilterOperator.Contains;
                filter.FieldFilter.Filter1.Value = txtJurorName.Text;
                filter.ResumeNotifications();
            }
        }
        /// <summary>
        /// Clears the grid filters.
        /// </summary>
        public void ClearGridFilters(GridToClear value)
        {
            // Only GridToClear.Venire is handled; other values that arrive through the shared
            // event are ignored.
            switch (value) // this will be which grid to clear the filters on.
            {
                case GridToClear.Venire:
                    ClearGridFilters(SearchResultsGrid);
                    txtJurorNumber.Text = "";
                    txtJurorName.Text = "";
                    break;
            }
        }
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
            txtJurorNumber.Text = "";
            txtJurorName.Text = "";
        }
        /// <summary>
        /// Clears the grid filters.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }
                // Notifications are suspended so that clearing every column's filters re-filters
                // the grid only once.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (GridViewColumn col in grid.Columns)
                {
                    col.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch
            { }
        }

        private void printClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.ContextMenu menu;
            // A non-empty PrintList2 selects the "printlist2" menu resource, otherwise
            // "printlist", and the menu opens anchored to the clicked button.
            if (((VenireViewModel)DataContext).PrintList2.Count > 0)
                menu = FindResource("printlist2") as System.Windows.Controls.ContextMenu;
            else
                menu = FindResource("printlist") as System.Windows.Controls.ContextMenu;

            menu.PlacementTarget = sender as System.Windows.Controls.Button;
            menu.IsOpen = true;
        }

        #endregion

        /// <summary>
        /// Does the same reset as MouseRightButtonUp.
        /// </summary>
        private void MouseDown(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
            txtJurorNumber.Text = "";
            txtJurorName.Text = "";
        }
    }
}
