/*
 * Backs an admin grid for editing lookup list entries. It loads them once from the lookup list
 * service, sorted by list name and then value, and wraps them in a QueryableCollectionView for the
 * grid. The selected row is the unit of work: Save sends it to the service and swaps in the
 * returned copy. Closing, selection changes, Add, Duplicate and the navigation commands all save
 * first. Three shared flags, _saving, _changingSelection and _deleting, stop saves from
 * re-entering or running during a delete. Setting a selection scrolls the grid of the view
 * instance, so this class reaches into the view directly.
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
    /// LookupListsViewModel Class
    /// </summary>
    public class LookupListsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// IsBusy member
        /// </summary>
        private bool _isBusy;
        
        /// <summary>
        /// SelectedLookupList member
        /// </summary>
        private LookupList _selectedLookupList;
        
        /// <summary>
        /// _LookupLists
        /// </summary>
        private ObservableCollection<LookupList> _LookupLists;
        
        /// <summary>
        /// _LookupListsCollection
        /// </summary>
        private QueryableCollectionView _lookupListsCollection;

        /// <summary>
        /// Users member
        /// </summary>
        private ObservableCollection<User> _users;

        /// <summary>
        /// SavingLookupList
        /// </summary>
        private bool _saving;

        /// <summary>
        /// The row for which SelectionChanging last ran a save. It is compared by Id, so a
        /// selection with the same Id does not save again. Add resets it to null.
        /// </summary>
        private LookupList _last;
        /// <summary>
        /// True while SelectionChanging runs, so a nested call reached during its Save returns at
        /// once.
        /// </summary>
        private bool _changingSelection;
        /// <summary>
        /// True while Delete runs. Save returns immediately while it is set, so the row being
        /// removed is not written back.
        /// </summary>
        private bool _deleting;


        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// LookupListsViewModel constructor
        /// </summary>
        public LookupListsViewModel()
            : base()
        {
            // Subscription is skipped in the designer. At run time the Closing event saves the
            // current row.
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
        /// Removes the handler added by the constructor; after this, Closing no longer triggers
        /// Save.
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
            // Each read of the property builds a new command instance.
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
                // Only a selected row with a positive Id is passed to the audit window; otherwise
                // the command only toggles IsBusy.
                if (SelectedLookupList != null && SelectedLookupList.Id > 0)
                {
                    // One entry, keyed "LookupList", holding the single selected Id.
                    var Ids = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>>
                            { { "LookupList", new System.Collections.Generic.List<long> { SelectedLookupList.Id } } };

                    NavigationController.ShowAuditWindow(Ids, "Audits");
                }
            }
            finally
            {
                // Reset in finally so the busy state clears even if opening the window throws.
                IsBusy = false;
            }

        }
        /// <summary>
        /// The bool argument is ignored. Any Closing event saves the selected row, subject to
        /// Save's guards.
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
        /// SelectedLookupList Property
        /// </summary>
        public LookupList SelectedLookupList
        {
            get
            {
                // With nothing selected, the first row of the sorted list is chosen on read,
                // without PropertyChanged or scrolling. After Delete clears the selection, the
                // next read returns the first remaining row, or null for an empty list.
                if (_selectedLookupList == null && LookupLists != null && LookupLists.Count > 0)
                {
                    _selectedLookupList = LookupLists[0];
                }

                return _selectedLookupList;
            }

            set
            {
                _selectedLookupList = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("SelectedLookupList"));
                // A non-null selection also scrolls the view's grid to that row; null only clears
                // the field and notifies.
                if( value != null)
                {
                    LookupListView.GetInstance().LookupListsGrid.ScrollIntoView(value);
                }
            }
        }

        /// <summary>
        /// LookupLists Property
        /// </summary>
        public ObservableCollection<LookupList> LookupLists
        {
            get
            {
                if (_LookupLists == null)
                {
                    // Loaded on first read only and ordered by ListName, then ListValue, so
                    // (Color, Blue) precedes (Color, Red), which precedes (Size, Large). Rows
                    // added later are appended at the end, not sorted in.
                    _LookupLists = new ObservableCollection<LookupList>(ServiceLocator.LookupListService.GetAllAndUpdateDBCopy().OrderBy(t => t.ListName).ThenBy(t=>t.ListValue));
                }

                return _LookupLists;
            }

            set
            {
                // Clearing the cached view makes LookupListsCollection rebuild over the new list
                // on its next read. Both notifications are raised so bindings to either property
                // refresh.
                _lookupListsCollection = null;
                _LookupLists = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LookupLists"));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LookupListsCollection"));
            }
        }

        /// <summary>
        /// LookupListsCollection Property
        /// </summary>
        public QueryableCollectionView LookupListsCollection
        {
            get
            {
                // Built once over the current LookupLists instance and reused until the
                // LookupLists setter clears it.
                if (_lookupListsCollection == null && LookupLists != null)
                {
                    _lookupListsCollection = new QueryableCollectionView(LookupLists);
                }

                return _lookupListsCollection;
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
                    // Loaded from the user service on first read and kept afterwards.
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
            // No save happens when no one is logged in, during a delete, with no selection, or
            // while another save is running.
            if (!Singleton.LoggedIn)
            {
                return;
            }
            if (_deleting)
            {
                return;
            }

            // This read goes through the getter, so with no explicit selection the first row is
            // picked and saved.
            if (SelectedLookupList == null)
            {
                return;
            }

            // Re-entrancy guard: setting SelectedLookupList below raises PropertyChanged, and any
            // Save reached from that returns here.
            if (_saving)
            {
                return;
            }

            _saving = true;


            try
            {
                TraceLogging.LogInfo("Save LookupList - Start " + SelectedLookupList);

                // The service returns the stored copy. It replaces the row instance both in the
                // LookupLists collection and in the selection field, so the grid edits that copy.
                var saved = ServiceLocator.LookupListService.ModifyAndUpdateDBCopy(SelectedLookupList);
                // Looked up with the instance that was sent. If it is not in the list, IndexOf
                // gives -1 and only the selection is replaced.
                var savedIndex = LookupLists.IndexOf(SelectedLookupList);
                if (savedIndex >= 0)
                {
                    LookupLists[savedIndex] = saved;
                }
                // Goes through the setter, so bindings are notified and the grid scrolls to the
                // saved copy.
                SelectedLookupList = saved;

                TraceLogging.LogInfo("Save LookupList - End");
            }
            finally
            {
                // Reset in finally so a failing service call does not leave later saves blocked.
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
            // Skips the save when the selection's Id matches the last saved row. If both are null,
            // the Ids compare equal too, so nothing is saved.
            if( _last?.Id == SelectedLookupList?.Id)
            {
                return;
            }
            _changingSelection = true;
            try
            {
                Save();
                // Save replaced the selection with the service's copy, so _last records that copy.
                _last = SelectedLookupList;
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
            // Saves pending edits first. Save may replace the selection with the stored copy,
            // which is then what gets copied.
            Save();
            if( SelectedLookupList == null)
            {
                return;
            }
            LookupList entity = SelectedLookupList.CopyWithoutIDs();
            // For example, ListValue "Red" becomes "RedCopy", with no space; a null ListValue
            // becomes "Copy".
            entity.ListValue += "Copy";
            // The entity returned by Add, not the local copy, goes into the list and becomes the
            // selection.
            entity = ServiceLocator.LookupListService.Add(entity);
            LookupLists.Add(entity);
            SelectedLookupList = entity;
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
            // Saves the current row before the selection moves to the new entity.
            Save();
            LookupList entity = new LookupList();
            entity.ListName = "new";
            entity.Active = true;
            entity = ServiceLocator.LookupListService.Add(entity);
            LookupLists.Add(entity);
            SelectedLookupList = entity;
            // With _last null, the next SelectionChanging for any non-null selection runs a save.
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
            if (SelectedLookupList == null)
            {
                return;
            }
            // Only a No answer cancels. The prompt shows the list name and value joined by a
            // hyphen.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedLookupList.ListName +"-"+ SelectedLookupList.ListValue + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) ==
                    MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            try
            {
                // Set before the service call so Save stays disabled while the row is removed and
                // the selection cleared.
                _deleting = true;
                // The position is taken before the service call and used after it to remove the
                // row from the list.
                var index = LookupLists.IndexOf(SelectedLookupList);
                ServiceLocator.LookupListService.Delete(SelectedLookupList);
                LookupLists.RemoveAt(index);
                // Null skips the scroll; the getter then falls back to the first remaining row.
                SelectedLookupList = null;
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
            // Saves the current row before leaving; ShowHome and ShowMenu keep the same
            // save-then-navigate order.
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
            // Pending edits are stored before the menu opens.
            Save();
            NavigationController.ShowNavigationMenu();
        }
    }
}
