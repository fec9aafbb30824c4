/*
 * Backs the court-room administration screen. It loads every court room once through
 * CourtRoomService, sorted by Description, and exposes the rooms both as an ObservableCollection
 * and as a Telerik QueryableCollectionView for the grid. Save persists the selected room and runs
 * before the selection moves, before add, duplicate and navigation commands, and when a Closing
 * event is published. The flags _saving, _changingSelection and _deleting stop Save from
 * re-entering itself or running during a delete. _last remembers which room was saved at the last
 * selection change, and setting the selection scrolls the CourtRoomsView grid to that row.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.Utility;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;

using System;
using System.Windows;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Telerik.Windows.Data;
using Jury.WPF.Views;
using IMessageboxService = Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.Events;
using Jury.WPF.Views.Admin;
using Jury.Extensions;

namespace Jury.WPF.ViewModels.Admin
{
    public class CourtRoomsViewModel : Utility.ViewModelBase, INotifyPropertyChanged
    {
        #region private vars

        private bool _isBusy;
        private CourtRoom _selectedCourtRoom;
        private ObservableCollection<CourtRoom> _CourtRooms;
        /// <summary>
        /// Lazily built view over CourtRooms; it is cleared whenever CourtRooms is replaced so that
        /// it is rebuilt over the new list.
        /// </summary>
        private QueryableCollectionView _courtRoomsCollection;
        private ObservableCollection<User> _users;
        /// <summary>
        /// True while Save is running; a nested Save call returns immediately instead of persisting
        /// a second time.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// Court room recorded by the last SelectionChanging that saved; its Id is compared with
        /// the current selection to detect a real change.
        /// </summary>
        private CourtRoom _last;
        /// <summary>
        /// Set for the duration of SelectionChanging so that a nested selection-changing call is
        /// ignored.
        /// </summary>
        private bool _changingSelection;
        /// <summary>
        /// Set while Delete runs so that Save, whatever triggers it, does not write back the room
        /// being removed.
        /// </summary>
        private bool _deleting;

        #endregion

        #region public properties

        public event PropertyChangedEventHandler PropertyChanged;

        public CourtRoomsViewModel()
        {
            // Design-time instances make no event subscriptions, so a Closing event never reaches
            // Save in the designer.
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
        /// Mirrors SubScribeToEvents; without it, the Closing subscription keeps calling Save on
        /// this instance.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
            GetEvent<Closing>().Unsubscribe(Closing);
        }

        #region commands

        /// <summary>
        /// Each read builds a new DelegateCommand, so a binding that re-reads the property gets a
        /// fresh command object.
        /// </summary>
        public ICommand ShowAuditsCommand
        {
            get { return new DelegateCommand(ShowAudits); }
        }

        /// <summary>
        /// Opens the audit window only for a selected room with an Id above zero; IsBusy is cleared
        /// in finally even if the window call throws.
        /// </summary>
        private void ShowAudits()
        {
            try
            {
                IsBusy = true;
                if (this.SelectedCourtRoom != null && this.SelectedCourtRoom.Id > 0)
                {
                    // The key is the entity type name ("CourtRoom") and the value is a one-element
                    // list holding the room's Id, e.g. { "CourtRoom": [42] } for Id 42.
                    var diciontary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>>
                    {
                        { nameof(CourtRoom), new System.Collections.Generic.List<long>{ SelectedCourtRoom.Id} }
                    };

                    NavigationController.ShowAuditWindow(diciontary, "Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Handles the Closing event that MainViewModel publishes; the bool payload is ignored and
        /// pending edits are saved.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        #endregion

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(IsBusy)));
            }
        }

        /// <summary>
        /// Reading this property has a side effect: when nothing is selected and the list has
        /// items, the first room becomes the selection, so after Delete sets it to null the next
        /// read picks index 0.
        /// </summary>
        public CourtRoom SelectedCourtRoom
        {
            get
            {
                if (_selectedCourtRoom == null && CourtRooms != null && CourtRooms.Count > 0)
                {
                    _selectedCourtRoom = CourtRooms[0];
                }
                return _selectedCourtRoom;
            }
            set
            {
                _selectedCourtRoom = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(SelectedCourtRoom)));

                // Scrolling goes through the view's static instance, so setting a non-null value
                // relies on CourtRoomsView already existing.
                if (value != null)
                    CourtRoomsView.GetInstance().CourtRoomsGrid.ScrollIntoView(value);
            }
        }

        public ObservableCollection<CourtRoom> CourtRooms
        {
            get
            {
                // The first read loads all rooms via GetAllAndUpdateDBCopy, ordered by
                // Description; later reads return the same collection, and rooms added afterwards
                // are appended rather than re-sorted.
                if (_CourtRooms == null)
                {
                    _CourtRooms = new ObservableCollection<CourtRoom>(ServiceLocator.CourtRoomService.GetAllAndUpdateDBCopy()
                       .OrderBy(t => t.Description));
                }
                return _CourtRooms;
            }
            set
            {
                // The cached view is dropped first so that the CourtRoomsCollection notification
                // below makes bindings rebuild the wrapper around the new list.
                _courtRoomsCollection = null;
                _CourtRooms = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(CourtRooms)));
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(CourtRoomsCollection)));
            }
        }

        public QueryableCollectionView CourtRoomsCollection
        {
            get
            {
                if (_courtRoomsCollection == null && CourtRooms != null)
                {
                    _courtRoomsCollection = new QueryableCollectionView(CourtRooms);
                }
                return _courtRoomsCollection;
            }
        }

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
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(Users)));
            }
        }

        public ICommand SaveCommand
        {
            get { return new Utility.SimpleDelegateCommand(Save); }
        }

        /// <summary>
        /// Persists the selected room and swaps the service's returned instance into both the list
        /// and the selection. The guards are checked in order: not logged in, delete in progress,
        /// nothing to save, already saving.
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn)
            {
                return;
            }

            if (_deleting)
            {
                return;
            }

            // Reading through the getter here can auto-select the first room, so Save may persist
            // index 0 when no explicit selection was made.
            if (SelectedCourtRoom == null)
            {
                return;
            }

            if (_saving)
            {
                return;
            }

            _saving = true;
            try
            {
                TraceLogging.LogInfo("Save CourtRoom - Start " + SelectedCourtRoom?.ToString());
                // ModifyAndUpdateDBCopy returns the stored entity, which then replaces the edited
                // instance.
                var saved = ServiceLocator.CourtRoomService.ModifyAndUpdateDBCopy(SelectedCourtRoom);
                // The index is looked up by the old instance before replacement; -1 means the room
                // is not in the list, and then only the selection is updated.
                int savedIndex = CourtRooms.IndexOf(SelectedCourtRoom);
                if (savedIndex >= 0) CourtRooms[savedIndex] = saved;
                // Setting the selection raises a notification and scrolls the grid; if that leads
                // back into Save, _saving makes the nested call return.
                SelectedCourtRoom = saved;
                TraceLogging.LogInfo("Save CourtRoom - End");
            }
            finally
            {
                // The flag is reset in finally so that a failed service call does not block every
                // later save.
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get { return new DelegateCommand(SelectionChanging); }
        }

        /// <summary>
        /// Saves only when the selected Id differs from the one recorded at the last selection
        /// change, then records the new selection in _last.
        /// </summary>
        private void SelectionChanging()
        {
            if (_changingSelection)
            {
                return;
            }

            // Two nulls count as unchanged; e.g. _last Id 3 with selected Id 3 skips the save,
            // while Id 3 against Id 7 saves.
            if (_last?.Id == SelectedCourtRoom?.Id)
            {
                //Selection didn't change
                return;
            }

            _changingSelection = true;
            try
            {
                Save();
                _last = SelectedCourtRoom;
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
            // Saving first makes the copy include any unsaved edits to the source room.
            Save();
            if (SelectedCourtRoom == null)
            {
                return;
            }
            CourtRoom CourtRoomCopy = SelectedCourtRoom.CopyWithoutIDs();
            // The suffix marks the copy, e.g. Code "R1" and Description "Main" become "R1Copy" and
            // "MainCopy".
            CourtRoomCopy.Code += "Copy";
            CourtRoomCopy.Description += "Copy";

            CourtRoomCopy = ServiceLocator.CourtRoomService.Add(CourtRoomCopy);
            // The copy is appended at the end of the list, not at its Description-sorted position,
            // until the list is reloaded.
            CourtRooms.Add(CourtRoomCopy);
            SelectedCourtRoom = CourtRoomCopy;
        }


        public ICommand AddCommand
        {
            get { return new Utility.SimpleDelegateCommand(Add); }
        }

        /// <summary>
        /// Creates a room with Description "new" and stores it through the service first, so the
        /// list holds the returned entity; that entity is then selected.
        /// </summary>
        private void Add()
        {
            Save();
            CourtRoom toAddCourtRoom = CourtRoom.CreateNew();
            toAddCourtRoom.Description = "new";
            toAddCourtRoom = ServiceLocator.CourtRoomService.Add(toAddCourtRoom);
            CourtRooms.Add(toAddCourtRoom);
            SelectedCourtRoom = toAddCourtRoom;
            // Clearing _last makes the next SelectionChanging see a change whenever the selection
            // is not null, so the new room is saved then.
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get { return new Utility.SimpleDelegateCommand(Delete); }
        }

        private void Delete()
        {
            if (SelectedCourtRoom == null)
            {
                return;
            }
            // Only an explicit No cancels; any other result goes on to the delete.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedCourtRoom.Description + "?", "Confirm Delete",
                               IMessageboxService.GenericMessageBoxButton.YesNo) == IMessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            try
            {
                // The flag is set inside try so that finally always clears it, even if the service
                // delete throws.
                _deleting = true;
                // The index is taken before the service delete, and the list item is removed only
                // after the service call returns.
                int oldIndex = CourtRooms.IndexOf(SelectedCourtRoom);
                ServiceLocator.CourtRoomService.Delete(SelectedCourtRoom);
                CourtRooms.RemoveAt(oldIndex);

                // A null selection lets the getter fall back to the first remaining room on its
                // next read.
                SelectedCourtRoom = null;
            }
            finally
            {
                _deleting = false;
            }
        }

        public ICommand ViewAdminCommand
        {
            get { return new Utility.SimpleDelegateCommand(ViewAdmin); }
        }

        /// <summary>
        /// ViewAdmin, ShowHome and ShowMenu each save before leaving, so edits are not lost on
        /// navigation.
        /// </summary>
        private void ViewAdmin()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }

        public ICommand ShowHomeCommand
        {
            get { return new Utility.SimpleDelegateCommand(ShowHome); }
        }

        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new Utility.SimpleDelegateCommand(ShowMenu); }
        }

        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        #endregion
    }
}
