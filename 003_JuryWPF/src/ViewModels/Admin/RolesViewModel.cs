/*
 * Backs an admin screen for maintaining roles together with their two child lists: the rights
 * granted to each role (RoleRights) and the users assigned to it (RoleUsers). Roles load lazily,
 * sorted by name, into an observable collection and a Telerik queryable view over it, and the
 * selected role defaults to the first entry. Each child list has its own selection, which is
 * cleared whenever the role selection changes and then defaults to that role's first child. Child
 * adds and duplicates go into the selected role's collections and are persisted by Save, which
 * writes the role through the role service and swaps the returned copy into the list and the
 * selection. ChildVisible switches the view between role editing and child editing, and
 * NotEditingChild reports the reverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Jury.Domain.Entities;
using System.Collections.ObjectModel;
using Jury.WPF.Views.Admin;
using Jury.WPF.Utility;
using Jury.WPF.ClientServices;
using Jury.ServiceAgent;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
namespace Jury.WPF.ViewModels.Admin
{
    public class RolesViewModel : Jury.WPF.Utility.ViewModelBase, INotifyPropertyChanged
    {
        private bool _isBusy = false;
        private Role _selectedRole;
        private ObservableCollection<Role> _Roles;
        private Telerik.Windows.Data.QueryableCollectionView _rolesCollection;
        private ObservableCollection<User> _users;
        private ObservableCollection<Right> _rights;


        /// <summary>
        /// Raised directly by the setters using literal names, including derived names such as
        /// RoleRightSelected and NotEditingChild, which have no setters of their own.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public RolesViewModel()
        {
            // In the designer the constructor skips the subscription, so design-time instances
            // never save on Closing.
            if (!NavigationController.IsInDesignMode)
            {
                SubScribeToEvents();
            }
        }


        private void SubScribeToEvents()
        {
            this.GetEvent<Jury.WPF.Events.Closing>().Subscribe(Closing);
        }

        /// <summary>
        /// Must pass the same Closing handler that SubScribeToEvents registered so this instance
        /// stops saving on Closing.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
           this.GetEvent<Jury.WPF.Events.Closing>().Unsubscribe(Closing);
        }

        public System.Windows.Input.ICommand ShowAuditsCommand
        {
            get
            {
                return new DelegateCommand(ShowAudits);
            }
        }

        private void ShowAudits()
        {
            try
            {
                // IsBusy is reset in finally even if building the ids or opening the window
                // throws.
                IsBusy = true;
                // Id > 0 skips roles that have not been stored yet.
                if (SelectedRole != null && SelectedRole.Id > 0)
                {
                    // The audit window gets the role id and the ids of its current children, e.g.
                    // role 7 with rights 3 and 4 and user 9 gives Role [7], RoleRight [3,4],
                    // RoleUser [9].
                    var parms = new Dictionary<string, List<long>>
                    {
                        { "Role", new List<long>{SelectedRole.Id} }
                       ,{ "RoleRight", SelectedRole.RoleRights.Select(x => x.Id).ToList() }
                       ,{ "RoleUser", SelectedRole.RoleUsers.Select(x => x.Id).ToList() }
                    };
                    NavigationController.ShowAuditWindow(parms, "Audits");
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The bool argument is ignored; any Closing event saves the current role.
        /// </summary>
        private void Closing(bool value)
        {
            Save();
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }


        /// <summary>
        /// Gets or sets the SelectedRole for the session.
        /// </summary>
        public Role SelectedRole
        {
            get
            {
                // Reading the property has side effects: with no selection it takes Roles[0],
                // which also forces Roles to load from the service.
                if (_selectedRole == null && Roles != null && Roles.Count > 0)
                {
                    _selectedRole = Roles[0];
                }
                return _selectedRole;
            }
            set
            {
                _selectedRole = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRole"));

                // Clears both child selections, so their getters fall back to the first child of
                // the newly selected role.
                SelectedRoleRight = null;
                SelectedRoleUser = null;

                if (value != null)
                {
                    // Scrolls the roles grid of the view instance returned by
                    // RolesView.GetInstance().
                    RolesView.GetInstance().RolesGrid.ScrollIntoView(value);
                }

            }
        }

        /// <summary>
        /// Gets or sets the Roles for the session.
        /// </summary>
        public ObservableCollection<Role> Roles
        {
            get
            {
                if (_Roles == null)
                {
                    // Loaded once and sorted by RoleName at load time; roles added later are
                    // appended at the end.
                    _Roles = new ObservableCollection<Role>(ServiceLocator.RoleService.GetAllAndUpdateDBCopy().OrderBy(t => t.RoleName));
                }
                return _Roles;
            }
            set
            {
                // Clearing the cached view makes RolesCollection wrap the new list on its next
                // read; both names are raised so bindings to either one re-read.
                _rolesCollection = null;
                _Roles = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Roles"));
                PropertyChanged(this, new PropertyChangedEventArgs("RolesCollection"));
            }
        }

        public Telerik.Windows.Data.QueryableCollectionView RolesCollection
        {
            get
            {
                if (_rolesCollection == null && Roles != null)
                {
                    // Wraps the same collection instance, so changes to Roles show through the
                    // view.
                    _rolesCollection = new Telerik.Windows.Data.QueryableCollectionView(Roles);
                }
                return _rolesCollection;
            }
        }


        /// <summary>
        /// Gets or sets the Users for the session.
        /// </summary>
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {
                    // Lookup list for choosing users, loaded once on first read and sorted by
                    // UserName.
                    _users = new ObservableCollection<User>(ServiceLocator.UserService.GetAll().OrderBy(t => t.UserName));
                }
                return _users;
            }
            set
            {
                _users = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        /// <summary>
        /// Gets or sets the Rights for the session.
        /// </summary>
        public ObservableCollection<Right> Rights
        {
            get
            {
                if (_rights == null)
                {
                    // Lookup list for choosing rights, loaded once on first read and sorted by
                    // RightName; it is filled with GetAll, not the UpdateDBCopy variant used for
                    // Roles.
                    _rights = new ObservableCollection<Right>(ServiceLocator.RightService.GetAll().OrderBy(t => t.RightName));
                }
                return _rights;
            }
            set
            {
                _rights = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Rights"));
            }
        }

        public System.Windows.Input.ICommand SaveCommand
        {
            get
            {
                return new SimpleDelegateCommand(Save);
            }
        }
        /// <summary>
        /// Set only while Save runs; it stops nested saves that the SelectedRole setter can
        /// trigger.
        /// </summary>
        private bool _saving = false;

        public void Save()
        {
            // Guard order: nothing is saved when not logged in, during a delete, with no role to
            // save, or while a save is already running.
            if (!Singleton.LoggedIn) return;
            if (_deleting) return;

            if (SelectedRole == null) return;
            if (_saving) return;
            _saving = true;

            try
            {
                TraceLogging.LogInfo("Save Role - Start " + SelectedRole?.ToString());

                // The whole role is sent, including its RoleRights and RoleUsers collections, so
                // child adds and removals are written here.
                var saved = ServiceLocator.RoleService.ModifyAndUpdateDBCopy(SelectedRole);
                // The index is looked up with the edited instance before replacement; at -1 only
                // the selection is updated.
                int savedIndex = Roles.IndexOf(SelectedRole);
                if (savedIndex >= 0) Roles[savedIndex] = saved;
                // Reassigning the selection also clears both child selections, which is why the
                // child commands reselect a child after calling Save.
                SelectedRole = saved;
                TraceLogging.LogInfo("Save Role - End");
            }
            finally
            {
                _saving = false;
            }
        }

      
        /// <summary>
        /// Holds the role selected when SelectionChanging last finished; compared by Id only.
        /// </summary>
        private Role _last;
        private bool _changingSelection = false;

        public System.Windows.Input.ICommand SelectionChangingCommand
        {
            get
            {
                return new DelegateCommand(SelectionChanging);
            }
        }
        private void SelectionChanging()
        {
            if (_changingSelection) return;
            // Compares Ids with null propagation: two nulls skip the save, and a role compared
            // with a null _last always saves.
            if (_last?.Id == SelectedRole?.Id) return;
            // Blocks nested calls while Save swaps the stored copy into SelectedRole.
            _changingSelection = true;
            try
            {
                Save();

                _last = SelectedRole;
            }
            finally
            {
                _changingSelection = false;
            }

        }

        public System.Windows.Input.ICommand DuplicateCommand
        {
            get
            {
                return new DelegateCommand(Duplicate);
            }
        }
        private void Duplicate()
        {
            // Saves first, so the copy is taken from the stored version of the current role.
            Save();

            if (SelectedRole == null) return;
            var tmp = SelectedRole.CopyWithoutIDs();
            // Suffixes are appended with no separator, e.g. "Judge" becomes "JudgeCopy".
            tmp.RoleName += "Copy";
            tmp.RoleDescription += "Copy";
            tmp = ServiceLocator.RoleService.Add(tmp);
            Roles.Add(tmp);
            SelectedRole = tmp;
        }

        public System.Windows.Input.ICommand AddCommand
        {
            get
            {
                return new SimpleDelegateCommand(Add);
            }
        }
        private void Add()
        {
            Save();
            Role tmp = new Jury.Domain.Entities.Role();
            tmp.RoleName = "new";
            // New roles start active and named "new"; the instance returned by the service is the
            // one listed and selected.
            tmp.Active = true;
            tmp = ServiceLocator.RoleService.Add(tmp);
            Roles.Add(tmp);
            SelectedRole = tmp;
            // Resetting _last makes the next SelectionChanging always save.
            _last = null;
        }

        public System.Windows.Input.ICommand DeleteCommand
        {
            get
            {
                return new SimpleDelegateCommand(Delete);
            }
        }
        private bool _deleting = false;
        private void Delete()
        {
            if (SelectedRole == null) return;
            // Only an explicit No cancels; any other result goes on to delete.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedRole.RoleName + "?", "Confirm Delete",
                    MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            { return; }

            try
            {
                // Always takes element 0 until the collection is empty, deleting each child
                // through its service and then removing it locally; role users go first, then role
                // rights, then the role itself.
                while (SelectedRole.RoleUsers.Count > 0)
                {
                    ServiceLocator.RoleUserService.Delete(SelectedRole.RoleUsers[0]);
                    SelectedRole.RoleUsers.Remove(SelectedRole.RoleUsers[0]);
                }
                while (SelectedRole.RoleRights.Count > 0)
                {
                    ServiceLocator.RoleRightService.Delete(SelectedRole.RoleRights[0]);
                    SelectedRole.RoleRights.Remove(SelectedRole.RoleRights[0]);
                }
                // From here on, Save returns early, so selection changes caused by removing the
                // role cannot write it back.
                _deleting = true;
                // The index is taken before the service delete so the role can be removed by
                // position afterwards.
                int daIndex = Roles.IndexOf(SelectedRole);
                ServiceLocator.RoleService.Delete(SelectedRole);
                Roles.RemoveAt(daIndex);
                // Cleared so the getter falls back to the first remaining role, which also resets
                // both child selections.
                SelectedRole = null;
            }
            finally
            {
                _deleting = false;
            }
        }

        public System.Windows.Input.ICommand ViewAdminCommand
        {
            get
            {
                return new SimpleDelegateCommand(ViewAdmin);
            }
        }
        private void ViewAdmin()
        {
            Save();
            // Saves before leaving the workspace, as ShowHome and ShowMenu also do.
            NavigationController.NavigateToWorkspace(Jury.WPF.Views.Workspace.Admin);
        }

        //###################################################################
        // Child RoleRights 
        //
        public bool RoleRightSelected
        {
            get
            {
                // Because the getter falls back to the first child, this is true whenever the
                // selected role has at least one right.
                return SelectedRoleRight != null;
            }
        }
        private RoleRight _SelectedRoleRight;

        public RoleRight SelectedRoleRight
        {
            get
            {
                // Falls back to the first right of the selected role; it stays null when there is
                // no role or the role has no rights.
                if (_SelectedRoleRight == null && SelectedRole != null && SelectedRole.RoleRights != null && SelectedRole.RoleRights.Count > 0)
                {
                    _SelectedRoleRight = SelectedRole.RoleRights.ElementAt(0);
                }
                return _SelectedRoleRight;
            }
            set
            {
                _SelectedRoleRight = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRoleRight"));
                // RoleRightSelected is derived, so it is raised here along with the selection.
                PropertyChanged(this, new PropertyChangedEventArgs("RoleRightSelected"));
                if (value != null)
                {
                    RolesView.GetInstance().RoleRightsGrid.ScrollIntoView(value);
                }
            }
        }

        //###################################################################
        // Child RoleUsers 
        //
        public bool RoleUserSelected
        {
            get
            {
                // True whenever the selected role has at least one user, because of the fallback
                // in the getter.
                return SelectedRoleUser != null;
            }
        }
        private RoleUser _SelectedRoleUser;

        public RoleUser SelectedRoleUser
        {
            get
            {
                // Falls back to the first user of the selected role; it stays null when there is
                // no role or the role has no users.
                if (_SelectedRoleUser == null && SelectedRole != null && SelectedRole.RoleUsers != null && SelectedRole.RoleUsers.Count > 0)
                {
                    _SelectedRoleUser = SelectedRole.RoleUsers.ElementAt(0);
                }
                return _SelectedRoleUser;
            }
            set
            {
                _SelectedRoleUser = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRoleUser"));
                PropertyChanged(this, new PropertyChangedEventArgs("RoleUserSelected"));
                if (value != null)
                {
                    // Scrolls the child grid of the view instance returned by
                    // RolesView.GetInstance().
                    RolesView.GetInstance().RoleUsersGrid.ScrollIntoView(value);
                }
            }
        }

        //###################################################################
        // Child RoleRight Logic
        //
        public System.Windows.Input.ICommand EditChildrenCommand
        {
            get
            {
                return new SimpleDelegateCommand(EditChildren);
            }
        }

        

        private void EditChildren()
        {
            // Opening the child editor flips NotEditingChild to false through the ChildVisible
            // setter.
            ChildVisible = System.Windows.Visibility.Visible;
        }

        public System.Windows.Input.ICommand DuplicateChildCommand
        {
            get
            {
                return new DelegateCommand(DuplicateChild);
            }
        }
        private void DuplicateChild()
        {
            if (SelectedRoleRight == null) return;
            // The copy has no ids and is appended to the selected role, then written by Save as
            // part of that role.
            RoleRight tmp = SelectedRoleRight.CopyWithoutIDs();
            SelectedRole.RoleRights.Add(tmp);
            this.Save();

            // Save replaced SelectedRole with the stored copy and cleared the child selection, so
            // the last right of the new role is selected.
            tmp = SelectedRole.RoleRights.Last();
            this.SelectedRoleRight = tmp;
        }

        public System.Windows.Input.ICommand AddChildCommand
        {
            get
            {
                return new SimpleDelegateCommand(AddChild);
            }
        }

        private void AddChild()
        {
            RoleRight tmp = new RoleRight();
            // Adds an empty RoleRight to the role and saves the role at once.
            SelectedRole.RoleRights.Add(tmp);
            this.Save();

            // Reselects the last right of the stored role, since Save cleared the child selection.
            tmp = SelectedRole.RoleRights.Last();
            this.SelectedRoleRight = tmp;
        }

        public System.Windows.Input.ICommand DeleteChildCommand
        {
            get
            {
                return new SimpleDelegateCommand(DeleteChild);
            }
        }
        private void DeleteChild()
        {
            if (_messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete",
                    MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            { return; }

            // Only removes the item from the role's collection, with no service call here; the
            // removal is sent when Save next passes the role to ModifyAndUpdateDBCopy.
            SelectedRole.RoleRights.Remove(this.SelectedRoleRight);
        }

        //###################################################################
        // Child RoleUser Logic
        //
        public System.Windows.Input.ICommand DuplicateChild2Command
        {
            get
            {
                return new DelegateCommand(DuplicateChild2);
            }
        }
        private void DuplicateChild2()
        {
            // Same flow as DuplicateChild, applied to the role's users.
            if (SelectedRoleUser == null) return;
            RoleUser tmp = SelectedRoleUser.CopyWithoutIDs();
            SelectedRole.RoleUsers.Add(tmp);
            this.Save();

            // Save cleared the child selection, so the last user of the stored role is selected.
            tmp = SelectedRole.RoleUsers.Last();
            this.SelectedRoleUser = tmp;
        }

        public System.Windows.Input.ICommand AddRoleUserChildCommand
        {
            get
            {
                return new SimpleDelegateCommand(AddRoleUserChild);
            }
        }

        private void AddRoleUserChild()
        {
            RoleUser tmp = new RoleUser();
            // Adds an empty RoleUser to the role and saves at once.
            SelectedRole.RoleUsers.Add(tmp);
            this.Save();

            tmp = SelectedRole.RoleUsers.Last();
            this.SelectedRoleUser = tmp;
        }

        public System.Windows.Input.ICommand DeleteRoleUserChildCommand
        {
            get
            {
                return new SimpleDelegateCommand(DeleteRoleUserChild);
            }
        }
        private void DeleteRoleUserChild()
        {
            if (_messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete",
                    MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            { return; }
            // Only removes the item from the role's collection; it is written on the next Save.
            SelectedRole.RoleUsers.Remove(this.SelectedRoleUser);
        }


        //###################################################################
        // Child Role Logic
        //
        public System.Windows.Input.ICommand SaveChildCommand
        {
            get
            {
                return new SimpleDelegateCommand(SaveChild);
            }
        }
        private void SaveChild()
        {
            // Saves the role with its edited children, then hides the child editor.
            this.Save();
            ChildVisible = System.Windows.Visibility.Collapsed;

        }
        public static void DoEvents()
        {
            // Blocks until the dispatcher has run pending work above Background priority, such as
            // layout and binding updates, by queuing an empty delegate at that priority.
            System.Windows.Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate { }));
        }

        private System.Windows.Visibility _childVisible = System.Windows.Visibility.Collapsed;

        public bool NotEditingChild
        {
            get
            {
                // Only Collapsed counts as not editing; both Visible and Hidden return false.
                return this._childVisible == System.Windows.Visibility.Collapsed;
            }

        }

        public System.Windows.Visibility ChildVisible
        {
            get
            {
                return this._childVisible;
            }
            set
            {
                this._childVisible = value;
                // NotEditingChild is derived from this value, so it is raised with it.
                PropertyChanged(this, new PropertyChangedEventArgs("ChildVisible"));
                PropertyChanged(this, new PropertyChangedEventArgs("NotEditingChild"));
            }
        }

        public System.Windows.Input.ICommand ShowHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowHome);
            }
        }
        public void ShowHome()
        {
            Save();
            NavigationController.NavigateToWorkspace(Jury.WPF.Views.Workspace.Home);
        }

        public System.Windows.Input.ICommand ShowMenuCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowMenu);
            }
        }
        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        public System.Windows.Input.ICommand ShowSecurityCommand
        {
            get
            {
                return new DelegateCommand(ShowSecurity);
            }
        }

        private void ShowSecurity()
        {
            // Without the ADMINISTRATION_ROLES permission, the user gets an override prompt, and
            // the dialog opens only if OverrideSucceeded is set afterwards.
            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.ADMINISTRATION_ROLES))
            {
                OverrideParams param = new OverrideParams();
                param.Permissions = RightConstants.ADMINISTRATION_ROLES.ToString();
                param.Prompt = "Administration Roles";
                NavigationController.ShowOverrideWindow(param);
                if (!param.OverrideSucceeded)
                    return;
            }

            SecurityMaintenanceView view = new SecurityMaintenanceView();
            SecurityMaintenanceParmas parms = new SecurityMaintenanceParmas();
            // RoleID stays at its default when nothing is selected; the parameters reach the
            // dialog through its DataContext cast.
            if (this.SelectedRole != null)
            {
                parms.RoleID = this.SelectedRole.Id;
            }
            ((ViewModelSecurityMaintenance)view.DataContext).Parms = parms;
            view.ShowDialog();
        }


    }
}
