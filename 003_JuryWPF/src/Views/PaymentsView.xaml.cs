/*
 * Code-behind for the payments screen that connects grid mouse gestures, print buttons, a
 * hide-zero-amount checkbox and focus requests to the PaymentsViewModel held in DataContext.
 * Event-aggregator subscriptions are made in the constructor, and a ControlFocus request is stored
 * and acted on about 200 ms later by a one-shot timer. The hide-zero choice is read from user
 * settings at construction and saved when the checkbox handler runs. It is reapplied as an
 * Amount-column filter whenever the search results grid's filters are cleared. Double-clicks pick
 * a view-model action from the clicked column's header text, and on load the view model is handed
 * to the cash payment control.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using System.Windows.Controls;
using Jury.WPF.Utility;
using TelerikCommon = Telerik.Windows.Controls;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.Domain.Entities;
using Jury.WPF.ViewModels;
using RandomOps.Report;
using Telerik.Windows.Data;
using ViewModelExportGridToFileFormat;
using Telerik.Windows.Controls.GridView;
using Jury.WPF.Events.Helpers;
using System.Threading;


namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for PaymentsView.xaml
    /// </summary>
    public partial class PaymentsView : UserControl, IUnSubscribe
    {
        #region constructors

        public PaymentsView()
        {
            // _this is assigned before InitializeComponent, so GetInstance returns this view even
            // while its XAML is still being built.
            _this = this;
            InitializeComponent();
            this.SubScribeToEvents();

            // Only the checkbox state is restored here; the Amount filter itself is applied by
            // SetHideZeroAmountFilterIfNeeded whenever that runs.
            if (Properties.Settings.Default.HideZeroPaymentAmount)
            {
                chkHideZeroAmounts.IsChecked = true;
            }
        }

        #endregion

        #region singleton pattern

        private static PaymentsView _this;

        /// <summary>
        /// Returns null until a PaymentsView has been constructed; if several are created, the most
        /// recent one is returned.
        /// </summary>
        public static PaymentsView GetInstance()
        {
            return _this;
        }

        #endregion

        #region Event management

        private void SubScribeToEvents()
        {
            this.GetEvent<ControlFocus>().Subscribe(this.ControlFocus);
            this.GetEvent<ClearGridFilters>().Subscribe(this.ClearGridFilters);
        }
        /// <summary>
        /// Removes only this view's own subscriptions; RemoveEvents releases the view model's
        /// subscriptions.
        /// </summary>
        public void UnSubscribeToEvents()
        {
            this.GetEvent<ControlFocus>().Unsubscribe(this.ControlFocus);
            this.GetEvent<ClearGridFilters>().Unsubscribe(this.ClearGridFilters);
        }
        public void RemoveEvents()
        {
            ViewModelBase vm = this.DataContext as ViewModelBase;
            if (vm == null) return;

            vm.UnSubscribeToEvents();
        }

        public void ClearGridFilters(GridToClear value)
        {
            // The event names a target grid and only Payments is handled: it clears every
            // SearchResultsGrid column filter and reapplies hide-zero, but leaves sorting in
            // place.
            if (value == GridToClear.Payments)
            {
                SetHideZeroAmountFilterIfNeeded();
            }
        }

        #endregion

        #region DoEvents
        /// <summary>
        /// The DoEvents function allowing views to paint
        /// </summary>
        public static void DoEvents()
        {
            // Invoke is synchronous and the empty delegate runs at Background priority, so the
            // call returns only after queued work of higher priority, such as layout and
            // rendering, has been processed.
            Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new ThreadStart(delegate { }));
        }
        #endregion

        #region Timer
        private System.Windows.Forms.Timer _timer = null;

        public System.Windows.Forms.Timer Timer
        {
            get
            {
                // Created lazily and reused; because the Tick handler stops it, each Start
                // produces a single tick about 200 ms later on the UI thread.
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += TimerEvent;
                }
                return _timer;
            }
        }

        private void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            // _timerAction must be set before Timer.Start; ControlFocus always sets it to
            // PerformFocus.
            _timerAction();
        }
        #endregion

        #region Control Focus methods

        /// <summary>
        /// Run a timer to put focus on the control field after the user control has been activated
        /// </summary>
        private Action _timerAction;
        private ControlFocusEnum _focusAction;
        private void ControlFocus(ControlFocusAction action)
        {
            // Focus requests carry their target view model, and requests meant for any other view
            // model are ignored.
            if (action.VM != this.DataContext) return;
            _focusAction = action.FocusItem;
            _timerAction = this.PerformFocus;
            // PerformFocus reads _focusAction only when the tick fires, so a second request
            // arriving before then replaces the field chosen by the first.
            Timer.Start();
        }

        private void PerformFocus()
        {
            // Only PoolID and PaymentID map to fields in this view; any other value does nothing.
            switch (_focusAction)
            {
                case ControlFocusEnum.PoolID:
                    txtPoolID.Focus();
                    break;
                case ControlFocusEnum.PaymentID:
                    txtPaymentID.Focus();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Methods
        #region MouseDoubleClick events for lists

        /// <summary>
        /// Resolved from the service container on every access rather than cached.
        /// </summary>
        protected IEventAggregator EventAggregator { get { return GetService<IEventAggregator>(); } }
        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }
        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        private void SearchResultsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with no current column, or on a column without a header, does
            // nothing.
            if (SearchResultsGrid.CurrentColumn == null || SearchResultsGrid.CurrentColumn.Header == null) return;
            string columnName = SearchResultsGrid.CurrentColumn.Header.ToString();
            // The action depends on the visible header text, so renaming a header in XAML changes
            // what it does: an empty header does nothing, juror identity columns call ShowJuror,
            // and every other column calls ShowCalcLog.
            switch (columnName)
            {
                case "":
                    break;
                case "Debit Card ID":
                case "DebitCardID":
                case "Juror Number":
                case "Juror Name":
                case "Barcode ID":
                case "Juror ID":
                    ((PaymentsViewModel)DataContext).ShowJuror();
                    break;
                default:
                    ((PaymentsViewModel)DataContext).ShowCalcLog();
                    break;
            }
        }

        private DateTime _lastnavigated = DateTime.MinValue;
        /// <summary>
        /// _lastnavigated is set by CheckAttendancesGrid_MouseDoubleClick. For example, an
        /// attendance double-click at t=0 makes a checks-grid double-click at t=1.5 s be ignored
        /// (0+2 &gt; 1.5), while one at t=2.5 s proceeds.
        /// </summary>
        private void ChecksGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // ignore second double click if they are to close ( because of possible link to 
            // attendance grid.
            if (_lastnavigated != DateTime.MinValue && _lastnavigated.AddSeconds(2) > DateTime.Now)
                return;

            if (ChecksGrid.CurrentColumn == null || ChecksGrid.CurrentColumn.Header == null) return;
            string columnName = ChecksGrid.CurrentColumn.Header.ToString();
            // Check and voucher number columns and the empty header do nothing, Funded calls
            // ShowProcessLog, juror columns call ShowJuror, and the rest call ShowCalcLog.
            switch (columnName)
            {
                case "Check Number":
                case "Voucher Number":
                case "Voucher":
                case "":
                    break;
                case "Funded":
                    ((PaymentsViewModel)DataContext).ShowProcessLog();
                    break;
                case "Juror Number":
                case "Juror Name":
                case "Barcode ID":
                case "Juror ID":
                    ((PaymentsViewModel)DataContext).ShowJuror();
                    break;
                default:
                    ((PaymentsViewModel)DataContext).ShowCalcLog();
                    break;
            }

        }
        private void CheckAttendancesGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ((PaymentsViewModel)DataContext).ShowPoolPanel();
            // ChecksGrid_MouseDoubleClick reads this timestamp to suppress a follow-on
            // double-click for two seconds.
            _lastnavigated = DateTime.Now;
        }
        #endregion

        #region RightMouseButton events for lists
        private void MouseRightButtonUpChecks(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(ChecksGrid);
        }

        private void MouseRightButtonUpSearchResults(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
        }

        /// <summary>
        /// Resets both sorting and filtering; each column's SortingState is also set to None so the
        /// columns match the emptied descriptor list.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (var column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                // Suspending notifications groups the per-column clears so the grid refreshes once
                // rather than once per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (var column in grid.Columns)
                {
                    column.ClearFilters();
                }
                grid.FilterDescriptors.ResumeNotifications();

                // The grid is matched by element name, so hide-zero is only reapplied while
                // SearchResultsGrid keeps that exact name.
                if (grid.Name == "SearchResultsGrid")
                {
                    SetHideZeroAmountFilterIfNeeded();
                }

            }
            catch { }
        }

        /// <summary>
        /// Clears every SearchResultsGrid column filter, including filters the user set, before it
        /// may add the Amount filter, so hide-zero never stacks on top of existing filters.
        /// </summary>
        public void SetHideZeroAmountFilterIfNeeded()
        {
            SearchResultsGrid.FilterDescriptors.SuspendNotifications();
            foreach (var column in SearchResultsGrid.Columns)
            {
                column.ClearFilters();
            }
            SearchResultsGrid.FilterDescriptors.ResumeNotifications();

            if (chkHideZeroAmounts.IsChecked.GetValueOrDefault())
            {
                // Requires a column named Amount. The filter keeps rows whose Amount is not 0, so
                // a row of 0 is hidden while 12.50 or -3 stays.
                GridViewColumn AmountColumn = SearchResultsGrid.Columns["Amount"] as GridViewColumn;
                IColumnFilterDescriptor AmountFilter = AmountColumn.ColumnFilterDescriptor;
                // Operator and value are set inside one suspend/resume pair so the grid filters
                // once, with both values in place.
                AmountFilter.SuspendNotifications();
                AmountFilter.FieldFilter.Filter1.Operator = FilterOperator.IsNotEqualTo;
                AmountFilter.FieldFilter.Filter1.Value = 0;
                AmountFilter.ResumeNotifications();
            }
        }
        #endregion

        #region Print events

        private void printClick(object sender, RoutedEventArgs e)
        {
            ContextMenu cm;
            // A non-empty PrintList2 selects the alternate menu; both menus are looked up from
            // this control's resources.
            if (((PaymentsViewModel)DataContext).PrintList2.Count > 0)
                cm = this.FindResource("printlist2") as ContextMenu;
            else
                cm = this.FindResource("printlist") as ContextMenu;

            // Anchoring the menu to the clicked button places it beside that button when it opens.
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;
        }

        private void printClick2(object sender, RoutedEventArgs e)
        {
            ContextMenu cm;
            // Same choice as printClick, but between the printlist3 and printlist4 menus.
            if (((PaymentsViewModel)DataContext).PrintList2.Count > 0)
                cm = this.FindResource("printlist4") as ContextMenu;
            else
                cm = this.FindResource("printlist3") as ContextMenu;

            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;
        }

        #endregion

        #region Hide Zero

        private void chkHideZeroAmounts_Checked(object sender, RoutedEventArgs e)
        {
            // The filter follows the current checkbox state, and that state is saved to user
            // settings so the constructor can restore it next time.
            SetHideZeroAmountFilterIfNeeded();
            Properties.Settings.Default.HideZeroPaymentAmount = chkHideZeroAmounts.IsChecked.GetValueOrDefault();
            Properties.Settings.Default.Save();
        }

        #endregion

        #region Misc Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Depends on CashPaymentControl already having been constructed. Its view model
            // receives this view's PaymentsViewModel through CashPaymentsParms before AfterLoad
            // runs.
            CashPaymentViewModel cpvm = CashPaymentControl.GetInstance().DataContext as CashPaymentViewModel;
            CashPaymentsParms parms = new CashPaymentsParms() { PaymentsVM = this.DataContext as PaymentsViewModel};
            cpvm.Parms = parms;

            (this.DataContext as PaymentsViewModel).AfterLoad();
        }

        public System.Windows.Controls.UserControl CashConrl
        {
            get { return cashcontrol; }
        }

        private void GotFocus(object sender, RoutedEventArgs e)
        {
            // Publishes a focus request aimed at the cash control's view model; subscribers whose
            // DataContext differs ignore it, as ControlFocus does here.
            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.CashPayment_LookupField, cashcontrol.DataContext as ViewModelBase));
        }

        private void ChecksGrid_Sorting(object sender, GridViewSortingEventArgs e)
        {
            // The header is compared trimmed and lower-cased; the default sort is cancelled and
            // replaced with an explicit descriptor on the CheckNumber column.
            if (e.Column.Header.ToString().NullSafeTrimToLower() == "check number")
            {
                e.Cancel = true;
                System.ComponentModel.ListSortDirection direction = ListSortDirection.Ascending;

                // Toggles the direction: Ascending becomes Descending, while None or Descending
                // becomes Ascending.
                if (ChecksGrid.Columns["CheckNumber"].SortingState == SortingState.Ascending)
                    direction = ListSortDirection.Descending;


                // Clearing first makes check number the only sort, dropping any sorts on other
                // columns.
                ChecksGrid.SortDescriptors.Clear();
                ColumnSortDescriptor sortDescriptor = new ColumnSortDescriptor()
                {
                    Column = ChecksGrid.Columns["CheckNumber"],
                    SortDirection = direction
                };

                ChecksGrid.SortDescriptors.Add(sortDescriptor);

            }
        }

        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            // Only SearchResultsGrid is exported; ChecksGrid is not included.
            ViewModelExportGridToFile.ExportToCSV(this.SearchResultsGrid, true, false, "", null);
        }

        #endregion


        #endregion
    }
}
