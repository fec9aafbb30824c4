/*
 * Code-behind for the excusal user control. The constructor loads the XAML, RemoveEvents forwards
 * teardown to the bound view model, and the protected helpers fetch services and Prism events from
 * the ServiceContainer singleton.
 */
using Jury.WPF.Utility;
using Jury.WPF.Events;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Jury.WPF.ClientServices.Container;
using System.Windows.Markup;
using Jury.WPF.ViewModels;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for ExcusalView.xaml
    /// </summary>
    public partial class ExcusalView : UserControl, IUnSubscribe, IComponentConnector
    {
        public ExcusalView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A DataContext that is null or of another type is skipped silently rather than raising a
        /// cast error.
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

        /// <summary>
        /// Resolved anew on each read, so it returns whatever aggregator the container holds at
        /// that moment.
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

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }
    }
}
