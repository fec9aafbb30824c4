/*
 * Presents one CaseEvent as a ScheduleView appointment. Each property reads and writes the wrapped
 * entity, raises change notifications and rebuilds the Subject (judge and juror count) and the
 * Location (a multi-line summary). The EventDate setter refuses blackout dates with a message box;
 * otherwise it moves Start and End to the configured office hours. BeforeEdit snapshots the event
 * and its description, and AfterEdit emails the new and old values if that description changed.
 * NewEventCreated and CaseEventDeleted send similar notices to the configured alert list plus the
 * users linked to the event's judge.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.ClientServices.ServiceLocator;
using Jury.WPF.Model;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using RandomOps;
using System;
using System.Collections.Generic;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Documents;
using Telerik.Windows.Controls.ScheduleView;



namespace Jury.WPF.ViewModels
{
	public class CustomAppointment : Appointment
	{
        /// <summary>
        /// Snapshots set by BeforeEdit and read by AfterEdit; they are null until BeforeEdit runs.
        /// </summary>
        private CaseEvent _beforeCaseEvent;
        private string _beforeDescription;

        private CaseEvent _caseEvent;

        


        
        public CustomAppointment() : base()
        {
            
            // A blank entity from the start lets every property getter read through _caseEvent
            // before CaseEvent is assigned.
            _caseEvent = CaseEvent.CreateNew();
        }

        /// <summary>
        /// Loads all judges and users, then appends the email of each user linked to the judge to a
        /// comma-separated list, skipping empty emails and emails the list already contains; e.g.
        /// "A" plus users with "B" and "A" gives "A,B". An unknown judgeId returns the list
        /// unchanged.
        /// </summary>
        public string AddJudgeEmailList(long judgeId, string list)
        {
            User user = null;

            Judge judge = ServiceLocator.JudgeService.GetAll().FirstOrDefault(t => t.Id == judgeId);

            List<User> users = ServiceLocator.UserService.GetAll();

            if (judge != null)
            {
                if (judge.Id == judgeId)
                {
                    foreach (var ju in judge.JudgeUsers)
                    {
                        user = users.FirstOrDefault(t => t.Id == ju.UserId);

                        if (user != null)
                        {
                            if (user.Email.IsEmpty() == false)
                            {
                                if (list.Contains(user.Email) == false)
                                {
                                    // A comma is added only when the list already has text, so the
                                    // first address gets no leading separator.
                                    if (list.IsEmpty() == false)
                                        list += ",";

                                    list += user.Email;
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }


        /// <summary>
        /// Compares the formatted email text rather than entity fields, so only changes to the
        /// fields that text shows trigger an email; if nothing changed, it returns without sending.
        /// </summary>
        public void AfterEdit()
        {
            string newDescription = this.GetDescriptionInfoForEmail();

            if (_beforeDescription == newDescription)
                return;

            string emailBody = "Case Event Changed" + "\n\n";
            emailBody += "New Values:" + "\n" + newDescription + "\n\n";
            emailBody += "Old Values:" + "\n" + _beforeDescription + "\n\n";


            string emailAdd = Singleton.Setting.CaseEventModifyAlertEmailList;

            // When BeforeEdit was not called, _beforeCaseEvent is null and only the current
            // judge's users are added below.
            if (_beforeCaseEvent != null)
            {
                // The old judge's users are added only when the judge changed; otherwise the call
                // below covers them, and the duplicate check prevents repeats.
                if ((_beforeCaseEvent.JudgeId == _caseEvent.JudgeId) == false)
                    emailAdd = AddJudgeEmailList(_beforeCaseEvent.JudgeId.GetValueOrDefault(), emailAdd);             //We want to emial the old judge and users.
            }


            emailAdd = AddJudgeEmailList(_caseEvent.JudgeId.GetValueOrDefault(), emailAdd);  //AND/OR we want to email the judge and users for the new value in judge.


            Singleton.SendEmail(emailAdd, "Case Event Notification List", "Case Event Changed",
                emailBody, false, true, null, "", Singleton.Setting.CaseEventModifyAlertEmailList, Singleton.Setting.CaseEventModifyAlertEmailList);
        }


        /// <summary>
        /// Sends a "Case Event Added" notice with the current values to the alert list plus the
        /// users of the event's judge.
        /// </summary>
        public void NewEventCreated()
        {
            string newDescription = this.GetDescriptionInfoForEmail();

            string emailBody = "Case Event Added" + "\n\n";
            emailBody += newDescription + "\n\n";


            string emailAdd = Singleton.Setting.CaseEventModifyAlertEmailList;

            emailAdd = AddJudgeEmailList(_caseEvent.JudgeId.GetValueOrDefault(), emailAdd);  //We want to email the judge and users for the judge of the event.


            Singleton.SendEmail(emailAdd, "Case Event Notification List", "Case Event Added",
                emailBody, false, true, null, "", Singleton.Setting.CaseEventModifyAlertEmailList, Singleton.Setting.CaseEventModifyAlertEmailList);
        }


        /// <summary>
        /// Sends a "Case Event Deleted" notice in the same way as NewEventCreated, built from the
        /// values still held when it is called.
        /// </summary>
        public void CaseEventDeleted()
        {
            string newDescription = this.GetDescriptionInfoForEmail();

            string emailBody = "Case Event Deleted" + "\n\n";
            emailBody += newDescription + "\n\n";


            string emailAdd = Singleton.Setting.CaseEventModifyAlertEmailList;

            emailAdd = AddJudgeEmailList(_caseEvent.JudgeId.GetValueOrDefault(), emailAdd);  //We want to email the judge and users for the judge of the event.


            Singleton.SendEmail(emailAdd, "Case Event Notification List", "Case Event Deleted",
                emailBody, false, true, null, "", Singleton.Setting.CaseEventModifyAlertEmailList, Singleton.Setting.CaseEventModifyAlertEmailList);
        }






        //We get a copy of the original case event as this will contain the ORIGINAL judgeId in it.
        //This is used when we edit the case event, and we look at all the original users on the original
        //judge. We look at the current judge, and the original judge and email them of the change.
        public void BeforeEdit()
        {
            // The description captured next is what AfterEdit compares against and prints under
            // "Old Values".
            _beforeCaseEvent = this.CaseEvent.Copy();
            _beforeDescription = this.GetDescriptionInfoForEmail();
        }

        public CaseEvent CaseEvent
        {
            get { return _caseEvent; }
            // Also writes the same entity into the instance returned by base.Storage, so that
            // instance and this one read and write a single CaseEvent. No change notification or
            // Subject/Location refresh happens here; Search calls UpdateSubject and
            // UpdateDescription itself after assigning.
            set
            {
                _caseEvent = value;

                CustomAppointment ca = base.Storage<CustomAppointment>();
                ca._caseEvent = _caseEvent;
            }
        }

        /// <summary>
        /// Joins the judge name and the juror count with " - " and leaves out whichever part is
        /// missing; e.g. judge X with 12 jurors gives "X - 12", no judge with 12 gives "12", and
        /// judge X with 0 gives "X".
        /// </summary>
        public string GetCaseEventSubject()
        {
            string subject = "";

            var judge = Singleton.Judges.FirstOrDefault(t => t.Id == _caseEvent.JudgeId.GetValueOrDefault());

            if (judge != null)
            {
                subject = judge.JudgeName;
            }


            if (_caseEvent.JurorsRequested.GetValueOrDefault() > 0)
            {
                if (subject.IsEmpty() == false)
                    subject += " - ";

                subject += _caseEvent.JurorsRequested.GetValueOrDefault().ToString();
            }


            return subject;
        }

        public void UpdateSubject()
        {
            this.Subject = GetCaseEventSubject();
        }


        /// <summary>
        /// Labelled text used in emails, with the date shown with full weekday and month names.
        /// Because AfterEdit compares this text, editing a field listed here is what counts as a
        /// change.
        /// </summary>
        private string GetDescriptionInfoForEmail()
        {
            string description = "";

            description += "Date: " + this.EventDate.GetValueOrDefault().ToString("dddd d MMMM yyyy") + "\r\n";
            description += "Type: " + this.EventType + "\r\n";
            description += "Case Number: " + this.CaseNumber + "\r\n";
            description += "Description: " + this.Description2 + "\r\n";
            description += "Judge: " + this.JudgeName + "\r\n";
            description += "Court Room: " + this.CourtRoomName + "\r\n";
            description += "Jurors Requested: " + this.JurorsRequested.ToString() + "\r\n";
            description += "Jurors Supplied: " + this.JurorsSupplied.ToString() + "\r\n";
            description += "Cancelled: " + (this.IsCancelled ? "YES" : "NO") + "\r\n";
            description += "Approved: " + (this.IsApproved ? "YES" : "NO") + "\r\n"; 

            return description;
        }





        /// <summary>
        /// The unlabelled summary stored in Location. Every line ends with CRLF even when its value
        /// is empty, so each item keeps its line position.
        /// </summary>
        private string GetDescriptionInfo()
        {
            string description = "";
            
            description += this.EventType + "\r\n";                                                                 //No label
            description += this.CaseNumber + "\r\n";
            description += this.Description2 + "\r\n";
            description += this.EventDate.GetValueOrDefault().ToString("dddd dd MMM yyyy") + "\r\n";
            description += this.JudgeCourtRoom + "\r\n";
            description += this.RequestedSentInfo + "\r\n";
            description += this.CancelledInfo + "\r\n";
            description += this.ApprovedInfo + "\r\n"; 


            return description;
        }


        public void UpdateDescription()
        {
            string description = GetDescriptionInfo();

            this.Location = description;
        }

        /// <summary>
        /// Each data setter below writes through to the entity, notifies, then rebuilds Location so
        /// the calendar text keeps pace with the edit.
        /// </summary>
        public string CaseNumber
        {
            get { return _caseEvent.CaseNumber; }
            set 
            {
                _caseEvent.CaseNumber = value;
                OnPropertyChanged(() => CaseNumber);

                UpdateDescription();
            }
        }

        public string Description2
        {
            get { return _caseEvent.Description; }
            set 
            {
                _caseEvent.Description = value;
                OnPropertyChanged(() => Description2);

                UpdateDescription();
            }
        }


        public string EventType
        {
            get { return _caseEvent.EventType; }
            set 
            {
                _caseEvent.EventType = value;
                OnPropertyChanged(() => EventType);

                UpdateDescription();
            }
        }


        public long? PanelTypeId
        {
            get { return _caseEvent.PanelTypeId; }
            set
            {
                _caseEvent.PanelTypeId = value;
                OnPropertyChanged(() => PanelTypeId);

                UpdateDescription();
            }
        }



        /// <summary>
        /// Changing the judge refreshes the dependent display names and both Subject and Location,
        /// since both texts include the judge name.
        /// </summary>
        public long? JudgeId
        {
            get { return _caseEvent.JudgeId; }
            set 
            {
                _caseEvent.JudgeId = value;
                OnPropertyChanged(() => JudgeId);
                OnPropertyChanged(() => JudgeName);
                OnPropertyChanged(() => CourtRoomName);


                UpdateSubject();
                UpdateDescription();
            }
        }

        /// <summary>
        /// Looks up the cached judge list; a null JudgeId is searched as 0, and no match yields an
        /// empty string.
        /// </summary>
        public string JudgeName
        {
            get
            {
                Judge judge = Singleton.Judges.FirstOrDefault(t => t.Id == JudgeId.GetValueOrDefault());

                if (judge == null)
                    return "";

                return judge.JudgeName;
            }
        }


        public long? CourtRoomId
        {
            get { return _caseEvent.CourtRoomId; }
            set
            {
                _caseEvent.CourtRoomId = value;
                OnPropertyChanged(() => CourtRoomId);
                OnPropertyChanged(() => CourtRoomName);
                OnPropertyChanged(() => CourtRoomName);

                UpdateDescription();
            }
        }

        /// <summary>
        /// Same lookup as JudgeName but against the court-room list, so an unset or unknown
        /// CourtRoomId shows as an empty string.
        /// </summary>
        public string CourtRoomName
        {
            get
            {
                CourtRoom courtRoom = Singleton.CourtRooms.FirstOrDefault(t => t.Id == CourtRoomId.GetValueOrDefault());

                if (courtRoom == null)
                    return "";

                return courtRoom.Description;
            }
        }


        public string JudgeCourtRoom
        {
            get
            {
                return JudgeName + " - " + CourtRoomName;
            }
        }


        public string CancelledInfo
        {
            get
            {
                if (IsCancelled == true)
                    return "CANCELLED";

                return "";
            }
        }


        public string ApprovedInfo
        {
            get
            {
                if (IsApproved == true)
                    return "APPROVED";

                return "";
            }
        }



        public string RequestedSentInfo
        {
            get
            {
                // Two spaces separate the parts; e.g. 12 requested and 10 supplied gives "Req: 12
                // Sup: 10".
                return "Req: " + JurorsRequested.ToString() + "  Sup: " + JurorsSupplied.ToString();
            }
        }



        public bool IsCancelled
        {
            get { return _caseEvent.IsCancelled; }
            set 
            {
                _caseEvent.IsCancelled = value;
                OnPropertyChanged(() => IsCancelled);
                OnPropertyChanged(() => CancelledInfo);

                UpdateDescription();
            }
        }

        /// <summary>
        /// Backed by the entity's nullable Cancelled member, which is separate from IsCancelled;
        /// null reads as false. Only IsCancelled feeds CancelledInfo.
        /// </summary>
        public bool Cancelled
        {
            get { return _caseEvent.Cancelled.GetValueOrDefault(); }
            set 
            {
                _caseEvent.Cancelled = value;
                OnPropertyChanged(() => Cancelled);

                UpdateDescription();
            }
        }



        public DateTime? CancelledDate
        {
            get { return _caseEvent.CancelledDate; }
            set
            {
                _caseEvent.CancelledDate = value;
                OnPropertyChanged(() => CancelledDate);

                UpdateDescription();
            }
        }




        public bool IsApproved
        {
            get { return _caseEvent.IsApproved; }
            set
            {
                _caseEvent.IsApproved = value;
                OnPropertyChanged(() => IsApproved);
                OnPropertyChanged(() => ApprovedInfo);

                UpdateDescription();
            }
        }

        public bool Approved
        {
            get { return _caseEvent.Approved.GetValueOrDefault(); }
            set
            {
                _caseEvent.Approved = value;
                OnPropertyChanged(() => Approved);

                UpdateDescription();
            }
        }

        public DateTime? EventDate
        {
            get { return _caseEvent.EventDate; }
            
            set 
            {
                // The blackout check runs before any assignment, so a rejected date leaves the
                // entity, Start and End unchanged. A null value is checked as the default
                // DateTime.
                if (Singleton.IsBackOutDate(value.GetValueOrDefault()))
                {
                    IMessageBoxService boxService = SimpleServiceLocator.Instance.Get<IMessageBoxService>();
                    boxService.Show("This date is a " + Singleton.BackOutDateType(value.GetValueOrDefault()) + " and cannot be used.",
                                    "Blackout Date Chosen", GenericMessageBoxButton.Ok, CaseEventView.GetInstance(), false);
                    return;
                }

                _caseEvent.EventDate = value;
                OnPropertyChanged(() => EventDate);

                // Uses the same office-hours span as Search, so edited events and loaded events
                // occupy the same slot.
                this.Start = EventDate.GetValueOrDefault().Date.AddHours(Singleton.Setting.OfficeOpenHours);
                this.End = this.Start.AddHours(Singleton.Setting.OfficeCloseLessOpenHours);


                UpdateDescription();
            }
        }



        public int JurorsRequested
        {
            get { return _caseEvent.JurorsRequested.GetValueOrDefault(); }
            set 
            {
                _caseEvent.JurorsRequested = value;

                // Subject is rebuilt because it includes the juror count when that count is above
                // zero.
                UpdateSubject();
                
                OnPropertyChanged(() => JurorsRequested);
                OnPropertyChanged(() => RequestedSentInfo);

                UpdateDescription();
            }
        }

        public int JurorsSupplied
        {
            get { return _caseEvent.JurorsSupplied.GetValueOrDefault(); }
            set 
            {
                _caseEvent.JurorsSupplied = value;
                OnPropertyChanged(() => JurorsSupplied);
                OnPropertyChanged(() => RequestedSentInfo);

                UpdateDescription();
            }
        }


        /// <summary>
        /// The new instance's constructor gives it its own blank CaseEvent, and CopyFrom then
        /// brings over the state that the base appointment copies.
        /// </summary>
        public override IAppointment Copy()
        {
            var copiedAppointment = new CustomAppointment();
            copiedAppointment.CopyFrom(this);
            return copiedAppointment;
        }

        public override void CopyFrom(IAppointment other)
        {
            var otherCustomAppointment = other as CustomAppointment;
            base.CopyFrom(other);
        }



	}




}
