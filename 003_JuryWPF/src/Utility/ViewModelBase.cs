/*
 * Base view model that exposes PropertyChanged and shortcuts to shared services. The message box
 * service is resolved once in the constructor through SimpleServiceLocator. The Prism event
 * aggregator and any other service are fetched from ServiceContainer on each access.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.ClientServices.ServiceLocator;
using Microsoft.Practices.Prism.Events;

namespace Jury.WPF.Utility
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected IMessageBoxService _messageBoxService;

        public virtual void UnSubscribeToEvents()
        {
        }

        public ViewModelBase()
        {
            // In design mode the locator is not queried, so MessageBoxService stays null there.
            if (!NavigationController.IsInDesignMode)
                _messageBoxService = SimpleServiceLocator.Instance.Get<IMessageBoxService>();
        }

        /// <summary>
        /// This is not cached: each get asks ServiceContainer again.
        /// </summary>
        protected IEventAggregator EventAggregator 
        {
            get { return GetService<IEventAggregator>(); }
        }

        /// <summary>
        /// Returns the aggregator's event of type T, so subscribers and publishers that ask for the
        /// same T share it.
        /// </summary>
        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        public IMessageBoxService MessageBoxService
        {
            get { return _messageBoxService; }
        }
    }
}
