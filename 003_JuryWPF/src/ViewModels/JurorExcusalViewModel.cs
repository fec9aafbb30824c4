/*
 * Approves, clears or denies an excuse for one or more selected pool jurors, and writes the result
 * back through the service locator. Assigning Parms seeds the form from the selected jurors, any
 * queued request values and pool dates: status, permanent flag, excuse dates, name text and
 * postpone/FTA counts. ExcuseChangedCommand recomputes the end date and flags when the status or
 * start date changes. SuccessCommand and DenyCommand validate the form, update each pool juror and
 * its juror, save them, adjust panel juror statuses, optionally print letters and notify the
 * juror. PostPonedDate is not stored; it is ExcuseEndDate plus one day. The answer to the "notify
 * the juror?" prompt is kept in _doNotNotify and reused for every later juror handled by the same
 * instance.
 */
using Jury.Application.CRUD;
using Jury.ClientServices;
using Jury.Domain.AccessControl;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Environment;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Declares its own PropertyChanged event next to ViewModelBase, and the setters here raise it
    /// by property name so that bound controls re-read the values.
    /// </summary>
    public class JurorExcusalViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private bool _isBusy = false;
        /// <summary>
        /// Declared with new, so code holding this object as a ViewModelBase reaches the base
        /// IsBusy and not this one. Success sets it to true before its save loop and resets it in a
        /// finally block.
        /// </summary>
        public new bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        /// <summary>
        /// Set to true by the Parms setter only when exactly one juror is selected;
        /// ShowPostPonedCount and ShowFailedToAppearCount combine it with their settings, because
        /// the counts describe one juror.
        /// </summary>
        private bool _singleJuror = false;
        private JurorExcusalParms _parms;
        /// <summary>
        /// The setter does all of the form seeding. It runs status selection first, then fills in
        /// missing dates, then builds the name, so the date fallbacks can see which status was
        /// chosen and its Days value.
        /// </summary>
        public JurorExcusalParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));
                }

                // With null parms, a null list or an empty list, nothing is seeded, but the
                // JurorName, HasOtherDates and AllowMultipleExcuseDates notifications at the end
                // are still raised.
                if (_parms != null)
                {
                    if (_parms.SelectedPoolJurors != null)
                    {
                        if (_parms.SelectedPoolJurors.Count > 0)
                        {
                            // Candidates are collected in locals and copied to the bound
                            // properties only when a matching status is found further down. With
                            // no status, ExcuseStartDate, ExcuseEndDate and Permanent keep
                            // whatever values they already held.
                            long statusID = 0;
                            bool permanent = false;
                            DateTime? excuseStartDate = null;
                            DateTime? excuseEndDate = null;

                            // One juror: start from the values stored on the juror, then let the
                            // queued request override them where it carries a value.
                            if (_parms.SelectedPoolJurors.Count == 1)
                            {
                                statusID = _parms.SelectedPoolJurors[0].StatusId;
                                permanent = _parms.SelectedPoolJurors[0].Juror.ExcusePermanently ?? false;
                                excuseStartDate = _parms.SelectedPoolJurors[0].Juror.ExcuseStartDate;
                                excuseEndDate = _parms.SelectedPoolJurors[0].Juror.ExcuseEndDate;

                                // Lifted comparison: a null QueueStatusID compares false, so only
                                // a positive queued id replaces the pool juror's status.
                                if (_parms.QueueStatusID > 0)
                                {
                                    statusID = _parms.QueueStatusID ?? 0;
                                }
                                // A queued postpone date D gives an excuse end of D minus one day,
                                // the inverse of the PostPonedDate getter, which reads back D. A
                                // null date compares false and leaves the juror's stored end date.
                                if (_parms.QueuePostPoneDate > DateTime.MinValue)
                                {
                                    excuseEndDate = (_parms.QueuePostPoneDate ?? DateTime.MinValue).AddDays(-1);
                                }
                                // The queued flag can only switch permanent on; a false or null
                                // flag leaves the juror's own ExcusePermanently value in place.
                                if (_parms.QueuePermanant ?? false)
                                {
                                    permanent = _parms.QueuePermanant ?? false;
                                }

                                // The juror's stored range text is loaded into Dates, which
                                // HasOtherDates and ShowEditDates parse.
                                Dates = _parms.SelectedPoolJurors[0].Juror.DateRanges;

                                // Both counts look back over the number of months set in the
                                // settings, which is the same figure the PostponeLabel and
                                // FailedToAppearLabel wording is built from.
                                PostPonedCount = _parms.SelectedPoolJurors[0].Juror
                                    .GetCustomPostPonedCount(Singleton.Setting.PostponePrevMonths,
                                    Singleton.Setting.IncludeFTAsInPostponeCount);
                                FailedToAppearCount = _parms.SelectedPoolJurors[0].Juror
                                    .GetCustomFailedToAppearCount(Singleton.Setting.FailedToAppearPrevMonths);

                                _singleJuror = true;
                                // These two are raised because their getters read _singleJuror,
                                // which has just changed and has no notifying setter.
                                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowPostPonedCount"));
                                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ShowFailedToAppearCount"));
                            }
                            else //more than 1, use the status id they all share
                            {
                                // Several jurors: the first nonzero status is taken, jurors with
                                // status 0 are skipped, and a later juror with a different nonzero
                                // status resets everything to empty and stops the loop. Statuses
                                // 0, 5, 5 give 5; statuses 5, 7 give 0. Permanent and the dates
                                // stay at their defaults in this branch either way.
                                foreach (PoolJuror pj in _parms.SelectedPoolJurors)
                                {
                                    if (statusID == 0)
                                    {
                                        statusID = pj.StatusId;
                                    }
                                    else
                                    {
                                        if (pj.StatusId > 0 && statusID != pj.StatusId)
                                        {
                                            //more than 1 status, set to clear
                                            statusID = 0;
                                            permanent = false;
                                            excuseStartDate = null;
                                            excuseEndDate = null;
                                            break;
                                        }
                                    }
                                }
                            }

                            // A barcode default status overrides whatever was found above,
                            // including a mixed-status reset, and brings its own permanent flag.
                            if (_parms.DefaultJurorStatusForBarCodeStatusUpdate > 0)
                            {
                                statusID = _parms.DefaultJurorStatusForBarCodeStatusUpdate;
                                permanent = _parms.DefaultJurorStatusPermForBarCodeStatusUpdate;
                            }

                            if (statusID > 0)
                            {
                                // JurorStatuses holds only active statuses. If the wanted status
                                // is missing (for example it is inactive), it is appended from the
                                // full Singleton list so the selector can show it; an id absent
                                // from both lists selects nothing.
                                if (!JurorStatuses.Any(t => t.Id == statusID))
                                {
                                    var status = Singleton.JurorStatuses.FirstOrDefault(t => t.Id == statusID);
                                    if (status != null)
                                    {
                                        if (status.Id == statusID)
                                        {
                                            JurorStatuses.Add(status);
                                        }
                                    }
                                }

                                // Only the matching entry applies the collected permanent flag and
                                // dates, and Reschedule is taken from that status.
                                foreach (JurorStatus jss in JurorStatuses)
                                {
                                    //Select
                                    if (jss.Id == statusID)
                                    {
                                        SelectedJurorStatus = jss;
                                        Permanent = permanent;
                                        ExcuseStartDate = excuseStartDate;
                                        ExcuseEndDate = excuseEndDate;
                                        Reschedule = jss.Reschedule ?? false;
                                        break;
                                    }
                                }
                            }

                            // With a pool, any date still missing (null or DateTime.MinValue)
                            // falls back to the pool's own start or end date.
                            if (_parms.Pool != null)
                            {
                                if (ExcuseStartDate == null || ExcuseStartDate == DateTime.MinValue)
                                {
                                    ExcuseStartDate = _parms.Pool.StartDate;
                                }
                                if (ExcuseEndDate == null || ExcuseEndDate == DateTime.MinValue)
                                {
                                    ExcuseEndDate = _parms.Pool.EndDate;
                                }
                            }
                            else //only for the #ed scenerios, when _parms.Pool is null
                            {
                                // No pool: either span every selected juror's pool dates or derive
                                // the dates from the first juror and the status.
                                if (_parms.UseMinAndMaxPoolDates)
                                {
                                    DateTime? minpooldate = null;
                                    DateTime? maxpooldate = null;

                                    if (_parms.SelectedPoolJurors.Count > 0)
                                    {
                                        // The first juror seeds both bounds, with a null date
                                        // becoming DateTime.MinValue through default. The loop
                                        // then visits that juror again, which leaves the bounds
                                        // unchanged.
                                        minpooldate = _parms.SelectedPoolJurors[0].PoolStartDate ?? default;
                                        maxpooldate = _parms.SelectedPoolJurors[0].PoolEndDate ?? default;

                                    }

                                    foreach (PoolJuror pjror in _parms.SelectedPoolJurors)
                                    {
                                        // A juror with no pool start counts as DateTime.MinValue,
                                        // so it pulls the minimum down to that value. A null end
                                        // date compares false and is ignored. Two jurors whose
                                        // pools span days 5–9 and 12–16 of a month give an excuse
                                        // range of day 5 to day 16.
                                        if ((pjror.PoolStartDate ?? default(DateTime)) < minpooldate)
                                        {
                                            minpooldate = pjror.PoolStartDate ?? default;
                                        }

                                        if (pjror.PoolEndDate > maxpooldate)
                                        {
                                            maxpooldate = pjror.PoolEndDate ?? default;
                                        }
                                    }

                                    ExcuseStartDate = minpooldate;
                                    ExcuseEndDate = maxpooldate;

                                }
                                else
                                {
                                    // The first juror's pool start wins when it is set. Otherwise
                                    // the start already on the form is kept, and DateTime.Now is
                                    // used only when the form has none.
                                    if (_parms.SelectedPoolJurors != null && _parms.SelectedPoolJurors.Count > 0)
                                    {
                                        var pj = _parms.SelectedPoolJurors[0];
                                        if ((pj?.PoolStartDate ?? default) > DateTime.MinValue)
                                        {
                                            var pjps = _parms.SelectedPoolJurors[0].PoolStartDate;
                                            ExcuseStartDate = pjps ?? default;
                                        }
                                        else
                                        {
                                            if (ExcuseStartDate == null || ExcuseStartDate == DateTime.MinValue)
                                            {
                                                ExcuseStartDate = DateTime.Now;
                                            }
                                        }
                                    }

                                    // A missing end is the start plus the status's Days value
                                    // taken as months, or plus one month when no status or no
                                    // positive Days is set. A start on the 1st with Days 3 ends on
                                    // the 1st three months later.
                                    if (ExcuseEndDate == null || ExcuseEndDate == DateTime.MinValue)
                                    {
                                        var num = 1;
                                        if (SelectedJurorStatus != null)
                                        {
                                            if ((SelectedJurorStatus.Days ?? 0) > 0)
                                            {
                                                num = SelectedJurorStatus.Days ?? 0;
                                            }
                                        }

                                        if (ExcuseStartDate != null)
                                        {
                                            ExcuseEndDate = ExcuseStartDate.Value.AddMonths(num);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                // One juror gives the full name. Several give the names joined with "; " and
                // appended to the existing _jurorName text, which starts out empty.
                if (_parms != null)
                {
                    if (_parms.SelectedPoolJurors != null)
                    {
                        if (_parms.SelectedPoolJurors.Count > 0)
                        {
                            if (_parms.SelectedPoolJurors.Count == 1)
                            {
                                _jurorName = _parms.SelectedPoolJurors[0].Juror.FullName;
                            }
                            else
                            {
                                foreach (PoolJuror pjror in _parms.SelectedPoolJurors)
                                {
                                    if (!_jurorName.IsEmpty())
                                    {
                                        _jurorName += "; ";
                                    }
                                    _jurorName += pjror.Juror.FullName;
                                }
                            }
                        }
                    }
                }

                // These three getters depend on _jurorName and Dates, which were written directly
                // or without their own notifications, so bindings are told to re-read them here.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("JurorName"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("HasOtherDates"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AllowMultipleExcuseDates"));
                }
            }
        }

        private int _failedToAppearCount;
        /// <summary>
        /// The wording comes from the FTA look-back setting. The 12 test runs before the modulo
        /// test, so 12 gives "last year", 24 gives "last 2 years", 1 gives "last month" and 5 gives
        /// "last 5 months". A setting of 0 also passes the modulo test.
        /// </summary>
        public string FailedToAppearLabel
        {
            get
            {
                if (Singleton.Setting.FailedToAppearPrevMonths == 12)
                {
                    return "# of FTAs in last year:";
                }
                else if (Singleton.Setting.FailedToAppearPrevMonths % 12 == 0)
                {
                    return string.Format("# of FTAs in last {0} years:",
                    Singleton.Setting.FailedToAppearPrevMonths / 12);
                }
                else if (Singleton.Setting.FailedToAppearPrevMonths == 1)
                {
                    return "# of FTAs in last month:";
                }
                else
                {
                    return string.Format("# of FTAs in last {0} months:", Singleton.Setting.FailedToAppearPrevMonths);
                }
            }
        }

        /// <summary>
        /// The setter raises PropertyChanged without a null check, unlike most setters here.
        /// </summary>
        public int FailedToAppearCount
        {
            get { return _failedToAppearCount; }
            set
            {
                _failedToAppearCount = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("FailedToAppearCount"));
            }
        }

        /// <summary>
        /// Shown only when the setting is on and a single juror was loaded through Parms.
        /// </summary>
        public bool ShowFailedToAppearCount
        {
            get
            {
                return Singleton.Setting.ShowFailedToAppearCount && _singleJuror;
            }
        }

        private int _postPonedCount;
        /// <summary>
        /// Same month-to-text rules as FailedToAppearLabel, applied to the postpone look-back
        /// setting: 12 gives "last year", 36 gives "last 3 years", 1 gives "last month".
        /// </summary>
        public string PostponeLabel
        {
            get
            {
                if (Singleton.Setting.PostponePrevMonths == 12)
                {
                    return "# of Postpones / Reschedules in last year:";
                }
                else if (Singleton.Setting.PostponePrevMonths % 12 == 0)
                {
                    return string.Format("# of Postpones / Reschedules in last {0} years:",
                    Singleton.Setting.PostponePrevMonths / 12);
                }
                else if (Singleton.Setting.PostponePrevMonths == 1)
                {
                    return "# of Postpones / Reschedules in last month:";
                }
                else
                {
                    return string.Format("# of Postpones / Reschedules in last {0} months:", Singleton.Setting.PostponePrevMonths);
                }
            }
        }
        /// <summary>
        /// Set from the juror's custom postpone count when Parms is assigned with one juror.
        /// </summary>
        public int PostPonedCount
        {
            get { return _postPonedCount; }
            set
            {
                _postPonedCount = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PostPonedCount"));
            }
        }

        /// <summary>
        /// Shown only when the setting is on and exactly one juror is loaded.
        /// </summary>
        public bool ShowPostPonedCount
        {
            get
            {
                return Singleton.Setting.ShowPostPonedCount && _singleJuror;
            }
        }

        /// <summary>
        /// Built only by the Parms setter; JurorName has no setter, so the setter raises the
        /// "JurorName" notification itself.
        /// </summary>
        private string _jurorName = "";
        public string JurorName
        {
            get
            {
                return _jurorName;
            }
        }

        /// <summary>
        /// Rebuilds the end date when the chosen status has no positive Days. It uses the single
        /// juror's stored end, or nothing when several jurors are selected, then the pool end.
        /// Without a pool it falls back to start plus one month, and that last branch reads
        /// ExcuseStartDate.Value, so a start date must be set when it is reached.
        /// </summary>
        private void SetEndDate()
        {
            if (_parms != null)
            {
                if (_parms.SelectedPoolJurors != null)
                {
                    if (_parms.SelectedPoolJurors.Count > 0)
                    {
                        if (_parms.SelectedPoolJurors.Count == 1)
                        {
                            ExcuseEndDate = _parms.SelectedPoolJurors[0].Juror.ExcuseEndDate;
                        }
                        else
                        {
                            ExcuseEndDate = null;
                        }

                        if (_parms.Pool != null)
                        {
                            if (ExcuseEndDate == null || ExcuseEndDate == DateTime.MinValue)
                            {
                                ExcuseEndDate = _parms.Pool.EndDate;
                            }
                        }
                        else if (ExcuseEndDate == null || ExcuseEndDate == DateTime.MinValue)
                        {
                            ExcuseEndDate = ExcuseStartDate.Value.AddMonths(1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new DelegateCommand is created on every read; it has no state of its own.
        /// </summary>
        public ICommand ExcuseChangedCommand
        {
            get { return new DelegateCommand(ExcuseChanged); }
        }

        /// <summary>
        /// A status with Days set moves the end date to start plus Days months, so a start on the
        /// 15th with Days 2 ends on the 15th two months later. Otherwise SetEndDate restores the
        /// stored or pool end. This path also reads ExcuseStartDate.Value.
        /// </summary>
        private void ExcuseChanged()
        {
            if (SelectedJurorStatus == null || (SelectedJurorStatus.Days ?? 0) <= 0)
            {
                SetEndDate();
            }
            else
            {
                ExcuseEndDate = ExcuseStartDate.Value.AddMonths(SelectedJurorStatus.Days ?? 0);
            }

            // With the status cleared, permanent falls back to the single juror's stored flag, or
            // false for several jurors. With a status chosen, its DefaultPermanent and Reschedule
            // values replace what the user had set.
            if (SelectedJurorStatus == null)
            {
                Permanent = false;

                if (_parms != null)
                {
                    if (_parms.SelectedPoolJurors != null)
                    {
                        if (_parms.SelectedPoolJurors.Count > 0)
                        {
                            if (_parms.SelectedPoolJurors.Count == 1)
                            {
                                Permanent = _parms.SelectedPoolJurors[0].Juror.ExcusePermanently ?? false;
                            }
                        }
                    }
                }
            }
            else
            {
                Permanent = SelectedJurorStatus.DefaultPermanent;
                Reschedule = SelectedJurorStatus.Reschedule ?? false;
            }
        }

        /// <summary>
        /// Closes the dialog without writing anything to the jurors.
        /// </summary>
        public ICommand FailCommand
        {
            get { return new SimpleDelegateCommand(Fail); }
        }

        private void Fail()
        {
            Jury.WPF.NavigationController.CloseJurorExcusalView();
        }

        public ICommand SuccessCommand
        {
            get { return new SimpleDelegateCommand(Success); }
        }

        /// <summary>
        /// Runs the checks in order, each of which can stop the save with a message, then applies
        /// the result to every selected juror inside try/finally so IsBusy is reset even when a
        /// service call throws.
        /// </summary>
        private void Success()
        {
            // Records whether any selected juror already has a status. With no status chosen, that
            // decides between asking the user to pick one and asking them to confirm clearing.
            var hasstatus = false;
            foreach (PoolJuror pjror in _parms.SelectedPoolJurors)
            {
                if (pjror.StatusId > 0)
                {
                    hasstatus = true;
                    break;
                }
            }
            // A non-permanent excuse needs both dates, because they are copied onto each juror and
            // formatted into the history entry.
            if (SelectedJurorStatus != null && !Permanent)
            {
                if (ExcuseStartDate == null || ExcuseEndDate == null)
                {
                    _messageBoxService.Show("Dates must be set if this Excuse is not Permanent", "Dates Not Set", MessageboxService.GenericMessageBoxButton.Ok, JurorExcusalView.GetInstance());
                    return;
                }
            }
            // Compared by date only, so a start and end on the same day pass even when the times
            // differ.
            if (SelectedJurorStatus != null && !Permanent)
            {
                if (ExcuseStartDate.Value.Date > ExcuseEndDate.Value.Date)
                {
                    _messageBoxService.Show("End Date cannot be before Start Date.", "Invalid Dates", MessageboxService.GenericMessageBoxButton.Ok, JurorExcusalView.GetInstance());
                    return;
                }
            }
            if (!hasstatus && SelectedJurorStatus == null)
            {
                _messageBoxService.Show("Please select an Excuse", "Excuse Not Selected", MessageboxService.GenericMessageBoxButton.Ok, JurorExcusalView.GetInstance());
                return;
            }
            // Choosing no status for jurors who already have one means clearing, which needs a
            // Yes; answering No leaves everything unchanged.
            if (hasstatus && SelectedJurorStatus == null)
            {
                if(_messageBoxService.Show("Are you sure you want to Clear the Excusal Status?", "Confirm Clearing Excusal", MessageboxService.GenericMessageBoxButton.YesNo, JurorExcusalView.GetInstance()) == MessageboxService.GenericMessageBoxResult.No)
                {
                    return;
                }
            }

            // The pool type used for the day-of-week rule is looked up from the first selected
            // juror's pool only. It stays null when that juror has no pool id or the pool cannot
            // be loaded.
            var poolType = (PoolType)null;
            var pj = (PoolJuror)null;
            if (_parms != null)
            {
                if (_parms.SelectedPoolJurors != null)
                {
                    if (_parms.SelectedPoolJurors.Count > 0)
                    {
                        pj = _parms.SelectedPoolJurors[0];
                    }
                }
            }
            if (pj != null)
            {
                if (pj.PoolId > 0)
                {
                    var pool = ServiceLocator.PoolService.ById((long)pj.PoolId);
                    if (pool != null)
                    {
                        if (pool.PoolTypeId > 0)
                        {
                            poolType = Singleton.PoolTypes.FirstOrDefault(t => t.Id == pool.PoolTypeId);
                        }
                    }
                }
            }

            // Reschedule rules apply only when the reschedule setting is on and the chosen status
            // reschedules. The day checked is the PostPonedDate weekday, that is the day after the
            // excuse end.
            if (Singleton.Setting.RescheduleSelectedOnlyDayPriorToPool && SelectedJurorStatus != null)
            {
                if ((SelectedJurorStatus.Reschedule ?? false) && !Permanent)
                {
                    if (!Singleton.Setting.AllowDeferredDay(PostPonedDate.GetValueOrDefault().DayOfWeek, poolType))
                    {
                        _messageBoxService.Show("This day of the week is not allowed for rescheduled jurors.", "Day of the Week Not allowed", MessageboxService.GenericMessageBoxButton.Ok, JurorExcusalView.GetInstance());
                        return;
                    }
                }
            }

            // The blackout and per-day cap checks below do not test Permanent, unlike the
            // day-of-week check above and the warning further down.
            if (Singleton.Setting.RescheduleSelectedOnlyDayPriorToPool && SelectedJurorStatus != null)
            {
                if ((SelectedJurorStatus.Reschedule ?? false))
                {
                    if (Singleton.IsBackOutDate(PostPonedDate.GetValueOrDefault()))
                    {
                        _messageBoxService.Show("This date is a " + Singleton.BackOutDateType(PostPonedDate.GetValueOrDefault()) + " and cannot be used.", "Blackout Date Chosen", MessageboxService.GenericMessageBoxButton.Ok, JurorExcusalView.GetInstance());
                        return;
                    }
                    // Looks up the cap for the postpone date's weekday; a value of 0 or less means
                    // no cap is enforced.
                    int maxCount = Singleton.Setting.MaxRescheduleCountPerDayOfWeekForDay(PostPonedDate.GetValueOrDefault().DayOfWeek);

                    if (maxCount > 0) //exceptions do not change rescheduled mins and max per day, only pool type mins and max
                    {
                        int joinCount = _parms.SelectedPoolJurors.Count;
                        // The selected juror ids go to the count service as one comma-separated
                        // string, with a missing id written as 0.
                        string jurorIDs = string.Join(",", _parms.SelectedPoolJurors.Select(t => t.JurorId.GetValueOrDefault().ToString()).ToArray());

                        int cnt = ServiceLocator.VenireService.GetPostPoneCountForDay(ExcuseEndDate.GetValueOrDefault(), jurorIDs);

                        // Rejects the save when existing plus new reschedules exceed the cap. With
                        // a cap of 10, 8 existing and 3 selected, 11 > 10 is rejected and the
                        // message reports 2 free slots. The free-slot figure is clamped to 0 when
                        // the day is already over its cap.
                        int availcnt = maxCount - cnt;
                        if (availcnt < 0)
                        {
                            availcnt = 0;
                        }

                        if (cnt + joinCount > maxCount)
                        {
                            _messageBoxService.Show(string.Format("The Number of reschedules for this day is currently: {0} and you are attempting to add: {1}, which would exceed the maximum allowed: {2}." + "\n" + "There are {3} slots remaining that can rescheduled to this day.", 
                                cnt, 
                                joinCount, maxCount, availcnt), "Cannot Reschedule", MessageboxService.GenericMessageBoxButton.Ok, JurorExcusalView.GetInstance());
                            return;
                        }

                    }
                }
            }

            // Only informs the user: when the postpone date falls on or before the warning start
            // date, a notice is shown and the save goes on.
            if (Singleton.Setting.RescheduleSelectedOnlyDayPriorToPool && SelectedJurorStatus != null)
            {
                if ((SelectedJurorStatus.Reschedule ?? false) && !Permanent)
                {
                    if (Singleton.Setting.MinPostponeWeeksWarning > 0)
                    {
                        if (PostPonedDate.GetValueOrDefault().Date <= Singleton.Setting.PostponeWarningStartDate)
                        {
                            _messageBoxService.Show("No additional summons will be issued for this new service date. Juror must bring their original summons when checking in for service.", "Summons Alert", MessageboxService.GenericMessageBoxButton.Ok, JurorExcusalView.GetInstance());
                        }
                    }
                }
            }

            try
            {
                IsBusy = true;
                // Lets the dispatcher process queued work of higher priority than Background (such
                // as rendering the busy state) before the save loop starts.
                DoEvents();

                // Must run before the loop, because the loop reads _parms.Pool.Panels, which this
                // call loads. It can also create a pool stub from the first juror's pool id.
                UpdatePanelsOnPools();

                foreach (PoolJuror poolJuror in _parms.SelectedPoolJurors)
                {
                    // With a status chosen, the excuse is applied. Otherwise the excuse fields are
                    // cleared and history records the status held before clearing.
                    if (SelectedJurorStatus != null)
                    {
                        poolJuror.StatusId = SelectedJurorStatus.Id;
                        // Individual dates copy each juror's own pool dates and push the end out
                        // by Days months, so jurors in different pools keep their own ranges.
                        // Otherwise every juror gets the dialog's dates.
                        if (Parms.UseIndivPoolJurorDates)
                        {
                            poolJuror.Juror.ExcuseStartDate = poolJuror.PoolStartDate;
                            poolJuror.Juror.ExcuseEndDate = poolJuror.PoolEndDate;

                            if (SelectedJurorStatus.Days.GetValueOrDefault() > 0)
                            {
                                poolJuror.Juror.ExcuseEndDate = poolJuror.Juror.ExcuseEndDate.GetValueOrDefault().AddMonths(SelectedJurorStatus.Days.GetValueOrDefault());
                            }

                        }
                        else
                        {
                            poolJuror.Juror.ExcuseStartDate = this.ExcuseStartDate;
                            poolJuror.Juror.ExcuseEndDate = this.ExcuseEndDate;
                        }
                        poolJuror.Juror.ExcusePermanently = this.Permanent;
                        poolJuror.Juror.DateRanges = this.Dates;
                        // Builds the history suffix: " - Permanently", or the start and end as
                        // MM/dd/yyyy taken from the values just written to this juror.
                        string perm = "";
                        if (Permanent)
                        {
                            perm = " - Permanently";
                        }
                        else
                        {
                            perm = " - Start: " + poolJuror.Juror.ExcuseStartDate.GetValueOrDefault().ToString("MM/dd/yyyy") +
                                " End: " + poolJuror.Juror.ExcuseEndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                        }
                        poolJuror.Juror.ApprovedExcuseQueue(poolJuror.Id);

                        poolJuror.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID,
                            "Juror Excused", SelectedJurorStatus.Description + perm,
                            poolJuror.Id, 0, poolJuror.StatusId);
                    }
                    else
                    {
                        // The old status is captured before StatusId is zeroed, so the history
                        // entry can record what was cleared.
                        var oldStatus = poolJuror.StatusId;
                        poolJuror.StatusId = 0;
                        poolJuror.Juror.ExcuseStartDate = null;
                        poolJuror.Juror.ExcuseEndDate = null;
                        poolJuror.Juror.ExcusePermanently = false;
                        poolJuror.Juror.DateRanges = "";

                        poolJuror.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID,
                            "Excuse Cleared", "",
                            poolJuror.Id, 0, oldStatus);
                    }

                    // The derived excuse fields are recomputed from the new StatusId before the
                    // saves, so the stored copies and listeners of OnIsExcusedChanged see values
                    // that match it.
                    poolJuror.Excused = poolJuror.IsExcused;
                    poolJuror.ExcusedNotPaid = poolJuror.IsExcusedAndNotPaid;
                    poolJuror.ExcuseDesc = poolJuror.GetExcuseDesc();
                    poolJuror.PoolJurorStatusId = poolJuror.StatusId;
                    poolJuror.OnIsExcusedChanged();

                    // The pool juror is saved only when it already has an Id; the juror record is
                    // saved in every case.
                    if (poolJuror.Id > 0)
                    {
                        ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);
                    }

                    ServiceLocator.JurorService.ModifyAndUpdateDBCopy(poolJuror.Juror);

                    this.GetEvent<Events.JurorUpdated>().Publish(new JurorUpdatedParms(poolJuror.Juror, poolJuror));

                    // The pool dates are saved here because the panel loop may temporarily replace
                    // them with a panel's dates to evaluate IsJurorFullyInDateRange; they are
                    // restored after the loop.
                    var psd = poolJuror.PoolStartDate;
                    var ped = poolJuror.PoolEndDate;

                    var allCheckedIn = false;
                    if (_parms.Pool != null)
                    {
                        foreach (Panel p in _parms.Pool.Panels)
                        {
                            // Recomputed for each panel: true when a status is chosen and that
                            // status is not available for service.
                            allCheckedIn = (SelectedJurorStatus != null && !(SelectedJurorStatus.AvailableForService ?? false));

                            // For a non-permanent excuse, when non-checked-in jurors are allowed
                            // on panels and master/service pools are off, the juror's pool dates
                            // are set to the panel's dates (a panel without an end uses its start
                            // as the end). The flag then becomes the negation of
                            // IsJurorFullyInDateRange under those dates.
                            if (allCheckedIn && !Permanent)
                            {
                                if (Singleton.Setting.AllowNonCheckedInJurorsOnPanel && !Singleton.Setting.EnableMasterAndServicePools)
                                {
                                    poolJuror.PoolStartDate = p.StartDate;
                                    if ((p.EndDate ?? DateTime.MinValue) == DateTime.MinValue)
                                    {
                                        poolJuror.PoolEndDate = p.StartDate;
                                    }
                                    else
                                    {
                                        poolJuror.PoolEndDate = p.EndDate;
                                    }
                                }
                                allCheckedIn = !poolJuror.IsJurorFullyInDateRange;
                            }

                            // Each panel record for this juror is updated. When the flag is false,
                            // an excused panel status goes back to the default panel status. When
                            // it is true, a zero, blank or default status becomes the first panel
                            // juror status marked Excused. Every matching panel record is saved
                            // either way.
                            foreach (PanelJuror pan in p.PanelJurors.Where(t => t.JurorId.GetValueOrDefault() == poolJuror.JurorId.GetValueOrDefault()))
                            {
                                if (!allCheckedIn)
                                {
                                    var ids = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Excused);
                                    if (pan.PanelJurorStatusId == ids.Id)
                                    {
                                        pan.PanelJurorStatusId = Singleton.Setting.DefaultPanelJurorStatusID;
                                    }
                                }
                                else
                                {
                                    if ((pan.PanelJurorStatusId ?? 0) == 0 || IsBlankStatus(pan.PanelJurorStatusId ?? 0) || IsDefaultStatus(pan.PanelJurorStatusId ?? 0))
                                    {
                                        pan.PanelJurorStatusId = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Excused).Id;
                                    }
                                }

                                ServiceLocator.PanelJurorService.ModifyAndUpdateDBCopy(pan);
                            }
                        }
                    }

                    poolJuror.PoolStartDate = psd;
                    poolJuror.PoolEndDate = ped;

                    // Runs after the pool dates are restored, so it sees the juror's real pool
                    // dates.
                    Singleton.CheckForRescheduleExistingPool(poolJuror);


                    // Letters are printed or imaged once per juror, each with that juror's own id
                    // and pool id.
                    if (this.PrintExcuseLetter || this.ImageExcuseLetter)
                    {
                        PrintLetter(poolJuror.JurorId.GetValueOrDefault(), poolJuror.PoolId.GetValueOrDefault());
                    }

                    NotifyJuror(poolJuror, (SelectedJurorStatus != null) ? JurorExcuseAction.Approved : JurorExcuseAction.Cleared, "", SelectedJurorStatus);
                }

                // The dialog closes only after every juror is processed; an earlier validation
                // return leaves it open.
                Jury.WPF.NavigationController.CloseJurorExcusalView();

            }
            finally
            {
                IsBusy = false;
            }
        }


        /// <summary>
        /// True only for a known status with a positive id whose ProgramControl compares equal to
        /// "blank"; an unknown id gives false.
        /// </summary>
        private bool IsBlankStatus(long id)
        {
            var status = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Id == id);
            if (status != null && status.Id > 0 && status.ProgramControl.CompareValue() == "blank")
            {
                return true;
            }
            return false;
        }

        private bool IsDefaultStatus(long id)
        {
            return id == Singleton.Setting.DefaultPanelJurorStatusID;
        }

        /// <summary>
        /// Fills _parms.Pool.Panels for the Success loop. Without a pool, a stub is built from the
        /// first juror's pool id, or the method returns when there is none and no panels are
        /// touched.
        /// </summary>
        private void UpdatePanelsOnPools()
        {
            if (_parms.Pool == null)
            {
                if ((_parms.SelectedPoolJurors[0].PoolId ?? 0) == 0)
                {
                    return;
                }
                else
                {
                    _parms.Pool = Pool.CreateNew();
                    _parms.Pool.Id = (long)_parms.SelectedPoolJurors[0].PoolId;
                }
            }

            var tmppool = _parms.Pool;
            if (_parms != null)
            {
                // One juror narrows the search to panels holding that juror; several jurors load
                // every panel in the pool.
                if (_parms.SelectedPoolJurors != null && _parms.SelectedPoolJurors.Count == 1)
                {
                    tmppool.Panels = ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter()
                    {
                        PoolID = tmppool.Id,
                        JurorID = _parms.SelectedPoolJurors[0].JurorId.GetValueOrDefault()
                    });
                }
                else
                {
                    tmppool.Panels = ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter()
                    {
                        PoolID = tmppool.Id
                    });
                }
            }

            Panel panel = null;
            // Each search result is replaced in place by the record PanelService.ById returns for
            // the same id, so the Success loop reads panels from that service.
            for (int z = 0; z <= tmppool.Panels.Count - 1; z++)
            {
                panel = ServiceLocator.PanelService.ById(tmppool.Panels.ElementAt(z).Id);

                Panel p = tmppool.Panels.FirstOrDefault(t => t.Id == panel.Id);
                if (p != null)
                {
                    var index = tmppool.Panels.IndexOf(p);
                    tmppool.Panels[index] = panel;
                }
            }
        }

        /// <summary>
        /// Switches to the Reports workspace so the published report request can be handled there,
        /// then returns to the workspace that was active. Both parameters go to the same report,
        /// and the image flag marks that a document was added to the parameters.
        /// </summary>
        private void PrintLetter(long jurorID, long poolId)
        {
            var lws = Jury.WPF.NavigationController.LastWorkspaceNavigatedTo;
            Jury.WPF.NavigationController.NavigateToWorkspace(Jury.WPF.Views.Workspace.Reports);

            var list = new List<ReportParms>();
            list.Add(ReportParms.Create("requestforexcusal", "PoolId", poolId.ToString(), this.ImageExcuseLetter, this.PrintExcuseLetter));
            list.Add(ReportParms.Create("requestforexcusal", "JurorId", jurorID.ToString(), this.ImageExcuseLetter, this.PrintExcuseLetter));

            this.GetEvent<PrintReportWithParms>().Publish(list);
            Jury.WPF.NavigationController.NavigateToWorkspace(lws);

            if (this.ImageExcuseLetter)
            {
                Parms.AddedDocument = true;
            }
        }
        /// <summary>
        /// Synchronous Invoke of an empty delegate at Background priority. It returns only after
        /// the dispatcher has run the pending work of higher priority, which lets the UI update
        /// during a long handler on the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new System.Threading.ThreadStart(delegate { }));
        }

        public ICommand DenyCommand
        {
            get { return new SimpleDelegateCommand(Deny); }
        }

        /// <summary>
        /// An empty reason (or a cancelled input box) stops the deny with nothing changed.
        /// </summary>
        private void Deny()
        {
            bool hasOutstandingExcuse = _parms.SelectedPoolJurors.Any(t => t.Juror?.HasOutstandingExcuseNote ?? false);

            string denyText = "";
            denyText = Singleton.InputBox("Enter Denial Reason", "Enter the reason why the excuse is being denied:", "", JurorExcusalView.GetInstance());
            if (denyText.IsEmpty())
            {
                return;
            }
            // For each juror, writes a history entry (with the status description when one is
            // chosen), rejects the queued request with the reason, clears the excuse fields and
            // derived flags, saves, optionally prints, and notifies with the reason.
            foreach (PoolJuror pj in _parms.SelectedPoolJurors)
            {
                if (SelectedJurorStatus != null)
                {
                    pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID,
                        "Juror Excuse Denied: " + SelectedJurorStatus.Description, denyText,
                        pj.Id, 0, 0);
                }
                else
                {
                    pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID,
                        "Juror Excuse Denied", denyText,
                        pj.Id, 0, 0);
                }

                pj.Juror.DenyExcuseQueue(pj.Id, denyText);

                pj.StatusId = 0;
                pj.Juror.ExcuseStartDate = null;
                pj.Juror.ExcuseEndDate = null;
                pj.Juror.ExcusePermanently = false;
                pj.Juror.DateRanges = "";
                pj.Excused = pj.IsExcused;
                pj.ExcusedNotPaid = pj.IsExcusedAndNotPaid;
                pj.ExcuseDesc = pj.GetExcuseDesc();
                pj.PoolJurorStatusId = 0;
                pj.OnIsExcusedChanged();

                if (pj.Id > 0)
                {
                    ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                }
                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);

                if (PrintExcuseLetter || this.ImageExcuseLetter)
                {
                    PrintLetter(pj.JurorId.GetValueOrDefault(), pj.PoolId.GetValueOrDefault());
                }

                NotifyJuror(pj, JurorExcuseAction.Denied, denyText, SelectedJurorStatus);
            }
            IsBusy = true;
            Jury.WPF.NavigationController.CloseJurorExcusalView();
        }

        /// <summary>
        /// Seeded in the constructor from the auto-print setting and bound to the dialog's print
        /// option.
        /// </summary>
        private bool _printExcuseLetter;
        public bool PrintExcuseLetter
        {
            get { return _printExcuseLetter; }
            set
            {
                _printExcuseLetter = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PrintExcuseLetter"));
                }
            }
        }

        /// <summary>
        /// Seeded in the constructor from the auto-image setting. When true, PrintLetter also sets
        /// AddedDocument on Parms.
        /// </summary>
        private bool _imageExcuseLetter;
        public bool ImageExcuseLetter
        {
            get { return _imageExcuseLetter; }
            set
            {
                _imageExcuseLetter = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ImageExcuseLetter"));
                }
            }
        }

        public bool ShowImageExcusalLetterOption
        {
            get
            {
                return Singleton.Setting.ShowImageExcusalLetterOption;
            }
        }

        /// <summary>
        /// Settings are read only outside the designer, so the view can be opened at design time
        /// without them.
        /// </summary>
        public JurorExcusalViewModel()
        {
            if (!NavigationController.IsInDesignMode)
            {
                this.PrintExcuseLetter = Singleton.Setting.AutoPrintExcusalLetter;
                this.ImageExcuseLetter = Singleton.Setting.AutoImageExcusalLetter;
            }
        }

        /// <summary>
        /// Filled on first read with every pool juror status sorted by description.
        /// </summary>
        private ObservableCollection<PoolJurorStatus> _poolJurorStatuses;
        public ObservableCollection<PoolJurorStatus> PoolJurorStatuses
        {
            get
            {
                if (_poolJurorStatuses == null)
                {
                    _poolJurorStatuses = new ObservableCollection<PoolJurorStatus>(Singleton.PoolJurorStatuses.OrderBy(t => t.Description));
                }
                return _poolJurorStatuses;
            }
            set
            {
                _poolJurorStatuses = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PoolJurorStatuses"));
            }
        }
        private PoolJurorStatus _selectedtPoolJurorStatus;
        public PoolJurorStatus SelectedPoolJurorStatus
        {
            get { return _selectedtPoolJurorStatus; }
            set
            {
                _selectedtPoolJurorStatus = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedPoolJurorStatus"));
                }
            }
        }
        /// <summary>
        /// Filled on first read with active juror statuses sorted by description. The Parms setter
        /// may append an inactive status at the end, outside that order.
        /// </summary>
        private ObservableCollection<JurorStatus> _JurorStatuses;
        public ObservableCollection<JurorStatus> JurorStatuses
        {
            get
            {
                if (_JurorStatuses == null)
                {
                    _JurorStatuses = new ObservableCollection<JurorStatus>(Singleton.JurorStatuses.Where(t => t.Active ?? false).OrderBy(t => t.Description));
                }
                return _JurorStatuses;
            }
            set
            {
                _JurorStatuses = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("JurorStatuses"));
            }
        }

        private JurorStatus _selectedtJurorStatus;
        /// <summary>
        /// The setter only stores and notifies. Date, permanent and reschedule updates come from
        /// ExcuseChangedCommand.
        /// </summary>
        public JurorStatus SelectedJurorStatus
        {
            get { return _selectedtJurorStatus; }
            set
            {
                _selectedtJurorStatus = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedJurorStatus"));
                }
            }
        }

        private bool _permanent;
        public bool Permanent
        {
            get { return _permanent; }
            set
            {
                _permanent = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Permanent"));
                }
            }
        }

        private bool _reschedule;
        /// <summary>
        /// The getter returns false whenever the reschedule setting is off, whatever value was
        /// stored.
        /// </summary>
        public bool Reschedule
        {
            get
            {
                if (!Singleton.Setting.RescheduleSelectedOnlyDayPriorToPool) // false means we need to set this as false.
                    return false;

                return _reschedule;
            }
            set
            {
                _reschedule = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Reschedule"));
                }
            }
        }
        private DateTime? _excuseStartDate;
        public DateTime? ExcuseStartDate
        {
            get { return _excuseStartDate; }
            set
            {
                _excuseStartDate = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ExcuseStartDate"));
                }
            }
        }

        private DateTime? _excuseEndDate;
        /// <summary>
        /// Also raises PostPonedDate, because that property is computed from this one.
        /// </summary>
        public DateTime? ExcuseEndDate
        {
            get { return _excuseEndDate; }
            set
            {
                _excuseEndDate = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ExcuseEndDate"));
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PostPonedDate"));
                }
            }
        }


        /// <summary>
        /// Computed from the end date: an end of D reads as D plus one day, and setting D stores D
        /// minus one day. A null or DateTime.MinValue end reads as null, and assigning null or
        /// MinValue clears the end date.
        /// </summary>
        public DateTime? PostPonedDate
        {
            get
            {
                if (ExcuseEndDate.GetValueOrDefault() == DateTime.MinValue)
                {
                    return null;
                }

                return ExcuseEndDate.GetValueOrDefault().AddDays(1);
            }
            set
            {
                if (value.GetValueOrDefault() == DateTime.MinValue)
                {
                    ExcuseEndDate = null;
                    return;
                }
                ExcuseEndDate = value.GetValueOrDefault().AddDays(-1);
            }
        }

        public ICommand ShowEditDatesCommand
        {
            get { return new DelegateCommand(ShowEditDates); }
        }
        /// <summary>
        /// Passes the stored range text to the editor when there is one. Otherwise it builds
        /// "M/d/yy - M/d/yy" from the start and end, or a single date when only one is set (the end
        /// wins if both branches run).
        /// </summary>
        private void ShowEditDates()
        {
            var parms = new EditDatesParms();
            if (Dates.IsEmpty())
            {
                if (ExcuseStartDate.HasValue && ExcuseEndDate.HasValue)
                {
                    parms.Dates = ExcuseStartDate.GetValueOrDefault().ToString("M/d/yy") + " - " + ExcuseEndDate.GetValueOrDefault().ToString("M/d/yy");
                }
                else
                {
                    if (ExcuseStartDate.HasValue)
                    {
                        parms.Dates = ExcuseStartDate.GetValueOrDefault().ToString("M/d/yy");
                    }
                    if (ExcuseEndDate.HasValue)
                    {
                        parms.Dates = ExcuseEndDate.GetValueOrDefault().ToString("M/d/yy");
                    }
                }
            }
            else
            {
                parms.Dates = Dates;
            }


            NavigationController.ShowEditDatesView(parms);
            // After an edit, the first parsed range becomes the form's start and end; later ranges
            // stay only in Dates.
            if (parms.Edited)
            {
                Dates = parms.Dates;
                var l = Juror.GetDateRanges(Dates);
                if (l.Count > 0)
                {
                    ExcuseStartDate = l[0].StartDate;
                    ExcuseEndDate = l[0].EndDate;
                }
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("HasOtherDates"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("AllowMultipleExcuseDates"));
            }
        }

        /// <summary>
        /// True when Dates holds more than one range, or one range whose start or end day differs
        /// from the form's dates; false when Dates parses to no range.
        /// </summary>
        public bool HasOtherDates
        {
            get
            {
                var ranges = Juror.GetDateRanges(Dates);
                if (ranges.Count > 1)
                {
                    return true;
                }
                else if (ranges.Count == 0)
                {
                    return false;
                }

                if (ranges[0].StartDate.GetValueOrDefault().Date != ExcuseStartDate.GetValueOrDefault().Date)
                {
                    return true;
                }
                if (ranges[0].EndDate.GetValueOrDefault().Date != ExcuseEndDate.GetValueOrDefault().Date)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Holds the excuse range text in the form Juror.GetDateRanges parses; it is written back
        /// to the juror on Success.
        /// </summary>
        public string _dates;
        public string Dates
        {
            get
            {

                return _dates;
            }
            set
            {
                _dates = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ExcuseEndDate"));
                }
            }
        }

        /// <summary>
        /// The option is offered only when the setting allows it and Dates adds nothing beyond the
        /// form's own start and end.
        /// </summary>
        public bool AllowMultipleExcuseDates
        {
            get
            {
                return Singleton.Setting.AllowMultipleExcuseDates && !HasOtherDates;
            }
        }

        /// <summary>
        /// Null until the prompt is answered; then true (do not notify) or false (notify). It is
        /// never reset here, so one answer covers every juror in a multi-juror save or deny.
        /// </summary>
        private bool? _doNotNotify;
        /// <summary>
        /// Returns early when notifications are off, the user already declined, or the juror is
        /// currently an FTA. The prompt is shown only when the setting asks for it, the question is
        /// still open and the juror has an email or text channel.
        /// </summary>
        public void NotifyJuror(PoolJuror pj, JurorExcuseAction excuseAction, string reason = "", JurorStatus jurorStatus = null)
        {
            if (!Singleton.Setting.NotifyJurorExcusalStatus)
            {
                return;
            }
            if (_doNotNotify ?? false)
            {
                return;
            }

            if(pj?.Juror != null && pj.Juror.IsCurrentlyFTA)
            {
                return;
            }

            if (Singleton.Setting.PromptToNotifyJurorsForExcusals)
            {
                if (!_doNotNotify.HasValue)
                {
                    if (pj.Juror.NotifyViaEmail || pj.Juror.NotifyViaText)
                    {
                        var res = _messageBoxService.Show("Do you want to notify the juror?", "Confirm Sending Notification", MessageboxService.GenericMessageBoxButton.YesNo, JurorExcusalView.GetInstance());
                        if (res == MessageboxService.GenericMessageBoxResult.No)
                        {
                            _doNotNotify = true;
                            return;
                        }
                        _doNotNotify = false;
                    }

                }

            }

            // The approval note naming the current user is included only when that user belongs to
            // the role whose description is "notifyapprove"; otherwise the placeholder is replaced
            // with an empty string.
            User usr = Singleton.Users.FirstOrDefault(t => t.Id == ConnectionSingleton.Instance.ActiveConnection.UserID);
            Role role = Singleton.Roles.FirstOrDefault(t => t.RoleDescription == "notifyapprove");
            bool permissionforrole = role?.RoleUsers?.Any(t => t.UserId == usr.Id) ?? false;

            // The subject and body are chosen by action. A rescheduling approval tries the pending
            // templates first and falls back to the completed ones when a template is blank. If
            // the action matches no case, the subject stays "Excuse Notification" and the body is
            // the action name.
            if (pj.Juror.NotifyViaEmail)
            {
                string emailmessage = "Excuse Notification";
                string emailbody = excuseAction.ToString();
                switch (excuseAction)
                {
                    case JurorExcuseAction.Approved:
                        if (jurorStatus != null && (jurorStatus.Reschedule ?? false))
                        {
                            emailmessage = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseApprovedReschedulePending);
                            emailbody = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseApprovedReschedulePendingNotification);
                            if (emailmessage.IsEmpty())
                            {
                                emailmessage = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseApprovedRescheduleCompleted);
                            }
                            if (emailbody.IsEmpty())
                            {
                                emailbody = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseApprovedRescheduleCompletedNotification);
                            }
                        }
                        else
                        {
                            emailmessage = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseApprovedRescheduleCompleted);
                            emailbody = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseApprovedRescheduleCompletedNotification);
                        }
                        // The postpone date in the message comes from the juror record written
                        // during the save, not from this dialog's PostPonedDate.
                        var pd = Singleton.GetDateFormatLessTime(pj.Juror.PostPonedDate.GetValueOrDefault());
                        emailmessage = emailmessage.Replace("{postponedate}", pd);
                        emailbody = emailbody.Replace("{postponedate}", pd);
                        break;
                    case JurorExcuseAction.Denied:
                        emailmessage = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseDeniedReschedulePending);
                        emailbody = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseDeniedReschedulePendingNotification);
                        break;
                    case JurorExcuseAction.Cleared:
                        emailmessage = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseCleared);
                        emailbody = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseClearedNotification);
                        break;
                }

                // The juror id, names and reason are substituted into the body only; the subject
                // receives only the postpone date and approval note.
                emailbody = emailbody.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                emailbody = emailbody.Replace("{firstname}", pj.Juror?.FirstName);
                emailbody = emailbody.Replace("{lastname}", pj.Juror?.LastName);
                emailbody = emailbody.Replace("{reason}", reason);

                string approvalnote = Singleton.LookupRetriever.GetEmailMessage(EmailMessages.ExcuseRescheduleApprovedPartial);
                if (permissionforrole)
                {
                    approvalnote = approvalnote.Replace("{approvedbyfullname}", usr.FullName);
                }
                else
                {
                    approvalnote = "";
                }

                emailmessage = emailmessage.Replace("{approvedbymessage}", approvalnote);
                emailbody = emailbody.Replace("{approvedbymessage}", approvalnote);

                // Log lines around SendEmail record the juror's name and address for each send.
                TraceLogging.LogInfo("Notify Juror Excusal Status: Email Start - " + pj.Juror.FullName + " - " + pj.Juror.Email);
                Singleton.SendEmail(pj.Juror, emailmessage, emailbody, pj.Id, false);
                TraceLogging.LogInfo("Notify Juror Excusal Status: Email End - " + pj.Juror.FullName + " - " + pj.Juror.Email);
            }
            // Texts follow the email rules, with a single template. A rescheduling approval falls
            // back to the plain approved template when the pending one is blank.
            if (pj.Juror.NotifyViaText)
            {
                string textmessage = "Excuse Notification: " + excuseAction.ToString();
                switch (excuseAction)
                {
                    case JurorExcuseAction.Approved:
                        if (jurorStatus != null && (jurorStatus.Reschedule ?? false))
                        {
                            textmessage = Singleton.LookupRetriever.GetTextMessage(TextMessages.ExcuseApprovedReschedulePending);
                            if (textmessage.IsEmpty())
                            {
                                textmessage = Singleton.LookupRetriever.GetTextMessage(TextMessages.ExcuseApproved);
                            }
                        }
                        else
                        {
                            textmessage = Singleton.LookupRetriever.GetTextMessage(TextMessages.ExcuseApproved);
                        }
                        var pd = Singleton.GetDateFormatLessTime(pj.Juror.PostPonedDate.GetValueOrDefault());
                        textmessage = textmessage.Replace("{postponedate}", pd);
                        break;
                    case JurorExcuseAction.Denied:
                        textmessage = Singleton.LookupRetriever.GetTextMessage(TextMessages.ExcuseDenied);
                        break;
                    case JurorExcuseAction.Cleared:
                        textmessage = Singleton.LookupRetriever.GetTextMessage(TextMessages.ExcuseCleared);
                        break;
                }

                // All placeholders, including the reason passed in by Deny, are substituted into
                // the one text body.
                textmessage = textmessage.Replace("{jurorid}", pj.JurorId.GetValueOrDefault().ToString());
                textmessage = textmessage.Replace("{firstname}", pj.Juror?.FirstName);
                textmessage = textmessage.Replace("{lastname}", pj.Juror?.LastName);
                textmessage = textmessage.Replace("{reason}", reason);

                string approvalnote = Singleton.LookupRetriever.GetTextMessage(TextMessages.ExcuseRescheduleApprovedPartial);
                if (permissionforrole)
                {
                    approvalnote = approvalnote.Replace("{approvedbyfullname}", usr.FullName);
                }
                else
                {
                    approvalnote = "";
                }

                textmessage = textmessage.Replace("{approvedbymessage}", approvalnote);

                // Log lines around SendText record the juror's name and texting number for each
                // send.
                TraceLogging.LogInfo("Notify Juror Excusal Status: Text Start - " + pj.Juror.FullName + " - " + pj.Juror.TextingNumber);
                Singleton.SendText(pj.Juror, textmessage, pj.Id, false);
                TraceLogging.LogInfo("Notify Juror Excusal Status: Text End - " + pj.Juror.FullName + " - " + pj.Juror.TextingNumber);
            }
        }
    }
}
