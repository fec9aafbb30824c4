/*
 * Backs an admin screen for editing zip code records held in a lazily loaded list sorted by
 * ZipCode1, with commands to add, duplicate, delete, save and show audits. Save sends the selected
 * record to ServiceLocator.ZipCodeService and swaps the returned object into the list and the
 * selection. Selection changes, the Closing event and the navigation commands all call Save first.
 * The flags _saving, _deleting and _changingSelection stop Save from re-entering or running
 * mid-delete. A QueryableCollectionView wraps the same list, and jurisdictions load once, ordered
 * by Description.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.WPF.Views.Admin;
using System.Windows.Threading;
using Jury.WPF.Utility;
using Jury.Infrastructure.CrossCutting.Utilities.ErrorHandling.Exceptions;
using Jury.Infrastructure.CrossCutting.Utilities.ErrorHandling;
using System.Windows;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.WPF.ClientServices;
using Telerik.Windows.Data;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Jury.ServiceAgent;

namespace Jury.WPF.ViewModels.Admin
{
    public class ZipCodesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ZipCodesViewModel()
            : base()
        {
            // In design mode the Closing subscription is skipped, so a designer instance never
            // triggers saves.
            if (!NavigationController.IsInDesignMode)
            {
                SubScribeToEvents();
            }
        }

        private void SubScribeToEvents()
        {
            GetEvent<Events.Closing>().Subscribe(Closing);
        }

        public override void UnSubscribeToEvents()
        {
            GetEvent<Events.Closing>().Unsubscribe(Closing);
        }

        /// <summary>
        /// Each read returns a new command object bound to the same method.
        /// </summary>
        public ICommand ShowAuditsCommand
        {
            get { return new DelegateCommand(ShowAudits); }
        }

        private void ShowAudits()
        {
            try
            {
                IsBusy = true;
                // Only persisted records, with Id above 0, open the audit window, keyed "ZipCode"
                // with the one selected id.
                if (SelectedZipCode != null && SelectedZipCode.Id > 0)
                {
                    Dictionary<string, List<long>> d = new Dictionary<string, List<long>>();
                    d.Add("ZipCode", new List<long>() { SelectedZipCode.Id });
                    NavigationController.ShowAuditWindow(d, "Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Any Closing publication saves the current record; the bool argument is not used.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        private bool _isBusy = false;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        private ZipCode _selectedZipCode = null;
        public ZipCode SelectedZipCode
        {
            get
            {
                // With no selection and a non-empty list, the first zip code becomes the
                // selection, which is how a cleared selection recovers after Delete.
                if (_selectedZipCode == null
                && ZipCodes != null && ZipCodes.Count > 0)
                {
                    _selectedZipCode = ZipCodes[0];
                }
                return _selectedZipCode;
            }
            set
            {
                _selectedZipCode = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedZipCode"));

                if (value != null)
                {
                    // The grid is reached through ZipCodeView's static instance to scroll the new
                    // selection into view; null skips the scroll.
                    ZipCodeView.GetInstance().ZipCodesGrid.ScrollIntoView(value);
                }
            }
        }


        private ObservableCollection<ZipCode> _ZipCodes;
        public ObservableCollection<ZipCode> ZipCodes
        {
            get
            {
                if (_ZipCodes == null)
                {
                    // The first read loads every zip code from the service, sorted by ZipCode1,
                    // and caches the collection.
                    _ZipCodes = new ObservableCollection<ZipCode>(ServiceLocator.ZipCodeService.GetAllAndUpdateDBCopy().OrderBy(t => t.ZipCode1));
                }
                return _ZipCodes;
            }
            set
            {
                // Dropping the cached view forces ZipCodesCollection to wrap the replacement list
                // on its next read.
                _zipCodesCollection = null;
                _ZipCodes = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ZipCodes"));
                PropertyChanged(this, new PropertyChangedEventArgs("ZipCodesCollection"));
            }
        }

        private QueryableCollectionView _zipCodesCollection;
        public QueryableCollectionView ZipCodesCollection
        {
            get
            {
                // Created once over ZipCodes, so adds and removes on that collection reach the
                // grid's view.
                if (_zipCodesCollection == null && ZipCodes != null)
                {
                    _zipCodesCollection = new QueryableCollectionView(ZipCodes);
                }
                return _zipCodesCollection;
            }
        }

        private ObservableCollection<Jury.Domain.Entities.User> _users;
        public ObservableCollection<Jury.Domain.Entities.User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = new ObservableCollection<Jury.Domain.Entities.User>(ServiceLocator.UserService.GetAll());
                }
                return _users;
            }
            set
            {
                _users = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        public ICommand SaveCommand
        {
            get { return new SimpleDelegateCommand(Save); }
        }

        bool _saving = false;
        /// <summary>
        /// Returns early when not logged in, while deleting, with no selection, or when a save is
        /// already running; only then does the service call happen.
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn)
                return;

            if (_deleting)
                return;

            if (SelectedZipCode == null)
                return;

            if (_saving == true)
                return;

            // The flag is reset in finally, so a failed service call does not block later saves.
            _saving = true;
            try
            {
                TraceLogging.LogInfo("Save ZipCode - Start " + SelectedZipCode.ToString());
                var saved = ServiceLocator.ZipCodeService.ModifyAndUpdateDBCopy(SelectedZipCode);
                // The old object is found by IndexOf and its slot receives the returned object;
                // for example, index 7 is overwritten, and -1 leaves the list as it is.
                int savedIndex = ZipCodes.IndexOf(SelectedZipCode);
                if (savedIndex >= 0) ZipCodes[savedIndex] = saved;
                // Raising SelectedZipCode here can trigger bound handlers; a nested Save stops at
                // the _saving guard.
                SelectedZipCode = saved;
                TraceLogging.LogInfo("Save ZipCode - End");
            }
            finally
            {
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get { return new DelegateCommand(SelectionChanging); }
        }

        private void SelectionChanging()
        {
            if (_changingSelection == true)
                return;

            // Equal Ids on the last saved record and the current selection (both null counts as
            // equal) skip the save, so re-selecting Id 12 after saving Id 12 does nothing.
            if (_last?.Id == SelectedZipCode?.Id)
            {
                return;
            }

            _changingSelection = true;
            try
            {
                Save();
                _last = SelectedZipCode;
            }
            finally
            {
                _changingSelection = false;
            }
        }

        /// <summary>
        /// Set only after SelectionChanging saves; Add clears it so the following selection change
        /// saves.
        /// </summary>
        ZipCode _last = null;
        bool _changingSelection = false;


        public ICommand DuplicateCommand
        {
            get { return new DelegateCommand(Duplicate); }
        }

        private void Duplicate()
        {
            // Saving first means the copy reflects the source record's latest edits.
            Save();

            if (SelectedZipCode == null)
                return;

            var zipCode = SelectedZipCode.CopyWithoutIDs();
            // Only City gets the suffix, so "Springfield" becomes "SpringfieldCopy" while ZipCode1
            // stays the same.
            zipCode.City = zipCode.City + "Copy";
            zipCode = ServiceLocator.ZipCodeService.Add(zipCode);
            ZipCodes.Add(zipCode);
            SelectedZipCode = zipCode;
        }

        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(Add); }
        }

        private void Add()
        {
            Save();

            // New records come from ZipCode.CreateNew with ZipCode1 set to an empty string, and
            // the service's returned object is what gets listed and selected.
            var zipCode = Jury.Domain.Entities.ZipCode.CreateNew();
            zipCode.ZipCode1 = "";
            zipCode = ServiceLocator.ZipCodeService.Add(zipCode);
            ZipCodes.Add(zipCode);
            SelectedZipCode = zipCode;
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(Delete); }
        }

        bool _deleting = false;
        private void Delete()
        {
            // An empty list leaves SelectedZipCode null, so there is nothing to delete.
            if (SelectedZipCode == null)
                return;

            var res = _messageBoxService.Show("Are you sure you want to delete: " + SelectedZipCode.ZipCode1 + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo);
            // Any result other than No proceeds with the delete.
            if (res == MessageboxService.GenericMessageBoxResult.No) return;
            try
            {
                // While this flag is set, Save returns at once, so clearing the selection cannot
                // make the getter's fallback save ZipCodes[0] mid-delete.
                _deleting = true;
                // The position is taken before the service delete and used to remove the entry
                // from the list afterward.
                var index = ZipCodes.IndexOf(SelectedZipCode);
                ServiceLocator.ZipCodeService.Delete(SelectedZipCode);
                ZipCodes.RemoveAt(index);
                SelectedZipCode = null;
            }
            finally
            {
                _deleting = false;
            }
        }

        public ICommand ViewAdminCommand
        {
            get { return new SimpleDelegateCommand(ViewAdmin); }
        }

        private void ViewAdmin()
        {
            // The current record is saved before switching to the Admin workspace, as ShowHome and
            // ShowMenu also do.
            Save();
            NavigationController.NavigateToWorkspace(Jury.WPF.Views.Workspace.Admin);
        }

        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(ShowHome); }
        }

        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Jury.WPF.Views.Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new SimpleDelegateCommand(ShowMenu); }
        }

        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        private ObservableCollection<Jurisdiction> _jurisdictions;
        public ObservableCollection<Jurisdiction> Jurisdictions
        {
            get
            {
                if (_jurisdictions == null)
                {
                    // Loaded once from the jurisdiction service on first read, sorted by
                    // Description; the setter replaces the list and raises Jurisdictions.
                    _jurisdictions = new ObservableCollection<Jurisdiction>(ServiceLocator.JurisdictionService.GetAll().OrderBy(t=>t.Description));
                }
                return _jurisdictions;
            }
            set
            {
                _jurisdictions = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Jurisdictions"));
            }
        }
    }
}
