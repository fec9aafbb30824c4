/*
 * Supports an admin grid for panel statuses. It fetches them once from the panel status service,
 * sorted by Description, and presents them through a QueryableCollectionView. The selected status
 * is what gets edited and stored. Save hands it to the service and replaces it, in the list and as
 * the selection, with the returned copy. Closing, selection changes, Add, Duplicate and the
 * navigation commands all save before acting. The _saving, _changingSelection and _deleting flags
 * are shared across these methods to stop nested saves and saves during a delete. Selecting a
 * status scrolls the view instance's grid directly.
 */
namespace Jury.WPF.ViewModels.Admin
{
    using ClientServices.MessageboxService;
    using Domain.Entities;

    using Events;

    using Infrastructure.CrossCutting.Utilities.Logging;

    using ServiceAgent;

    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;

    using Telerik.Windows.Data;

    using Utility;
    using Views;
    using Views.Admin;

    using Page = ClientServices.NavigationService.Navigation.Page ;

    /// <summary>
    /// PanelStatusesViewModel Class
    /// </summary>
    public class PanelStatusesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// IsBusy member
        /// </summary>
        private bool _isBusy;
        
        /// <summary>
        /// SelectedPanelStatus member
        /// </summary>
        private PanelStatus _selectedPanelStatus;
        
        /// <summary>
        /// _PanelStatuss
        /// </summary>
        private ObservableCollection<PanelStatus> _PanelStatuss;
        
        /// <summary>
        /// _PanelStatussCollection
        /// </summary>
        private QueryableCollectionView _panelStatussCollection;

        /// <summary>
        /// Users member
        /// </summary>
        private ObservableCollection<User> _users;

        /// <summary>
        /// SavingPanelStatus
        /// </summary>
        private bool _saving;

        /// <summary>
        /// Last status saved by SelectionChanging. Later selections are matched against it by Id,
        /// and Add sets it back to null.
        /// </summary>
        private PanelStatus _last;
        /// <summary>
        /// Raised while SelectionChanging works, so a nested call made inside its Save returns at
        /// once.
        /// </summary>
        private bool _changingSelection;
        /// <summary>
        /// Raised while Delete runs. Save exits immediately then, so the status being deleted is
        /// not stored.
        /// </summary>
        private bool _deleting;


        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// PanelStatusesViewModel constructor
        /// </summary>
        public PanelStatusesViewModel()
            : base()
        {
            // The designer gets no subscription. At run time each Closing event leads to a save.
            if (!NavigationController.IsInDesignMode)
            {
                SubScribeToEvents();
            }
        }

        private void SubScribeToEvents()
        {
            GetEvent<Closing>().Subscribe(Closing);
        }
        /// <summary>
        /// Drops the Closing handler added in the constructor, ending saves on close.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
            GetEvent<Closing>().Unsubscribe(Closing);
        }

        /// <summary>
        /// ShowAuditsCommand
        /// </summary>
        public ICommand ShowAuditsCommand
        {
            // Returns a newly built command on each read.
            get
            {
                return new DelegateCommand(ShowAudits);
            }
        }

        /// <summary>
        /// Show Audits
        /// </summary>
        private void ShowAudits()
        {
            try
            {
                IsBusy = true;
                // Opens audits only for a selected status with a positive Id; otherwise only
                // IsBusy is toggled.
                if (SelectedPanelStatus != null && SelectedPanelStatus.Id > 0)
                {
                    // Holds one key, "PanelStatus", mapped to a list containing the selected Id.
                    var Ids = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>>
                            { { "PanelStatus", new System.Collections.Generic.List<long> { SelectedPanelStatus.Id } } };

                    NavigationController.ShowAuditWindow(Ids, "Audits");
                }
            }
            finally
            {
                // Reset in finally so a throwing audit window call does not leave the model busy.
                IsBusy = false;
            }

        }
        /// <summary>
        /// The bool is ignored. Each Closing event calls Save, which applies its own guards.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        /// <summary>
        /// IsBusy Property
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }

            set
            {
                _isBusy = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        /// <summary>
        /// SelectedPanelStatus Property
        /// </summary>
        public PanelStatus SelectedPanelStatus
        {
            get
            {
                // When no status is selected, reading picks the first one, without notifying or
                // scrolling. After Delete clears the selection, the next read returns the first
                // remaining status, or null if none remain.
                if (_selectedPanelStatus == null && PanelStatuss != null && PanelStatuss.Count > 0)
                {
                    _selectedPanelStatus = PanelStatuss[0];
                }

                return _selectedPanelStatus;
            }

            set
            {
                _selectedPanelStatus = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedPanelStatus"));
                // Non-null values are scrolled into view in the view's grid; null just updates and
                // notifies.
                if( value != null)
                {
                    PanelStatusesView.GetInstance().PanelStatussGrid.ScrollIntoView(value);
                }
            }
        }

        /// <summary>
        /// PanelStatuss Property
        /// </summary>
        public ObservableCollection<PanelStatus> PanelStatuss
        {
            get
            {
                if (_PanelStatuss == null)
                {
                    // Read once from the service and ordered by Description, so "Closed" precedes
                    // "Open". Statuses added later go to the end unsorted.
                    _PanelStatuss = new ObservableCollection<PanelStatus>(ServiceLocator.PanelStatusService.GetAllAndUpdateDBCopy().OrderBy(t => t.Description));
                }

                return _PanelStatuss;
            }

            set
            {
                // Resetting the cached view makes PanelStatussCollection wrap the new list on next
                // read. Both property names are raised so either binding refreshes.
                _panelStatussCollection = null;
                _PanelStatuss = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PanelStatuss"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PanelStatussCollection"));
            }
        }

        /// <summary>
        /// PanelStatussCollection Property
        /// </summary>
        public QueryableCollectionView PanelStatussCollection
        {
            get
            {
                // Wraps the current PanelStatuss instance once and is reused until the
                // PanelStatuss setter resets it.
                if (_panelStatussCollection == null && PanelStatuss != null)
                {
                    _panelStatussCollection = new QueryableCollectionView(PanelStatuss);
                }

                return _panelStatussCollection;
            }
        }

        /// <summary>
        /// Users Property
        /// </summary>
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {
                    // Filled from the user service on first read and reused afterwards.
                    _users = new ObservableCollection<User>(ServiceLocator.UserService.GetAll());
                }

                return _users;
            }

            set
            {
                _users = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Users"));
            }
        }

        /// <summary>
        /// SaveCommand
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return new SimpleDelegateCommand(Save);
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        public void Save()
        {
            // Nothing is saved without a logged-in user, during a delete, with no selection, or
            // while a save is in progress.
            if (!Singleton.LoggedIn)
            {
                return;
            }
            if (_deleting)
            {
                return;
            }

            // The getter runs here, so with nothing chosen the first status becomes selected and
            // is saved.
            if (SelectedPanelStatus == null)
            {
                return;
            }

            // Stops nesting: the selection assignment below raises PropertyChanged, and a Save
            // reached from it ends here.
            if (_saving)
            {
                return;
            }

            _saving = true;


            try
            {
                TraceLogging.LogInfo("Save PanelStatus - Start " + SelectedPanelStatus);

                // The saved copy from the service replaces the selection and the collection item.
                var saved = ServiceLocator.PanelStatusService.ModifyAndUpdateDBCopy(SelectedPanelStatus);
                // Found by the instance that was sent. At -1 it is absent from the list, and only
                // the selection changes.
                var index = PanelStatuss.IndexOf(SelectedPanelStatus);
                if (index >= 0)
                {
                    PanelStatuss[index] = saved;
                }
                // Through the setter, so bindings are told and the grid scrolls to the saved
                // status.
                SelectedPanelStatus = saved;

                TraceLogging.LogInfo("Save PanelStatus - End");
            }
            finally
            {
                // Cleared in finally so an exception from the service does not block all later
                // saves.
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get
            {
                return new DelegateCommand(SelectionChanging);
            }
        }


        private void SelectionChanging()
        {
            if( _changingSelection)
            {
                return;
            }
            // Skips saving when the selection's Id equals the last saved Id. A null selection with
            // null _last also counts as equal.
            if( _last?.Id == SelectedPanelStatus?.Id)
            {
                return;
            }
            _changingSelection = true;
            try
            {
                Save();
                // Save has already replaced the selection with the service copy, and that copy is
                // stored here.
                _last = SelectedPanelStatus;
            }
            finally
            {
                _changingSelection = false;
            }
        }

        public ICommand DuplicateCommand
        {
            get
            {
                return new DelegateCommand(Duplicate);
            }
        }
        private void Duplicate()
        {
            // Stores pending edits first, so the duplicate is made from the saved copy Save
            // selects.
            Save();
            if( SelectedPanelStatus == null)
            {
                return;
            }
            PanelStatus entity = SelectedPanelStatus.CopyWithoutIDs();
            // For example, "Open" becomes "OpenCopy" with no space, and a null Description becomes
            // "Copy".
            entity.Description += "Copy";
            // The entity the service returns, not the local copy, is listed and selected.
            entity = ServiceLocator.PanelStatusService.Add(entity);
            PanelStatuss.Add(entity);
            SelectedPanelStatus = entity;
        }

        /// <summary>
        /// AddCommand
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return new SimpleDelegateCommand(Add);
            }
        }

        /// <summary>
        /// Add
        /// </summary>
        private void Add()
        {
            // Saves the current status before the new one is selected.
            Save();
            // Built through CreateNew with the placeholder Description "new", then stored by the
            // service.
            PanelStatus entity = PanelStatus.CreateNew();
            entity.Description = "new";
            entity = ServiceLocator.PanelStatusService.Add(entity);
            PanelStatuss.Add(entity);
            SelectedPanelStatus = entity;
            // A null _last means the next SelectionChanging on any non-null selection saves.
            _last = null;
        }


        /// <summary>
        /// DeleteCommand
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                return new SimpleDelegateCommand(Delete);
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        private void Delete()
        {
            if (SelectedPanelStatus == null)
            {
                return;
            }
            // Only a No answer cancels. The prompt names the status by Description.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedPanelStatus.Description + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) ==
                    MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            try
            {
                // Raised before the service delete so Save cannot run while the status is removed
                // and the selection cleared.
                _deleting = true;
                // The position is read before the service call and used after it to remove the
                // status from the list.
                var index = PanelStatuss.IndexOf(SelectedPanelStatus);
                ServiceLocator.PanelStatusService.Delete(SelectedPanelStatus);
                PanelStatuss.RemoveAt(index);
                // Null skips scrolling, and the getter falls back to the first remaining status.
                SelectedPanelStatus = null;
            }
            finally
            {
                _deleting = false;
            }
        }
        

        /// <summary>
        /// ViewAdminCommand
        /// </summary>
        public ICommand ViewAdminCommand
        {
            get
            {
                return new SimpleDelegateCommand(ViewAdmin);
            }
        }

        /// <summary>
        /// ViewAdmin view
        /// </summary>
        private void ViewAdmin()
        {
            // Current edits are stored before leaving; ShowHome and ShowMenu do the same.
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }

        /// <summary>
        /// ShowHomeCommand
        /// </summary>
        public ICommand ShowHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowHome);
            }
        }

        /// <summary>
        /// ShowHome view
        /// </summary>
        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        /// <summary>
        /// ShowMenuCommand
        /// </summary>
        public ICommand ShowMenuCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowMenu);
            }
        }

        /// <summary>
        /// ShowMenu menu
        /// </summary>
        public void ShowMenu()
        {
            Save();
            // Runs after Save, so edits are stored before the menu appears.
            NavigationController.ShowNavigationMenu();
        }
    }
}
