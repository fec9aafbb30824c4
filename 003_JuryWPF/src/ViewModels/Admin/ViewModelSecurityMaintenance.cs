/*
 * Drives a three-tab screen for maintaining users, roles, rights and the role–user and role–right
 * links between them. The constructor loads every user, role, right and link once into base lists,
 * and all later filtering and editing works against those cached lists. Switching tabs rebuilds
 * that tab's main list from its base list and restores the last selection. Each selection setter
 * then refills the other two lists with related entries, but only while its own tab is active. The
 * edit commands open a checkbox dialog pre-set from the cached links, then add or delete links
 * through the services and mirror each change in the cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Jury.WPF.Utility;
using Jury.ServiceAgent;
using Jury.Domain.Entities;
using Jury.WPF.ClientServices;
using Jury.WPF.Views.Admin;
using System.Windows.Controls;
using Jury.Domain.Entities.Support;

namespace Jury.WPF.ViewModels.Admin
{
    /// <summary>
    /// Selection setters double as filters: assigning SelectedUser, SelectedRole or SelectedRight
    /// clears and refills the bound Roles, Users and Rights collections in place, depending on
    /// SelectedTab.
    /// </summary>
    class ViewModelSecurityMaintenance : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Snapshots loaded in the constructor: users, roles and rights sorted by name, links in
        /// service order. Every filter reads them, and the edit methods update the link lists in
        /// place after each service call, so they stay in step with what was saved.
        /// </summary>
        List<User> _baseUsers;
        List<Role> _baseRoles;
        List<Right> _baseRights;
        List<RoleUser> _baseRoleUser;
        List<RoleRight> _baseRoleRight;
        /// <summary>
        /// Tab index where 0 is users, 1 is roles and 2 is rights; it decides which selection
        /// setter may refill the other lists.
        /// </summary>
        int _selectedTab;
        SecurityMaintenanceParmas _parms;
        ObservableCollection<User> _users;
        /// <summary>
        /// The _last fields keep the most recent non-null selection, so a tab switch or a finished
        /// edit can reselect it after the list has been rebuilt or cleared.
        /// </summary>
        User _lastUser;
        User _selectedUser;
        ObservableCollection<User> _selectedUsers;
        ObservableCollection<Role> _selectedRoles;
        ObservableCollection<Right> _selectedRights;
        /// <summary>
        /// Roles and Rights start as empty collections (Users is built lazily instead), so setters
        /// can Clear and Add on them before any tab has been visited.
        /// </summary>
        ObservableCollection<Role> _roles = new ObservableCollection<Role>();
        Role _lastRole;
        Role _selectedRole;
        ObservableCollection<Right> _rights = new ObservableCollection<Right>();
        Right _lastRight;
        Right _selectedRight;

        public event PropertyChangedEventHandler PropertyChanged;

        public ViewModelSecurityMaintenance()
        {
            // Each service is read once here and nothing in this class reloads these lists, so the
            // screen works from this snapshot plus its own edits.
            _baseUsers = ServiceLocator.UserService.GetAll().OrderBy(t => t.UserName).ToList();
            _baseRoles = ServiceLocator.RoleService.GetAll().OrderBy(t => t.RoleName).ToList();
            _baseRights = ServiceLocator.RightService.GetAll().OrderBy(t => t.RightName).ToList();
            _baseRoleUser = ServiceLocator.RoleUserService.GetAll();
            _baseRoleRight = ServiceLocator.RoleRightService.GetAll();

        }

        public int SelectedTab
        {
            get { return _selectedTab; }

            set
            {
                // The field is stored before the switch so the selection setters called below see
                // the new tab and run their filtering branch. Example: switching to 1 rebuilds
                // Roles from all cached roles, then SelectedRole = _lastRole refills Users and
                // Rights for that role. Values other than 0–2 only raise the notification.
                _selectedTab = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedTab"));

                switch (_selectedTab)
                {
                    case 0:
                        // A fresh collection replaces the one another tab's setter had cleared and
                        // refilled with related entries only.
                        Users = new ObservableCollection<User>(_baseUsers);
                        SelectedUser = _lastUser;
                        break;

                    case 1:
                        Roles = new ObservableCollection<Role>(_baseRoles);
                        SelectedRole = _lastRole;
                        break;

                    case 2:
                        Rights = new ObservableCollection<Right>(_baseRights);
                        SelectedRight = _lastRight;
                        break;
                }
            }
        }
        public ICommand NoEditUserCommand
        {
            get { return new DelegateCommand(new Action(NoEditUser)); }
        }

        /// <summary>
        /// Shows a hint pointing to the tab where users are edited; it changes no state.
        /// </summary>
        void NoEditUser()
        {
            _messageBoxService.Show("Select the Users Tab to Edit Users", "Cannot Edit",
                    MessageboxService.GenericMessageBoxButton.Ok, SecurityMaintenanceView.GetInstance(), false);        
        }

        public ICommand NoEditRightCommand
        {
            get { return new DelegateCommand(new Action(NoEditRight)); }
        }

        /// <summary>
        /// Same hint as NoEditUser, for rights.
        /// </summary>
        void NoEditRight()
        {
            _messageBoxService.Show("Select the Rights Tab to Edit Rights", "Cannot Edit",
                    MessageboxService.GenericMessageBoxButton.Ok, SecurityMaintenanceView.GetInstance(), false);
        }
        public ICommand EditRoleUsersCommand
        {
            get { return new DelegateCommand(new Action(EditRoleUsers)); }
        }

        /// <summary>
        /// Lets the user choose which users belong to the selected role. Each cached User's
        /// Selected flag is reset and then set only where a link to this role exists, so the dialog
        /// opens with current members checked.
        /// </summary>
        void EditRoleUsers()
        {
            if (SelectedRole == null)
            {
                _messageBoxService.Show("Select a Role to edit their Users", "Cannot Edit",
                    MessageboxService.GenericMessageBoxButton.Ok, SecurityMaintenanceView.GetInstance(), false);
                return;
            }
            SelectItemsView v = new SelectItemsView();
            SelectItemParmas p = new SelectItemParmas();
            foreach(var u in _baseUsers)
            {
                u.Selected = false;
                if (_baseRoleUser.Any(t => t.RoleId == SelectedRole.Id && u.Id == t.UserId))
                {
                    u.Selected = true;
                }
            }
            p.view = v;
            // ToList makes a new list but holds the same User objects, so checkbox changes made in
            // the dialog land on the cached entities read back below.
            p.Items = _baseUsers.ToList<ICoreLib>();
            p.DisplayMember = "UserName";
            ((ViewModelSelectItems)v.DataContext).Parms = p;
            // ShowDialog blocks until the dialog closes; changes are saved only when p.Selected is
            // true afterwards.
            v.ShowDialog();

            // Reconciles each item with the cache: a checked user with no link gets one added, an
            // unchecked user with a link has it deleted, and matching items are left alone.
            // Example: members {A,B}, dialog leaves B and C checked → add C, delete A, keep B.
            if (p.Selected)
            {
                foreach (ICoreLib c in p.Items)
                {
                    User u = (User)c;
                    if (u.Selected)
                    {
                        if (!_baseRoleUser.Any(t => t.UserId == u.Id && SelectedRole.Id == t.RoleId))
                        {
                            RoleUser ru = new RoleUser();
                            ru.RoleId = SelectedRole.Id;
                            ru.UserId = u.Id;
                            // The object returned by the service is what gets cached, so later
                            // lookups and deletes use that instance rather than the one built
                            // here.
                            ru = ServiceLocator.RoleUserService.Add(ru);
                            _baseRoleUser.Add(ru);
                        }

                    }
                    else
                    {
                        if (_baseRoleUser.Any(t => t.UserId == u.Id && SelectedRole.Id == t.RoleId))
                        {
                            // FirstOrDefault repeats the Any test to fetch the cached link
                            // instance, which is passed to Delete and then removed from the list
                            // by reference.
                            RoleUser ru = _baseRoleUser.FirstOrDefault(t => t.UserId == u.Id && SelectedRole.Id == t.RoleId);
                            ServiceLocator.RoleUserService.Delete(ru);
                            _baseRoleUser.Remove(ru);
                        }
                    }

                }
                // Reassigning the role reruns the SelectedRole setter, which refills Users and
                // Rights from the updated cache when tab 1 is active.
                SelectedRole = _lastRole;
            }
        }
        public ICommand EditUserRolesCommand
        {
            get { return new DelegateCommand(new Action(EditUserRoles)); }
        }

        /// <summary>
        /// Same flow as EditRoleUsers from the user's side: all roles are listed and checked where
        /// the selected user is linked to them.
        /// </summary>
        void EditUserRoles()
        {
            if (SelectedUser == null)
            {
                _messageBoxService.Show("Select a User to edit their Roles", "Cannot Edit",
                    MessageboxService.GenericMessageBoxButton.Ok, SecurityMaintenanceView.GetInstance(), false);
                return;
            }
            SelectItemsView v = new SelectItemsView();
            SelectItemParmas p = new SelectItemParmas();
            foreach (var r in _baseRoles)
            {
                r.Selected = false;
                if (_baseRoleUser.Any(t => t.RoleId == r.Id && SelectedUser.Id == t.UserId))
                {
                    r.Selected = true;
                }
            }
            p.view = v;
            p.Items = _baseRoles.ToList<ICoreLib>();
            p.DisplayMember = "RoleName";
            ((ViewModelSelectItems)v.DataContext).Parms = p;
            v.ShowDialog();

            if (p.Selected)
            {
                foreach (ICoreLib c in p.Items)
                {
                    Role r = (Role)c;
                    if (r.Selected)
                    {
                        if (!_baseRoleUser.Any(t => t.RoleId == r.Id && SelectedUser.Id == t.UserId))
                        {
                            RoleUser ru = new RoleUser();
                            ru.UserId = SelectedUser.Id;
                            ru.RoleId = r.Id;
                            ru = ServiceLocator.RoleUserService.Add(ru);
                            _baseRoleUser.Add(ru);
                        }

                    }
                    else
                    {
                        if (_baseRoleUser.Any(t => t.RoleId == r.Id && SelectedUser.Id == t.UserId))
                        {
                            RoleUser ru = _baseRoleUser.FirstOrDefault(t => t.RoleId == r.Id && SelectedUser.Id == t.UserId);
                            ServiceLocator.RoleUserService.Delete(ru);
                            _baseRoleUser.Remove(ru);
                        }
                    }

                }
                // Reruns the SelectedUser setter so the Roles and Rights lists on tab 0 reflect
                // the changed links.
                SelectedUser = _lastUser;
            }
        }

        public ICommand EditRightRolesCommand
        {
            get { return new DelegateCommand(new Action(EditRightRoles)); }
        }

        /// <summary>
        /// Same pattern keyed on the selected right, reading and updating the RoleRight cache
        /// instead of RoleUser; roles are checked where they already grant this right.
        /// </summary>
        void EditRightRoles()
        {
            if (SelectedRight == null)
            {
                _messageBoxService.Show("Select a Right to edit their Roles", "Cannot Edit",
                    MessageboxService.GenericMessageBoxButton.Ok, SecurityMaintenanceView.GetInstance(), false);
                return;
            }
            SelectItemsView v = new SelectItemsView();
            SelectItemParmas p = new SelectItemParmas();
            foreach (var r in _baseRoles)
            {
                r.Selected = false;
                if (_baseRoleRight.Any(t => t.RoleId == r.Id && SelectedRight.Id == t.RightId))
                {
                    r.Selected = true;
                }
            }
            p.view = v;
            p.Items = _baseRoles.ToList<ICoreLib>();
            p.DisplayMember = "RoleName";
            ((ViewModelSelectItems)v.DataContext).Parms = p;
            v.ShowDialog();

            if (p.Selected)
            {
                foreach (ICoreLib c in p.Items)
                {
                    Role r = (Role)c;
                    if (r.Selected)
                    {
                        if (!_baseRoleRight.Any(t => t.RoleId == r.Id && SelectedRight.Id == t.RightId))
                        {
                            RoleRight rr = new RoleRight();
                            rr.RightId = SelectedRight.Id;
                            rr.RoleId = r.Id;
                            rr = ServiceLocator.RoleRightService.Add(rr);
                            _baseRoleRight.Add(rr);
                        }

                    }
                    else
                    {
                        if (_baseRoleRight.Any(t => t.RoleId == r.Id && SelectedRight.Id == t.RightId))
                        {
                            RoleRight rr = _baseRoleRight.FirstOrDefault(t => t.RoleId == r.Id && SelectedRight.Id == t.RightId);
                            ServiceLocator.RoleRightService.Delete(rr);
                            _baseRoleRight.Remove(rr);
                        }
                    }

                }
                // Reruns the SelectedRight setter so Roles and Users on tab 2 reflect the changed
                // grants.
                SelectedRight = _lastRight;
            }
        }

        public ICommand EditRoleRightCommand
        {
            get { return new DelegateCommand(new Action(EditRoleRight)); }
        }

        /// <summary>
        /// Edits which rights the selected role grants; checked rights gain a RoleRight link,
        /// unchecked ones lose it.
        /// </summary>
        void EditRoleRight()
        {
            if (SelectedRole == null)
            {
                _messageBoxService.Show("Select a Role to edit their Rights", "Cannot Edit",
                    MessageboxService.GenericMessageBoxButton.Ok, SecurityMaintenanceView.GetInstance(), false);
                return;
            }
            SelectItemsView v = new SelectItemsView();
            SelectItemParmas p = new SelectItemParmas();
            foreach (var r in _baseRights)
            {
                r.Selected = false;
                if (_baseRoleRight.Any(t => t.RightId == r.Id && SelectedRole.Id == t.RoleId))
                {
                    r.Selected = true;
                }
            }
            p.view = v;
            p.Items = _baseRights.ToList<ICoreLib>();
            p.DisplayMember = "RightName";
            ((ViewModelSelectItems)v.DataContext).Parms = p;
            v.ShowDialog();

            if (p.Selected)
            {
                foreach (ICoreLib c in p.Items)
                {
                    Right r = (Right)c;
                    if (r.Selected)
                    {
                        if (!_baseRoleRight.Any(t => t.RightId == r.Id && SelectedRole.Id == t.RoleId))
                        {
                            RoleRight rr = new RoleRight();
                            rr.RightId = r.Id;
                            rr.RoleId = SelectedRole.Id;
                            rr = ServiceLocator.RoleRightService.Add(rr);
                            _baseRoleRight.Add(rr);
                        }

                    }
                    else
                    {
                        if (_baseRoleRight.Any(t => t.RightId == r.Id && SelectedRole.Id == t.RoleId))
                        {
                            RoleRight rr = _baseRoleRight.FirstOrDefault(t => t.RightId == r.Id && SelectedRole.Id == t.RoleId);
                            ServiceLocator.RoleRightService.Delete(rr);
                            _baseRoleRight.Remove(rr);
                        }
                    }

                }
                // Reruns the SelectedRole setter so the Rights list on tab 1 shows the new grants.
                SelectedRole = _lastRole;
            }
        }

        public SecurityMaintenanceParmas Parms
        {
            get
            {
                return _parms;
            }
            set
            {
                _parms = value;


                // Only the first positive id in the order UserID, RoleID, RightID is used. For a
                // role or right the tab is switched first, so the tab setter rebuilds that list
                // before the lookup; the user case keeps the current tab. An id with no match sets
                // the selection to null.
                if (_parms != null && _parms.UserID > 0)
                {
                    SelectedUser = Users.FirstOrDefault(t => t.Id == _parms.UserID);
                   
                }
                else if (_parms != null && _parms.RoleID > 0)
                {
                    SelectedTab = 1;
                    SelectedRole = Roles.FirstOrDefault(t => t.Id == _parms.RoleID);
                }

                else if (_parms != null && _parms.RightID > 0)
                {
                    SelectedTab = 2;
                    SelectedRight = Rights.FirstOrDefault(t => t.Id == _parms.RightID);
                }
                // Raised after the selection work, so listeners see Parms change only once the
                // lists are already filtered.
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        public ObservableCollection<User> Users
        {
            get
            {
                // Built lazily from the cached users on first read, which is what lets the Parms
                // user lookup succeed before any tab switch.
                if (_users == null)
                {
                    _users = new ObservableCollection<User>(_baseUsers);
                }
                return _users;
            }
            set
            {
                _users = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        public User SelectedUser
        {
            get
            {
                return _selectedUser;
            }
            set
            {
                // A null selection is stored but never overwrites _lastUser, so the remembered
                // user survives the list being cleared.
                if (value != null)
                {
                    _lastUser = value;
                }
                _selectedUser = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedUser"));

                // Only on the Users tab does picking a user refill Roles and Rights: roles linked
                // to the user, then rights granted by any of those roles. Example: user in R1 and
                // R2, R1 grants X, R2 grants X and Y → Roles {R1,R2}, Rights {X,Y}; X appears once
                // because the loop is over _baseRights.
                if (SelectedTab == 0)
                {
                    Roles.Clear();
                    Rights.Clear();
                    if (_selectedUser != null)
                    {
                        foreach (Role r in _baseRoles)
                        {
                            if (_baseRoleUser.Any(t => t.RoleId == r.Id && _selectedUser.Id == t.UserId))
                            {
                                Roles.Add(r);
                            }
                        }
                        foreach (Right rt in _baseRights)
                        {
                            // The test checks against the filtered Roles built just above, so the
                            // role loop must run first.
                            if (_baseRoleRight.Any(t => rt.Id == t.RightId && Roles.Any(ro => ro.Id == t.RoleId)))
                            {
                                Rights.Add(rt);
                            }
                        }
                    }
                    // SelectedRoles is pointed at the same Roles collection, not a copy, so later
                    // Clear and Add calls show through it.
                    SelectedRoles = Roles;
                }
            }
        }

        public ObservableCollection<Role> Roles
        {
            get
            {
                return _roles;
            }
            set
            {
                _roles = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Roles"));
            }
        }

        /// <summary>
        /// Created empty on first read; nothing in this class fills it.
        /// </summary>
        public ObservableCollection<User> SelectedUsers
        {
            get
            {
                if (_selectedUsers == null)
                {
                    _selectedUsers = new ObservableCollection<User>();
                }
                return _selectedUsers;
            }
            set
            {
                _selectedUsers = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedUsers"));
            }
        }
        /// <summary>
        /// Every selection setter assigns Roles here, so it mirrors whatever Roles currently holds.
        /// </summary>
        public ObservableCollection<Role> SelectedRoles
        {
            get
            {
                if (_selectedRoles == null)
                {
                    _selectedRoles = new ObservableCollection<Role>();
                }
                return _selectedRoles;
            }
            set
            {
                _selectedRoles = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedRoles"));
            }
        }
        /// <summary>
        /// Created empty on first read, like SelectedUsers.
        /// </summary>
        public ObservableCollection<Right> SelectedRights
        {
            get
            {
                if (_selectedRights == null)
                {
                    _selectedRights = new ObservableCollection<Right>();
                }
                return _selectedRights;
            }
            set
            {
                _selectedRights = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("SelectedRights"));
            }
        }

        public Role SelectedRole
        {
            get
            {
                return _selectedRole;
            }
            set
            {
                // A null selection leaves _lastRole unchanged, so SelectedTab and the edit methods
                // can restore the previous role.
                if (value != null)
                {
                    _lastRole = value;
                }
                _selectedRole = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedRole"));

                // On tab 1 a role selection fills Users with its members and Rights with what it
                // grants; Roles stays the full list so the selected role remains in it.
                if (SelectedTab == 1)
                {
                    Users.Clear();
                    Rights.Clear();
                    if (_selectedRole != null)
                    {
                        foreach (User u in _baseUsers)
                        {
                            if (_baseRoleUser.Any(t => t.UserId == u.Id && _selectedRole.Id == t.RoleId))
                            {
                                Users.Add(u);
                            }
                        }
                        foreach (Right rt in _baseRights)
                        {
                            // Where(...).FirstOrDefault() != null is an existence test with the
                            // same result as Any.
                            if (_baseRoleRight.Where(t => t.RoleId == _selectedRole.Id && rt.Id == t.RightId).FirstOrDefault() != null)
                            {
                                Rights.Add(rt);
                            }
                        }
                    }
                    SelectedRoles = Roles;
                }
            }
        }

        public ObservableCollection<Right> Rights
        {
            get
            {
                return _rights;
            }
            set
            {
                _rights = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Rights"));
            }
        }

        public Right SelectedRight
        {
            get
            {
                return _selectedRight;
            }
            set
            {
                // A null selection leaves _lastRight unchanged for later restoring.
                if (value != null)
                {
                    _lastRight = value;
                }
                _selectedRight = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedRight"));

                // On tab 2, Roles becomes the roles granting the right and Users the union of
                // their members; the Contains check keeps a user in two such roles from appearing
                // twice. Example: X granted by R1 {A,B} and R2 {B,C} → Roles {R1,R2}, Users
                // {A,B,C}.
                if (SelectedTab == 2)
                {
                    Roles.Clear();
                    Users.Clear();
                    if (_selectedRight != null)
                    {
                        foreach (Role r in _baseRoles)
                        {
                            if (_baseRoleRight.Where(t => t.RoleId == r.Id && _selectedRight.Id == t.RightId).FirstOrDefault() != null)
                            {
                                Roles.Add(r);
                                foreach (User u in _baseUsers)
                                {
                                    if (_baseRoleUser.Where(t => t.RoleId == r.Id && t.UserId == u.Id).FirstOrDefault() != null && !Users.Contains(u))
                                    {
                                        Users.Add(u);
                                    }
                                }
                            }
                        }
                    }
                    SelectedRoles = Roles;
                }
            }
        }
    }
    /// <summary>
    /// Opening parameters for the screen: the Parms setter preselects the entity with a positive
    /// id, checking user, then role, then right; zero or a negative value means none.
    /// </summary>
    public class SecurityMaintenanceParmas
    {

        public long UserID { get; set; }
        public long RoleID { get; set; }
        public long RightID { get; set; }

    }
}
