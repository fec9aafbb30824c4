/*
 * Code-behind for a window that closes from its button and carries the same view-model teardown
 * and service lookup helpers as the user controls. Because it is a Window and does not implement
 * IUnSubscribe, RemoveEvents is reached only by callers that reference this type directly.
 */
using Telerik.Windows.Controls;
using Jury.WPF.Utility;
using Jury.WPF.Events;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using System.Windows.Markup;
using System.Windows;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for ExtraPanelFieldsView.xaml
    /// </summary>
    public partial class ExtraPanelFieldsView : Window, IComponentConnector
    {
        public ExtraPanelFieldsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing unless DataContext is a ViewModelBase, whose subscriptions it then removes.
        /// </summary>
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
        /// Click handler that closes the window directly without calling RemoveEvents or touching
        /// the view model.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
