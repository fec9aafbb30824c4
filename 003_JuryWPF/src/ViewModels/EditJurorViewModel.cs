/*
 * Backs the juror edit dialog for a PoolJuror and its Juror. Assigning Parms snapshots the juror's
 * mailing and residential addresses, the pool juror's check address, the phone/text/email value
 * and a copy of the juror; Success saves the juror and pool juror, then compares against those
 * snapshots to write history entries for what changed. The caller reads PerformedEdit after the
 * view closes to learn whether the save completed. Parms must hold a full PoolJuror with its Juror
 * before Success, CopyAddressFields or UpdateNotificationlevel run.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Utility;


namespace Jury.WPF.ViewModels
{
    public class EditJurorViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Private Variables

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Snapshots taken in the Parms setter; Success compares the saved values against them to
        /// decide which history entries to write.
        /// </summary>
        string _origAddress = "";
        string _origResAddress = "";
        string _origCheckAddress = "";

        string _origPhoneTextEmail = "";

        bool _isBusy = false;
        EditJurorParms _parms;

        /// <summary>
        /// Copy of the juror as first loaded, passed to GetChanges to describe field-level edits.
        /// </summary>
        Juror _origJuror = null;

        ObservableCollection<string> _states;

        #endregion Private Variables

        #region Constructors

        public EditJurorViewModel()
        {
            if (NavigationController.IsInDesignMode == true)
            {
            }
        }

        #endregion Constructors

        #region Properties

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        public EditJurorParms Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Parms"));
                }
                // Snapshots are only taken when the whole chain is present; otherwise the earlier
                // snapshot values are kept.
                if (_parms != null && _parms.PoolJuror != null && _parms.PoolJuror.Juror != null)
                {
                    _origAddress = _parms.PoolJuror.Juror.FullAddress;
                    _origResAddress = _parms.PoolJuror.Juror.FullResidentialAddress;
                    _origCheckAddress = _parms.PoolJuror.FullAddress;
                    _origPhoneTextEmail = _parms.PoolJuror.Juror.PhoneTextEmail;
                    _origJuror = _parms.PoolJuror.Juror.Copy();
                }
            }
        }
        #endregion Properties

        #region Commands

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }
        public void Fail()
        {
            NavigationController.CloseEditJurorView();
        }

        public ICommand SuccessCommand
        {
            get
            {
                return new SimpleDelegateCommand(Success);
            }
        }

        private void Success()
        {
            string temp;
            try
            {
                // IsBusy is raised and DoEvents pumps the dispatcher so the busy state can render
                // before the blocking service calls below.
                IsBusy = true;
                DoEvents();

                // The juror is saved first and the returned object replaces the local one, then
                // the pool juror is saved the same way; later comparisons read these returned
                // objects.
                Parms.PoolJuror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(Parms.PoolJuror.Juror);
                Parms.PoolJuror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(Parms.PoolJuror);

                // GetChanges against the original copy yields a text of edits; an empty result
                // writes no generic history entry.
                temp = Parms.PoolJuror.Juror.GetChanges(_origJuror);
                if (!temp.IsEmpty())
                    AddJurorHistory(Parms.PoolJuror, "Juror Edited by User", temp);

                //check if address changed  
                if (_origAddress != Parms.PoolJuror.Juror.FullAddress)
                {
                    // Each address is compared as its full formatted string; any difference writes
                    // an entry with the old and new text separated by blank lines.
                    temp = "OLD Address:\r\n" + _origAddress + "\r\n\r\nNEW Address:\r\n" + Parms.PoolJuror.Juror.FullAddress;
                    AddJurorHistory(Parms.PoolJuror, "Address Changed", temp);
                }
                if (_origResAddress != Parms.PoolJuror.Juror.FullResidentialAddress)
                {
                    temp = "OLD Address:\r\n" + _origResAddress + "\r\n\r\nNEW Address:\r\n" + Parms.PoolJuror.Juror.FullResidentialAddress;
                    AddJurorHistory(Parms.PoolJuror, "Residential Address Changed", temp);
                }
                // The check address belongs to the PoolJuror, not the Juror, so it is read from
                // Parms.PoolJuror.FullAddress.
                if (_origCheckAddress != Parms.PoolJuror.FullAddress)
                {
                    temp = "OLD Address:\r\n" + _origCheckAddress + "\r\n\r\nNEW Address:\r\n" + Parms.PoolJuror.FullAddress;
                    AddJurorHistory(Parms.PoolJuror, "Check Address Changed", temp);
                }

                // PerformedEdit is only reached when every save succeeded; an exception skips it
                // and the close, and the finally block still clears IsBusy.
                Parms.PerformedEdit = true;
                NavigationController.CloseEditJurorView();
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand UpdateNotificationlevelCommand
        {
            get
            {
                return new SimpleDelegateCommand(UpdateNotificationlevel);
            }
        }

        private void UpdateNotificationlevel()
        {
            Parms.PoolJuror.Juror.UpdateNotificationlevel();
        }
        /// <summary>
        /// Adds a history record under the active connection's user id and the pool juror's id,
        /// then saves the juror again so the record is stored, so each entry costs one save.
        /// </summary>
        private void AddJurorHistory(PoolJuror poolj, string activity, string description)
        {
            poolj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, activity, description, poolj.Id, 0, 0);
            poolj.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(poolj.Juror);
        }

        /// <summary>
        /// Runs an empty delegate synchronously at Background priority, so the dispatcher first
        /// handles queued work of higher priority, such as rendering and binding updates.
        /// </summary>
        public static void DoEvents()
        {
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        #endregion Commands

        public ObservableCollection<string> States
        {
            get
            {
                // Loaded once from Singleton.GetStates and cached.
                if (_states == null)
                {
                    _states = Singleton.GetStates();
                }
                return _states;
            }
            set
            {
                _states = value;
                PropertyChanged(this, new PropertyChangedEventArgs("States"));
            }
        }

        /// <summary>
        /// Read from the global settings on every access; no change notification is raised for it.
        /// </summary>
        public bool AllowJurorsToMailChecksToAltAddress
        {
            get
            {
                return Singleton.Setting.AllowJurorsToMailChecksToAltAddress;
            }
        }

        public bool ShowResidentialAddressFields
        {
            get
            {
                return Singleton.Setting.ShowResidentialAddressFields;
            }
        }

        public ICommand CopyAddressFieldsCommand
        {
            get
            {
                return new DelegateCommand(CopyAddressFields);
            }
        }
        /// <summary>
        /// Copies the juror's mailing address fields into the pool juror's check address fields,
        /// one field at a time.
        /// </summary>
        private void CopyAddressFields()
        {
            Parms.PoolJuror.Address1 = Parms.PoolJuror.Juror.Address1;
            Parms.PoolJuror.Address2 = Parms.PoolJuror.Juror.Address2;
            Parms.PoolJuror.City = Parms.PoolJuror.Juror.City;
            Parms.PoolJuror.State = Parms.PoolJuror.Juror.State;
            Parms.PoolJuror.Zip = Parms.PoolJuror.Juror.Zip;
        }
    }

    /// <summary>
    /// Dialog input and output: PoolJuror is replaced by the saved copy during Success, and
    /// PerformedEdit tells the caller the save finished.
    /// </summary>
    public class EditJurorParms
    {
        public PoolJuror PoolJuror { get; set; }
        public bool PerformedEdit { get; set; }
    }
}
