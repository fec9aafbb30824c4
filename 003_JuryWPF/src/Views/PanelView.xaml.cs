/*
 * Backs a panel screen's XAML with event wiring and grid handling. On construction it subscribes
 * to the ControlFocus event from the Prism event aggregator, which it resolves through the shared
 * service container; UnSubscribeToEvents removes that subscription, and RemoveEvents asks the view
 * model to drop its own. A focus request meant for this view's DataContext is stored and run on a
 * 200 ms timer tick rather than at once. Grid double-clicks are routed by column header to
 * PanelViewModel methods, a right-button release clears sorting and filtering, and the print
 * button opens one of two context menus.
 */
namespace Jury.WPF.Views
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Input;
    using ClientServices.Container;
    using Jury.WPF.Events;
    using Jury.WPF.Utility;
    using Microsoft.Practices.Prism.Events;
    using Telerik.Windows.Controls.GridView;
    using Timer = System.Windows.Forms.Timer;
    using ViewModels;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for PanelView.xaml
    /// </summary>
    public partial class PanelView : IUnSubscribe
    {
        /// <summary>
        /// Created lazily by the Timer property; its Tick handler stops it and then runs
        /// _timerAction, so each Start gives one delayed call.
        /// </summary>
        private Timer _timer;
        private Action _timerAction;
        private ControlFocusEnum _focusAction;

        public PanelView()
        {
            InitializeComponent();
            // The handler stays registered until UnSubscribeToEvents is called with the same
            // ControlFocus delegate.
            SubScribeToEvents();
        }

        private void SubScribeToEvents()
        {
            GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }

        public void RemoveEvents()
        {
            // Only a DataContext deriving from the Utility ViewModelBase is unsubscribed; a null
            // or other context is left alone.
            var vm = DataContext as Utility.ViewModelBase;
            if (vm == null)
            {
                return;
            }
            vm.UnSubscribeToEvents();
        }

        public static void DoEvents()
        {
            // Invoking an empty delegate synchronously at Background priority returns only after
            // the dispatcher has run the queued work of higher priority, such as pending layout
            // and rendering.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, (System.Threading.ThreadStart)delegate { });
        }

        public Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new Timer {Interval = 200};
                    _timer.Tick += TimerEvent;
                }
                return _timer;
            }
        }

        private void TimerEvent(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot; without it the action would repeat every
            // 200 ms.
            Timer.Stop();
            _timerAction.Invoke();
        }

        private void ControlFocus(ControlFocusAction action)
        {
            // Every subscribed view receives the event, so requests addressed to another view
            // model are ignored.
            if (action.VM != DataContext)
            {
                return;
            }
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            // The focus target is read when the tick fires, so a newer request arriving before
            // then overwrites _focusAction and only the latest target gets focus.
            Timer.Start();
        }

        private void PerformFocus()
        {
            // Enum values without a case here leave focus unchanged.
            switch (_focusAction)
            {
                case ControlFocusEnum.PanelID:
                    txtPanelID.Focus();
                    break;

                case ControlFocusEnum.Panel_StartDate:
                    StartDate.Focus();
                    break;

                case ControlFocusEnum.Panel_VoireDire_StartDate:
                    VoireDireStartDate.Focus();
                    break;
            }
        }

        protected IEventAggregator EventAggregator
        {
            get { return GetService<IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        void SearchResultsGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With no current column there is no header to route on, so nothing happens.
            if (SearchResultsGrid.CurrentColumn == null)
            {
                return;
            }
            // Routing depends on the literal header text: a double-click in the Waive Pay column
            // calls PerformAction(true), the Status column does nothing, and any unlisted header
            // opens the juror.
            switch (SearchResultsGrid.CurrentColumn.Header.ToString())
            {
                case "Status":
                    return;
                case "Debit Card ID":
                    ((PanelViewModel) DataContext).EditDebitCardID();
                    break;
                case "Active":
                case "Waive Pay":
                case "Quest Ret":
                case "Avail Pool":
                    ((PanelViewModel) DataContext).PerformAction(true);
                    break;
                case " ":
                    ((PanelViewModel) DataContext).ShowDocuments();
                    break;

                case "Panel":
                    ((PanelViewModel) DataContext).ShowPanel();
                    break;
                default:
                    ((PanelViewModel) DataContext).ShowJuror();
                    break;
            }
        }

        void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            ClearGridFilters(SearchResultsGrid);
        }



        public void ClearGridFilters(RadGridView grid)
        {
            try
            {

                // Sort descriptors are removed, and each column's SortingState is reset so the
                // headers no longer show a sort.
                grid.SortDescriptors.Clear();
                //Clear sortDescriptors
                foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                {
                    col.SortingState = SortingState.None;
                }
                // Suspending notifications around the per-column ClearFilters calls lets the grid
                // react once on resume instead of once per column.
                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                    column.ClearFilters();
                grid.FilterDescriptors.ResumeNotifications();
            }
            catch (Exception)
            {
            }
        }
        private void printClick(object sender, System.Windows.RoutedEventArgs e)
        {
            ContextMenu cm;
            // The printlist2 menu resource is used whenever the view model's PrintList2 has items;
            // otherwise printlist is used.
            if (((PanelViewModel)this.DataContext).PrintList2.Count > 0)
                cm = this.FindResource("printlist2") as ContextMenu;
            else
                cm = this.FindResource("printlist") as ContextMenu;

            // Anchoring the menu to the clicked button places it beside that button.
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;
        }
        private void datePicker_ParseDateTimeValue(object sender, Telerik.Windows.Controls.ParseDateTimeEventArgs args)
        {
        }
    }
}
