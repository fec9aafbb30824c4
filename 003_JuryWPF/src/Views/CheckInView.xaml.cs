/*
 * Code-behind for a check-in screen whose main Telerik grid, SearchResultsGrid, lists jurors and
 * is bound to a CheckInViewModel. Double-clicking a cell uses the column header text to pick a
 * toggle, edit or display command on the view model. Two search boxes rebuild the grid's column
 * filters on each key release. Prism aggregator events, resolved through the ServiceContainer
 * singleton, are subscribed in the constructor: focus requests are filtered by view model and
 * delayed through a 200 ms Windows Forms timer, and clear requests reset sorting, filters and both
 * search boxes. Sort and filter descriptors can be snapshotted and later re-applied.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Jury.Application.Jury.Reports;

using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.WPF.Utility;
using Microsoft.Win32;
using Jury.WPF.Events;
using System.Windows.Media.Effects;
using System.Reflection;
using Jury.WPF.ViewModels;
using Telerik.Windows.Data;
using Jury.WPF.Resources.Properties;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Jury.Application;
using System.ComponentModel;
using Jury.Infrastructure.Core.Singleton;
using GridViewColumn = Telerik.Windows.Controls.GridViewColumn;
using ViewModelBase = Jury.WPF.Utility.ViewModelBase;

namespace Jury.WPF.Views
{
    #region Imports

    #endregion

    /// <summary>
    /// Interaction logic for CheckInView.xaml
    /// </summary>
    public partial class CheckInView : System.Windows.Controls.UserControl, IUnSubscribe
    {
        #region Fields

        /// <summary>
        /// Holds the most recently constructed instance; each new CheckInView overwrites it, and
        /// GetInstance returns it.
        /// </summary>
        static CheckInView _this;
        /// <summary>
        /// Created lazily by the Timer property and shared by every deferred action.
        /// </summary>
        System.Windows.Forms.Timer _timer;
        /// <summary>
        /// Action run once on the next timer tick; ControlFocus sets it before starting the timer.
        /// </summary>
        System.Action _timerAction;
        ControlFocusEnum _focusAction;
        /// <summary>
        /// Snapshots filled by SaveGridSettings; both stay null until it runs, so LoadGridSettings
        /// must not be called before it.
        /// </summary>
        Telerik.Windows.Data.SortDescriptorCollection _sort;
        Telerik.Windows.Data.CompositeFilterDescriptorCollection _filter;

        #endregion

        #region Constructors

        public CheckInView()
        {
            _this = this;
            InitializeComponent();
            // Subscribing at construction lets the view react to aggregator events as soon as it
            // exists; UnSubscribeToEvents removes the same two handlers.
            SubScribeToEvents();


        }
        /// <summary>
        /// Get's the instance of this user control.
        /// </summary>
        public static CheckInView GetInstance()
        {

            return _this;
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
            // Unsubscribes the view model's own handlers, not this view's; a DataContext that is
            // null or not a ViewModelBase is left alone.
            ViewModelBase vm = this.DataContext as ViewModelBase;
            if (vm == null)
                return;
            vm.UnSubscribeToEvents();
        }
        private void SearchResultsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click outside any cell leaves CurrentColumn null, and nothing happens.
            if (SearchResultsGrid.CurrentColumn == null)
                return;
            // Routing depends on the visible header text, so changing a column header changes
            // which command fires.
            string columntitle = SearchResultsGrid.CurrentColumn.Header.ToString();

            switch (columntitle)
            {

                // Double-clicks on these headers do nothing. Because these cases are matched
                // before the default branch, a custom label equal to one of them never reaches its
                // toggle: with CustomLabel1 set to Miles, ToggleCustom1 does not run.
                case "In":
                case "Partial Day":
                case "Employeer Paid":
                case "Employeer Days":
                case "Emp Days":
                case "Skip FTA":
                case "Donate Pay To":
                case "Donate To":
                case "Quest Ret":
                case "Miles":
                case "Meals":
                case "Parking":
                case "Lodging":
                case "MiscFee":
                case "Checked In Online":
                case "Paid":
                    break;
                case "DebitCardID":
                case "Debit Card ID":
                    ((CheckInViewModel)this.DataContext).EditDebitCardID();
                    break;
                case "Donate Pay":
                    ((CheckInViewModel)this.DataContext).ToggleDonatePay();
                    break;
                case "Waive Pay":
                    ((CheckInViewModel)this.DataContext).ToggleWaivePay();
                    break;
                case "Emp Paid":
                    ((CheckInViewModel)this.DataContext).CheckToClearNegCheckID();
                    break;
                case "Skip Digital Pay":
                    ((CheckInViewModel)this.DataContext).ToggleSkipDigitalPay();
                    break;
                case "Override Pay":
                    ((CheckInViewModel)this.DataContext).ToggleOverridePay();
                    break;
                case "Checked In":
                    ((CheckInViewModel)this.DataContext).ToggleCheckin();
                    break;

              // A column whose header text is empty opens the documents view.
              case "":
                    ((CheckInViewModel)this.DataContext).ShowDocuments();
                    break;
                case "Excused":
                    ((CheckInViewModel)this.DataContext).ShowExcuseWindow();
                    break;
                default:
                    // Custom labels come from settings at runtime and are compared in order, so if
                    // two labels are equal only the first toggle runs; any header matched by
                    // nothing opens the juror.
                    if (columntitle == Singleton.Setting.CustomLabel1)
                        ((CheckInViewModel)this.DataContext).ToggleCustom1();
                    else if (columntitle == Singleton.Setting.CustomLabel2)
                        ((CheckInViewModel)this.DataContext).ToggleCustom2();
                    else if (columntitle == Singleton.Setting.CustomLabel3)
                        ((CheckInViewModel)this.DataContext).ToggleCustom3();
                    else
                    ((CheckInViewModel)this.DataContext).ShowJuror();
                    break;
            }
        }

        /// <summary>
        /// Releasing the right mouse button over the grid resets its sorting, its filters and both
        /// search boxes.
        /// </summary>
        private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
        }
        #region "Timer"
        public static void DoEvents()
        {
            // Synchronously queues an empty delegate at Background priority; the call returns only
            // after that delegate runs, so pending dispatcher work of higher priority, such as
            // layout and rendering, is processed first.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
        }
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                // Created on first access and reused, so the Tick handler is attached only once.
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += new EventHandler(TimerEvent);
                }
                return (_timer);
            }
        }
        void TimerEvent(object sender, EventArgs e)
        {
            // Stopping first means each Start yields a single tick, which makes the timer a
            // one-shot delay of about 200 ms.
            Timer.Stop();
            _timerAction();
        }
        #endregion


        #region Events

        /// <summary>
        /// Focus Called
        /// </summary>
        private void ControlFocus(ControlFocusAction action)
        {
            // The event is shared by all views, so requests carrying another view model are
            // ignored by reference comparison.
            if (action.VM != this.DataContext)
                return;
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            Timer.Start();
        }




        private void PerformFocus()
        {

            // Only PoolID has a target here; any other focus item is ignored.
            switch (_focusAction)
            {
                case ControlFocusEnum.PoolID:
                    txtPoolID.Focus();
                    break;
                default:
                    break;


            }
        }
        #endregion



        protected Microsoft.Practices.Prism.Events.IEventAggregator EventAggregator
        {
            get
            {
                // Resolved from the service container on every access rather than cached.
                return GetService<Microsoft.Practices.Prism.Events.IEventAggregator>();
            }
        }

        protected T GetEvent<T>() where T : Microsoft.Practices.Prism.Events.EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return Jury.WPF.ClientServices.Container.ServiceContainer.Instance.GetService<T>();
        }





        #endregion


        #region "General Functions"
        public void ClearGridFilters(GridToClear value)
        {
            // Only requests aimed at the check-in grid are handled; other GridToClear values are
            // ignored.
            if (value != GridToClear.Checkin)
                return;
            ClearGridFilters(SearchResultsGrid);
            txtJurorNumber.Text = "";
            txtJurorName.Text = "";
        }

        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                // Clearing the descriptors alone would leave the header sort indicators set, so
                // each column's SortingState is reset as well.
                grid.SortDescriptors.Clear();
                foreach (GridViewColumn col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }
            
            // Suspending notifications batches the per-column clears, so the grid re-filters once
            // instead of once per column.
            grid.FilterDescriptors.SuspendNotifications();
            foreach (GridViewColumn col in grid.Columns)
            {
                col.ClearFilters();
            }
            grid.FilterDescriptors.ResumeNotifications();
                // The search boxes are emptied whichever grid was passed in, so they match the now
                // unfiltered grid.
                txtJurorNumber.Text = "";
                txtJurorName.Text = "";
            }
            catch { }
        }

        public void LoadGridSettings()
        {
            // Appends the saved descriptors to whatever the grid already has; existing ones are
            // not removed first.
            foreach (var sort in _sort)
            {
                SearchResultsGrid.SortDescriptors.Add(sort);
            }

            SearchResultsGrid.FilterDescriptors.SuspendNotifications();
            foreach (var filter in _filter)
            {
                SearchResultsGrid.FilterDescriptors.Add(filter);
            }
            SearchResultsGrid.FilterDescriptors.ResumeNotifications();
        }


        public void SaveGridSettings()
        {
            // Fresh collections keep the snapshot apart from later changes to the grid's
            // collections, though the descriptor objects themselves are the same references.
            _sort = new SortDescriptorCollection();
            foreach (var sort in SearchResultsGrid.SortDescriptors)
            {
                _sort.Add(sort);
            }

            _filter = new CompositeFilterDescriptorCollection();
            foreach (var filter in SearchResultsGrid.FilterDescriptors)
            {
                _filter.Add(filter);
            }
        }
        #endregion


        #region "Search"



        #region "Printing"

       void printClick(object sender, RoutedEventArgs e)
        {

            System.Windows.Controls.ContextMenu cm;
            // When PrintList2 has entries the printlist2 menu is shown, otherwise printlist;
            // either way the menu is anchored to the clicked button.
            if (((CheckInViewModel)this.DataContext).PrintList2.Count > 0)
                cm = this.FindResource("printlist2") as System.Windows.Controls.ContextMenu;
            else
                cm = this.FindResource("printlist") as System.Windows.Controls.ContextMenu;
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;

        }
#endregion

      

        #region "Validation"

        private void NumberValidationTextBox(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            // Marks the input handled, which blocks it, when the composed text contains any
            // non-digit: 7 is accepted, while 7a or a minus sign is rejected.
            e.Handled = regex.IsMatch(e.Text);
        }
        #endregion

        #region "Events"


        private void txtJurorNumber_KeyUp(object sender, KeyEventArgs e)
        {
           
            // Every key release clears all column filters first, so the number and name searches
            // never combine: typing in one discards the other's filter.
            SearchResultsGrid.FilterDescriptors.SuspendNotifications();
            foreach (GridViewColumn col in SearchResultsGrid.Columns)
            {
                col.ClearFilters();
            }
            SearchResultsGrid.FilterDescriptors.ResumeNotifications();
            // Text that is blank or only whitespace leaves the grid unfiltered.
            if ((txtJurorNumber.Text ?? "").Trim() != "")
            {
                var col = SearchResultsGrid.Columns["JurorNumber"];
                var desc = col.ColumnFilterDescriptor;
                desc.SuspendNotifications();
                // Exact match on the typed text: entering 12 shows juror 12 but not juror 123.
                desc.FieldFilter.Filter1.Operator = FilterOperator.IsEqualTo;
                desc.FieldFilter.Filter1.Value = txtJurorNumber.Text;
                desc.ResumeNotifications();
            }

        }

        private void txtJurorName_KeyUp(object sender, KeyEventArgs e)
        {
            SearchResultsGrid.FilterDescriptors.SuspendNotifications();
            foreach (GridViewColumn col in SearchResultsGrid.Columns)
            {
                col.ClearFilters();
            }
            SearchResultsGrid.FilterDescriptors.ResumeNotifications();
            if ((txtJurorName.Text ?? "").Trim() != "")
            {
                var col = SearchResultsGrid.Columns["Juror.FullName"];
                var desc = col.ColumnFilterDescriptor;
                desc.SuspendNotifications();
                // Contains allows partial names, so typing part of a name matches every full name
                // that includes it.
                desc.FieldFilter.Filter1.Operator = FilterOperator.Contains;
                desc.FieldFilter.Filter1.Value = txtJurorName.Text;
                desc.ResumeNotifications();
            }

        }


        /// <summary>
        /// Resets the grid and both search boxes when the mouse button is pressed.
        /// </summary>
        private void MouseDown(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
            txtJurorNumber.Text = "";
            txtJurorName.Text = "";
        }
        #endregion

       
        #endregion
    }
}
