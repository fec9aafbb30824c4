/*
 * Backs an admin screen for jurisdictions using the same pattern as the judges screen, without
 * child rows. The jurisdiction list is loaded lazily from the service, sorted by Description, and
 * exposed to the grid through a Telerik QueryableCollectionView. Commands, selection changes and
 * the Closing event call Save first, and Save replaces the edited jurisdiction in the list and
 * selection with the service's returned instance. The _saving, _deleting and _changingSelection
 * flags make Save and SelectionChanging return early while a save, delete or selection save is
 * already running.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Jury.Application.Procedures.Entities.Audits;
using Jury.Application.Procedures.Entities.Singleton;
using Jury.Domain.Entities;
using Jury.Domain.Entities.Notifications;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.ServiceAgent.Admin;
using Jury.WPF.ClientServices;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Telerik.Windows.Data;

namespace Jury.WPF.ViewModels.Admin
{
    public class JurisdictionsViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isBusy;
        private Jurisdiction _selectedJurisdiction;
        private ObservableCollection<Jurisdiction> _Jurisdictions;
        private QueryableCollectionView _JurisdictionCollection;
        private ObservableCollection<User> _users;
        /// <summary>
        /// Set while Save runs so that nested calls to Save return at once.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// The jurisdiction SelectionChanging last saved for. It is compared by Id to skip repeated
        /// notifications.
        /// </summary>
        private Jurisdiction _last;
        private bool _changingSelection;
        /// <summary>
        /// Makes Save do nothing while Delete removes the selected jurisdiction.
        /// </summary>
        private bool _deleting;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public JurisdictionsViewModel()
        {
            // Subscribes only outside the designer.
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

        public ICommand ShowAuditsCommand
        {
            get { return new DelegateCommand(ShowAudits); }
        }

        private void ShowAudits()
        {
            try
            {
                IsBusy = true;
                // Nothing opens when no jurisdiction is selected or its Id is 0 or negative.
                if (SelectedJurisdiction != null && SelectedJurisdiction.Id > 0)
                {
                    // Only the jurisdiction's own Id is sent. For example, Id 4 gives
                    // {"Jurisdiction":[4]}.
                    Dictionary<String, List<long>> dict = new Dictionary<string, List<long>>(){ { "Jurisdiction", new List<long>(){ SelectedJurisdiction.Id} }
                                                                                           };

                    NavigationController.ShowAuditWindow(dict, "Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void Closing(bool value)
        {
            // Saves the selected jurisdiction whenever Closing is published; the bool is ignored.
            Save();
        }

        #region Properties

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy")); }
        }

        public Jurisdiction SelectedJurisdiction
        {
            // Falls back to the first jurisdiction without notifying, which also loads the list.
            get { if (_selectedJurisdiction == null && Jurisdictions != null && Jurisdictions.Count > 0) { _selectedJurisdiction = Jurisdictions[0]; } return _selectedJurisdiction; }
            set
            {
                _selectedJurisdiction = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedJurisdiction"));

                if (value != null)
                {
                    // Scrolling uses the JurisdictionsView singleton's grid.
                    JurisdictionsView.GetInstance().JurisdictionsGrid.ScrollIntoView(value);
                }
            }
        }

        public ObservableCollection<Jurisdiction> Jurisdictions
        {
            // Loaded once, sorted ascending by Description. Later additions are appended unsorted.
            get { if (_Jurisdictions == null) { _Jurisdictions = new ObservableCollection<Jurisdiction>(ServiceLocator.JurisdictionService.GetAllAndUpdateDBCopy().OrderBy((Jurisdiction t) => t.Description)); } return _Jurisdictions; }
            // Dropping the cached view makes JurisdictionsCollection rebuild over the new list.
            set { _JurisdictionCollection = null; _Jurisdictions = value; PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Jurisdictions")); PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("JurisdictionsCollection")); }
        }

        public QueryableCollectionView JurisdictionsCollection
        {
            // Built once over Jurisdictions and reused, so list changes show through it.
            get { if (_JurisdictionCollection == null && Jurisdictions != null) { _JurisdictionCollection = new QueryableCollectionView(Jurisdictions); } return _JurisdictionCollection; }
        }

        public ObservableCollection<User> Users
        {
            get { if (_users == null) { _users = new ObservableCollection<User>(ServiceLocator.UserService.GetAll()); } return _users; }
            set { _users = value; PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Users")); }
        }

        #endregion

        #region Commands

        public ICommand SaveCommand
        {
            get { return new SimpleDelegateCommand(Save); }
        }

        /// <summary>
        /// Returns silently when not logged in, while deleting, with no jurisdiction, or during
        /// another save. Without an explicit choice, the first jurisdiction is saved.
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn)
            { return; }
            if (_deleting)
            {
                return;
            }
            if (SelectedJurisdiction == null)
            { return; }
            if (_saving)
            { return; }
            _saving = true;

            try
            {
                TraceLogging.LogInfo("Save Jurisdiction - Start " + SelectedJurisdiction);
                // The returned instance replaces the edited one in the list. If IndexOf gives -1,
                // the list is left unchanged.
                var saved = ServiceLocator.JurisdictionService.ModifyAndUpdateDBCopy(SelectedJurisdiction);
                int savedIndex = Jurisdictions.IndexOf(SelectedJurisdiction);
                if (savedIndex >= 0) Jurisdictions[savedIndex] = saved;
                // Reassigning the selection scrolls the grid to the saved instance.
                SelectedJurisdiction = saved;
                TraceLogging.LogInfo("Save Jurisdiction - End");
            }
            finally
            {
                // Cleared even if the service throws.
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get { return new DelegateCommand(SelectionChanging); }
        }

        private void SelectionChanging()
        {
            if (_changingSelection)
            {
                return;
            }

            // Equal Ids, including two nulls, mean this selection was already handled.
            if (_last?.Id == SelectedJurisdiction?.Id)
            {
                //Getting spammed multiple times
                return;
            }

            _changingSelection = true;

            try
            {
                Save();

                _last = SelectedJurisdiction;
            }
            finally
            {
                _changingSelection = false;
            }
        }

        public ICommand DuplicateCommand
        {
            get { return new DelegateCommand(Duplicate); }
        }

        private void Duplicate()
        {
            // Saves first so the copy includes pending edits.
            Save();

            if (SelectedJurisdiction == null)
            { return; }

            Jurisdiction ret = SelectedJurisdiction.CopyWithoutIDs();

            // Both fields get "Copy" with no separator. Code "TX" becomes "TXCopy".
            ret.Code += "Copy";
            ret.Description += "Copy";

            ret = ServiceLocator.JurisdictionService.Add(ret);
            Jurisdictions.Add(ret);
            SelectedJurisdiction = ret;
        }

        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(Add); }
        }

        private void Add()
        {
            Save();

            Jurisdiction ret = Jurisdiction.CreateNew();

            // A new jurisdiction gets Description "new" and is created through the service before
            // it is shown.
            ret.Description = "new";

            ret = ServiceLocator.JurisdictionService.Add(ret);
            Jurisdictions.Add(ret);
            SelectedJurisdiction = ret;
            // With _last cleared, the next SelectionChanging saves unless the selection is null.
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(Delete); }
        }

        private void Delete()
        {
            if (SelectedJurisdiction == null)
                return;
            // Only a No answer cancels the delete.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedJurisdiction.Description + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            { return; }
            try
            {
                _deleting = true;
                // The index is taken before the service delete so the row can be removed by
                // position afterwards.
                int indx = Jurisdictions.IndexOf(SelectedJurisdiction);
                ServiceLocator.JurisdictionService.Delete(SelectedJurisdiction);
                Jurisdictions.RemoveAt(indx);
                // Afterwards the getter falls back to the first remaining jurisdiction.
                SelectedJurisdiction = null;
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
            // Saves before switching to the admin workspace.
            Save();

            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }

        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(ShowHome); }
        }

        public void ShowHome()
        {
            // Saves before navigating home.
            Save();

            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new SimpleDelegateCommand(ShowMenu); }
        }

        public void ShowMenu()
        {
            // Saves before opening the navigation menu.
            Save();

            NavigationController.ShowNavigationMenu();
        }

        #endregion
    }
}
