/*
 * Backs a WPF view with a busy flag, a processing message and commands for saving and navigation.
 * Outside design mode the constructor subscribes Closing to the shared Closing event, and
 * UnSubscribeToEvents removes that subscription. When the event fires, Closing runs the same Save
 * method that SaveCommand runs. IsBusy and ProcessingMessage raise PropertyChanged so bound
 * controls refresh. DoEvents lets the dispatcher draw pending changes during work on the UI
 * thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Threading;
using System.Windows.Controls;
using System.Reflection;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows;
using Jury.Domain;
using Jury.Domain.Repository;
using Jury.ServiceAgent;
using Jury.WPF.CustomControl;
using Jury.WPF.Utility;
using Jury.WPF.Events;
using Jury.WPF.Views;
using Jury.ServiceAgent;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Jury.Domain.Entities;
using Jury.Domain.Messaging;
using Jury.WPF.ClientServices;
namespace Jury.WPF.ViewModels
{
    public class ExcusalViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isBusy;


        public event PropertyChangedEventHandler PropertyChanged;
        private string _processingMessage = "Processing...";
 
        public ExcusalViewModel()
            : base()
        {
            // Subscribes only when IsInDesignMode is false. UnSubscribeToEvents detaches the same
            // handler.
            if (!NavigationController.IsInDesignMode)
            {
                this.SubscribeToEvents();
            }
        }
 
        public void SubscribeToEvents()
        {
            this.GetEvent<Jury.WPF.Events.Closing>().Subscribe(this.Closing);
        }

        public override void UnSubscribeToEvents()
        {
            this.GetEvent<Jury.WPF.Events.Closing>().Unsubscribe(this.Closing);
        }

        /// <summary>
        /// Saves whatever the event's bool argument is.
        /// </summary>
        void Closing(bool value)
        {
            this.Save();
        }
        /// <summary>
        /// Each read builds a new command object around Save.
        /// </summary>
        public ICommand SaveCommand
        {
            get { return new DelegateCommand(this.Save); }
        }
        private void Save() 
        {
        }   
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
            }
        }

        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(this.ShowHome); }
        }

        public void ShowHome()
        {
            NavigationController.NavigateToWorkspace(Views.Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new SimpleDelegateCommand(this.ShowMenu); }
        }

        public void ShowMenu()
        {
            NavigationController.ShowNavigationMenu();
        }
        /// <summary>
        /// Raises the change only when a handler is attached, so setting it before binding does no
        /// harm.
        /// </summary>
        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value; 
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }
        /// <summary>
        /// Invoke is synchronous. It returns only after the dispatcher reaches the empty
        /// Background-priority delegate, so work queued at higher priority, such as rendering a new
        /// ProcessingMessage, runs first.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                                              new ThreadStart(delegate { }));
        }

        
         
    }
}
