/*
 * Applies a chosen group number, active status and/or returned-and-qualified status to a set of
 * selected pool jurors, then closes the dialog. Parms supplies the pool and the jurors. The
 * selection properties are bound from the view, and SuccessCommand turns them into juror edits,
 * one history entry per change and a save per juror. When a service pool's active status changes
 * and UpdateMasterPool is set, the same juror's row in the master pool is loaded and updated too.
 * Setting Parms also raises change notices for IsMasterPool and ShowReturnAndQualifiedMetric,
 * because both are computed from Parms.Pool.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Utility;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace Jury.WPF.ViewModels
{
    public class ChangeGroupNumberViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ChangeGroupNumberViewModel()
        {
        }

        private bool _isBusy;
        /// <summary>
        /// Each of these asks the permission service on every read; nothing is cached.
        /// </summary>
        public bool CanDoChangePool { get { return CanChangePool; } }
        public bool CanChangePool { get { return ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ChangePoolNumbers); } }
        public bool CanDoChangeGroup { get { return CanChangeGroup; } }
        public bool CanChangeGroup { get { return ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ChangeGroupNumber); } }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("IsBusy")); }
            }
        }

        private ChangeGroupNumberParms _parms;
        public ChangeGroupNumberParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("Parms")); }
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("IsMasterPool")); }
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("ShowReturnAndQualifiedMetric")); }
            }
        }

        /// <summary>
        /// A new command object is built each time the property is read.
        /// </summary>
        public ICommand FailCommand { get { return new SimpleDelegateCommand(Fail); } }
        void Fail()
        {
            NavigationController.CloseChangeGroupNumberView();
        }

        public ICommand SuccessCommand { get { return new SimpleDelegateCommand(Success); } }
        /// <summary>
        /// Parms and Parms.SelectedPoolJurors must be set before this runs, because the loop below
        /// reads them without a null check.
        /// </summary>
        void Success()
        {
            // When the returned-and-qualified choice is hidden, only a group or an active status
            // counts as a selection. With nothing chosen, a message is shown and the dialog stays
            // open with nothing changed.
            if (this.ShowReturnAndQualifiedMetric == false)
            {
                if ((SelectedPoolGroup == null) && (SelectedActiveStatus.IsEmpty()))
                {
                    this._messageBoxService.Show("Please select a Group and/or Active Status", "Nothing Selected");
                    return;
                }
            }
            else
            {
                if ((SelectedPoolGroup == null) && (SelectedActiveStatus.IsEmpty()) && (SelectedRQStatus.IsEmpty()))
                {
                    this._messageBoxService.Show("Please select a Group and/or Active Status and/or Returned and Qualified", "Nothing Selected");
                    return;
                }
            }


            Pool dbSP = null;
            PoolJuror dbSPJ = null;

            // The master pool and its jurors are loaded once, before the loop, and only under the
            // same conditions that later use dbSP inside the Active/Inactive case. A null
            // MasterPoolId is looked up as 0.
            if ((!this.SelectedActiveStatus.IsEmpty()) && this.UpdateMasterPool == true && Parms.Pool.IsServicePool) //only applies to service pool of status active or inactive is changed
            {
                dbSP = ServiceLocator.PoolService.ById(Parms.Pool.MasterPoolId.GetValueOrDefault());
                dbSP = ServiceLocator.VenireService.LoadJurors(dbSP);
            }

            // These two strings are reused by every branch for every juror; each branch sets both
            // before writing history.
            string activity = string.Empty;
            string desc = string.Empty;

            foreach (PoolJuror juror in Parms.SelectedPoolJurors)
            {
                if (SelectedPoolGroup != null)
                {
                    juror.GroupNumber = SelectedPoolGroup.GroupNumber;

                    activity = "Changed Group Number";
                    // With group 3, called off by phone and a description of "Morning", the text
                    // becomes "Group Number: 3 (Called Off By Phone)  Morning".
                    desc = "Group Number: " + juror.GroupNumber.ToString();
                    if (SelectedPoolGroup.CalledOffByPhone.GetValueOrDefault())
                    {
                        desc += " (Called Off By Phone)";
                    }
                    if (SelectedPoolGroup.Description.IsEmpty() == false)
                    {
                        desc += "  " + SelectedPoolGroup.Description;
                    }
                    // Date last served is only moved when the group was called off by phone and
                    // the setting is on. It is also skipped for jurors moved in from another pool;
                    // a null MovedFromPoolId counts as 0, meaning not moved.
                    if (SelectedPoolGroup.CalledOffByPhone.GetValueOrDefault() && Singleton.Setting.DateLastServedUpdatedCheckedInORCalledOffJurors)
                    {
                        if (juror.MovedFromPoolId.GetValueOrDefault() == 0)
                        {
                            //Date Last Served history
                            string jdesc = "From: ";
                            // A null date and DateTime.MinValue both print as "(BLANK)", giving
                            // text such as "From: (BLANK) T0: " followed by the group's appearance
                            // date.
                            if (juror.Juror.DateLastServed.GetValueOrDefault() != System.DateTime.MinValue)
                            {
                                jdesc += juror.Juror.DateLastServed.GetValueOrDefault().ToString("MM/dd/yyyy");
                            }
                            else
                            {
                                jdesc += "(BLANK)";
                            }
                            jdesc += " T0: " + SelectedPoolGroup.AppearanceDate.GetValueOrDefault().ToString("MM/dd/yyyy");

                            // This entry is not saved on its own. The group-number entry at the
                            // end of this block saves the juror, which stores both entries and the
                            // new DateLastServed in one write.
                            AddJurorHistory(juror, "Date Last Served Changed", jdesc, false);
                            juror.Juror.DateLastServed = SelectedPoolGroup.AppearanceDate.GetValueOrDefault();
                        }
                    }

                    AddJurorHistory(juror, activity, desc);
                }

                // The blank default, or any other value, matches neither case and leaves
                // ReturnedAndQualified unchanged. The switch runs even when the choice is hidden.
                switch (SelectedRQStatus)
                {
                    case "Yes":
                        juror.ReturnedAndQualified = true;

                        activity = "Pool RQ Status Change";
                        desc = "Marked Returned And Qualified to YES";
                        AddJurorHistory(juror, activity, desc);
                        break;

                    case "No":
                        juror.ReturnedAndQualified = false;

                        activity = "Pool RQ Status Change";
                        desc = "Marked Returned And Qualified to NO";
                        AddJurorHistory(juror, activity, desc);
                        break;
                }
                // A blank status matches no case, so Active is left as it was.
                switch (SelectedActiveStatus)
                {
                    case "Active":
                    case "Inactive":

                        if (SelectedActiveStatus == "Active")
                            juror.Active = true;
                        else
                            juror.Active = false;

                        if (this.UpdateMasterPool == true && Parms.Pool.IsServicePool) //update master pool status 
                        {
                            // The master juror is matched by JurorId, with null ids compared as 0.
                            // If no match is found, the master pool is left unchanged for that
                            // juror.
                            dbSPJ = dbSP.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == juror.JurorId.GetValueOrDefault());
                            if (dbSPJ != null)
                            {
                                dbSPJ.Active = juror.Active;
                                ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(dbSPJ);
                            }
                        }

                        activity = "Pool Active Status Change";
                        desc = "Marked Active Status: " + SelectedActiveStatus;
                        AddJurorHistory(juror, activity, desc);
                        break;
                }


                // The pool juror is saved on every pass, even when none of the three choices
                // changed it.
                ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(juror);
            }
            IsBusy = true;
            NavigationController.CloseChangeGroupNumberView();
        }

        /// <summary>
        /// Appends a history entry to the pool juror's Juror, stamped with the current connection's
        /// user id and the pool juror's Id. When save is true, it saves the juror and replaces
        /// poolj.Juror with the returned copy, so later calls in the same pass work on that copy.
        /// </summary>
        private void AddJurorHistory(PoolJuror poolj, string activity, string description, bool save = true)
        {
            poolj.Juror.AddHistory(
                ConnectionSingleton.Instance.ActiveConnection.UserID,
                activity,
                description,
                poolj.Id,
                0,
                0);

            if (save == true)
            {
                poolj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(poolj.Juror);
            }
        }

        /// <summary>
        /// True only when master and service pools are enabled and the pool has no master pool id,
        /// with null counting as 0. A missing Parms or Pool gives false.
        /// </summary>
        public bool IsMasterPool
        {
            get
            {
                if (EnableMasterAndServicePools && Parms != null && Parms.Pool != null)
                {
                    return Parms.Pool.MasterPoolId.GetValueOrDefault() == 0;
                }
                else
                {
                    return false;
                }
            }
        }

        private PoolGroup _selectedPoolGroup;
        public PoolGroup SelectedPoolGroup
        {
            get { return _selectedPoolGroup; }
            set
            {
                _selectedPoolGroup = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolGroup")); }
            }
        }

        /// <summary>
        /// Built on first read. The blank first entry stands for leaving the status unchanged.
        /// </summary>
        private List<string> _activeStatuses;
        public List<string> ActiveStatuses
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
        /// Starts blank, matching the first list entry, so Success treats the active status as not
        /// selected until the user picks one.
        /// </summary>
        private string _selectedActiveStatus = "";
        public string SelectedActiveStatus
        {
            get
            {
                return _selectedActiveStatus;
            }
            set
            {
                _selectedActiveStatus = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("SelectedActiveStatus")); }
            }
        }

        /// <summary>
        /// Built on first read. The blank first entry means the returned-and-qualified flag is left
        /// as it is.
        /// </summary>
        private List<string> _rqStatuses;
        public List<string> RQStatuses
        {
            get
            {
                if (_rqStatuses == null)
                {
                    _rqStatuses = new List<string>();
                    _rqStatuses.Add("");
                    _rqStatuses.Add("Yes");
                    _rqStatuses.Add("No");
                }
                return _rqStatuses;
            }
            set
            {
                _rqStatuses = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("RQStatuses"));
                }
            }
        }

        /// <summary>
        /// Starts blank, so no returned-and-qualified change is made unless one is chosen.
        /// </summary>
        private string _selectedRQStatus = "";
        public string SelectedRQStatus
        {
            get
            {
                return _selectedRQStatus;
            }
            set
            {
                _selectedRQStatus = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("SelectedRQStatus")); }
            }
        }

        /// <summary>
        /// Only has an effect for a service pool whose active status is being changed.
        /// </summary>
        private bool _updateMasterPool;
        public bool UpdateMasterPool
        {
            get
            {
                return _updateMasterPool;
            }
            set
            {
                _updateMasterPool = value;
                if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("UpdateMasterPool")); }
            }
        }

        /// <summary>
        /// Read from the shared settings on each access.
        /// </summary>
        public bool EnableMasterAndServicePools { get { return Singleton.Setting.EnableMasterAndServicePools; } }

        /// <summary>
        /// True only for a pool with no master pool id when the qualified-jurors setting is on. It
        /// also widens the check in Success so that a returned-and-qualified choice alone is
        /// accepted.
        /// </summary>
        public bool ShowReturnAndQualifiedMetric
        {
            get
            {
                if (this.Parms != null && this.Parms.Pool != null)
                if (this.Parms.Pool.MasterPoolId.GetValueOrDefault() == 0)
                    {
                        return Singleton.Setting.OnlyPullQualifiedJurorsForServicePool;
                    }
                    else
                    {
                        return false;
                    }
                else
                {
                    return false;
                }
            }
        }

    }

    public class ChangeGroupNumberParms
    {
        public Pool Pool { get; set; }
        /// <summary>
        /// Names the opposite kind of pool from the current one. A null Pool falls through to the
        /// master-pool text.
        /// </summary>
        public string UpdateText
        {
            get
            {
                if (Pool != null && Pool.IsMasterPool)
                {
                    return "Update Service Pool Status";
                }
                else
                {
                    return "Update Master Pool Status";    
                }
            }
        }
        /// <summary>
        /// The jurors that Success edits and saves. It must not be null when Success runs.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<PoolJuror> SelectedPoolJurors { get; set; }
    }
}
