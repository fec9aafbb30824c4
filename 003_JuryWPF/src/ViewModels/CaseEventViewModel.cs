/*
 * Loads case events into a schedule of calendar appointments. The constructor picks the first
 * Monday of the current month, selects the "ALL" entry in both the judge and court-room lists, and
 * runs a search at once. Search turns the date range, judge, court room and approval choice into a
 * CaseEventFilter and asks VenireService for matching events. It wraps each event in a
 * CustomAppointment that spans the office day, then replaces Appointments so that bindings
 * refresh. The judge and court-room lists are built lazily with an "ALL" entry at index 0, which
 * Search treats as no filter.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices.ServiceLocator;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.Model;
using Jury.WPF.Utility;
using Jury.Domain.Entities;
using Telerik.Windows.Controls.ScheduleView;
using Jury.ServiceAgent;
using Jury.WPF.RandomSelectionModules;
using Jury.WPF.Views;


namespace Jury.WPF.ViewModels
{
    public class CaseEventViewModel : ViewModelBase, INotifyPropertyChanged
    {

        CaseEventParms _parms;

        public event PropertyChangedEventHandler PropertyChanged;
        
        public CaseEventViewModel()
        {
            // startingDate is the first Monday on or after the 1st of the month in which this view
            // model is created.
            startingDate = FindFirstMondayFromCurrentMonth();
            // Index 0 always exists because the lazy getters insert the "ALL" entry before adding
            // real items, so these selections mean "no filter" in Search.
            SelectedJudge = this.Judges[0];
            SelectedCourtRoom = this.CourtRooms[0];
            // Searching here fills the calendar before any user action, so Singleton.Judges,
            // CourtRooms and Setting must already be readable when the view model is constructed.
            Search();

        }


        ObservableCollection<CustomAppointment> _appointments;
        public CaseEventParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        /// <summary>
        /// Search builds a whole new collection and assigns it here, and the change notification
        /// makes the schedule view rebind to it.
        /// </summary>
        public ObservableCollection<CustomAppointment> Appointments
        {
            get { return _appointments; }
            set
            {
                _appointments = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Appointments"));
            }
        }

        /// <summary>
        /// Walks forward one day at a time from the 1st, taking at most six steps; e.g. if the 1st
        /// is a Wednesday, five steps reach Monday the 6th.
        /// </summary>
        private DateTime FindFirstMondayFromCurrentMonth()
        {
            DateTime currentMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            while (currentMonth.DayOfWeek != DayOfWeek.Monday)
                currentMonth = currentMonth.AddDays(1);


            return currentMonth;
        }

        /// <summary>
        /// Labels each appointment by its length: up to one hour is "Small", over one and up to two
        /// hours is "Regular", and over two hours is "Big"; e.g. 90 minutes gives "Regular
        /// Appointment".
        /// </summary>
        private void SetSubjects(ObservableCollection<CustomAppointment> appointments)
        {
            for (int i = 0; i < appointments.Count; i++)
            {
                if (appointments[i].Duration() <= new TimeSpan(1, 0, 0))
                    appointments[i].Subject = "Small Appointment";
                else if (appointments[i].Duration() <= new TimeSpan(2, 0, 0))
                    appointments[i].Subject = "Regular Appointment";
                else if (appointments[i].Duration() > new TimeSpan(2, 0, 0))
                    appointments[i].Subject = "Big Appointment";
            }
        }

        DateTime startingDate;
        
        List<Judge> _judges;

        /// <summary>
        /// Built once on the first read: the "ALL" placeholder, then every judge sorted by name.
        /// The empty setter ignores assignments, so binding cannot replace the list.
        /// </summary>
        public List<Judge> Judges 
        { 
            get 
            {
                if (_judges == null)
                {
                    _judges = new List<Judge>();
                    _judges.Add(new Judge { JudgeName = "ALL" });
                    _judges.AddRange(Singleton.Judges.OrderBy(t => t.JudgeName).ToList());
                }

                return _judges;
            } 

            set
            {

            }
        }

        List<CourtRoom> _courtRooms;

        /// <summary>
        /// Same pattern as Judges: the "ALL" placeholder first, then court rooms sorted by
        /// description, built once and never replaced.
        /// </summary>
        public List<CourtRoom> CourtRooms
        {
            get
            {
                if (_courtRooms == null)
                {
                    _courtRooms = new List<CourtRoom>();
                    _courtRooms.Add(new CourtRoom { Description = "ALL" });
                    _courtRooms.AddRange(Singleton.CourtRooms.OrderBy(t => t.Description).ToList());
                }

                return _courtRooms;
            }

            set
            {

            }
        }

        /// <summary>
        /// Re-queries the active "EventType" lookup items on every read; nothing is cached.
        /// </summary>
        public List<string> EventTypes
        {
            get
            {
                return Singleton.LookupRetriever.GetActiveComboItems("EventType");
            }

            set
            {

            }
        }

        public List<PanelType> PanelTypes
        {
            get { return Singleton.PanelTypes; }
            set { }
        }

        /// <summary>
        /// A missing setting reads as TimeSpan.Zero through GetValueOrDefault.
        /// </summary>
        public TimeSpan OfficeOpen
        {
            get
            {
                return Singleton.Setting.OfficeOpenTimeValue.GetValueOrDefault();
            }
        }

        public TimeSpan OfficeClose
        {
            get
            {
                return Singleton.Setting.OfficeCloseTimeValue.GetValueOrDefault();
            }
        }




        Judge _selectedJudge;

        /// <summary>
        /// No change notification is raised; the value is only read when Search builds its filter.
        /// </summary>
        public Judge SelectedJudge
        {
            get
            {
                return _selectedJudge;
            }

            set
            {
                _selectedJudge = value;

            }
        }

        CourtRoom _selectedCourtRoom;

        public CourtRoom SelectedCourtRoom
        {
            get
            {
                return _selectedCourtRoom;
            }

            set
            {
                _selectedCourtRoom = value;


            }
        }


        bool _isBusy;

        /// <summary>
        /// Each assignment also resets ProcessingMessage to "Searching...", whichever way the flag
        /// changes.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;

                ProcessingMessage = "Searching...";

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        string _processingMessage = "Searching...";

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
            }
        }

        private void DisplayMessage(string message)
        {
            this.ProcessingMessage = message;
            DoEvents();
        }

        /// <summary>
        /// Synchronously runs an empty delegate at Background priority, so queued work of higher
        /// priority, such as layout and rendering, is processed first. This lets a new message
        /// paint before the blocking search continues, and it must be called on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        /// <summary>
        /// Together with the end date, these defaults give a window from one month before to one
        /// month after the moment of construction.
        /// </summary>
        DateTime? _startDate = DateTime.Now.AddMonths(-1);

        public DateTime? StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                _startDate = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("StartDate"));
            }
        }


        DateTime? _endDate = DateTime.Now.AddMonths(1);

        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }

            set
            {
                _endDate = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
            }
        }

        List<string> _approvedTypes;

        /// <summary>
        /// The "ALL" entry matches no case in Search's switch, so it leaves the filter's
        /// ApprovedType unset.
        /// </summary>
        public List<string> ApprovedTypes
        {
            get 
            { 
                if (_approvedTypes == null)
                {
                    _approvedTypes = new List<string>();
                    _approvedTypes.Add("ALL");
                    _approvedTypes.Add("Approved");
                    _approvedTypes.Add("Not Approved");

                }

                return _approvedTypes; 
            }

            set 
            {
                _approvedTypes = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ApprovedTypes"));

            }
        }

        string _selectedApprovedType = "ALL";

        public string SelectedApprovedType
        {
            get { return _selectedApprovedType; }
            set 
            {
                _selectedApprovedType = value;

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedApprovedType"));
            }
        }



        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(Search);
            }
        }

        private void Search()
        {
            try
            {

                DisplayMessage("Searching...");


                ObservableCollection<CustomAppointment> resultAppointments = new ObservableCollection<CustomAppointment>();

                CaseEventFilter filter = new CaseEventFilter();
                filter.StartDate = StartDate;
                filter.EndDate = EndDate;

                if (SelectedJudge != null)
                {
                    // The placeholder is recognised by its CompareValue result equal to "all";
                    // only a real judge narrows the filter by Id, and the court-room check below
                    // works the same way.
                    if (SelectedJudge.JudgeName.CompareValue() != "all")
                    {
                        filter.JudgeId = SelectedJudge.Id;
                    }
                }

                if(SelectedCourtRoom != null)
                {
                    if (SelectedCourtRoom.Description.CompareValue() != "all")
                    {
                        filter.CourtRoomId = SelectedCourtRoom.Id;
                    }
                }


                // Any other value, including "ALL", leaves ApprovedType at its default and so
                // applies no approval filter.
                switch(this.SelectedApprovedType)
                {
                    case "Approved":
                        filter.ApprovedType = CaseEventAppovedType.Approved;
                        break;

                    case "Not Approved":
                        filter.ApprovedType = CaseEventAppovedType.NotApproved;
                        break;
                }



                // The service call runs synchronously on the calling thread; the earlier DoEvents
                // is what lets the message appear before it blocks.
                List<CaseEvent> caseEvents = ServiceLocator.VenireService.SearchCaseEvents(filter);

                foreach (var caseEvent in caseEvents)
                {
                    CustomAppointment newAppointment = new CustomAppointment();
                    newAppointment.CaseEvent = caseEvent;
                    newAppointment.UpdateSubject();
                    // Start is the event's date at midnight plus OfficeOpenHours, and End adds
                    // OfficeCloseLessOpenHours; e.g. with 8 and 9 the event spans 08:00 to 17:00.
                    // A null EventDate falls back to the default DateTime.
                    newAppointment.Start = caseEvent.EventDate.GetValueOrDefault().Date.AddHours(Singleton.Setting.OfficeOpenHours);
                    newAppointment.End = newAppointment.Start.AddHours(Singleton.Setting.OfficeCloseLessOpenHours);
                    newAppointment.CaseNumber = caseEvent.CaseNumber;
                    newAppointment.UpdateDescription();
                    resultAppointments.Add(newAppointment);
                }

                // Assigning once, after every item is built, raises a single Appointments change
                // instead of one per item.
                this.Appointments = resultAppointments;

            }
            finally
            {
                // The busy flag is cleared even when the service call throws; the exception still
                // propagates to the caller.
                IsBusy = false;
            }
        }


    }

    public class CaseEventParms
    {
        public CaseEventParms()
        {
        }

    }

}
