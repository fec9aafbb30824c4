/*
 * A window hosting a schedule of case events, where each appointment is a CustomAppointment
 * wrapping a case event. Schedule events are forwarded to CaseEventService: creation rejects
 * blackout dates and stamps the event date, creation completes with an Add, edits are saved with
 * ModifyAndUpdateDBCopy between the BeforeEdit and AfterEdit calls, and deletion notifies the
 * wrapper before deleting. Like the other views, it keeps a static reference to its latest
 * instance and subscribes to the Prism ControlFocus event. A focus request whose view model
 * matches the DataContext is deferred through a 200 ms timer. Close delegates to
 * NavigationController instead of closing the window directly.
 */
namespace Jury.WPF.Views
{
    using System;
    using System.Windows;
    using Events;
    using Jury.WPF.ClientServices.Container;
    using Jury.WPF.ClientServices.LoggingService;
    using Jury.WPF.ClientServices.MessageboxService;
    using Jury.WPF.ClientServices.ServiceLocator;
    using Jury.WPF.Utility;
    using Jury.WPF.ViewModels;
    using Microsoft.Practices.Prism.Events;
    using Telerik.Windows.Controls;

    /// <summary>
    /// Interaction logic for CaseEventView.xaml
    /// </summary>
    public partial class CaseEventView : Window
    {
        /// <summary>
        /// Overwritten by each construction; the blackout message box uses it as its owner window.
        /// </summary>
        private static CaseEventView _this;
        private System.Windows.Forms.Timer _timer;
        private Action _timerAction;
        private ControlFocusEnum _focusAction;

        public CaseEventView()
        {
            CaseEventView._this = this;
            InitializeComponent();
            SubScribeToEvents();
        }
        public static CaseEventView GetInstance()
        {
            return _this;
        }

        #region Subscribers and Event Handlers
        private void SubScribeToEvents()
        {
            GetEvent<ControlFocus>().Subscribe(ControlFocus);
        }

        public void UnSubscribeToEvents()
        {
            GetEvent<ControlFocus>().Unsubscribe(ControlFocus);
        }
        #endregion

        #region Closing Memory Cleanup!
        /// <summary>
        /// Does nothing when the DataContext is not a ViewModelBase, for example when it is null.
        /// </summary>
        public void RemoveEvents()
        {
            Jury.WPF.Utility.ViewModelBase thisVM = this.DataContext as Jury.WPF.Utility.ViewModelBase;
            if (thisVM == null)
                return;

            thisVM.UnSubscribeToEvents();
        }
        #endregion

        #region Timer Events
        /// <summary>
        /// Blocks until the dispatcher reaches Background priority, so pending higher-priority work
        /// such as layout and input is processed before returning.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate { }));
        }

        public System.Windows.Forms.Timer Timer
        {
            // Lazily created once so the Tick handler is attached only a single time.
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += new EventHandler(TimerEvent);
                }

                return _timer;
            }
        }

        private void TimerEvent(object sender, EventArgs e)
        {
            // Stopped before running the action so each Start produces exactly one invocation.
            this.Timer.Stop();

            _timerAction.Invoke();
        }
        #endregion

        #region Navigation Methods
        /// <summary>
        /// Every subscribed view receives this event; comparing references to the DataContext
        /// limits the reaction to the window bound to the publishing view model.
        /// </summary>
        void ControlFocus(ControlFocusAction action)
        {
            if (action.VM != this.DataContext)
                return;

            //Do a delay and do the focus
            _focusAction = action.FocusItem;
            _timerAction = PerformFocus;
            this.Timer.Start();
        }

        void PerformFocus()
        {
            switch (this._focusAction)
            {
            }
        }
        #endregion

        #region PRISM Helpers
        protected IEventAggregator EventAggregator
        {
            get { return this.GetService<IEventAggregator>(); }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return this.EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            // Each lookup goes through the container, so a registration swapped at runtime is
            // picked up on the next call.
            return ServiceContainer.Instance.GetService<T>();
        }
        #endregion

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Closing is routed through NavigationController rather than calling Close here.
            NavigationController.CloseCaseEventWindow();
        }

        private void RadScheduleView_AppointmentEditing(object sender, AppointmentEditingEventArgs e)
        {
            CustomAppointment cevt = e.Appointment as CustomAppointment;
            // BeforeEdit runs before any change is applied; AfterEdit runs once the edit has been
            // saved in RadScheduleView_AppointmentEdited.
            cevt.BeforeEdit();
        }

        private void RadScheduleView_AppointmentDeleting(object sender, AppointmentDeletingEventArgs e)
        {
            CustomAppointment cevt = e.Appointment as CustomAppointment;
            // The wrapper is notified before the service deletes the underlying case event.
            cevt.CaseEventDeleted();
            Jury.ServiceAgent.ServiceLocator.CaseEventService.Delete(cevt.CaseEvent);
        }

        private void RadScheduleView_AppointmentCreating(object sender, AppointmentCreatingEventArgs e)
        {
            // Checked against the start of the new appointment; a blackout day shows its type in
            // the message and setting Cancel stops the creation before EventDate is assigned.
            if (Singleton.IsBackOutDate(e.Appointment.Start))
            {
                SimpleServiceLocator.Instance.Get<IMessageBoxService>().Show("This date is a " + Singleton.BackOutDateType(e.Appointment.Start) + " and cannot be used.", "Blackout Date Chosen", GenericMessageBoxButton.Ok, CaseEventView.GetInstance(), false);
                e.Cancel = true;
                return;
            }

            CustomAppointment cevt = e.Appointment as CustomAppointment;
            // EventDate is taken from the appointment's start here so the case event already
            // carries its date when AppointmentCreated adds it to the service.
            cevt.EventDate = e.Appointment.Start;
        }

        private void RadScheduleView_AppointmentCreated(object sender, AppointmentCreatedEventArgs e)
        {
            CustomAppointment cevt = e.CreatedAppointment as CustomAppointment;
            Jury.ServiceAgent.ServiceLocator.CaseEventService.Add(cevt.CaseEvent);
            // NewEventCreated runs only after the service Add call has returned.
            cevt.NewEventCreated();
        }

        private void RadScheduleView_AppointmentEdited(object sender, AppointmentEditedEventArgs e)
        {
            CustomAppointment cevt = e.Appointment as CustomAppointment;
            // Saves the edited case event; AfterEdit follows only after this call returns.
            Jury.ServiceAgent.ServiceLocator.CaseEventService.ModifyAndUpdateDBCopy(cevt.CaseEvent);
            cevt.AfterEdit();
        }
    }
}
