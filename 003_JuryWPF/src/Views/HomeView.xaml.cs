/*
 * Code-behind for the home user control, which drives login focus and kiosk start-up. On load it
 * has the HomeViewModel update the title bar colour, then FocusLogin places the cursor and, when
 * launched with a kiosk argument, logs in, opens check-in and publishes OpenCheckinKiosk for the
 * first pool found. A static field exposes the latest instance through GetInstance.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using Jury.WPF.Views;
using Microsoft.Practices.Prism.Events;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Telerik.Windows.Controls;
using System.Windows.Threading;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for HomeView.xaml
    /// </summary>
    public partial class HomeView : UserControl, IUnSubscribe, IComponentConnector
    {
        /// <summary>
        /// Overwritten by every constructor call and null until the first view is built.
        /// </summary>
        static HomeView _this;

        public HomeView()
        {
            _this = this;

            InitializeComponent();
        }

        public static HomeView GetInstance()
        {
            return _this;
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
        /// DataContext must already be a HomeViewModel here, since the cast result is used without
        /// a null check.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (this.DataContext as HomeViewModel).UpdateTitleBarColor();
            FocusLogin();
        }

        public void FocusLogin()
        {
            // When chkWind is checked no text box gets focus; otherwise an empty or
            // whitespace-only login puts the cursor in the login box and a filled one goes to the
            // password box.
            if (chkWind.IsChecked != true)
            {
                if ((txtLogin.Text ?? "").Trim().Length == 0)
                {
                    txtLogin.Focus();
                }
                else
                {
                    txtPass.Focus();
                }
            }

            // Element 0 of the command-line arguments is the program itself, so Length > 1 means
            // at least one user argument; only the first is compared, trimmed and lower-cased,
            // against kiosk.
            if (Environment.GetCommandLineArgs().Length > 1 && !Singleton.KioskWasStarted)
            {
                var arg = (Environment.GetCommandLineArgs()[1] ?? "");

                if (arg.Trim().ToLower() == "kiosk")
                {
                    HomeViewModel hvm = this.DataContext as HomeViewModel;

                    hvm.SelectedConnection.KioskMode = true;

                    hvm.Login();
                    hvm.ShowCheckIn();

                    // Both bounds are the current time and the search uses start date instead of
                    // creation date; when the result is null or empty nothing is published,
                    // otherwise only the first pool's Id is sent.
                    PoolSearchFilter filter = new PoolSearchFilter();
                    filter.SearchStartDateInsteadofCreateDate = true;
                    filter.StartDate = DateTime.Now;
                    filter.EndDate = DateTime.Now;

                    List<Pool> pools = ServiceLocator.VenireService.SearchPools(filter);

                    if (pools != null && pools.Count > 0)
                    {
                        GetEvent<OpenCheckinKiosk>().Publish(pools[0].Id);
                    }
                }
            }
        }
    }
}
