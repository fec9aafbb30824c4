/*
 * Backs a dialog that applies one action to the panel jurors listed in Parms: excuse (release)
 * them, return them to the pool (recycle), set their statuses, move or copy them to another panel,
 * or remove them from the panel. The caller sets Parms after construction, and the setter fills
 * the date fields and the target panel list. The user picks an action and options through the
 * bound properties, and may run SelectPool to aim a move at another pool. Success then checks the
 * inputs for the chosen action, changes the entities and saves them through ServiceLocator
 * services, writing juror history along the way. It records the action in Parms.ActionPerformed
 * and closes the window, but only when no check failed first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Raises its own PropertyChanged event for every bound property it changes. The action
    /// settings come from Singleton.Setting and the status lists from Singleton caches.
    /// </summary>
    public class PanelJurorActionViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Can be null when nothing is bound, so each raise below tests it first.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Picks the first action the settings make visible, in the order Release, Recycle,
        /// SetStatus, MoveToOtherPanel, RemoveFromPanel. When ShowRelease is true, none of the
        /// branches run and the type keeps its default enum value. Setting Parms with SetStatus
        /// true later overrides this choice.
        /// </summary>
        public PanelJurorActionViewModel()
        {
            // In the designer no settings are available, so the whole selection is skipped.
            if (!NavigationController.IsInDesignMode)
            {
                // Each later test repeats every earlier condition and overwrites the earlier
                // assignment. The result is the first enabled option: with Release off and Recycle
                // on, only the first branch runs and the result is Recycle.
                if (!ShowRelease)
                {
                    PanelJurorActionType = PanelJurorActionType.Recycle;
                }
                if (!ShowRelease && !ShowRecycle)
                {
                    PanelJurorActionType = PanelJurorActionType.SetStatus;
                }
                if (!ShowRelease && !ShowRecycle && !ShowSetStatus)
                {
                    PanelJurorActionType = PanelJurorActionType.MoveToOtherPanel;
                }
                // When all four of the first options are off, RemoveFromPanel is chosen even if
                // ShowRemoveFromPanel is also off. Success still rejects that case through its own
                // all-options-off check.
                if (!ShowRelease && !ShowRecycle && !ShowSetStatus && !ShowMoveToOtherPanel)
                {
                    PanelJurorActionType = PanelJurorActionType.RemoveFromPanel;
                }
            }
        }

        #region Properties

        /// <summary>
        /// Set to true just before the window closes after a successful action.
        /// </summary>
        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        /// <summary>
        /// Holds the selection, panel and pool this dialog works on, and carries the performed
        /// action and any new panel id back to the caller.
        /// </summary>
        private PanelJurorActionsParms _parms;

        /// <summary>
        /// The pool picked through SelectPool when it differs from the current pool. Null means the
        /// move stays inside the current pool, which SamePool reports.
        /// </summary>
        private Pool _otherPool;

        /// <summary>
        /// Lazily resolved id of the "excused" panel juror status. Zero means it has not been found
        /// yet.
        /// </summary>
        private long _panelStatusExcusedId;

        /// <summary>
        /// Setting this starts the dialog's setup. The caller must set it before any command runs,
        /// because Success and SelectPool read _parms without checking it for null.
        /// </summary>
        public PanelJurorActionsParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
                    // The label properties depend on how many jurors are selected, so they are
                    // refreshed along with Parms.
                    PropertyChanged(this, new PropertyChangedEventArgs("ReleaseText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RecycleText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SetStatusText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("MoveToPanelText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RemoveFromPanelText"));
                }
                // Everything inside needs both the pool and _parms.Panel, since the panel's pool,
                // type and id are read below.
                if (_parms != null && _parms.Pool != null)
                {
                    // The excuse dates start as the pool's dates. ExcuseChanged then replaces the
                    // end date from the selected status, but only if a status is already selected.
                    // The default status is picked lazily when JurorStatuses is first read.
                    ExcuseStartDate = _parms.Pool.StartDate;
                    ExcuseEndDate = _parms.Pool.EndDate;
                    ExcuseChanged();

                    // Rebuilds the target list for moves. The first entry is an unsaved panel, and
                    // Success creates it when it is chosen with Id 0.
                    Panels = new ObservableCollection<Panel>();

                    var newPanel = Panel.CreateNew();
                    newPanel.PoolId = _parms.Panel.PoolId;
                    newPanel.PoolTypeId = _parms.Panel.PoolTypeId;
                    newPanel.PanelTypeId = _parms.Panel.PanelTypeId;
                    // The new panel is sized to hold exactly the selected jurors. For example,
                    // three selected jurors give Size 3.
                    newPanel.Size = _parms.SelectedPanelJurors.Count;
                    newPanel.Description = "{ New Panel }";

                    // Looks up the status whose program control compares to "new". If none exists,
                    // or its id is not positive, the new panel keeps its default status id.
                    var ps = Singleton.PanelStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "new");
                    if (ps != null && ps.Id > 0)
                    {
                        newPanel.PanelStatusId = ps.Id;
                    }

                    Panels.Add(newPanel);

                    // Adds every other panel of the same pool. The source panel is left out so
                    // that it cannot be picked as a destination.
                    foreach (var p in _parms.Pool.Panels.Where(t => t.Id != _parms.Panel.Id))
                    {
                        Panels.Add(p);
                    }

                }

                // Lets the caller open the dialog straight on the set-status action, whatever the
                // constructor picked.
                if (_parms != null && _parms.SetStatus)
                {
                    PanelJurorActionType = PanelJurorActionType.SetStatus;
                }

                if (PropertyChanged != null)
                {
                    // HasOtherDates and AllowMultipleExcuseDates depend on the excuse dates that
                    // were just reset.
                    PropertyChanged(this, new PropertyChangedEventArgs("HasOtherDates"));
                    PropertyChanged(this, new PropertyChangedEventArgs("AllowMultipleExcuseDates"));
                }

            }
        }

        /// <summary>
        /// A new command object is built on every read, and it wraps SelectPool.
        /// </summary>
        public ICommand SelectPoolCommand
        {
            get { return new DelegateCommand(SelectPool); }
        }

        /// <summary>
        /// Lets the user choose a different pool as the destination for a move, then rebuilds
        /// Panels from that pool's panels.
        /// </summary>
        private void SelectPool()
        {
            var parms = NavigationController.ShowSearchPoolsWindow(null);

            // A cancelled search (null) or a pool id of zero or less leaves the current panel list
            // and _otherPool unchanged.
            if (parms == null || parms.PoolID <= 0) return;
            // Loads only the pool record and then fills its panels with a separate search filtered
            // by the pool id.
            _otherPool = ServiceLocator.PanelManagementService.GetPool(parms.PoolID, PoolLoadLevel.PoolOnly);
            _otherPool.Panels = ServiceLocator.PanelManagementService.SearchPanels(new PanelSearchFilter()
            {
                PoolID = _otherPool.Id
            });

            // Empties the collection that is still bound before a new one replaces it, so views
            // bound to the old instance also see an empty list.
            Panels.Clear();

            Panels = new ObservableCollection<Panel>();

            var newPanel = Panel.CreateNew();
            newPanel.PoolId = _otherPool.Id;
            // The pool type and panel type are taken from the source panel. Only the pool id comes
            // from the chosen pool.
            newPanel.PoolTypeId = _parms.Panel.PoolTypeId;
            newPanel.PanelTypeId = _parms.Panel.PanelTypeId;
            newPanel.Size = _parms.SelectedPanelJurors.Count;
            newPanel.Description = "{ New Panel }";

            var ps = Singleton.PanelStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "new");
            if (ps != null && ps.Id > 0)
            {
                newPanel.PanelStatusId = ps.Id;
            }

            Panels.Add(newPanel);

            foreach (var p in _otherPool.Panels)
            {
                // Filters out the source panel here as well, which matters when the user picks the
                // current pool again.
                if (p.Id != _parms.Panel.Id)
                {
                    Panels.Add(p);
                }
            }

            // Picking the current pool again resets _otherPool to null, so SamePool turns true
            // again and the move is treated as staying within the pool.
            if (_otherPool.Id == _parms.Pool.Id)
            {
                _otherPool = null;
            }

            if (PropertyChanged != null)
            {
                // Both properties are re-raised so bindings that depend on whether the destination
                // is in another pool are refreshed.
                PropertyChanged(this, new PropertyChangedEventArgs("CopyJuror"));
                PropertyChanged(this, new PropertyChangedEventArgs("SamePool"));
            }
        }


        public ICommand FailCommand
        {
            get { return new SimpleDelegateCommand(Fail); }
        }

        /// <summary>
        /// Closes the dialog without touching Parms.ActionPerformed or IsBusy. The caller can
        /// therefore tell a cancel apart from a performed action.
        /// </summary>
        private void Fail()
        {
            NavigationController.ClosePanelJurorActionWindow();
        }

        public ICommand SuccessCommand
        {
            get { return new SimpleDelegateCommand(Success); }
        }

        /// <summary>
        /// Reads the "excused" status id once and caches it. If no such status exists, or its id is
        /// not positive, the value stays 0 and the lookup repeats on every read.
        /// </summary>
        public long PanelStatusExcusedId
        {
            get
            {
                if (_panelStatusExcusedId == 0)
                {
                    var pjs = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "excused");
                    if (pjs != null && pjs.Id > 0)
                    {
                        _panelStatusExcusedId = pjs.Id;
                    }
                }

                return _panelStatusExcusedId;
            }
        }

        /// <summary>
        /// True only when the id matches a cached panel juror status with a positive id whose
        /// program control compares to "blank". Unknown ids give false.
        /// </summary>
        private bool IsBlankStatus(long id)
        {
            var ok = false;
            var pjs = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Id == id);
            if (pjs != null && pjs.Id > 0)
            {
                ok = pjs.ProgramControl.CompareValue() == "blank";
            }
            return ok;
        }

        /// <summary>
        /// Compares against the configured default panel juror status id. Release treats this
        /// status as open to being replaced by the excused status.
        /// </summary>
        private bool IsDefaultStatus(long id)
        {
            return id == Singleton.Setting.DefaultPanelJurorStatusID;
        }

        public ICommand ExcuseChangedCommand
        {
            get { return new DelegateCommand(ExcuseChanged); }
        }

        /// <summary>
        /// Copies the selected excuse's defaults into the form: its permanent flag, its reschedule
        /// flag (false when null), and an end date. The end date is the start date plus the
        /// status's Days value, applied with AddMonths. For example, a start on the 10th with Days
        /// 2 gives an end on the 10th two months later, and Days null gives an end equal to the
        /// start. Nothing happens while no status is selected.
        /// </summary>
        private void ExcuseChanged()
        {
            if (SelectedJurorStatus != null)
            {
                Permanent = SelectedJurorStatus.DefaultPermanent;
                Reschedule = SelectedJurorStatus.Reschedule.GetValueOrDefault();
                if (ExcuseStartDate.HasValue)
                {
                    ExcuseEndDate = ExcuseStartDate.Value.AddMonths(SelectedJurorStatus.Days.GetValueOrDefault());
                }
            }
        }

        /// <summary>
        /// Runs the chosen action against _parms.SelectedPanelJurors. Every validation failure
        /// shows a message and returns early. In that case ActionPerformed is not set, IsBusy stays
        /// false and the window stays open.
        /// </summary>
        private void Success()
        {
            // Rejects the submit when settings hide every action, because the action type would
            // then be the constructor's fallback rather than a real choice.
            if (!ShowRelease && !ShowRecycle && !ShowSetStatus && !ShowMoveToOtherPanel && !ShowRemoveFromPanel)
            {
                _messageBoxService.Show("No Action Selected", "No Action Selected");
                return;
            }

            switch (PanelJurorActionType)
            {
                #region Release

                case PanelJurorActionType.Release:

                    // A non-permanent excuse needs both dates. This check must come before the
                    // next one, which reads .Value on the dates.
                    if (SelectedJurorStatus != null && !Permanent && (ExcuseStartDate == null || ExcuseEndDate == null))
                    {
                        _messageBoxService.Show("Dates must be set if this Excuse is not Permanent", "Dates Not Set");
                        return;
                    }

                    // The check above guarantees both dates have values here. Only the date parts
                    // are compared, so the same day with different times is accepted.
                    if (SelectedJurorStatus != null && ! Permanent && ExcuseStartDate.Value.Date  > ExcuseEndDate.Value.Date)
                    {
                            _messageBoxService.Show("End Date cannot be before Start Date.", "Invalid Dates");
                            return;
                    }

                    // Placed after the date checks, which skip themselves when no status is
                    // selected, so a missing status is still reported here.
                    if (SelectedJurorStatus == null)
                    {
                        _messageBoxService.Show("Please select an Excuse", "Excuse Not Selected");
                        return;

                    }

                    // For each selected juror: copy the excuse onto the juror and its pool juror,
                    // and save the pool juror if it already exists. Then log history and work out
                    // whether the excuse affects this panel and every other panel of the pool.
                    foreach (PanelJuror panelj in _parms.SelectedPanelJurors)
                    {
                        panelj.Juror.JurorStatusId = SelectedJurorStatus.Id;
                        panelj.Juror.ExcuseStartDate = ExcuseStartDate;
                        panelj.Juror.ExcuseEndDate = ExcuseEndDate;
                        panelj.Juror.ExcusePermanently = Permanent;
                        // Stores the free-form multi-range text edited in ShowEditDates next to
                        // the single start and end dates.
                        panelj.Juror.DateRanges = Dates;
                        // Finds the pool juror that matches this panel juror. The derived flags
                        // below are recalculated from the newly assigned juror data before the
                        // save.
                        var poolj = Parms.Pool.GetPoolJurorByPanelJuror(panelj);
                        poolj.Juror = panelj.Juror;
                        poolj.Excused = poolj.IsExcused;
                        poolj.ExcusedNotPaid = poolj.IsExcusedAndNotPaid;
                        poolj.ExcuseDesc = poolj.GetExcuseDesc();
                        poolj.PoolJurorStatusId = SelectedJurorStatus.Id;

                        // Only pool jurors with a positive id are saved here. The later date and
                        // status changes to poolj in this loop are not sent through this call.
                        if (poolj.Id > 0)
                        {
                            ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolj);
                        }

                        var datestring = "";
                        if (Permanent)
                        {
                            datestring = " - Permanently";
                        }
                        else
                        {
                            // Produces text such as " - Start: MM/dd/yyyy End: MM/dd/yyyy". A
                            // missing date prints as DateTime's default value.
                            datestring = " - Start: " + ExcuseStartDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " End: " + ExcuseEndDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                        }
                        AddJurorHistory(panelj, "Juror Excused", SelectedJurorStatus.Description + datestring, SelectedJurorStatus.Id);

                        // The pool juror's dates are replaced with each panel's dates while
                        // testing below, so the originals are kept to restore afterwards.
                        var oldstartdate = poolj.PoolStartDate;
                        var oldenddate = poolj.PoolEndDate;

                        // An excuse can only apply when its status is not marked available for
                        // service. A null AvailableForService counts as not available.
                        var excuseApplies = SelectedJurorStatus != null && !SelectedJurorStatus.AvailableForService.GetValueOrDefault();
                        if (excuseApplies)
                        {
                            // When the settings allow non-checked-in jurors on panels and master
                            // and service pools are off, the pool juror's dates are narrowed to
                            // this panel's dates. The range test then judges the panel instead of
                            // the whole pool.
                            if (Singleton.Setting.AllowNonCheckedInJurorsOnPanel && !Singleton.Setting.EnableMasterAndServicePools)
                            {
                                poolj.PoolStartDate = _parms.Panel.StartDate;
                                // A panel with no end date, or an end equal to DateTime.MinValue,
                                // is treated as a one-day panel ending on its start date.
                                if (_parms.Panel.EndDate.GetValueOrDefault() == DateTime.MinValue)
                                {
                                    poolj.PoolEndDate = _parms.Panel.StartDate;
                                }
                                else
                                {
                                    poolj.PoolEndDate = _parms.Panel.EndDate;
                                }
                            }
                            // The excuse ends up applying only when IsJurorFullyInDateRange is
                            // false for the dates set above.
                            excuseApplies = !poolj.IsJurorFullyInDateRange;
                        }

                        // If the excuse does not apply, only a juror currently in the excused
                        // status is reset to the default status. If it applies, only a juror whose
                        // status is unset (0), blank or default becomes excused. Any other status
                        // is left as it is. The excused status is the first cached status flagged
                        // Excused.
                        if (!excuseApplies)
                        {
                            if (panelj.PanelJurorStatusId == Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Excused).Id)
                            {
                                panelj.PanelJurorStatusId = Singleton.Setting.DefaultPanelJurorStatusID;
                            }
                        }
                        else
                        {
                            if (panelj.PanelJurorStatusId.GetValueOrDefault() == 0 || (IsBlankStatus(panelj.PanelJurorStatusId.GetValueOrDefault()) || (IsDefaultStatus(panelj.PanelJurorStatusId.GetValueOrDefault()))))
                            {
                                panelj.PanelJurorStatusId = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Excused).Id;
                            }
                        }

                        // The same decision is repeated for the juror's entries on every other
                        // panel of the pool, each judged against that panel's own dates.
                        if (_parms.Pool != null)
                        {
                            foreach (var otherPanel in _parms.Pool.Panels.Where(t => t.Id != _parms.Panel.Id))
                            {
                                excuseApplies = SelectedJurorStatus != null && !SelectedJurorStatus.AvailableForService.GetValueOrDefault();
                                if (excuseApplies)
                                {
                                    if (Singleton.Setting.AllowNonCheckedInJurorsOnPanel && !Singleton.Setting.EnableMasterAndServicePools)
                                    {
                                        poolj.PoolStartDate = otherPanel.StartDate;
                                        if (otherPanel.EndDate.GetValueOrDefault() == DateTime.MinValue)
                                        {
                                            poolj.PoolEndDate = otherPanel.StartDate;
                                        }
                                        else
                                        {
                                            poolj.PoolEndDate = otherPanel.EndDate;
                                        }

                                    }
                                    excuseApplies = !poolj.IsJurorFullyInDateRange;
                                }

                                // Each other panel is reloaded by id, and its loaded jurors are
                                // the ones changed and saved, not the copies held in the pool.
                                var p1 = ServiceLocator.PanelService.ById(otherPanel.Id);


                                // A juror can appear on a panel more than once by juror id, and
                                // each matching entry is updated and saved.
                                foreach (var pj in p1.PanelJurors.Where(t => t.JurorId.GetValueOrDefault() == poolj.JurorId.GetValueOrDefault()))
                                {

                                    if (!excuseApplies)
                                    {
                                        if (pj.PanelJurorStatusId == Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Excused).Id)
                                        {
                                            pj.PanelJurorStatusId = Singleton.Setting.DefaultPanelJurorStatusID;
                                        }
                                    }
                                    else
                                    {
                                        if (pj.PanelJurorStatusId.GetValueOrDefault() == 0 || (IsBlankStatus(pj.PanelJurorStatusId.GetValueOrDefault()) || (IsDefaultStatus(pj.PanelJurorStatusId.GetValueOrDefault()))))
                                        {
                                            pj.PanelJurorStatusId = Singleton.PanelJurorStatuses.FirstOrDefault(t => t.Excused).Id;
                                        }
                                    }
                                    ServiceLocator.PanelJurorService.ModifyAndUpdateDBCopy(pj);
                                }
                            }
                        }
                        
                        // Puts back the pool dates changed in the tests above before the
                        // reschedule check runs on the pool juror.
                        poolj.PoolStartDate = oldstartdate;
                        poolj.PoolEndDate = oldenddate;
                        Singleton.CheckForRescheduleExistingPool(poolj);

                    }

                    break;

                #endregion

                #region Recycle

                case PanelJurorActionType.Recycle:

                    // When removal was asked for, any selected juror with attendance records on
                    // this panel stops the whole action before anything is changed.
                    if (DeleteFromPanel)
                    {

                        foreach (var juror in _parms.SelectedPanelJurors.ToList())
                        {
                            foreach (var pa in _parms.Panel.PanelAttendances)
                            {
                                // The loop body returns on the first match, so this works as an
                                // "any attendance rows" test.
                                foreach (var paj in pa.PanelAttendanceJurors.Where(t => t.PanelJurorId.GetValueOrDefault() == juror.Id))
                                {
                                    _messageBoxService.Show("Attendance records exist for " + juror.Juror.FullName + " , cannot remove Juror from Panel", "Cannot Remove Juror From Panel");
                                    return;
                                }
                            }
                        }
                    }

                    // A snapshot copy is iterated, so changes to the source collection during the
                    // loop do not disturb enumeration.
                    foreach (var panelj in _parms.SelectedPanelJurors.ToList())
                    {
                        // Only the first pool juror with the same juror id is activated, saved and
                        // logged. The break stops the search after it.
                        foreach (var poolj in _parms.Pool.PoolJurors)
                        {
                            if (poolj.JurorId == panelj.JurorId)
                            {
                                poolj.Active = true;
                                ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolj);
                                panelj.ActiveInPool = true;
                                // Tells the panel juror that its pool numbers changed, since it
                                // now shows as active in the pool again.
                                panelj.OnPoolNumbersChanged();
                                AddJurorHistory(panelj, "Returned to Pool", (DeleteFromPanel ? "Removed From" : "Remain On") + " Panel ID: " + Parms.Panel.Id + " " + Parms.Panel.Description.NullSafeTrim());
                                break;
                            }
                        }

                        // Only a juror with no panel status gets the "return to pool" status. It
                        // is skipped when that status item is null, and an existing status is
                        // kept.
                        if (panelj.PanelJurorStatusId.GetValueOrDefault() == 0)
                        {
                            if (Domain.Entities.PanelJurorStatus.GetReturnToPoolItem != null)
                            {
                                panelj.PanelJurorStatusId = Domain.Entities.PanelJurorStatus.GetReturnToPoolItem.Id; ;
                            }
                        }
                    }

                    // Removal happens after history is written, and AddJurorHistory still finds
                    // the pool juror through Parms.Pool rather than through the panel list.
                    if (DeleteFromPanel)
                    {
                        foreach (var panelj in _parms.SelectedPanelJurors.ToList())
                        {
                            _parms.Panel.PanelJurors.Remove(panelj);
                        }
                    }

                    break;

                #endregion

                #region Remove

                case PanelJurorActionType.RemoveFromPanel:

                    // Same attendance guard as Recycle: a single juror with attendance rows
                    // cancels the removal for everyone.
                    foreach (var juror in _parms.SelectedPanelJurors.ToList())
                    {
                        foreach (var pa in _parms.Panel.PanelAttendances)
                        {
                            foreach (var paj in pa.PanelAttendanceJurors.Where(t => t.PanelJurorId.GetValueOrDefault() == juror.Id))
                            {
                                _messageBoxService.Show("Attendance records exist for " + juror.Juror.FullName + " , cannot remove Juror from Panel", "Cannot Remove Juror From Panel");
                                return;
                            }
                        }
                    }
                    foreach (var panelj in _parms.SelectedPanelJurors.ToList())
                    {
                        // History is written before the panel juror is removed from the source
                        // panel's list.
                        AddJurorHistory(panelj, "Removed From Panel", "Panel ID: " + panelj.PanelId.GetValueOrDefault() + " " + Parms.Panel.Description.NullSafeTrim());
                        _parms.Panel.PanelJurors.Remove(panelj);
                    }
                    break;

                #endregion

                #region Set Status

                case PanelJurorActionType.SetStatus:
                    // Stays null unless a pool active status is chosen, master-pool updating is on
                    // and the current pool is a service pool.
                    Pool masterPool = null;
                    PoolJuror masterPoolJuror = null;

                    if (!SelectedActiveStatus.IsEmpty())
                    {
                        if (UpdateMasterPool)
                        {
                            if (Parms.Pool.IsServicePool)
                            {
                                // Loads the master pool and its jurors once, before the loop, so
                                // each active-status change below can be mirrored to it.
                                masterPool = Jury.ServiceAgent.ServiceLocator.PoolService.ById(Parms.Pool.MasterPoolId.GetValueOrDefault());
                                masterPool = ServiceLocator.VenireService.LoadJurors(masterPool);
                            }
                        }
                    }

                    foreach (var panelj in _parms.SelectedPanelJurors.ToList())
                    {
                        // Id -999 is the "{Clear Status}" entry added in PanelJurorStatuses and
                        // sets the status to 0. Id 0 is the blank first entry and leaves each
                        // status unchanged.
                        if (SelectedPanelJurorStatus != null && SelectedPanelJurorStatus.Id == -999)
                        {
                            panelj.PanelJurorStatusId = 0;
                            AddJurorHistory(panelj, "Panel Status Cleared", "Panel ID: " + panelj.PanelId.GetValueOrDefault() + " " + Parms.Panel.Description.NullSafeTrim());

                        }
                        else if (SelectedPanelJurorStatus != null && SelectedPanelJurorStatus.Id != 0)
                        {
                            panelj.PanelJurorStatusId = SelectedPanelJurorStatus.Id;
                            AddJurorHistory(panelj, "Panel Status Changed", SelectedPanelJurorStatus.Description + " - Panel ID: " + panelj.PanelId.GetValueOrDefault() + " " + Parms.Panel.Description.NullSafeTrim());
                        }

                        // Unless bypassed by a setting, the panel juror's seated status is synced
                        // to attendance after the status change, including when no status was
                        // chosen.
                        if (!Singleton.Setting.ByPassSynchingSeatedJurorAttendance)
                        {
                            panelj.SynchSeatedStatusToAttendance();
                        }

                    }

                    // The three pool-level choices are applied in a second pass, and each changed
                    // field is saved separately. The empty option matches no case, so that field
                    // is not changed or saved.
                    foreach (var panelj in _parms.SelectedPanelJurors.ToList())
                    {
                        foreach (var poolJuror in _parms.Pool.PoolJurors)
                        {
                            if (poolJuror.JurorId == panelj.JurorId)
                            {
                                switch (SelectedQReturn)
                                {
                                    case "Questionnaire Returned":
                                    case "Questionnaire NOT Returned":
                                        if (SelectedQReturn == "Questionnaire Returned")
                                        {
                                            poolJuror.QuestionnaireReturned = true;
                                        }
                                        else
                                        {
                                            poolJuror.QuestionnaireReturned = false;
                                        }
                                        // The pool juror is saved first and the panel juror's copy
                                        // of the flag is then taken from it. A null value reads as
                                        // false.
                                        ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);
                                        panelj.QuestionnaireReturned = poolJuror.QuestionnaireReturned.GetValueOrDefault();
                                        break;
                                }
                                switch (SelectedPaymentType)
                                {
                                    case "Receive Pay":
                                    case "Waive Pay":
                                        // "Waive Pay" sets DoesNotWantToReceivePayment to true and
                                        // "Receive Pay" sets it to false.
                                        if (SelectedPaymentType == "Waive Pay")
                                        {
                                            poolJuror.DoesNotWantToReceivePayment = true;
                                        }
                                        else
                                        {
                                            poolJuror.DoesNotWantToReceivePayment = false;
                                        }
                                        ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);
                                        panelj.WaivePay = poolJuror.DoesNotWantToReceivePayment.GetValueOrDefault();

                                        break;
                                }
                                switch (SelectedActiveStatus)
                                {
                                    case "Active":
                                    case "Inactive":
                                        if (SelectedActiveStatus == "Active")
                                        {
                                            poolJuror.Active = true;
                                        }
                                        else
                                        {
                                            poolJuror.Active = false;
                                        }

                                        ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolJuror);

                                        panelj.ActiveInPool = poolJuror.Active.GetValueOrDefault();
                                        panelj.OnPoolNumbersChanged();

                                        // The conditions that loaded masterPool above also hold
                                        // here, so the master pool is available. A juror missing
                                        // from the master pool is skipped.
                                        if (UpdateMasterPool)
                                        {
                                            if (Parms.Pool.IsServicePool)
                                            {
                                                masterPoolJuror = masterPool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == poolJuror.JurorId.GetValueOrDefault());
                                                if (masterPoolJuror != null)
                                                {
                                                    masterPoolJuror.Active = poolJuror.Active;
                                                    ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(masterPoolJuror);
                                                }
                                            }
                                        }
                                        AddJurorHistory(panelj, "Pool Active Status Changed", "Pool Status: " + SelectedActiveStatus + " - Panel ID: " + panelj.PanelId.GetValueOrDefault() + " " + Parms.Panel.Description.NullSafeTrim());

                                        break;

                                }


                                // Stops at the first pool juror with a matching juror id.
                                break;
                            }

                        }
                    }
                    break;

                #endregion

                #region Move

                case PanelJurorActionType.MoveToOtherPanel:

                    // A snapshot of the selection taken before any validation. The same list is
                    // used for the duplicate check, the per-juror moves and the history entries.
                    var panelJurors = _parms.SelectedPanelJurors.ToList();

                    if (SelectedPanel == null)
                    {
                        _messageBoxService.Show("Please select a Panel", "Panel Not Selected");
                        return;
                    }

                    // Moving to the source panel itself is refused.
                    if (SelectedPanel.Id == Parms.Panel.Id)
                    {
                        _messageBoxService.Show("You cannot select the same Panel", "Select a Different Panel");
                        return;
                    }

                    Panel panel;

                    // Id 0 marks the unsaved "{ New Panel }" entry built in the Parms setter or
                    // SelectPool. It is named, saved and added to the pool here.
                    if (SelectedPanel.Id == 0)
                    {
                        if (_parms.Panel.Description.IsEmpty())
                        {
                            SelectedPanel.Description = "NEW PANEL";
                        }
                        else
                        {

                            SelectedPanel.Description = "NEW PANEL CREATED FROM " + _parms.Panel.Description;
                        }
                        // Checks existing pool panels, newest id first, for an exact name match.
                        // On the first match, " X" is appended once and the search stops. For
                        // example, an existing "NEW PANEL CREATED FROM Voir Dire" makes the new
                        // name "NEW PANEL CREATED FROM Voir Dire X".
                        foreach (var p in _parms.Pool.Panels.OrderByDescending(t => t.Id))
                        {
                            if (SelectedPanel.Description == p.Description)
                            {
                                SelectedPanel.Description += " X";
                                break;
                            }
                        }
                        // The saved panel returned by the service is the instance used from here
                        // on. Its id is passed back to the caller through Parms.NewPanelID.
                        panel = ServiceLocator.PanelService.ModifyAndUpdateDBCopy(SelectedPanel);

                        _parms.Pool.Panels.Add(panel);
                        Parms.NewPanelID = panel.Id;
                    }
                    else
                    {
                        // An existing destination panel is reloaded with its jurors, and the move
                        // is refused if any selected juror id is already on it.
                        panel = ServiceLocator.PanelService.ById(SelectedPanel.Id);
                        panel = ServiceLocator.PanelManagementService.LoadJurors(panel);
                        foreach (var pjx in panelJurors)
                        {
                            foreach (var pjy in panel.PanelJurors)
                            {
                                if (pjy.JurorId.GetValueOrDefault() == pjx.JurorId.GetValueOrDefault())
                                {
                                    _messageBoxService.Show("You cannot move/copy Juror: " + pjx.Juror.FullName + " to the new Panel because they are already on this Panel.", "Juror already exists on Panel");
                                    return;
                                }
                            }
                        }

                    }


                    // Finds the highest seat on the destination. Moved jurors take the following
                    // seats in selection order, so seats 3 and 7 give new jurors 8, 9 and so on.
                    // An empty panel starts at 1.
                    var seat = 0;
                    foreach (var pj in panel.PanelJurors)
                    {
                        if (pj.Seat.GetValueOrDefault() > seat)
                        {
                            seat = pj.Seat.GetValueOrDefault();
                        }
                    }

                    foreach (var panelj in panelJurors)
                    {

                        // A destination panel in another pool means the juror must also get a pool
                        // juror record in _otherPool, the pool chosen with SelectPool.
                        if (SelectedPanel != null && SelectedPanel.PoolId.GetValueOrDefault() != Parms.Pool.Id)
                        {
                            var poolj = _otherPool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == panelj.JurorId.GetValueOrDefault());
                            if (poolj != null)
                            {
                                // A matching entry with juror id 0 is treated as no match.
                                if (poolj.JurorId.GetValueOrDefault() == 0)
                                {
                                    poolj = null;
                                }
                            }

                            // The juror's pool juror in the current pool, used as the source of
                            // copied values and then made inactive.
                            var oldpj = _parms.Pool.GetPoolJurorByPanelJuror(panelj);

                            if (poolj == null)
                            {

                                // When the destination pool has no record, a new pool juror is
                                // built from the freshly loaded juror. It gets the destination
                                // pool's dates and carries over the payment, donation, address,
                                // custom and debit card fields from the old record.
                                var juror = ServiceLocator.JurorService.ById(panelj.JurorId.GetValueOrDefault());

                                poolj = PoolJuror.CreateNew(juror);
                                poolj.Juror = juror;
                                poolj.PoolStartDate = _otherPool.StartDate;
                                poolj.PoolEndDate = _otherPool.EndDate;
                                poolj.JurorId = panelj.JurorId.GetValueOrDefault();
                                poolj.EmployeerPaidDays = oldpj.EmployeerPaidDays;
                                // When the old record has no employer-paid days, the configured
                                // default is used.
                                if (!poolj.EmployeerPaidDays.HasValue)
                                {
                                    poolj.EmployeerPaidDays = Singleton.Setting.DefaultEmployerPaidDays;
                                }
                                poolj.EmployeerPaid = oldpj.EmployeerPaid;
                                poolj.DonatePay = oldpj.DonatePay;
                                poolj.DonatePayToId = oldpj.DonatePayToId;
                                poolj.DoesNotWantToReceivePayment = oldpj.DoesNotWantToReceivePayment;
                                poolj.MovedFromPoolId = _parms.Pool.Id;
                                // The new pool record starts inactive and marked as a panel move,
                                // with address-check and FTA flags set.
                                poolj.Active = false;
                                poolj.SentToAddressCheck = true;
                                poolj.SkipFTA = true;
                                poolj.Address1 = oldpj.Address1;
                                poolj.Address2 = oldpj.Address2;
                                poolj.City = oldpj.City;
                                poolj.State = oldpj.State;
                                poolj.Zip = oldpj.Zip;
                                poolj.Custom1 = oldpj.Custom1;
                                poolj.Custom2 = oldpj.Custom2;
                                poolj.Custom3 = oldpj.Custom3;
                                poolj.DebitCardID = oldpj.DebitCardID;

                                poolj.Excused = poolj.IsExcused;
                                poolj.ExcusedNotPaid = poolj.IsExcusedAndNotPaid;
                                poolj.ExcuseDesc = poolj.GetExcuseDesc();
                                if (poolj.Excused.GetValueOrDefault())
                                {
                                    poolj.PoolJurorStatusId = poolj.StatusId;
                                }
                                poolj.PanelMove = true;

                                // OrigPoolId keeps the first pool of a chain of moves. A juror
                                // moved from A to B and then to C still records A.
                                if (oldpj.OrigPoolId.GetValueOrDefault() == 0)
                                {
                                    poolj.OrigPoolId = poolj.MovedFromPoolId;
                                }
                                else
                                {
                                    poolj.OrigPoolId = oldpj.OrigPoolId.GetValueOrDefault();

                                }


                                // The new record is added before the highest juror number is
                                // searched, so it is part of the scan. The number assigned is one
                                // more than the largest found: existing numbers up to 40 give 41.
                                _otherPool.PoolJurors.Add(poolj);

                                var maxNumber = 0;
                                foreach (var pj in _otherPool.PoolJurors)
                                {
                                    if (pj.JurorNumber.GetValueOrDefault() > maxNumber)
                                    {
                                        maxNumber = pj.JurorNumber.GetValueOrDefault();
                                    }
                                }
                                maxNumber++;

                                poolj.JurorNumber = maxNumber;

                                poolj.PoolId = _otherPool.Id;

                                // The saved copy replaces poolj, so the history below records the
                                // saved id and juror number.
                                poolj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolj);

                                juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + _parms.Pool.Id + " To Pool " + _otherPool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + _otherPool.Description.NullSafeTrim() : "") + "; Juror Number " + poolj.JurorNumber.GetValueOrDefault(), poolj.Id, 0, 0);
                                poolj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
                                // The old pool juror is deactivated and points to the destination
                                // pool. The source pool is then told to recompute its metrics.
                                oldpj.Active = false;
                                oldpj.MovedToPoolId = _otherPool.Id;
                                ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(oldpj);
                                _parms.Pool.OnMetricsChanged();
                            }
                            else
                            {
                                // A juror already in the destination pool has its record reused.
                                // The old forwarding link is cleared, the record is aligned to
                                // that pool's dates and its excused state is recomputed. A
                                // non-excused juror's pool status is reset to 0.
                                poolj.Active = false;
                                poolj.MovedToPoolId = null;
                                poolj.PoolStartDate = _otherPool.StartDate;
                                poolj.PoolEndDate = _otherPool.EndDate;
                                poolj.Excused = poolj.IsExcused;
                                poolj.ExcusedNotPaid = poolj.IsExcusedAndNotPaid;
                                poolj.ExcuseDesc = poolj.GetExcuseDesc();
                                if (poolj.Excused.GetValueOrDefault())
                                {
                                    poolj.PoolJurorStatusId = poolj.StatusId;
                                }
                                else
                                {
                                    poolj.PoolJurorStatusId = 0;
                                }
                                poolj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(poolj);

                                oldpj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + _parms.Pool.Id + " To Pool " + _otherPool.Id + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + _otherPool.Description.NullSafeTrim() : "") + "; Juror Number " + poolj.JurorNumber.GetValueOrDefault(), poolj.Id, 0, 0);
                                poolj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(oldpj.Juror);
                                poolj.OnIsExcusedChanged();

                                oldpj.Active = false;
                                oldpj.MovedToPoolId = _otherPool.Id;
                                ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(oldpj);
                                _parms.Pool.OnMetricsChanged();

                            }
                        }

                        // A shallow-looking DTO round trip builds a separate panel juror with the
                        // same data. Id and PanelId are reset so the copy belongs to no record or
                        // panel until the destination panel is saved.
                        seat = seat + 1;
                        PanelJurorDTO dtoPanelJuror = PanelJurorDTO.GetDTOFromDomainEntity(panelj);
                        var newpanelj = PanelJurorDTO.GetDomainEntityFromDTO(dtoPanelJuror);
                        newpanelj.Id = 0;
                        newpanelj.PanelId = 0;
                        newpanelj.Seat = seat;
                        panel.PanelJurors.Add(newpanelj);

                        // History is logged against the source panel juror and names the
                        // destination panel id.
                        AddJurorHistory(panelj, "Juror " + (CopyJuror ? "Copied" : "Moved") + " to Panel", "New Panel ID: " + panel.Id);
                    }
                    // A copy links the destination panel back to the source panel as its master
                    // panel.
                    if (CopyJuror)
                    {
                        panel.MasterPanelId = _parms.Panel.Id;
                    }
                    ServiceLocator.PanelService.ModifyAndUpdateDBCopy(panel);
                    // A move, as opposed to a copy, takes the jurors off the source panel after
                    // the destination is saved.
                    if (!CopyJuror)
                    {
                        foreach (var panelj in _parms.SelectedPanelJurors.ToList())
                        {
                            _parms.Panel.PanelJurors.Remove(panelj);
                        }
                    }
                    break;

                #endregion Move
            }

            // Reached only when no check returned early. Tells the caller which action was carried
            // out.
            Parms.ActionPerformed = PanelJurorActionType;

            IsBusy = true;

            NavigationController.ClosePanelJurorActionWindow();
        }

        /// <summary>
        /// True when no other pool was chosen, or when the chosen pool turned out to be the current
        /// pool.
        /// </summary>
        public bool SamePool
        {
            get { return _otherPool == null; }
        }

        /// <summary>
        /// Adds a history row tied to the juror's pool juror id, with an optional juror status id,
        /// and saves the juror. The saved copy replaces panelj.Juror, so later code sees the
        /// returned instance.
        /// </summary>
        private void AddJurorHistory(PanelJuror panelj, string activity, string description, long jurorStatusID = 0)
        {
            var poolJuror = Parms.Pool.GetPoolJurorByPanelJuror(panelj);
            panelj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, activity, description, poolJuror.Id, 0, jurorStatusID);
            panelj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(panelj.Juror);
        }

        private bool _copyJuror;
        /// <summary>
        /// Decides whether MoveToOtherPanel leaves the jurors on the source panel and marks the
        /// destination with MasterPanelId.
        /// </summary>
        public bool CopyJuror
        {
            get { return _copyJuror; }
            set
            {
                _copyJuror = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CopyJuror"));
                }
                
            }
        }

        private bool _updateMasterPool;
        /// <summary>
        /// Only used by SetStatus, and only takes effect for service pools when an active status is
        /// chosen.
        /// </summary>
        public bool UpdateMasterPool
        {
            get { return _updateMasterPool; }
            set
            {
                _updateMasterPool = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UpdateMasterPool"));
                }
            }
        }

        private PanelJurorActionType _panelJurorActionType;
        /// <summary>
        /// Changing the action re-raises every visibility flag that is derived from it.
        /// </summary>
        public PanelJurorActionType PanelJurorActionType
        {
            get { return _panelJurorActionType; }
            set
            {
                _panelJurorActionType = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PanelJurorActionType"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ReasonVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("PanelVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("StatusVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RecycleVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RemoveVisible"));
                }
            }
        }

        /// <summary>
        /// Each visibility flag is true for exactly one action type, so at most one options section
        /// of the form is shown at a time.
        /// </summary>
        public bool ReasonVisible
        {
            get { return PanelJurorActionType == PanelJurorActionType.Release; }
        }

        public bool PanelVisible
        {
            get { return PanelJurorActionType == PanelJurorActionType.MoveToOtherPanel; }
        }

        public bool StatusVisible
        {
            get { return PanelJurorActionType == PanelJurorActionType.SetStatus; }
        }

        /// <summary>
        /// Exposes the configured switch for the waive-payment option to the view.
        /// </summary>
        public bool ShowOptionToWaivePayment
        {
            get { return Singleton.Setting.ShowOptionToWaivePayment; }
        }

        public bool DontShowOptionToWaivePayment
        {
            get { return Singleton.Setting.ShowOptionToWaivePayment; }
        }

        public bool RecycleVisible
        {
            get { return PanelJurorActionType == PanelJurorActionType.Recycle; }
        }

        public bool RemoveVisible
        {
            get { return PanelJurorActionType == PanelJurorActionType.RemoveFromPanel; }
        }

        /// <summary>
        /// Plural wording is used only when more than one juror is selected. With no Parms, no
        /// selection or one juror, the singular text is shown.
        /// </summary>
        public string ReleaseText
        {
            get
            {
                if (Parms != null && Parms.SelectedPanelJurors != null && Parms.SelectedPanelJurors.Count > 1)
                {
                    return "Excuse Jurors From Service";
                }
                else
                {
                    return "Excuse Juror From Service";
                }
            }
        }

        public string RecycleText
        {
            get
            {
                if (Parms != null && Parms.SelectedPanelJurors != null && Parms.SelectedPanelJurors.Count > 1)
                {
                    return "Recycle Jurors  (Return to Pool)";
                }
                else
                {
                    return "Recycle Juror  (Return to Pool)";
                }
            }
        }
        public string SetStatusText
        {
            get
            {
                if (Parms != null && Parms.SelectedPanelJurors != null && Parms.SelectedPanelJurors.Count > 1)
                {
                    return "Set Jurors Statuses";
                }
                else
                {
                    return "Set Juror Status";
                }
            }
        }
        public string MoveToPanelText
        {
            get
            {
                if (Parms != null && Parms.SelectedPanelJurors != null && Parms.SelectedPanelJurors.Count > 1)
                {
                    return "Move Jurors to Another Panel";
                }
                else
                {
                    return "Move Juror to Another Panel";
                }
            }
        }

        public string RemoveFromPanelText
        {
            get
            {
                if (Parms != null && Parms.SelectedPanelJurors != null && Parms.SelectedPanelJurors.Count > 1)
                {
                    return "Remove Jurors from Panel";
                }
                else
                {
                    return "Remove Juror from Panel";
                }
            }
        }

        private ObservableCollection<JurorStatus> _jurorStatuses;
        /// <summary>
        /// Built on first read from the active cached juror statuses, sorted by description.
        /// </summary>
        public ObservableCollection<JurorStatus> JurorStatuses
        {
            get
            {
                if (_jurorStatuses == null)
                {
                    _jurorStatuses = new ObservableCollection<JurorStatus>(Singleton.JurorStatuses.Where(t => t.Active == true).OrderBy(t => t.Description));

                    // As a side effect of the first read, the status whose program control
                    // compares to "adminexcusal" is preselected, or null if there is none.
                    SelectedJurorStatus = _jurorStatuses.FirstOrDefault(t => t.ProgramControl.CompareValue() == "adminexcusal");
                }

                return _jurorStatuses;
            }

            set
            {
                _jurorStatuses = value;
                PropertyChanged(this, new PropertyChangedEventArgs("JurorStatuses"));
            }
        }
        private JurorStatus _selectedtPoolJurorStatus;
        public JurorStatus SelectedPoolJurorStatus
        {
            get { return _selectedtPoolJurorStatus; }
            set
            {
                _selectedtPoolJurorStatus = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJurorStatus"));
                }
            }
        }

        private ObservableCollection<PanelJurorStatus> _panelJurorStatuses;
        /// <summary>
        /// Built on first read from the active cached panel juror statuses, sorted by description.
        /// Two entries are then placed in front: a blank one with Id 0 and "{Clear Status}" with Id
        /// -999.
        /// </summary>
        public ObservableCollection<PanelJurorStatus> PanelJurorStatuses
        {
            get
            {
                if (_panelJurorStatuses == null)
                {
                    _panelJurorStatuses = new ObservableCollection<PanelJurorStatus>(Singleton.PanelJurorStatuses.Where(t => t.Active == true).OrderBy(t => t.Description));
                    _panelJurorStatuses.Insert(0, new PanelJurorStatus() { Id = -999, Description = "{Clear Status}" });

                    // Inserted at index 0 after the clear entry, so the blank entry comes first
                    // and the clear entry second. Success treats Id 0 as "no change" and -999 as
                    // "clear".
                    _panelJurorStatuses.Insert(0, new PanelJurorStatus() { Id = 0, Description = "" });

                }

                return _panelJurorStatuses;
            }

            set
            {
                _panelJurorStatuses = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PanelJurorStatuses"));
            }
        }

        private PanelJurorStatus _selectedtPanelJurorStatus;
        public PanelJurorStatus SelectedPanelJurorStatus
        {
            get { return _selectedtPanelJurorStatus; }
            set
            {
                _selectedtPanelJurorStatus = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelJurorStatus"));
                }
            }
        }

        private ObservableCollection<Panel> _panels;
        /// <summary>
        /// Destination choices for MoveToOtherPanel. The first entry is always the unsaved new
        /// panel, and this collection is rebuilt by the Parms setter and SelectPool.
        /// </summary>
        public ObservableCollection<Panel> Panels
        {
            get { return _panels; }
            set
            {
                _panels = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Panels"));
                }
            }
        }

        private Panel _selectedPanel;
        /// <summary>
        /// Null until the user picks a panel. Success refuses to move without a selection and
        /// refuses the source panel itself.
        /// </summary>
        public Panel SelectedPanel
        {
            get { return _selectedPanel; }
            set
            {
                _selectedPanel = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanel"));
                }
            }
        }

        private JurorStatus _selectedtJurorStatus;
        /// <summary>
        /// The excuse used by Release. Its defaults are applied to the form by ExcuseChanged.
        /// </summary>
        public JurorStatus SelectedJurorStatus
        {
            get { return _selectedtJurorStatus; }
            set
            {
                _selectedtJurorStatus = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedJurorStatus"));
                }
            }
        }

        private bool _permanent;

        /// <summary>
        /// When true, Release skips both date checks and logs the excuse as permanent instead of
        /// with dates.
        /// </summary>
        public bool Permanent
        {
            get { return _permanent; }
            set
            {
                _permanent = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Permanent"));
                }
            }
        }

        private bool _reschedule;

        /// <summary>
        /// Reads as false whenever the setting that limits rescheduling to the day before the pool
        /// is off. The stored value is kept and appears again if that setting is turned on.
        /// </summary>
        public bool Reschedule
        {
            get 
            {
                if (!Singleton.Setting.RescheduleSelectedOnlyDayPriorToPool)
                {
                    return false;
                }
                return _reschedule; 
            }
            set
            {
                _reschedule = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Reschedule"));
                }
            }
        }

        private bool _deleteFromPanel;
        /// <summary>
        /// Makes Recycle also remove the jurors from the panel, which turns on the attendance
        /// check.
        /// </summary>
        public bool DeleteFromPanel
        {
            get { return _deleteFromPanel; }
            set
            {
                _deleteFromPanel = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DeleteFromPanel"));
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
                    PropertyChanged(this, new PropertyChangedEventArgs("ExcuseStartDate"));
                }
            }
        }

        private DateTime? _excuseEndDate;
        /// <summary>
        /// Changing the end date also re-raises PostPonedDate, which is derived from it.
        /// </summary>
        public DateTime? ExcuseEndDate
        {
            get { return _excuseEndDate; }
            set
            {
                _excuseEndDate = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ExcuseEndDate"));
                    PropertyChanged(this, new PropertyChangedEventArgs("PostPonedDate"));
                }
            }
        }

        private DateTime? _postPonedDate;

        /// <summary>
        /// Shows the day after the excuse end date, so an end on the 14th shows the 15th. No end
        /// date, or DateTime.MinValue, shows null.
        /// </summary>
        public DateTime? PostPonedDate
        {
            get
            {
                if (ExcuseEndDate.GetValueOrDefault() == DateTime.MinValue)
                {
                    return null;
                }
                return ExcuseEndDate.GetValueOrDefault().AddDays(1d);
            }
            // Inverse of the getter: a postponed date sets the end date one day earlier. Null or
            // DateTime.MinValue clears the end date.
            set
            {
                if (value.GetValueOrDefault() == DateTime.MinValue)
                {
                    ExcuseEndDate = null;
                    return;
                }

                ExcuseEndDate = value.GetValueOrDefault().AddDays(-1d);
            }
        }

        private List<String> _activeStatuses;

        /// <summary>
        /// The leading empty entry means "leave unchanged". The other strings must match the case
        /// labels in Success exactly, or the choice has no effect.
        /// </summary>
        public List<String> ActiveStatuses
        {
            get
            {
                if (_activeStatuses == null)
                {
                    _activeStatuses = new List<string>();
                    _activeStatuses.Add("");
                    _activeStatuses.Add("Active");
                    _activeStatuses.Add("Inactive");
                }
                return _activeStatuses;
            }
            set
            {
                _activeStatuses = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ActiveStatuses"));
                }
            }
        }

        /// <summary>
        /// Starts empty, so no active-status change and no master-pool load happen unless the user
        /// picks a value.
        /// </summary>
        private string _selectedActiveStatus = "";

        public string SelectedActiveStatus
        {
            get { return _selectedActiveStatus; }
            set
            {
                _selectedActiveStatus = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedActiveStatus"));
                }
            }
        }

        private List<String> _paymentTypes;

        /// <summary>
        /// Same pattern as ActiveStatuses. An empty choice leaves DoesNotWantToReceivePayment as it
        /// is.
        /// </summary>
        public List<String> PaymentTypes
        {
            get
            {
                if (_paymentTypes == null)
                {
                    _paymentTypes = new List<string>();
                    _paymentTypes.Add("");
                    _paymentTypes.Add("Receive Pay");
                    _paymentTypes.Add("Waive Pay");
                }

                return _paymentTypes;
            }

            set
            {
                _paymentTypes = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("PaymentTypes"));
                }
            }
        }

        private string _selectedPaymentType = "";

        public string SelectedPaymentType
        {
            get { return _selectedPaymentType; }
            set
            {
                _selectedPaymentType = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPaymentType"));
                }
            }
        }

        private List<string> _qReturnTypes;
        /// <summary>
        /// Same pattern again. The strings must match the SetStatus case labels "Questionnaire
        /// Returned" and "Questionnaire NOT Returned" exactly.
        /// </summary>
        public List<String> QReturnTypes
        {
            get
            {
                if (_qReturnTypes == null)
                {
                    _qReturnTypes = new List<string>();
                    _qReturnTypes.Add("");
                    _qReturnTypes.Add("Questionnaire Returned");
                    _qReturnTypes.Add("Questionnaire NOT Returned");
                }
                return _qReturnTypes;
            }

            set
            {
                _qReturnTypes = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("QReturnTypes"));
                }
            }
        }

        private string _selectedQReturn = "";

        public string SelectedQReturn
        {
            get { return _selectedQReturn; }
            set
            {
                _selectedQReturn = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedQReturn"));
                }
            }
        }

        public bool ShowQuestionnaireReturned
        {
            get { return Singleton.Setting.ShowQuestionnaireReturned; }
        }


        /// <summary>
        /// Each Show flag mirrors a panel option setting. Together they drive both the
        /// constructor's default action and Success's guard against having no action.
        /// </summary>
        public bool ShowRelease
        {
            get { return Singleton.Setting.PanelOptionShowRelease; }
        }

        public bool ShowRecycle
        {
            get { return Singleton.Setting.PanelOptionShowRecycle; }
        }

        public bool ShowSetStatus
        {
            get { return Singleton.Setting.PanelOptionShowSetStatus; }
        }

        public bool ShowMoveToOtherPanel
        {
            get { return Singleton.Setting.PanelOptionShowMoveToOtherPanel; }
        }

        public bool ShowRemoveFromPanel
        {
            get { return Singleton.Setting.PanelOptionShowRemoveFromPanel; }
        }

        public ICommand ShowEditDatesCommand
        {
            get { return new DelegateCommand(ShowEditDates); }
        }

        /// <summary>
        /// Seeds the date editor with the multi-range text if there is any. Otherwise it builds one
        /// from the single dates in M/d/yy form, as "start - end", or just the one date that is
        /// set.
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
                else if (ExcuseStartDate.HasValue)
                {
                    parms.Dates = ExcuseStartDate.GetValueOrDefault().ToString("M/d/yy");
                }
                else if (ExcuseEndDate.HasValue)
                {
                    parms.Dates = ExcuseEndDate.GetValueOrDefault().ToString("M/d/yy");
                }
            }
            else
            {
                parms.Dates = Dates;
            }
            NavigationController.ShowEditDatesView(parms);
            // Only an edit the user confirmed updates the fields. The first parsed range then
            // becomes the single start and end dates, and an empty parse leaves them unchanged.
            if (parms.Edited)
            {
                Dates = parms.Dates;
                var dr = Juror.GetDateRanges(Dates);
                if (dr.Count > 0)
                {
                    ExcuseStartDate = dr[0].StartDate;
                    ExcuseEndDate = dr[0].EndDate;
                }
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("HasOtherDates"));
                PropertyChanged(this, new PropertyChangedEventArgs("AllowMultipleExcuseDates"));
            }
        }

        /// <summary>
        /// True when the range text holds more than one range, or when its single range differs by
        /// date from the excuse dates. Empty text with no ranges gives false.
        /// </summary>
        public bool HasOtherDates
        {
            get
            {
                List<DateRange> dr = null;
                dr = Juror.GetDateRanges(Dates);
                if (dr.Count > 1)
                {
                    return true;
                }

                if (dr.Count == 0)
                {
                    return false;
                }

                // Missing dates compare as DateTime's default, so a range with no end matches an
                // unset excuse end date.
                if (dr[0].StartDate.GetValueOrDefault().Date != ExcuseStartDate.GetValueOrDefault().Date || dr[0].EndDate.GetValueOrDefault().Date != ExcuseEndDate.GetValueOrDefault().Date)
                {
                    return true;
                }

                return false;
            }
        }

        public string _dates;

        /// <summary>
        /// Free-form text of one or more excuse date ranges, parsed by Juror.GetDateRanges and
        /// copied onto each juror by Release.
        /// </summary>
        public string Dates
        {
            get { return _dates; }
            set
            {
                _dates = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ExcuseEndDate"));
                }
            }
        }

        /// <summary>
        /// Offers multiple excuse dates only when the setting allows it and the current text holds
        /// no ranges beyond the single excuse dates.
        /// </summary>
        public bool AllowMultipleExcuseDates
        {
            get { return Singleton.Setting.AllowMultipleExcuseDates && HasOtherDates == false; }
        }

        #endregion

    }
}
