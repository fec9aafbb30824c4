/*
 * Code-behind for the import user control. Besides the shared teardown and service helpers,
 * releasing the right mouse button resets RadGridView1 through ClearGridFilters, which removes all
 * sorting and column filters.
 */
using System.Windows.Controls;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Microsoft.Practices.Prism.Events;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls;
using Jury.Domain.Entities;
using System.Windows.Markup;
using Telerik.Windows.Data;
using Telerik.Windows.Controls.GridView;
using System.Windows.Input;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for ImportView.xaml
    /// </summary>
    public partial class ImportView : UserControl, IUnSubscribe, IComponentConnector
    {
        public ImportView()
        {
            InitializeComponent();
        }

        public void RemoveEvents()
        {
            var viewModel = this.DataContext as Jury.WPF.Utility.ViewModelBase;

            if (viewModel == null)
            {
                return;
            }

            viewModel.UnSubscribeToEvents();
        }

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

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        /// <summary>
        /// Resets RadGridView1 on any right-button release, whatever the sender or the click
        /// position.
        /// </summary>
        private void MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ClearGridFilters(this.RadGridView1);
        }

        /// <summary>
        /// Clears the sort descriptors and sets each column's SortingState to None so column state
        /// agrees with the emptied list. Filters are cleared per column while filter-descriptor
        /// notifications are suspended, so the grid reacts once on ResumeNotifications rather than
        /// once per column. Any exception is caught and ignored.
        /// </summary>
        public void ClearGridFilters(RadGridView grid)
        {
            try
            {
                grid.SortDescriptors.Clear();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.SortingState = SortingState.None;
                }

                grid.FilterDescriptors.SuspendNotifications();
                foreach (Telerik.Windows.Controls.GridViewColumn column in grid.Columns)
                {
                    column.ClearFilters();
                }

                grid.FilterDescriptors.ResumeNotifications();
            }
            catch { }
        }

    }
}
