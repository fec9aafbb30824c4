/*
 * Drives an admin grid of panel juror statuses. It loads them once from the panel juror status
 * service, ordered by Description, and exposes them through a QueryableCollectionView. Editing
 * centres on the selected status. Save sends it to the service and puts the returned copy into
 * both the list and the selection. Closing, selection changes, Add, Duplicate and every navigation
 * command call Save first. The fields _saving, _changingSelection and _deleting are shared guards
 * that keep saves from nesting or running while a row is deleted. A non-null selection also
 * scrolls the grid of the view instance directly.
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
    /// PanelJurorStatusesViewModel Class
    /// </summary>
    public class PanelJurorStatusesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// IsBusy member
        /// </summary>
        private bool _isBusy;
        
        /// <summary>
        /// SelectedPanelJurorStatus member
        /// </summary>
        private PanelJurorStatus _selectedPanelJurorStatus;
        
        /// <summary>
        /// _PanelJurorStatuss
        /// </summary>
        private ObservableCollection<PanelJurorStatus> _PanelJurorStatuss;
        
        /// <summary>
        /// _PanelJurorStatussCollection
        /// </summary>
        private QueryableCollectionView _panelJurorStatussCollection;

        /// <summary>
        /// Users member
        /// </summary>
        private ObservableCollection<User> _users;

        /// <summary>
        /// SavingPanelJurorStatus
        /// </summary>
        private bool _saving;

        /// <summary>
        /// Status for which SelectionChanging last saved. Selections are compared with it by Id,
        /// and Add clears it.
        /// </summary>
        private PanelJurorStatus _last;
        /// <summary>
        /// Set while SelectionChanging is running, so a nested call made during its Save returns
        /// without work.
        /// </summary>
        private bool _changingSelection;
        /// <summary>
        /// Set during Delete. Save does nothing while it is true, so the status being removed is
        /// not saved again.
        /// </summary>
        private bool _deleting;


        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// PanelJurorStatusesViewModel constructor
        /// </summary>
        public PanelJurorStatusesViewModel()
            : base()
        {
            // No event subscription in the designer. At run time a Closing event triggers Save.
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
        /// Undoes the constructor's subscription, so later Closing events no longer save.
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
            // A fresh command object is created on every read.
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
                // Audits open only for a selected status that has a positive Id; otherwise nothing
                // but the IsBusy toggle happens.
                if (SelectedPanelJurorStatus != null && SelectedPanelJurorStatus.Id > 0)
                {
                    // One dictionary entry, key "PanelJurorStatus", whose list holds the single
                    // selected Id.
                    var Ids = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>>
                            { { "PanelJurorStatus", new System.Collections.Generic.List<long> { SelectedPanelJurorStatus.Id } } };

                    NavigationController.ShowAuditWindow(Ids, "Audits");
                }
            }
            finally
            {
                // In finally so IsBusy returns to false even when the audit window call throws.
                IsBusy = false;
            }

        }
        /// <summary>
        /// The argument is not used. Closing always leads to Save, which applies its own guards.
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
        /// SelectedPanelJurorStatus Property
        /// </summary>
        public PanelJurorStatus SelectedPanelJurorStatus
        {
            get
            {
                // An empty selection resolves to the first status on read, with no notification or
                // scroll. After Delete sets it to null, the next read yields the first remaining
                // status, or null when the list is empty.
                if (_selectedPanelJurorStatus == null && PanelJurorStatuss != null && PanelJurorStatuss.Count > 0)
                {
                    _selectedPanelJurorStatus = PanelJurorStatuss[0];
                }

                return _selectedPanelJurorStatus;
            }

            set
            {
                _selectedPanelJurorStatus = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedPanelJurorStatus"));
                if( value != null)
                {
                    // Non-null values are scrolled into view in the view's grid; null only updates
                    // the field and notifies.
                    PanelJurorStatusesView.GetInstance().PanelJurorStatussGrid.ScrollIntoView(value);
                }
            }
        }

        /// <summary>
        /// PanelJurorStatuss Property
        /// </summary>
        public ObservableCollection<PanelJurorStatus> PanelJurorStatuss
        {
            get
            {
                if (_PanelJurorStatuss == null)
                {
                    // Fetched on first read and sorted by Description, so "Excused" comes before
                    // "Seated". New statuses are appended at the end afterwards, not re-sorted.
                    _PanelJurorStatuss = new ObservableCollection<PanelJurorStatus>(ServiceLocator.PanelJurorStatusService.GetAllAndUpdateDBCopy().OrderBy(t => t.Description));
                }

                return _PanelJurorStatuss;
            }

            set
            {
                // Dropping the cached view forces PanelJurorStatussCollection to wrap the new list
                // on its next read. Both names are notified so bindings to either refresh.
                _panelJurorStatussCollection = null;
                _PanelJurorStatuss = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PanelJurorStatuss"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PanelJurorStatussCollection"));
            }
        }

        /// <summary>
        /// PanelJurorStatussCollection Property
        /// </summary>
        public QueryableCollectionView PanelJurorStatussCollection
        {
            get
            {
                // Created once over the current PanelJurorStatuss instance and kept until that
                // property is set again.
                if (_panelJurorStatussCollection == null && PanelJurorStatuss != null)
                {
                    _panelJurorStatussCollection = new QueryableCollectionView(PanelJurorStatuss);
                }

                return _panelJurorStatussCollection;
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
                    // Fetched from the user service the first time it is read, then cached.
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
            // Save is skipped when no one is logged in, while a delete runs, with no selection, or
            // while a save is already in progress.
            if (!Singleton.LoggedIn)
            {
                return;
            }
            if (_deleting)
            {
                return;
            }

            // Reading through the getter means that, with nothing chosen, the first status is
            // selected and saved.
            if (SelectedPanelJurorStatus == null)
            {
                return;
            }

            // Guards against nesting: assigning the selection below raises PropertyChanged, and a
            // Save reached from that stops here.
            if (_saving)
            {
                return;
            }

            _saving = true;


            try
            {
                TraceLogging.LogInfo("Save PanelJurorStatus - Start " + SelectedPanelJurorStatus);

                // The saved copy returned by the service replaces the selection and the matching
                // item in the collection.
                var saved = ServiceLocator.PanelJurorStatusService.ModifyAndUpdateDBCopy(SelectedPanelJurorStatus);
                // Searched with the instance that was sent. An index of -1 means it is not in the
                // list, so only the selection is updated.
                var savedIndex = PanelJurorStatuss.IndexOf(SelectedPanelJurorStatus);
                if (savedIndex >= 0)
                {
                    PanelJurorStatuss[savedIndex] = saved;
                }
                // Uses the setter, so bindings hear of the change and the grid scrolls to the
                // saved status.
                SelectedPanelJurorStatus = saved;

                TraceLogging.LogInfo("Save PanelJurorStatus - End");
            }
            finally
            {
                // Cleared in finally so an exception from the service does not block every later
                // save.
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
            // No save when the current Id equals the Id last saved. Two nulls also compare equal,
            // so a null selection with null _last saves nothing.
            if( _last?.Id == SelectedPanelJurorStatus?.Id)
            {
                return;
            }
            _changingSelection = true;
            try
            {
                Save();
                // Save has already swapped in the service's copy, so that copy is what _last
                // holds.
                _last = SelectedPanelJurorStatus;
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
            // Stores pending edits first. The stored copy Save puts in the selection is the one
            // duplicated.
            Save();
            if( SelectedPanelJurorStatus == null)
            {
                return;
            }
            PanelJurorStatus entity = SelectedPanelJurorStatus.CopyWithoutIDs();
            // For example, Description "Seated" becomes "SeatedCopy" with no space, and a null
            // Description becomes "Copy".
            entity.Description += "Copy";
            // The service's returned entity replaces the local copy before it is listed and
            // selected.
            entity = ServiceLocator.PanelJurorStatusService.Add(entity);
            PanelJurorStatuss.Add(entity);
            SelectedPanelJurorStatus = entity;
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
            // Saves the current status before the new one takes the selection.
            Save();
            // Created through CreateNew and given the placeholder Description "new" before the
            // service stores it.
            PanelJurorStatus entity = PanelJurorStatus.CreateNew();
            entity.Description = "new";
            entity = ServiceLocator.PanelJurorStatusService.Add(entity);
            PanelJurorStatuss.Add(entity);
            SelectedPanelJurorStatus = entity;
            // A null _last makes the next SelectionChanging with any non-null selection save.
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
            if (SelectedPanelJurorStatus == null)
            {
                return;
            }
            // Only No stops the delete. The prompt shows the status Description.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedPanelJurorStatus.Description + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) ==
                    MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            try
            {
                // Raised before the service call so no Save can run while the status is removed
                // and the selection cleared.
                _deleting = true;
                // Position captured before the service delete and used afterwards to drop the
                // status from the list.
                var index = PanelJurorStatuss.IndexOf(SelectedPanelJurorStatus);
                ServiceLocator.PanelJurorStatusService.Delete(SelectedPanelJurorStatus);
                PanelJurorStatuss.RemoveAt(index);
                // Null skips scrolling, and the getter then returns the first remaining status.
                SelectedPanelJurorStatus = null;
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
            // Current edits are saved before navigating; ShowHome and ShowMenu follow the same
            // order.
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
            // Saves before the navigation menu is shown.
            Save();
            NavigationController.ShowNavigationMenu();
        }
    }
}
