/*
 * Code-behind for the users admin screen: one Telerik grid backed by the UsersViewModel set as
 * DataContext, plus a user-name text box. Like the other admin views, it sorts the grid ascending
 * by UserName on construction, saves and reselects the first row after filtering, and prints or
 * exports the grid according to a global setting. It also subscribes to ControlFocus events from
 * the aggregator. A request aimed at its own view model records the target control and starts a
 * 200 ms WinForms timer, whose single tick moves keyboard focus, so focus is applied later rather
 * than inside the event call.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;
using Jury.WPF.ViewModels.Admin;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using ViewModelExportGridToFileFormat;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.WPF.Utility;

namespace Jury.WPF.Views.Admin
{
    /// <summary>
    /// Interaction logic for UsersView.xaml
    /// </summary>
    public partial class UsersView : UserControl, IUnSubscribe
    {

            /// <summary>
            /// The last UsersView constructed; each new instance replaces it.
            /// </summary>
            private static UsersView _this;

            /// <summary>
            /// Created lazily by the Timer property; accessing the field directly bypasses that
            /// setup.
            /// </summary>
            private System.Windows.Forms.Timer _timer;
            private Action _timerAction;
            /// <summary>
            /// Holds only the latest focus request; a second request before the tick overwrites the
            /// first, so only the last one is applied.
            /// </summary>
            private ControlFocusEnum _focusAction;

        public UsersView()
            {
                _this = this;
                InitializeComponent();

                MouseRightButtonUp(this, null);

                // Subscribes this view's own ControlFocus handler; RemoveEvents does not undo
                // this, and only UnSubscribeToEvents removes it.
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


            public static UsersView GetInstance()
            {
                return _this;
            }

            /// <summary>
            /// Unsubscribes the view model's events, not this view's ControlFocus subscription; a
            /// DataContext that is not a ViewModelBase is ignored.
            /// </summary>
            public void RemoveEvents()
            {
                ViewModelBase WpfModel = this.DataContext as ViewModelBase;
                if (WpfModel == null)
                    return;

                WpfModel.UnSubscribeToEvents();
            }

            protected IEventAggregator EventAggregator
            {
                get { return GetService<IEventAggregator>(); }
            }

            protected TEvent GetEvent<TEvent>()
              where TEvent : EventBase, new()
            {
                return this.EventAggregator.GetEvent<TEvent>();
            }

            protected T GetService<T>() where T : class
            {
                return ServiceContainer.Instance.GetService<T>();
            }

            /// <summary>
            /// Invoking an empty delegate at Background priority blocks until the dispatcher has
            /// run all queued work of higher priority.
            /// </summary>
            public static void DoEvents()
            {
                Application.Current.Dispatcher.Invoke(
                   DispatcherPriority.Background,
                   new System.Threading.ThreadStart(delegate { }));
            }
            /// <summary>
            /// On first access, builds a WinForms timer with a 200 ms interval and wires its Tick
            /// to TimerEvent; later accesses reuse the same instance.
            /// </summary>
            public System.Windows.Forms.Timer Timer
            {
                get
                {
                    if (_timer == null)
                    {
                        _timer = new System.Windows.Forms.Timer();
                        _timer.Interval = 200;
                        _timer.Tick += TimerEvent;

                    }

                    return _timer;
                }


            }

            void TimerEvent(object i, EventArgs e)
            {
                // Stopping before running the action makes the timer fire once per Start;
                // _timerAction is always set by ControlFocus before the timer is started.
                Timer.Stop();
                _timerAction();

            }


            void ControlFocus(ControlFocusAction action)
            {
                // Requests are broadcast to every subscriber, so a reference comparison with
                // DataContext ignores those meant for other view models.
                if (action.VM != this.DataContext)
                    return;

                _focusAction = action.FocusItem;
                _timerAction = new Action(PerformFocus);
                Timer.Start();
            }

            /// <summary>
            /// Only Admin_User_UserName is handled, focusing txtUserNAme; any other value does
            /// nothing.
            /// </summary>
            private void PerformFocus()
            {
                switch (_focusAction)
                {
                    case ControlFocusEnum.Admin_User_UserName:
                        txtUserNAme.Focus();
                        break;

                }
            }

            private void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
            {
                // Invoked from the constructor with a null event argument to apply the default
                // sort and clear filters on UsersGrid.
                ClearGridFilters(UsersGrid);
            }

            public void ClearGridFilters(RadGridView grid)
            {
                try
                {
                    grid.SortDescriptors.Clear();

                    foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                    {
                        col.SortingState = SortingState.None;
                    }

                    // The reset always ends with an ascending sort on the UserName column, never
                    // an unsorted grid; exceptions anywhere in the try are swallowed.
                    ColumnSortDescriptor cs = new ColumnSortDescriptor()
                    {
                        Column = grid.Columns["UserName"],
                        SortDirection = ListSortDirection.Ascending
                    };

                    grid.SortDescriptors.Add(cs);



                    // Suspending notifications makes all the per-column ClearFilters calls report
                    // as one change on resume.
                    grid.FilterDescriptors.SuspendNotifications();

                    foreach (Telerik.Windows.Controls.GridViewColumn col in grid.Columns)
                    {
                        col.ClearFilters();
                    }

                    grid.FilterDescriptors.ResumeNotifications();

                }
                catch { }
            }

            /// <summary>
            /// When ReportGridPrintPreview equals 1, this shows a landscape print preview zoomed
            /// two pages wide; otherwise it exports UsersGrid with the first flag false.
            /// </summary>
            private void ExportToCSV(object sender, RoutedEventArgs e)
            {

                if (Singleton.Setting.ReportGridPrintPreview == 1)
                {
                    PrintExtensions.PrintPreview(UsersGrid,
                        PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
                }
                else
                    ViewModelExportGridToFile.ExportToCSV(UsersGrid, false, false, "", null);


            }

            /// <summary>
            /// Same exporter with the first flag true, and never a preview.
            /// </summary>
            private void ExportToExcel(object sender, RoutedEventArgs e)
            {
                ViewModelExportGridToFile.ExportToCSV(UsersGrid, true, false, "", null);
            }
                  /// <summary>
                  /// Saves through the view model, then selects the first item of UsersCollection,
                  /// or clears the selection if the collection is empty; for example, if a filter
                  /// leaves 5 users, item 0 becomes selected.
                  /// </summary>
                  private void Grid_Filtered(object sender, GridViewFilteredEventArgs e)
        {
            (DataContext as UsersViewModel).Save();
            var collectionView = (DataContext as UsersViewModel).UsersCollection;
            if (collectionView.Count > 0)
                UsersGrid.SelectedItem = collectionView[0];
            else
                UsersGrid.SelectedItem = null;
        }
    }
}
