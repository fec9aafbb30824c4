/*
 * Backs an admin screen for editing GL number records held in a lazily loaded, code-sorted list,
 * with commands to add, duplicate, delete, save and show audits. Save persists the selected record
 * through ServiceLocator.GLNumberService and puts the returned object back into the list and the
 * selection. Selection changes, the Closing event and every navigation command call Save first.
 * The flags _saving, _deleting and _changingSelection keep Save from re-entering or running during
 * a delete. A filterable QueryableCollectionView is built over the same list that the grid shows.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.WPF.Views.Admin;
using System.Threading;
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
    public class GLNumbersViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public GLNumbersViewModel()
            : base()
        {
            // Subscribing is skipped in design mode, so a designer instance never saves when
            // Closing is published.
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
        /// Each read of a command property builds a new command object around the same private
        /// method.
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
                // Records with Id 0 or less get no audit window; the dictionary sends one entry
                // keyed "GLNumber" holding the single selected id.
                if (SelectedGLNumber != null && SelectedGLNumber.Id > 0)
                {
                    Dictionary<string, List<long>> d = new Dictionary<string, List<long>>();
                    d.Add("GLNumber", new List<long>() { SelectedGLNumber.Id });
                    NavigationController.ShowAuditWindow(d, "Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The bool from the Closing event is ignored; any Closing publication runs Save.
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

        private GLNumber _selectedGLNumber = null;
        public GLNumber SelectedGLNumber
        {
            get
            {
                // The getter falls back to the first list item whenever nothing is selected, so
                // after Delete sets the selection to null, the next read returns GLNumbers[0] if
                // the list is not empty.
                if (_selectedGLNumber == null
                && GLNumbers != null && GLNumbers.Count > 0)
                {
                    _selectedGLNumber = GLNumbers[0];
                }
                return _selectedGLNumber;
            }
            set
            {
                _selectedGLNumber = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedGLNumber"));

                // Scrolling goes through the view's static instance, so the grid row for a newly
                // set record comes into view; a null value skips the scroll.
                if (value != null)
                {
                    GLNumbersView.GetInstance().GLNumbersGrid.ScrollIntoView(value);
                }
            }
        }


        private ObservableCollection<GLNumber> _GLNumbers;
        public ObservableCollection<GLNumber> GLNumbers
        {
            get
            {
                // The first read loads every record from the service, ordered by Code; later reads
                // return the same instance.
                if (_GLNumbers == null)
                {
                    _GLNumbers = new ObservableCollection<GLNumber>(ServiceLocator.GLNumberService.GetAllAndUpdateDBCopy().OrderBy(t => t.Code));
                }
                return _GLNumbers;
            }
            set
            {
                // Clearing the cached view makes GLNumbersCollection wrap the new list on its next
                // read, and both notifications tell bindings to re-read.
                _glNumbersCollection = null;
                _GLNumbers = value;
                PropertyChanged(this, new PropertyChangedEventArgs("GLNumbers"));
                PropertyChanged(this, new PropertyChangedEventArgs("GLNumbersCollection"));
            }
        }

        private QueryableCollectionView _glNumbersCollection;
        public QueryableCollectionView GLNumbersCollection
        {
            get
            {
                // Built once over GLNumbers, so items added to or removed from that
                // ObservableCollection reach the view without rebuilding it.
                if (_glNumbersCollection == null && GLNumbers != null)
                {
                    _glNumbersCollection = new QueryableCollectionView(GLNumbers);
                }
                return _glNumbersCollection;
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
        /// The guards run in order: not logged in, a delete in progress, no selection, or a save
        /// already running all return without calling the service.
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn)
                return;

            if (_deleting)
                return;

            if (SelectedGLNumber == null)
                return;

            if (_saving == true)
                return;

            // The flag is cleared in finally, so an exception from the service still leaves later
            // saves possible.
            _saving = true;
            try
            {
                TraceLogging.LogInfo("Save GLNumber - Start " + SelectedGLNumber.ToString());
                var saved = ServiceLocator.GLNumberService.ModifyAndUpdateDBCopy(SelectedGLNumber);
                // The lookup uses the object still selected; for example, if it sits at index 3,
                // slot 3 receives the returned object, and at -1 only the selection is replaced.
                int savedIndex = GLNumbers.IndexOf(SelectedGLNumber);
                if (savedIndex >= 0) GLNumbers[savedIndex] = saved;
                // Assigning the selection raises SelectedGLNumber and scrolls again; a Save
                // started from that notification returns at the _saving guard.
                SelectedGLNumber = saved;
                TraceLogging.LogInfo("Save GLNumber - End");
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

            // When the last saved record and the current selection have the same Id (or both are
            // null), nothing is saved; for example, _last.Id 5 against a selected Id 5 returns
            // here.
            if (_last?.Id == SelectedGLNumber?.Id)
            {
                return;
            }

            _changingSelection = true;
            try
            {
                Save();
                _last = SelectedGLNumber;
            }
            finally
            {
                _changingSelection = false;
            }
        }

        /// <summary>
        /// Holds the record that SelectionChanging saved most recently; Add clears it so the next
        /// selection change always saves.
        /// </summary>
        GLNumber _last = null;
        bool _changingSelection = false;


        public ICommand DuplicateCommand
        {
            get { return new DelegateCommand(Duplicate); }
        }

        private void Duplicate()
        {
            // Pending edits on the source record are saved before the copy is taken from it.
            Save();

            if (SelectedGLNumber == null)
                return;

            var glNumber = SelectedGLNumber.CopyWithoutIDs();
            // Both text fields get the suffix, so code "A1" with description "Rent" becomes
            // "A1Copy" and "RentCopy".
            glNumber.Code = glNumber.Code + "Copy";
            glNumber.Description = glNumber.Description + "Copy";
            // The object returned by Add replaces the local one, and that is what goes into the
            // list and becomes selected.
            glNumber = ServiceLocator.GLNumberService.Add(glNumber);
            GLNumbers.Add(glNumber);
            SelectedGLNumber = glNumber;
        }

        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(Add); }
        }

        private void Add()
        {
            Save();

            // A new record starts with code "new", active, and DonateAccount false.
            var glNumber = new Jury.Domain.Entities.GLNumber();
            glNumber.Code = "new";
            glNumber.Active = true;
            glNumber.DonateAccount = false;
            glNumber = ServiceLocator.GLNumberService.Add(glNumber);
            GLNumbers.Add(glNumber);
            SelectedGLNumber = glNumber;
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(Delete); }
        }

        bool _deleting = false;
        private void Delete()
        {
            // An empty list leaves SelectedGLNumber null, so there is nothing to delete.
            if (SelectedGLNumber == null)
                return;

            var res = _messageBoxService.Show("Are you sure you want to delete: " + SelectedGLNumber.Code + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo);
            // Only an explicit No cancels; any other result goes on to delete.
            if (res == MessageboxService.GenericMessageBoxResult.No) return;
            try
            {
                // Setting the flag before the selection is cleared blocks any Save called while
                // the delete runs, because a read of SelectedGLNumber would otherwise fall back to
                // GLNumbers[0] and save it.
                _deleting = true;
                // The index is taken before the service call, and RemoveAt uses that position
                // afterward.
                var index = GLNumbers.IndexOf(SelectedGLNumber);
                ServiceLocator.GLNumberService.Delete(SelectedGLNumber);
                GLNumbers.RemoveAt(index);
                SelectedGLNumber = null;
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
            // Each navigation command saves the current record before it leaves the screen or
            // opens the menu.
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

        /// <summary>
        /// Invoke blocks until the dispatcher reaches Background priority, so queued
        /// higher-priority work such as rendering and input runs before this returns.
        /// </summary>
        public static void DoEvents()
        {
            Application
            .Current
            .Dispatcher
            .Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        private ObservableCollection<String> _states;
        public ObservableCollection<String> States
        {
            get
            {
                // The list comes from Singleton.GetStates on first read and is cached after that.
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
    }
}
