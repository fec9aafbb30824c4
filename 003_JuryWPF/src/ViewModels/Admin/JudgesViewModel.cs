/*
 * Backs an admin screen for judges. The screen lets the user select a judge, edit that judge's
 * judge-user child rows, and add, copy or delete judges through the judge service. The judge list
 * is loaded lazily from the service, sorted by name, and wrapped in a Telerik
 * QueryableCollectionView for the grid. Most commands, selection changes and the Closing event
 * call Save first, so edits to the selected judge are written before anything else happens. Save
 * swaps the service's returned instance into the list and selection, and child rows are persisted
 * only by saving their parent judge.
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
    public class JudgesViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isBusy;
        private Judge _selectedJudge;
        private ObservableCollection<Judge> _Judges;
        private QueryableCollectionView _judgesCollection;
        private ObservableCollection<User> _users;
        /// <summary>
        /// Set while Save runs. It makes any nested call to Save return at once, for example one
        /// raised by the selection change inside Save.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// The judge that SelectionChanging last saved for. It is compared by Id to ignore repeated
        /// notifications for the same selection.
        /// </summary>
        private Judge _last;
        private bool _changingSelection;
        /// <summary>
        /// Set while Delete runs so that Save does nothing, and so the judge being removed is not
        /// written back while the list and selection change.
        /// </summary>
        private bool _deleting;
        /// <summary>
        /// Visibility of the child edit panel. It starts Collapsed, so NotEditingChild is true at
        /// first.
        /// </summary>
        private System.Windows.Visibility _childVisible = System.Windows.Visibility.Collapsed;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public JudgesViewModel()
        {
            // Events are subscribed only outside the designer. Design-time creation therefore
            // never registers the Closing handler.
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
            // Removes the same handler that SubScribeToEvents added, so this instance stops saving
            // on Closing.
            GetEvent<Events.Closing>().Unsubscribe(Closing);
        }

        public ICommand ShowAuditsCommand
        {
            // A new command object is created on every read of the property.
            get { return new DelegateCommand(ShowAudits); }
        }

        private void ShowAudits()
        {
            try
            {
                IsBusy = true;
                // Nothing opens when no judge is selected or its Id is 0 or negative.
                if (SelectedJudge != null && SelectedJudge.Id > 0)
                {
                    // Maps audit entity names to ids: the judge's own Id plus the Id of each of
                    // its JudgeUsers. For example, judge 12 with users 3 and 5 gives
                    // {"Judge":[12], "JudgeUser":[3,5]}.
                    Dictionary<String, List<long>> dict = new Dictionary<string, List<long>>(){ { "Judge", new List<long>(){ SelectedJudge.Id} },
                                                                                                { "JudgeUser", SelectedJudge.JudgeUsers.Select(x => x.Id).ToList()} };

                    NavigationController.ShowAuditWindow(dict, "Audits");
                }
            }
            finally
            {
                // Runs even if the audit window throws, so IsBusy never stays true.
                IsBusy = false;
            }
        }

        /// <summary>
        /// The event's bool argument is ignored; any published Closing event saves the selected
        /// judge.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        #region Properties

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsBusy")); }
        }

        public Judge SelectedJudge
        {
            // With no selection, the getter picks the first judge, which also forces Judges to
            // load. It writes the field directly, so it raises no notification and does not
            // scroll.
            get { if (_selectedJudge == null && Judges != null && Judges.Count > 0) { _selectedJudge = Judges[0]; } return _selectedJudge; }
            set
            {
                _selectedJudge = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedJudge"));
                this.SelectedJudgeUser = null; //This will throw the PropertyChanged for SelectedJudgeUser & JudgeUserSelected

                if (value != null)
                {
                    // Scrolling goes through the JudgesView singleton, so setting a non-null judge
                    // relies on that view instance.
                    JudgesView.GetInstance().JudgesGrid.ScrollIntoView(value);
                }
            }
        }

        public ObservableCollection<Judge> Judges
        {
            // Loaded once, sorted ascending by JudgeName. Judges added later by Add or Duplicate
            // are appended at the end, not sorted in.
            get { if (_Judges == null) { _Judges = new ObservableCollection<Judge>(ServiceLocator.JudgeService.GetAllAndUpdateDBCopy().OrderBy((Judge t) => t.JudgeName)); } return _Judges; }
            // Clears the cached view so that JudgesCollection is rebuilt over the new list, then
            // notifies both properties.
            set { _judgesCollection = null; _Judges = value; PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("Judges")); PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("JudgesCollection")); }
        }

        public QueryableCollectionView JudgesCollection
        {
            // Built once over the Judges collection and reused. Adds, removals and index
            // replacements in Judges show through it.
            get { if (_judgesCollection == null && Judges != null) { _judgesCollection = new QueryableCollectionView(Judges); } return _judgesCollection; }
        }

        public ObservableCollection<User> Users
        {
            // Loaded once from the user service in the order the service returns.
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
        /// The guards return silently in this order: not logged in, deleting, no judge, already
        /// saving. Because the SelectedJudge getter falls back to the first judge, Save with no
        /// explicit choice saves Judges[0].
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn)
            { return; }
            if (_deleting)
            {
                return;
            }
            if (SelectedJudge == null)
            { return; }
            if (_saving)
            { return; }
            _saving = true;

            try
            {
                TraceLogging.LogInfo("Save Judge - Start " + SelectedJudge);
                // The service returns the judge as stored. From here on, that instance replaces
                // the edited one.
                var saved = ServiceLocator.JudgeService.ModifyAndUpdateDBCopy(SelectedJudge);
                // IndexOf finds the edited instance, and if found the list slot is replaced. For
                // example, the judge at index 4 becomes Judges[4] = saved; at -1 the list is left
                // as is.
                int savedIndex = Judges.IndexOf(SelectedJudge);
                if (savedIndex >= 0) Judges[savedIndex] = saved;
                // Going through the setter resets SelectedJudgeUser and scrolls the grid to the
                // saved judge.
                SelectedJudge = saved;
                TraceLogging.LogInfo("Save Judge - End");
            }
            finally
            {
                // Cleared even when the service throws, so later saves are not blocked.
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get { return new DelegateCommand(SelectionChanging); }
        }

        /// <summary>
        /// Saves once per distinct selection. If _last has Id 7 and the selection has Id 7, it
        /// returns. If the selection moves to Id 9, it saves and records 9. Two nulls compare
        /// equal, so nothing is saved.
        /// </summary>
        private void SelectionChanging()
        {
            if (_changingSelection)
            {
                return;
            }

            if (_last?.Id == SelectedJudge?.Id)
            {
                //Getting spammed multiple times
                return;
            }

            // Keeps a nested SelectionChanging, raised by the selection swap inside Save, from
            // running a second time.
            _changingSelection = true;

            try
            {
                Save();

                _last = SelectedJudge;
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

        /// <summary>
        /// Saving first means the copy includes pending edits. The copy is created without ids,
        /// added through the service, and the returned instance is appended and selected.
        /// </summary>
        private void Duplicate()
        {
            Save();

            if (SelectedJudge == null)
            { return; }

            Judge ret = SelectedJudge.CopyWithoutIDs();

            // Appends with no separator, so "Smith" becomes "SmithCopy".
            ret.JudgeName += "Copy";

            ret = ServiceLocator.JudgeService.Add(ret);
            Judges.Add(ret);
            SelectedJudge = ret;
        }

        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(Add); }
        }

        private void Add()
        {
            Save();

            Judge ret = Judge.CreateNew();

            ret.JudgeName = "new";

            ret = ServiceLocator.JudgeService.Add(ret);
            Judges.Add(ret);
            SelectedJudge = ret;
            // With _last cleared, the next SelectionChanging saves unless the selection is null.
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(Delete); }
        }

        private void Delete()
        {
            if (SelectedJudge == null)
            { return; }
            // Only a No answer cancels. The message shows the selected judge's name.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedJudge.JudgeName + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            { return; }
            try
            {
                _deleting = true;
                // The index is taken before the service delete so the same row can be removed by
                // position afterwards.
                int indx = Judges.IndexOf(SelectedJudge);
                ServiceLocator.JudgeService.Delete(SelectedJudge);
                Judges.RemoveAt(indx);
                // With the field null, the next read of SelectedJudge falls back to the first
                // remaining judge.
                SelectedJudge = null;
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
            // Saves before switching to the admin workspace so edits to the selected judge are
            // written first.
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
            // Saves before the navigation menu opens.
            Save();

            NavigationController.ShowNavigationMenu();
        }

        public bool JudgeUserSelected
        {
            // Goes through the SelectedJudgeUser getter, which auto-selects the first child. It is
            // therefore true whenever the selected judge has any JudgeUsers.
            get { return SelectedJudgeUser != null; }
        }

        private JudgeUser _SelectedJudgeUser;

        public JudgeUser SelectedJudgeUser
        {
            // Defaults to the first child of the selected judge. The SelectedJudge setter nulls
            // the field so the default is taken again for each judge.
            get { if (_SelectedJudgeUser == null && SelectedJudge != null && SelectedJudge.JudgeUsers != null && SelectedJudge.JudgeUsers.Count > 0) { _SelectedJudgeUser = SelectedJudge.JudgeUsers.ElementAt(0); } return _SelectedJudgeUser; }
            set
            {
                _SelectedJudgeUser = value;
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedJudgeUser"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("JudgeUserSelected"));

                if (value != null)
                {
                    // Scrolls the child grid of the JudgesView singleton to the chosen row.
                    JudgesView.GetInstance().JudgeUsersGrid.ScrollIntoView(value);
                }
            }
        }

        #region Children CRUD

        public ICommand EditChildrenCommand
        {
            get { return new SimpleDelegateCommand(EditChildren); }
        }

        private void EditChildren()
        {
            // Through the ChildVisible setter this also makes NotEditingChild false.
            ChildVisible = System.Windows.Visibility.Visible;
        }

        public ICommand DuplicateChildCommand
        {
            get { return new DelegateCommand(DuplicateChild); }
        }

        private void DuplicateChild()
        {
            if (SelectedJudgeUser == null)
            { return; }

            // The copy is made without ids and added to the parent's collection. It is persisted
            // only by the Save that follows.
            JudgeUser ret = SelectedJudgeUser.CopyWithoutIDs();

            SelectedJudge.JudgeUsers.Add(ret);

            Save();

            // Save swaps in the service's judge instance, so the new row is re-read as the last
            // child of that instance rather than the local copy.
            ret = SelectedJudge.JudgeUsers.Last();
            SelectedJudgeUser = ret;
        }

        public ICommand AddChildCommand
        {
            get { return new SimpleDelegateCommand(AddChild); }
        }

        private void AddChild()
        {
            // An empty child is added and then persisted by saving the parent judge.
            JudgeUser ret = new JudgeUser();

            SelectedJudge.JudgeUsers.Add(ret);

            Save();

            ret = SelectedJudge.JudgeUsers.Last();
            SelectedJudgeUser = ret;
        }

        public ICommand DeleteChildCommand
        {
            get { return new SimpleDelegateCommand(DeleteChild); }
        }

        private void DeleteChild()
        {
            if (_messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            { return; }
            // Removes the row only from the in-memory collection. It is written when a later Save
            // runs, such as SaveChild, a selection change, navigation or Closing.
            SelectedJudge.JudgeUsers.Remove(SelectedJudgeUser);
        }

        public ICommand SaveChildCommand
        {
            get { return new SimpleDelegateCommand(SaveChild); }
        }

        private void SaveChild()
        {
            // Saves the parent judge with its children, then hides the child panel.
            Save();

            ChildVisible = System.Windows.Visibility.Collapsed;
        }

        public bool NotEditingChild
        {
            // True only while the child panel is collapsed.
            get { return _childVisible == System.Windows.Visibility.Collapsed; }
        }

        public System.Windows.Visibility ChildVisible
        {
            get { return _childVisible; }
            set
            {
                _childVisible = value;
                // Both names are raised because NotEditingChild is derived from the same field.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ChildVisible"));
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("NotEditingChild"));
            }
        }

        #endregion
        
        public bool CaseEventsVisible
        {
            // Read from the settings on every get, with no change notification.
            get { return Singleton.Setting.ShowCaseEvents; }
        }

        #endregion
    }
}
