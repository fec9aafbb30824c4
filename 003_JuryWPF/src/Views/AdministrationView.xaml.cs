/*
 * Code-behind for a user control whose only logic is teardown and service lookup. RemoveEvents
 * asks the view model in DataContext to drop its event subscriptions, and the protected helpers
 * resolve the event aggregator and other services from the shared ServiceContainer singleton on
 * each access, caching nothing.
 */
using Jury.WPF.Utility;
using Jury.WPF.Events;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using System.Windows.Markup;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for AdministrationView.xaml
    /// </summary>
   public partial class AdministrationView : UserControl, IUnSubscribe,IComponentConnector
    {
        public AdministrationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns quietly when DataContext is unset or is not a ViewModelBase, so it can be called
        /// before any view model is bound.
        /// </summary>
        public void RemoveEvents()
        {
            var viewModel = this.DataContext as ViewModelBase;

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

    }
}
