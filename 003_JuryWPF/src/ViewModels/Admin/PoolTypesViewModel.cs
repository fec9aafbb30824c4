/*
 * Backs an admin screen for listing, editing, adding, duplicating and deleting pool types,
 * persisting each change through the pool type service. Pool types and the lookup lists (users,
 * fees, questionnaires, jurisdictions, states) load lazily on first read and are then cached. Save
 * is the shared step: it runs when the window closes, before a selection change, an add, a
 * duplicate and any navigation. The flags _saving, _deleting and _changingSelection keep these
 * paths from re-entering one another. After a save, the entity the service returns replaces the
 * edited one in the list, and a fee refresh is published.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Jury.WPF.ViewModels;

namespace Jury.WPF.ViewModels.Admin
{

    public class PoolTypesViewModel : ViewModelBase, INotifyPropertyChanged
    {

        private bool _isBusy;

        /// <summary>
        /// Left null until read; the SelectedPoolType getter then fills it with the first pool
        /// type, so clearing the selection falls back to the top row.
        /// </summary>
        private PoolType _selectedPoolType;

        private System.Collections.ObjectModel.ObservableCollection<PoolType> _PoolTypes;

        /// <summary>
        /// Cached view over PoolTypes; the PoolTypes setter clears it so the next read wraps the
        /// new collection.
        /// </summary>
        private Telerik.Windows.Data.QueryableCollectionView _poolTypesCollection;

        private System.Collections.ObjectModel.ObservableCollection<User> _users;

        /// <summary>
        /// Set for the length of one Save, so a Save reached again while one is running returns at
        /// once.
        /// </summary>
        private bool _saving;

        /// <summary>
        /// Pool type recorded after the last selection-change save, compared by Id to skip repeat
        /// saves; Add resets it to null.
        /// </summary>
        private PoolType _last;

        private bool _changingSelection;

        /// <summary>
        /// Set while Delete removes an item and clears the selection, so any Save reached meanwhile
        /// does nothing.
        /// </summary>
        private bool _deleting;

        private System.Collections.ObjectModel.ObservableCollection<Fee> _fees;

        private System.Collections.ObjectModel.ObservableCollection<Questionnaire> _questionnaires;

        private System.Collections.ObjectModel.ObservableCollection<Jurisdiction> _jurisdictions;

        private System.Collections.ObjectModel.ObservableCollection<string> _states;

        public event PropertyChangedEventHandler PropertyChanged;

        public PoolTypesViewModel()
        {
            // Event subscription is skipped in design mode, so the designer creates the view model
            // without hooking the closing event.
            if (!NavigationController.IsInDesignMode)
            {
                this.SubScribeToEvents();
            }
        }

        private void SubScribeToEvents()
        {
            this.GetEvent<Jury.WPF.Events.Closing>().Subscribe(new Action<bool>(this.Closing));
        }

        public override void UnSubscribeToEvents()
        {
            // Counterpart to SubScribeToEvents, detaching the Closing handler.
            this.GetEvent<Jury.WPF.Events.Closing>().Unsubscribe(new Action<bool>(this.Closing));
        }

        public ICommand ShowAuditsCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return new DelegateCommand(new Action(ShowAudits));
            }
        }

        private void ShowAudits()
        {
            try
            {
                this.IsBusy = true;
                // Audits open only for a selected pool type with a positive Id, passed under the
                // key "PoolType" as a one-item list.
                if (this.SelectedPoolType != null && this.SelectedPoolType.Id > 0)
                {
                    var args = new Dictionary<string, List<long>>() { { "PoolType", new List<long>() { SelectedPoolType.Id } } };
                    NavigationController.ShowAuditWindow(args, "Audits");
                }
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        private void Closing(bool value)
        {
            // The flag is ignored; closing always attempts to save pending edits, subject to
            // Save's own guards.
            this.Save();
        }

        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }
            set
            {
                this._isBusy = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public PoolType SelectedPoolType
        {
            get
            {
                // Reading PoolTypes here can trigger the first service load.
                if (this._selectedPoolType == null && this.PoolTypes is object && this.PoolTypes.Count > 0)
                {
                    this._selectedPoolType = this.PoolTypes[0];
                }
                return this._selectedPoolType;
            }
            set
            {
                this._selectedPoolType = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("SelectedPoolType"));
                if (value != null)
                {
                    // Scrolling goes through the view's static instance, so the setter assumes
                    // that view exists whenever a non-null value is set.
                    PoolTypesView.GetInstance().PoolTypesGrid.ScrollIntoView(value);
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<PoolType> PoolTypes
        {
            get
            {
                if (this._PoolTypes is null)
                {
                    // Sorted by Description only on this first load; items added later by Add or
                    // Duplicate are appended at the end.
                    this._PoolTypes = new System.Collections.ObjectModel.ObservableCollection<PoolType>(from t in ServiceLocator.PoolTypeService.GetAllAndUpdateDBCopy() orderby t.Description select t);
                }
                return this._PoolTypes;
            }
            set
            {
                // The cached view is dropped before the swap, and both properties are announced so
                // bindings re-read PoolTypesCollection against the new list.
                this._poolTypesCollection = null;
                this._PoolTypes = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("PoolTypes"));
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("PoolTypesCollection"));
            }
        }

        public Telerik.Windows.Data.QueryableCollectionView PoolTypesCollection
        {
            get
            {
                if (this._poolTypesCollection is null && PoolTypes is object)
                {
                    this._poolTypesCollection = new Telerik.Windows.Data.QueryableCollectionView(PoolTypes);
                }
                return this._poolTypesCollection;
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<User> Users
        {
            get
            {
                if (this._users is null)
                {
                    // Users keep the service's order; unlike the other lookups they are not
                    // sorted.
                    this._users = new System.Collections.ObjectModel.ObservableCollection<User>(ServiceLocator.UserService.GetAll());
                }
                return this._users;
            }
            set
            {
                this._users = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Users"));
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(Save));
            }
        }

        public void Save()
        {
            // Guards run in order: no save when logged out, during a delete, with nothing
            // selected, or while a save is already running.
            if (!Singleton.LoggedIn)
                return;
            if (_deleting)
                return;
            if (SelectedPoolType is null)
                return;
            if (_saving)
                return;
            _saving = true;

            try
            {
                Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("Save PoolType - Start " + (SelectedPoolType)?.ToString());
                var saved = ServiceLocator.PoolTypeService.ModifyAndUpdateDBCopy(this.SelectedPoolType);
                // The index is found before SelectedPoolType is reassigned. The returned instance
                // takes the old one's slot, so the list and the selection hold the same saved
                // object; if the old item is not in the list (index -1), only the selection
                // changes.
                int savedIndex = this.PoolTypes.IndexOf(this.SelectedPoolType);
                if (savedIndex >= 0) this.PoolTypes[savedIndex] = saved;
                this.SelectedPoolType = saved;
                Infrastructure.CrossCutting.Utilities.Logging.TraceLogging.LogInfo("Save PoolType - End");

                // Every successful save refreshes fees, both through the published event and
                // directly on Singleton.
                this.GetEvent<RefreshFees>().Publish(true);
                Singleton.RefreshFees();
            }
            finally
            {
                // Cleared in finally, so a failing service call does not block later saves.
                _saving = false;
            }
        }

        /// <summary>
        /// Expands a district range into a comma list, e.g. "3-6" becomes "3,4,5,6". Text that is
        /// empty, has no dash or already contains a comma is left alone.
        /// </summary>
        public void UpdateDistrict()
        {
            if (SelectedPoolType is null)
                return;
            if (SelectedPoolType.District.IsEmpty())
                return;
            if (!SelectedPoolType.District.Contains("-"))
                return;
            if (SelectedPoolType.District.Contains(","))
                return;

            var parts = SelectedPoolType.District.NullSafeTrim().Split('-');
            // Exactly two parts are required, so "1-2-3" is untouched. A leading minus as in "-5"
            // splits to "" and "5".
            if (parts.Length != 2)
                return;

            int start = 0, end = 0;
            // int.TryParse tolerates surrounding spaces, so "3 - 6" works; a part that fails to
            // parse stays 0, so "a-5" becomes "0,1,2,3,4,5".
            int.TryParse(parts[0], out start);
            int.TryParse(parts[1], out end);

            // Reversed or single-value ranges such as "6-3" or "4-4" are not expanded.
            if (start >= end)
                return;

            string result = "";
            for (int i = start; i <= end; i++)
            {
                if (i > start)
                    result += ",";

                result += i.ToString();
            }

            SelectedPoolType.District = result;
        }

        public ICommand SelectionChangingCommand
        {
            get
            {
                return new DelegateCommand(new Action(SelectionChanging));
            }
        }

        private void SelectionChanging()
        {
            // Skips if a selection-change save is already running, or if the selected Id matches
            // _last; two nulls also count as a match.
            if (_changingSelection)
                return;
            if (_last?.Id == SelectedPoolType?.Id)
                return;

            _changingSelection = true;

            try
            {
                // Saves whatever SelectedPoolType holds when the command runs, then records it as
                // the last one handled.
                Save();
                _last = SelectedPoolType;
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
                return new DelegateCommand(new Action(Duplicate));
            }
        }

        private void Duplicate()
        {
            // Pending edits are saved before copying, so the copy reflects them.
            Save();

            if (SelectedPoolType is null)
                return;

            {
                var copy = SelectedPoolType.CopyWithoutIDs();
                // The suffix is appended with no separator, e.g. "Grand" becomes "GrandCopy".
                copy.Description += "Copy";
                // The instance returned by the service is the one added to the list and selected.
                copy = ServiceLocator.PoolTypeService.Add(copy);
                this.PoolTypes.Add(copy);
                this.SelectedPoolType = copy;
            }
        }

        public ICommand AddCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(Add));
            }
        }

        private void Add()
        {
            Save();

            {
                var newPoolType = PoolType.CreateNew();
                // Placeholder description for a new row; like a duplicate, it is appended at the
                // end of the list, not in sorted position.
                newPoolType.Description = "new";
                newPoolType = ServiceLocator.PoolTypeService.Add(newPoolType);
                this.PoolTypes.Add(newPoolType);
                this.SelectedPoolType = newPoolType;
                // Clearing _last means the next selection change always triggers a save.
                _last = null;
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(Delete));
            }
        }

        private void Delete()
        {
            if (this.SelectedPoolType is null)
                return;
            var result = _messageBoxService.Show("Are you sure you want to delete: " + this.SelectedPoolType.Description + "?", "Confirm Delete", Jury.WPF.ClientServices.MessageboxService.GenericMessageBoxButton.YesNo, null, false);
            // Only an explicit No cancels; any other result goes ahead with the delete.
            if (result == MessageboxService.GenericMessageBoxResult.No)
                return;
            try
            {
                _deleting = true;
                // The index is taken before the service call, so the matching row is removed from
                // the list afterwards.
                int index = this.PoolTypes.IndexOf(this.SelectedPoolType);
                ServiceLocator.PoolTypeService.Delete(this.SelectedPoolType);
                this.PoolTypes.RemoveAt(index);
                // Clearing the selection makes the getter fall back to the first remaining pool
                // type.
                this.SelectedPoolType = null;
            }
            finally
            {
                _deleting = false;
            }
        }

        public ICommand ViewAdminCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(ViewAdmin));
            }
        }

        private void ViewAdmin()
        {
            // Edits are saved before leaving for the admin workspace; the same pattern is used for
            // home and the menu.
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }

        public ICommand ShowHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(ShowHome));
            }
        }

        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get
            {
                return new SimpleDelegateCommand(new Action(ShowMenu));
            }
        }

        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        public System.Collections.ObjectModel.ObservableCollection<Fee> Fees
        {
            get
            {
                if (this._fees is null)
                {
                    // Fees, questionnaires and jurisdictions each load once, sorted by
                    // Description, for the editor's lookup lists.
                    this._fees = new System.Collections.ObjectModel.ObservableCollection<Fee>(from t in ServiceLocator.FeeService.GetAll() orderby t.Description select t);
                }
                return this._fees;
            }
            set
            {
                this._fees = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Fees"));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Questionnaire> Questionnaires
        {
            get
            {
                if (this._questionnaires is null)
                {
                    this._questionnaires = new System.Collections.ObjectModel.ObservableCollection<Questionnaire>(from t in ServiceLocator.QuestionnaireService.GetAll() orderby t.Description select t);
                }
                return this._questionnaires;
            }
            set
            {
                this._questionnaires = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Questionnaires"));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<Jurisdiction> Jurisdictions
        {
            get
            {
                if (this._jurisdictions is null)
                {
                    this._jurisdictions = new System.Collections.ObjectModel.ObservableCollection<Jurisdiction>(from t in ServiceLocator.JurisdictionService.GetAll() orderby t.Description select t);
                }
                return this._jurisdictions;
            }
            set
            {
                this._jurisdictions = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("Jurisdictions"));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<string> States
        {
            get
            {
                if (this._states is null)
                {
                    // States come from Singleton rather than a service and are cached after the
                    // first read.
                    this._states = Singleton.GetStates();
                }
                return this._states;
            }
            set
            {
                this._states = value;
                this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs("States"));
            }
        }
    }
}
