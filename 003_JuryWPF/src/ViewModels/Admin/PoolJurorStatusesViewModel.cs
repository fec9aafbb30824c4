/*
 * Backs an admin screen for editing pool juror statuses. The statuses are fetched once from their
 * service, sorted by description, and exposed as an observable collection plus a Telerik queryable
 * view over it, with one status tracked as the selection. Save writes only that status and runs
 * before add, on selection change, before navigation and when the Closing event fires. Flags for
 * saving, deleting and changing selection keep these calls from nesting, and a running delete
 * suppresses saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using Jury.WPF.Events;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Jury.WPF.Utility;
using Jury.ServiceAgent;
using Telerik.Windows.Controls.GridView;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Jury.Domain.DTO;
using Telerik.Windows.Data;
using Jury.Domain.Enums;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.WPF.ClientServices;

namespace Jury.WPF.ViewModels.Admin
{
    public class PoolJurorStatusesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// The Closing handler is attached only outside the designer and detached in
        /// UnSubscribeToEvents.
        /// </summary>
        public PoolJurorStatusesViewModel()
        {
            if (!NavigationController.IsInDesignMode)
            {
                SubScribeToEvents();
            }
        }
        #endregion Constructor

        #region SubScribeToEvents
        void SubScribeToEvents()
        {
            this.GetEvent<Events.Closing>().Subscribe(Closing);
        }
        #endregion SubScribeToEvents

        #region UnSubscribeToEvents
        public override void UnSubscribeToEvents()
        {
            this.GetEvent<Events.Closing>().Unsubscribe(Closing);
        }
        #endregion UnSubscribeToEvents

        #region Command
        public ICommand ShowAuditsCommand { get { return new DelegateCommand(ShowAudits); } }

        /// <summary>
        /// Only a selected status with a positive Id opens the audit window, keyed by
        /// "PoolJurorStatus" to a list holding that Id; IsBusy is reset in finally.
        /// </summary>
        void ShowAudits()
        {
            try
            {
                IsBusy = true;
                if (SelectedPoolJurorStatus != null && SelectedPoolJurorStatus.Id > 0)
                {
                    var keys = new Dictionary<string, List<long>>();
                    keys.Add("PoolJurorStatus", new List<long>() { SelectedPoolJurorStatus.Id });

                    NavigationController.ShowAuditWindow(keys, "Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The bool is unused; closing always saves.
        /// </summary>
        void Closing(bool value)
        {
            Save();
        }
        #endregion Command

        #region Properties
        bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }
        PoolJurorStatus _selectedPoolJurorStatus;

        /// <summary>
        /// Reading it with nothing selected picks the first loaded status, which can trigger the
        /// initial load; it returns null only when the list is empty.
        /// </summary>
        public PoolJurorStatus SelectedPoolJurorStatus
        {
            get
            {
                if (_selectedPoolJurorStatus == null && PoolJurorStatuss != null && PoolJurorStatuss.Count > 0)
                {
                    _selectedPoolJurorStatus = PoolJurorStatuss[0];
                }
                return _selectedPoolJurorStatus;
            }
            set
            {
                _selectedPoolJurorStatus = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPoolJurorStatus"));
            }
        }


        ObservableCollection<PoolJurorStatus> _PoolJurorStatuss;
        public ObservableCollection<PoolJurorStatus> PoolJurorStatuss
        {
            get
            {
                if (_PoolJurorStatuss == null)
                {
                    // Loaded once and sorted by Description; Add appends later statuses without
                    // resorting.
                    _PoolJurorStatuss = new ObservableCollection<PoolJurorStatus>(
                        ServiceLocator.PoolJurorStatusService.GetAllAndUpdateDBCopy().OrderBy(t => t.Description));
                }
                return _PoolJurorStatuss;
            }
            set
            {
                // Clearing the cached view makes PoolJurorStatussCollection rebuild over the new
                // list on its next read.
                _poolJurorStatussCollection = null;
                _PoolJurorStatuss = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PoolJurorStatuss"));
                PropertyChanged(this, new PropertyChangedEventArgs("PoolJurorStatussCollection"));
            }
        }

        QueryableCollectionView _poolJurorStatussCollection;
        public QueryableCollectionView PoolJurorStatussCollection
        {
            get
            {
                // Wraps the same collection instance, so Add and Delete changes reach the view
                // without rebuilding it.
                if (_poolJurorStatussCollection == null && PoolJurorStatuss != null)
                {
                    _poolJurorStatussCollection = new QueryableCollectionView(PoolJurorStatuss);
                }
                return _poolJurorStatussCollection;
            }
        }
        
        ObservableCollection<User> _users;
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = new ObservableCollection<User>(ServiceLocator.UserService.GetAll());
                }
                return _users;
            }
            set
            {
                _users = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }
        #endregion Properties

        #region Commands
        #region SaveCommand
        public ICommand SaveCommand
        {
            get { return new SimpleDelegateCommand(this.Save); }
        }
        #region Save
        bool _saving;
        /// <summary>
        /// Skipped when logged out, during a delete, with no selection or while a save is running,
        /// so a nested call made while the selection is replaced below returns at once.
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn) return;

            if (_deleting) return;

            if (SelectedPoolJurorStatus == null) return;

            if (_saving == true) return;
            _saving = true;
            try
            {
                TraceLogging.LogInfo("Save PoolJurorStatus - Start " + SelectedPoolJurorStatus.ToString());
                // The returned status replaces the edited one at the same index and becomes the
                // selection; an index of -1 leaves the list unchanged.
                var saved = ServiceLocator.PoolJurorStatusService.ModifyAndUpdateDBCopy(this.SelectedPoolJurorStatus);
                int savedIndex = this.PoolJurorStatuss.IndexOf(this.SelectedPoolJurorStatus);
                if (savedIndex >= 0) this.PoolJurorStatuss[savedIndex] = saved;
                this.SelectedPoolJurorStatus = saved;
                TraceLogging.LogInfo("Save PoolJurorStatus - End");
            }
            finally
            {
                // Cleared in finally so an exception from the service does not disable later
                // saves.
                _saving = false;
            }
        }
        #endregion Save
        #endregion SaveCommand

        #region SelectionChangingCommand
        public ICommand SelectionChangingCommand
        {
            get { return new DelegateCommand(SelectionChanging); }
        }

        bool _changingSelection;
        PoolJurorStatus _last;
        void SelectionChanging()
        {
            if (_changingSelection) return;

            // Matching Ids count as no change, so the saved instance of the same status is
            // ignored; _last Id 3 and selected Id 3 return here, as do two nulls.
            if (_last?.Id == SelectedPoolJurorStatus?.Id) return;

            _changingSelection = true;
            try
            {
                // Saves the status selected when the command runs and keeps it as the baseline for
                // the next comparison.
                Save();
                _last = SelectedPoolJurorStatus;
            }
            finally
            {
                _changingSelection = false;
            }
        }
        #endregion SelectionChangingCommand

        #region AddCommand
        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(Add); }
        }

        void Add()
        {
            // Pending edits on the current status are saved before the new one is stored, appended
            // to the end and selected.
            this.Save();

            PoolJurorStatus PoolJurorStatus = PoolJurorStatus.CreateNew();
            PoolJurorStatus.Description = "new";
            PoolJurorStatus = ServiceLocator.PoolJurorStatusService.Add(PoolJurorStatus);
            PoolJurorStatuss.Add(PoolJurorStatus);

            this.SelectedPoolJurorStatus = PoolJurorStatus;
            // A null _last compares unequal to the new status's Id, so the next selection change
            // saves it.
            _last = null;
        }
        #endregion AddCommand

        #region DeleteCommand
        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(Delete); }
        }

        bool _deleting;

        void Delete()
        {
            if (this.SelectedPoolJurorStatus == null) return;
            // Only an explicit No cancels; any other result proceeds with the delete.
            if (this._messageBoxService.Show("Are you sure you want to delete: "
                + this.SelectedPoolJurorStatus.Description + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            try
            {
                // Save returns immediately while this is set, so nothing writes the status back
                // during removal.
                _deleting = true;
                int index = this.PoolJurorStatuss.IndexOf(this.SelectedPoolJurorStatus);
                // If IndexOf finds no match for the selected object, the first list entry with the
                // same Id is used; a selected object with Id 7 that is not the list's own Id 7
                // entry resolves to that entry's index.
                if (index < 0) index = this.PoolJurorStatuss.IndexOf(this.PoolJurorStatuss.FirstOrDefault(s => s.Id == this.SelectedPoolJurorStatus.Id));
                ServiceLocator.PoolJurorStatusService.Delete(this.SelectedPoolJurorStatus);
                this.PoolJurorStatuss.RemoveAt(index);
                // The getter then falls back to the first remaining status on its next read.
                this.SelectedPoolJurorStatus = null;
            }
            finally
            {
                _deleting = false;
            }
        }
        #endregion DeleteCommand
        #endregion Commands

        #region Navigate Commands and Methods
        #region ViewAdmin
        public ICommand ViewAdminCommand
        {
            get { return new SimpleDelegateCommand(ViewAdmin); }
        }
        void ViewAdmin()
        {
            // Each navigation command saves the current status before leaving the screen.
            Save();

            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }
        #endregion ViewAdmin

        #region ShowHome
        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(ShowHome); }
        }
        public void ShowHome()
        {
            Save();

            NavigationController.NavigateToWorkspace(Workspace.Home);
        }
        #endregion ShowHome

        #region ShowMenuCommand
        public ICommand ShowMenuCommand
        {
            get { return new SimpleDelegateCommand(ShowMenu); }
        }
        public void ShowMenu()
        {
            Save();

            NavigationController.ShowNavigationMenu();
        }
        #endregion ShowMenuCommand
        #endregion Navigate Commands and Methods

        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Event
    }
}
