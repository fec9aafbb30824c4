/*
 * Code-behind for the preferences view. Apart from building its XAML, it only releases its view
 * model's event subscriptions and offers helpers that reach the shared event aggregator and
 * service container.
 */
using System.Windows.Controls;
using Jury.WPF.Utility;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;

namespace Jury.WPF.Views
{
	/// <summary>
	/// Interaction logic for PreferencesView.xaml
	/// </summary>
    public partial class PreferencesView : UserControl, IUnSubscribe
    {
        #region constructors

        public PreferencesView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Event management

        /// <summary>
        /// Does nothing when DataContext is not a ViewModelBase; the view itself makes no
        /// subscriptions to release.
        /// </summary>
        public void RemoveEvents()
        {
            ViewModelBase vm = this.DataContext as ViewModelBase;
            if (vm == null) return;

            vm.UnSubscribeToEvents();
        }

        #endregion

        #region Methods

        protected IEventAggregator EventAggregator { get { return GetService<IEventAggregator>(); } }
        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }
        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        #endregion
    }
}
