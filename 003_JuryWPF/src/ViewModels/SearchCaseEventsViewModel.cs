/*
 * Searches case events by date range, judge, courtroom and approval state. It shows the results
 * both as calendar appointments and as a plain list. Setting Parms seeds the range from the pool
 * and from any case event already tied to the panel, then runs Search at once; when that event
 * exists, it also selects and scrolls to its row. Search builds a CaseEventFilter from the current
 * selections, calls the venire service, and replaces Appointments and CaseEvents wholesale.
 * Success writes the chosen event and a Changed flag back into the shared Parms object before
 * closing the window; Fail closes without touching it.
 */
using Jury.Domain.Entities;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Jury.WPF.ViewModels
{
    public class SearchCaseEventsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private SearchCaseEventsParms _parms;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private List<string> _approvedTypes;
        private List<Judge> _judges;
        private List<CourtRoom> _courtRooms;
        private Judge _selectedJudge;
        private CourtRoom _selectedCourtRoom;
        private bool _isBusy;
        private ObservableCollection<CustomAppointment> _appointments;
        private ObservableCollection<CaseEvent> _caseEvents;
        private CaseEvent _selectedCaseEvent;
        private CustomAppointment _selectedAppointment;
        /// <summary>
        /// Search treats ALL as no approval filter, and it matches the first entry of
        /// ApprovedTypes.
        /// </summary>
        private string _selectedApprovedType = "ALL";
        private string _processingMessage = "Searching...";
        public event PropertyChangedEventHandler PropertyChanged;

        public SearchCaseEventsViewModel()
        {
            // Outside the designer both dates default to now, and a later Parms assignment may
            // replace them.
            if (!NavigationController.IsInDesignMode)
            {
                this.EndDate = DateTime.Now;
                this.StartDate = DateTime.Now;
            }
        }

        public SearchCaseEventsParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                }

                // GoSearch turns true only when there is a pool or an existing panel event. A
                // Parms with neither sets no dates and runs no search.
                bool GoSearch = false;
                if (_parms != null && _parms.Pool != null)
                {
                    // The range opens at the pool start and closes at the later of the pool end
                    // and now. A pool that ended last week gives EndDate = now, while one ending
                    // next month keeps its own end.
                    StartDate = _parms.Pool.StartDate;

                    if (_parms.Pool.EndDate > DateTime.Now)
                    {
                        EndDate = _parms.Pool.EndDate;
                    }
                    else
                    {
                        EndDate = DateTime.Now;
                    }

                    GoSearch = true;
                }

                CaseEvent ExistingCaseEvent = null;
                // Only a saved panel, one whose Id is above zero, can have a linked event to look
                // up.
                if (_parms != null && _parms.Panel != null && _parms.Panel.Id > 0)
                {
                    ExistingCaseEvent = GetExistingCaseEvent();
                    if (ExistingCaseEvent != null && ExistingCaseEvent.Id > 0)
                    {
                        // The range is widened to include the existing event's date, never
                        // narrowed. With a pool range of day 1 to day 10 and an event on day 12,
                        // EndDate moves to day 12. If either side is null, the lifted comparison
                        // is false and that bound stays.
                        if (ExistingCaseEvent.EventDate < StartDate)
                        {
                            StartDate = ExistingCaseEvent.EventDate;
                        }

                        if (ExistingCaseEvent.EventDate > EndDate)
                        {
                            EndDate = ExistingCaseEvent.EventDate;
                        }

                        GoSearch = true;
                    }
                }

                if (GoSearch)
                {
                    // Search must run before the selection, because only Search fills
                    // Appointments. The appointment is then matched on the case event Id.
                    Search();

                    if (ExistingCaseEvent != null && ExistingCaseEvent.Id > 0)
                    {
                        this.SelectedAppointment = this.Appointments.FirstOrDefault(t => t.CaseEvent.Id == ExistingCaseEvent.Id);
                        // The grid is reached through the view's static GetInstance rather than
                        // through a binding.
                        SearchCaseEventsView.GetInstance().SearchResultsGrid.ScrollIntoView(this.SelectedAppointment);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up case events by panel Id and takes the first one returned. It returns null when
        /// there is no panel, the Id is 0 or the search finds nothing.
        /// </summary>
        private CaseEvent GetExistingCaseEvent()
        {
            if (_parms == null || _parms.Panel == null || _parms.Panel.Id == 0)
            {
                return null;
            }

            CaseEventFilter caseEventFilter = new CaseEventFilter()
            {
                PanelId = _parms.Panel.Id
            };

            List<CaseEvent> result = ServiceAgent.ServiceLocator.VenireService.SearchCaseEvents(caseEventFilter);
            if (result == null || result.Count == 0)
            {
                return null;
            }

            return result[0];
        }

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
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("StartDate"));
                }
            }
        }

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
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
                }
            }
        }

        /// <summary>
        /// Three fixed entries whose strings must match the switch cases in Search. Any other
        /// choice, including ALL, leaves the approval filter unset.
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
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
                }
            }
        }

        public string SelectedApprovedType
        {
            get
            {
                return _selectedApprovedType;
            }
            set
            {
                _selectedApprovedType = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedApprovedType"));
                }
            }
        }

        /// <summary>
        /// The list starts with a placeholder judge named ALL, followed by every cached judge
        /// sorted by name. Search skips the judge filter when the chosen name compares equal to
        /// all. The list is built once, and assignments are discarded.
        /// </summary>
        public List<Judge> Judges
        {
            get
            {
                if (_judges == null)
                {
                    _judges = new List<Judge>();
                    _judges.Add(new Judge() { JudgeName = "ALL" });

                    _judges.AddRange(
                        Singleton.Judges
                            .OrderBy(t => t.JudgeName)
                            .ToList()
                    );
                }
                return _judges;
            }
            set
            {
            }
        }

        /// <summary>
        /// Built the same way as Judges: a placeholder courtroom described as ALL, then the cached
        /// courtrooms sorted by Description. Search skips the courtroom filter for that
        /// placeholder.
        /// </summary>
        public List<CourtRoom> CourtRooms
        {
            get
            {
                if (_courtRooms == null)
                {
                    _courtRooms = new List<CourtRoom>();
                    _courtRooms.Add(new CourtRoom() { Description = "ALL" });

                    _courtRooms.AddRange(
                        Singleton.CourtRooms
                            .OrderBy(t => t.Description)
                            .ToList()
                    );
                }
                return _courtRooms;
            }
            set
            {
            }
        }

        /// <summary>
        /// Fetched from the lookup retriever on every read rather than cached.
        /// </summary>
        public List<string> EventTypes
        {
            get
            {
                return Singleton.LookupRetriever.GetActiveComboItems("EventType");
            }
            set { }
        }

        public List<PanelType> PanelTypes
        {
            get
            {
                return Singleton.PanelTypes;
            }
            set { }
        }

        public TimeSpan OfficeOpen
        {
            get
            {
                // An unset office time reads as TimeSpan.Zero.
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

        /// <summary>
        /// Raises no change notification, because the value is read only when Search builds its
        /// filter.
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

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                // Every change of IsBusy, on or off, resets the message text to Searching...
                ProcessingMessage = "Searching...";
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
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
        /// Sets the message and then pumps the dispatcher, so the text is drawn before the
        /// synchronous search that follows blocks the UI thread.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            DoEvents();
        }

        public static void DoEvents()
        {
            // Invoke at Background priority returns only after the dispatcher has run queued work
            // of higher priority, such as layout and rendering, and then the empty delegate.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        #region Commands

        public ICommand SearchCommand
        {
            get
            {
                return new DelegateCommand(() => Search());
            }
        }

        /// <summary>
        /// Runs synchronously on the caller's thread and rebuilds the filter from the current
        /// selections on every call. The previous results are replaced, not merged.
        /// </summary>
        public void Search()
        {
            try
            {
                DisplayMessage("Searching...");
                ObservableCollection<CustomAppointment> Appointments = new ObservableCollection<CustomAppointment>();

                CaseEventFilter Filter = new CaseEventFilter();
                Filter.StartDate = StartDate;
                Filter.EndDate = EndDate;

                // The ALL placeholder has no Id worth filtering on, so it is recognised by name
                // and the judge filter is left unset.
                if (SelectedJudge != null && SelectedJudge.JudgeName.CompareValue() != "all")
                {
                    Filter.JudgeId = SelectedJudge.Id;
                }

                if (SelectedCourtRoom != null && SelectedCourtRoom.Description.CompareValue() != "all")
                {
                    Filter.CourtRoomId = SelectedCourtRoom.Id;
                }

                // ALL and any unrecognised string fall through with ApprovedType unset.
                switch (SelectedApprovedType)
                {
                    case "Approved":
                        Filter.ApprovedType = CaseEventAppovedType.Approved;
                        break;
                    case "Not Approved":
                        Filter.ApprovedType = CaseEventAppovedType.NotApproved;
                        break;
                }

                List<CaseEvent> CaseEvents = ServiceAgent.ServiceLocator.VenireService.SearchCaseEvents(Filter);
                foreach (CaseEvent iCaseEvent in CaseEvents)
                {
                    CustomAppointment newAppointment = new CustomAppointment();
                    newAppointment.CaseEvent = iCaseEvent;
                    newAppointment.UpdateSubject();

                    // Each event becomes an office-hours block on its day. With OfficeOpenHours 8
                    // and OfficeCloseLessOpenHours 9, an event at 14:30 becomes 08:00 to 17:00 of
                    // that date. A null EventDate falls on the day of DateTime.MinValue.
                    newAppointment.Start = iCaseEvent.EventDate.GetValueOrDefault().Date.AddHours(Singleton.Setting.OfficeOpenHours);
                    newAppointment.End = newAppointment.Start.AddHours(Singleton.Setting.OfficeCloseLessOpenHours);
                    newAppointment.CaseNumber = iCaseEvent.CaseNumber;
                    newAppointment.UpdateDescription();
                    Appointments.Add(newAppointment);
                }
                // Assigning new collections instead of filling the old ones in place makes each
                // setter raise one change, so the bound views reload.
                this.Appointments = Appointments;
                this.CaseEvents = new ObservableCollection<CaseEvent>(CaseEvents);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        public ObservableCollection<CustomAppointment> Appointments
        {
            get
            {
                return _appointments;
            }
            set
            {
                _appointments = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Appointments"));
                }
            }
        }

        public ObservableCollection<CaseEvent> CaseEvents
        {
            get
            {
                return _caseEvents;
            }
            set
            {
                _caseEvents = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CaseEvents"));
                }
            }
        }

        public CaseEvent SelectedCaseEvent
        {
            get
            {
                return _selectedCaseEvent;
            }
            set
            {
                _selectedCaseEvent = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CaseEvents"));
                }
            }
        }

        public CustomAppointment SelectedAppointment
        {
            get
            {
                return _selectedAppointment;
            }
            set
            {
                _selectedAppointment = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedAppointment"));
                }
            }
        }

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => Fail());
            }
        }

        /// <summary>
        /// Leaves Parms untouched, so Changed keeps whatever value it had before.
        /// </summary>
        private void Fail()
        {
            NavigationController.CloseSearchCaseEventsWindow();
        }

        public ICommand SuccessCommand
        {
            get
            {
                return new SimpleDelegateCommand(() => Success());
            }
        }

        private void Success()
        {
            // A missing selection, a selection without a case event, or an event with Id 0 all
            // stop here and keep the window open.
            if (SelectedAppointment == null || SelectedAppointment.CaseEvent == null || SelectedAppointment.CaseEvent.Id == 0)
            {
                _messageBoxService.Show("Please select a Case Event", "Nothing Selected");
                return;
            }

            this.IsBusy = true;
            // Parms is the same object that was assigned to this view model. Whoever set it sees
            // the chosen event and Changed = true after the window closes.
            Parms.CaseEvent = SelectedAppointment.CaseEvent;
            Parms.Changed = true;
            NavigationController.CloseSearchCaseEventsWindow();
        }

        #endregion
    }
}
