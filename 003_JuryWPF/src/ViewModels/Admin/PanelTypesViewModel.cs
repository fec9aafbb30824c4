/*
 * Backs an admin screen for editing panel types. The list is loaded once from the panel type
 * service, sorted by description, and exposed both as an observable collection and as a Telerik
 * queryable view, with one entry tracked as the selection. Save persists only the selected entry,
 * and the add, duplicate, selection-change and navigation commands, as well as the Closing event,
 * call it first. The _saving, _deleting and _changingSelection flags keep these paths from
 * nesting, and a running delete suppresses saves.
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
    public class PanelTypesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region Constructor
        /// <summary>
        /// Outside the designer the Closing event is subscribed; UnSubscribeToEvents removes that
        /// handler again.
        /// </summary>
        public PanelTypesViewModel()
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
        /// Opens the audit window only for a selected entry with a positive Id, mapping the single
        /// key "PanelType" to that one Id; IsBusy is reset in finally even if the call throws.
        /// </summary>
        void ShowAudits()
        {
            try
            {
                IsBusy = true;
                if (SelectedPanelType != null && SelectedPanelType.Id > 0)
                {
                    var keys = new Dictionary<string, List<long>>();
                    keys.Add("PanelType", new List<long>() { SelectedPanelType.Id });

                    NavigationController.ShowAuditWindow(keys, "Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The event's bool is ignored; any closing saves the current entry.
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
        ObservableCollection<Questionnaire> _questionnaires;
        public ObservableCollection<Questionnaire> Questionnaires
        {
            get
            {
                if (_questionnaires == null)
                {
                    // Loaded on first read and sorted by Description, then cached until the setter
                    // replaces it.
                    _questionnaires = new ObservableCollection<Questionnaire>(ServiceLocator.QuestionnaireService.GetAll().OrderBy(t => t.Description));
                }
                return _questionnaires;
            }
            set
            {
                _questionnaires = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Questionnaires"));
            }
        }
        PanelType _selectedPanelType;

        /// <summary>
        /// With nothing selected, the getter falls back to the first entry, which can trigger the
        /// initial load of PanelTypes; it stays null only while the list is empty.
        /// </summary>
        public PanelType SelectedPanelType
        {
            get
            {
                if (_selectedPanelType == null && PanelTypes != null && PanelTypes.Count > 0)
                {
                    _selectedPanelType = PanelTypes[0];
                }
                return _selectedPanelType;
            }
            set
            {
                _selectedPanelType = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedPanelType"));

                if (value != null)
                {
                    // Scrolls the grid of the singleton panel types view to the new selection; a
                    // null selection skips this.
                    PanelTypesView.GetInstance().PanelTypesGrid.ScrollIntoView(value);
                }
            }
        }


        ObservableCollection<PanelType> _PanelTypes;
        public ObservableCollection<PanelType> PanelTypes
        {
            get
            {
                // Fetched once and sorted by Description; entries added later by Add or Duplicate
                // go to the end, not into sorted position.
                if (_PanelTypes == null)
                {
                    _PanelTypes = new ObservableCollection<PanelType>(
                        ServiceLocator.PanelTypeService.GetAllAndUpdateDBCopy().OrderBy(t => t.Description));
                }
                return _PanelTypes;
            }
            set
            {
                // Dropping the cached view makes PanelTypesCollection wrap the new list on its
                // next read; both notifications are raised so bindings to either property refresh.
                _panelTypesCollection = null;
                _PanelTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs("PanelTypes"));
                PropertyChanged(this, new PropertyChangedEventArgs("PanelTypesCollection"));
            }
        }

        QueryableCollectionView _panelTypesCollection;
        public QueryableCollectionView PanelTypesCollection
        {
            get
            {
                if (_panelTypesCollection == null && PanelTypes != null)
                {
                    _panelTypesCollection = new QueryableCollectionView(PanelTypes);
                }
                return _panelTypesCollection;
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
        /// Returns without writing when no one is logged in, a delete is running, nothing is
        /// selected or a save is already under way; the last check makes a nested call, such as one
        /// reached through the selection change below, return at once.
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn) return;

            if (_deleting) return;

            if (SelectedPanelType == null) return;

            if (_saving == true) return;
            _saving = true;
            try
            {
                TraceLogging.LogInfo("Save PanelType - Start " + SelectedPanelType.ToString());
                // The entity returned by the service replaces the edited instance at the same
                // index and becomes the selection; if the edited instance is not in the list
                // (index -1), only the selection changes.
                var saved = ServiceLocator.PanelTypeService.ModifyAndUpdateDBCopy(this.SelectedPanelType);
                int savedIndex = this.PanelTypes.IndexOf(this.SelectedPanelType);
                if (savedIndex >= 0) this.PanelTypes[savedIndex] = saved;
                this.SelectedPanelType = saved;
                TraceLogging.LogInfo("Save PanelType - End");
            }
            finally
            {
                // Cleared in finally so a failing service call does not block later saves.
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

        /// <summary>
        /// _last holds the entry recorded after the previous save made through this command.
        /// </summary>
        bool _changingSelection;
        PanelType _last;
        void SelectionChanging()
        {
            if (_changingSelection) return;

            // Comparison is by Id, so the saved instance of the same entry is not a change; _last
            // Id 5 and selected Id 5 return here, as do two nulls.
            if (_last?.Id == SelectedPanelType?.Id) return;

            _changingSelection = true;
            try
            {
                // Saves whatever is selected when the command runs, then keeps it as the baseline.
                Save();
                _last = SelectedPanelType;
            }
            finally
            {
                _changingSelection = false;
            }
        }
        #endregion SelectionChangingCommand

        #region DuplicateCommand
        public ICommand DuplicateCommand
        {
            get { return new DelegateCommand(Duplicate); }
        }

        void Duplicate()
        {
            // Saving first makes the copy carry the source entry's latest edits.
            Save();

            if (SelectedPanelType == null) return;

            PanelType PanelType = SelectedPanelType.CopyWithoutIDs();
            // Appended with no separator, so "Standard" becomes "StandardCopy".
            PanelType.Description += "Copy";
            // The stored entity returned by the service, not the local copy, is listed and
            // selected.
            PanelType = ServiceLocator.PanelTypeService.Add(PanelType);
            PanelTypes.Add(PanelType);

            SelectedPanelType = PanelType;
        }
        #endregion DuplicateCommand

        #region AddCommand
        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(Add); }
        }

        void Add()
        {
            this.Save();

            PanelType PanelType = PanelType.CreateNew();
            PanelType.Description = "new";
            PanelType = ServiceLocator.PanelTypeService.Add(PanelType);
            PanelTypes.Add(PanelType);

            this.SelectedPanelType = PanelType;
            // A null _last compares unequal to the new entry's Id, so the next selection change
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
            // Does nothing when no entry is selected. Anything other than an explicit No proceeds
            // with the delete.
            if (this.SelectedPanelType == null) return;
            if (this._messageBoxService.Show("Are you sure you want to delete: "
                + this.SelectedPanelType.Description + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            try
            {
                // While this flag is set, Save returns at once, so clearing the selection below
                // writes nothing back.
                _deleting = true;
                // The position is read before the service delete so the same instance can be
                // removed afterwards.
                int index = this.PanelTypes.IndexOf(this.SelectedPanelType);
                ServiceLocator.PanelTypeService.Delete(this.SelectedPanelType);
                this.PanelTypes.RemoveAt(index);
                // The next read of SelectedPanelType then falls back to the first remaining entry.
                this.SelectedPanelType = null;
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
            // Each navigation command saves first; Save's own guards decide whether anything is
            // written.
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
