/*
 * Backs the admin screen for users, following the same load, select and save-on-leave pattern as
 * the other admin grids. Beyond that it keeps usernames unique among the loaded users, compared
 * through CompareValue. When a user is selected, the name they had at that moment is stored in
 * _oldUserName. A clashing edit is rolled back to that name, or padded with "X" when no usable old
 * name exists. After a duplicate check, a one-shot 200 ms timer re-selects the user and asks for
 * focus on the username field. Home and menu navigation are refused while the name clashes. The
 * class also opens the security-roles dialog, with a permission override, and an admin-mode
 * password change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;
using Form = System.Windows.Forms.Form;
using Timer = System.Windows.Forms.Timer;

namespace Jury.WPF.ViewModels.Admin
{
	/// <summary>
	/// One instance drives the users grid and every command on the screen.
	/// </summary>
	public class UsersViewModel : ViewModelBase, INotifyPropertyChanged
	{
		#region ctor

		public UsersViewModel()
		{
			if (!NavigationController.IsInDesignMode)
			{
				SubScribeToEvents();
			}
		}

		/// <summary>
		/// Skipped in design mode by the constructor, so a designer instance never saves on close.
		/// </summary>
		private void SubScribeToEvents()
		{
			this.GetEvent<Closing>().Subscribe(Closing);
		}

		public override void UnSubscribeToEvents()
		{
			this.GetEvent<Closing>().Unsubscribe(Closing);
		}

		#endregion


		#region show audits

		public ICommand ShowAuditsCommand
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
				IsBusy = true;
				if (SelectedUser != null && SelectedUser.Id > 0)
				{
					var list = new Dictionary<string, List<long>>
					{
						{"User", new List<long> {SelectedUser.Id}}
					};
					NavigationController.ShowAuditWindow(list, "Audits");
				}
			}
			finally
			{
				IsBusy = false;
			}
		}

		#endregion

		#region methods

		private void Closing(bool value)
		{
			Save();
		}

		#endregion

		#region binding properties

		private bool _isBusy;

		public event PropertyChangedEventHandler PropertyChanged;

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
		#endregion

		#region security

		public ICommand ShowSecurityCommand
		{
			get
			{
				return new DelegateCommand(ShowSecurity);
			}
		}

		/// <summary>
		/// Without the Administration_Roles right, an override prompt must succeed first.
		/// </summary>
		private void ShowSecurity()
		{
			if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.Administration_Roles))
			{
				var overrideParams = new OverrideParams
				{
					Permissions = RightConstants.Administration_Roles.ToString(),
					Prompt = "Administration Roles"
				};

				// The outcome is read back from the same params object after the call returns.
				NavigationController.ShowOverrideWindow(overrideParams);
				if (!overrideParams.OverrideSucceeded)
				{
					return;
				}
			}

			var securityMaintenanceView = new SecurityMaintenanceView();

			// With no user selected, UserID keeps whatever default the params class gives it.
			var securityMaintenanceParmas = new SecurityMaintenanceParmas();
			if (SelectedUser != null)
			{
				securityMaintenanceParmas.UserID = SelectedUser.Id;
			}

			((ViewModelSecurityMaintenance)securityMaintenanceView.DataContext).Parms = securityMaintenanceParmas;
			// Blocks until the security dialog is closed.
			securityMaintenanceView.ShowDialog();
		}
		#endregion

		/// <summary>
		/// Name of the selected user at the time of selection, used to roll back a clashing edit.
		/// Empty means there is no fallback, so "X" is appended instead.
		/// </summary>
		private string _oldUserName = "";

		public User SelectedUser
		{
			get
			{
				// The default first user also records its name as the rollback target.
				if (_selectedUser == null && Users != null && Users.Count > 0)
				{
					_selectedUser = Users[0];
					_oldUserName = _selectedUser.UserName;
				}


				return _selectedUser;
			}
			set
			{
				_selectedUser = value;
				if (_selectedUser != null)
				{
					// Each assignment resets the rollback name, so a later edit can only be rolled
					// back to the name held at selection.
					_oldUserName = _selectedUser.UserName;
				}
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedUser"));
				if (value != null)
				{
					UsersView.GetInstance().UsersGrid.ScrollIntoView(value);
				}
			}
		}

		/// <summary>
		/// used by the grid
		/// </summary>
		public ObservableCollection<User> Users
		{
			get
			{
				if (_Users == null)
				{
					_Users = new ObservableCollection<User>(ServiceLocator.UserService.GetAllAndUpdateDBCopy().OrderBy(t => t.UserName));
				}
				return _Users;
			}
			set
			{
				_usersCollection = null;
				_Users = value;
				PropertyChanged(this, new PropertyChangedEventArgs("Users"));
				PropertyChanged(this, new PropertyChangedEventArgs("UsersCollection"));
			}
		}

		/// <summary>
		/// used by the GridViewDataControl comboCommentBox control
		/// </summary>
		public QueryableCollectionView UsersCollection
		{
			get
			{
				if (_usersCollection == null && Users != null)
				{
					_usersCollection = new QueryableCollectionView(Users);
				}
				return _usersCollection;
			}
		}

		#region duplicate check
		public ICommand DuplicateCheckCommand
		{
			get
			{
				return new DelegateCommand(DuplicateCheck);
			}
		}

		private User _duplicateUser;
		/// <summary>
		/// Worked example: the users are "ann" and "bob", with "bob" selected and renamed to "ann".
		/// The first check counts 2, shows the message, and rolls the name back to "bob". The loop
		/// body sets "bob" again and remembers the user. The silent second check counts 1 and ends
		/// the loop. After 200 ms the user is re-selected and the username field is focused.
		/// </summary>
		private void DuplicateCheck()
		{

			var showmessage = true;
			// Only the first check shows the message; the repeats run silently.
			while (SelectedUserIsDuplicate(showmessage))
			{
				if (_oldUserName.IsEmpty())
				{
					SelectedUser.UserName += "X";
				}
				else
				{
					SelectedUser.UserName = _oldUserName;

				}
				showmessage = false;
				_duplicateUser = SelectedUser;
			}

			// The delay lets the current grid event finish before the selection and focus change.
			PerformDelayedAction(() => SelectUser(_duplicateUser));
		}

		/// <summary>
		/// A null user does nothing.
		/// </summary>
		private void SelectUser(User user)
		{
			if (user == null)
			{
				return;
			}
			// Assigning only when the Id differs keeps _oldUserName and the grid scroll untouched
			// for the same user.
			if (this.SelectedUser.Id != user.Id)
			{
				this.SelectedUser = user;
			}
			this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.Admin_User_UserName, this));

		}

		private bool SelectedUserIsDuplicate(bool showmessage = true)
		{
			// The selected user is counted too, because it sits in Users, so a clash means a count
			// above 1.
			var cnt = Users.Count(t => t.UserName.CompareValue() == SelectedUser.UserName.CompareValue());
			var isDuplicate = cnt > 1;
			if (isDuplicate && showmessage)
			{
				_messageBoxService.Show("Username must be unique, there is already a User with this same Username.", "Username not Unique");
			}


			// The name is repaired here even when the caller only asked whether a duplicate
			// exists. If the old name also clashes with another user, it is dropped and "X" is
			// appended instead.
			while (Users.Count(t => t.UserName.CompareValue() == SelectedUser.UserName.CompareValue()) > 1)
			{
				if (_oldUserName.IsEmpty())
				{
					SelectedUser.UserName += "X";
				}
				else if (SelectedUser.UserName == _oldUserName)
				{
					_oldUserName = "";
					SelectedUser.UserName += "X";
				}
				else
				{
					SelectedUser.UserName = _oldUserName;
				}
			}
			// The result reflects the state before the repair, so callers learn that a clash
			// existed even though the name is now unique. For example, "bob" clashing with itself
			// as the old name becomes "bobX".
			return isDuplicate;
		}

		/// <summary>
		/// A Windows Forms timer raises Tick on the UI thread's message loop. It is created and
		/// wired once, on first use.
		/// </summary>
		private Timer _timer;
		public Timer Timer
		{
			get
			{
				if (_timer == null)
				{
					_timer = new Timer();
					//1/5 second
					_timer.Interval = 200;
					_timer.Tick += TimerEvent;
				}
				return _timer;
			}
		}

		private void TimerEvent(object sender, EventArgs e)
		{
			// Stopping first makes each Start fire just once.
			Timer.Stop();
			_timerAction();
		}

		private void PerformDelayedAction(Action action)
		{

			// Only the latest action is kept; a second call before the tick replaces the first.
			_timerAction = action;
			Timer.Start();
		}

		#endregion

		#region save

		public ICommand SaveCommand
		{
			get
			{
				return new SimpleDelegateCommand(Save);
			}
		}

		private bool _saving;
		private User _selectedUser;
		private ObservableCollection<User> _Users;
		private QueryableCollectionView _usersCollection;
		private Action _timerAction;

		/// <summary>
		/// Same guard order and write-back as the other admin grids: not logged in, deleting,
		/// nothing selected, already saving.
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
			if (this.SelectedUser == null)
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
				TraceLogging.LogInfo("Save User - Start " + this.SelectedUser);

				// The returned object replaces the edited one in the list and becomes the
				// selection, which also resets _oldUserName to the saved name.
				var saved = ServiceLocator.UserService.ModifyAndUpdateDBCopy(this.SelectedUser);
				int savedIndex = this.Users.IndexOf(this.SelectedUser);
				if (savedIndex >= 0) this.Users[savedIndex] = saved;
				this.SelectedUser = saved;

				TraceLogging.LogInfo("Save User- End");
			}
			finally
			{
				_saving = false;

			}
		}

		#endregion

		#region selection changed

		public ICommand SelectionChangingCommand
		{
			get
			{
				return new DelegateCommand(SelectionChanging);
			}
		}
		bool _changingSelection;
		private User _last;
		private bool _deleting;
		private void SelectionChanging()
		{
			if (_changingSelection)
			{
				return;
			}
			// The Ids are compared, so re-selecting the same user, or going from null to null,
			// skips the save.
			if (_last?.Id == SelectedUser?.Id)
			{
				return;
			}
			_changingSelection = true;
			try
			{

				Save();
				_last = SelectedUser;
			}
			finally
			{
				_changingSelection = false;
			}
		}

		#endregion

		#region duplicate

		public ICommand DuplicateCommand
		{
			get
			{
				return new DelegateCommand(Duplicate);
			}
		}

		private void Duplicate()
		{
			// Saves first, so the copy starts from the persisted state.
			Save();
			if (SelectedUser == null)
			{
				return;
			}
			var user = SelectedUser.CopyWithoutIDs();
			user.UserName += "Copy";
			// "Copy" is appended to the username, then "X" until it matches no loaded user.
			while (Users.Any(t => t.UserName.CompareValue() == user.UserName.CompareValue()))
			{
				user.UserName += "X";
			}
			// Only the object returned by the service is added to the grid.
			user = ServiceLocator.UserService.Add(user);
			Users.Add(user);

			SelectedUser = user;
		}

		#endregion

		#region add

		public ICommand AddCommand
		{
			get
			{
				return new SimpleDelegateCommand(Add);
			}
		}

		private void Add()
		{
			Save();

			var user = User.CreateNew();
			user.Active = true;
			// The hash is set to a fixed one-character value before the first Add; the real
			// password is set through ChangePassword.
			user.PasswordHash = "x";
			user = ServiceLocator.UserService.Add(user);
			Users.Add(user);

			SelectedUser = user;
			// Resetting _last makes the next selection change save this new user.
			_last = null;

		}

		#endregion

		#region delete

		public ICommand DeleteCommand
		{
			get
			{
				return new SimpleDelegateCommand(Delete);
			}
		}

		/// <summary>
		/// A No answer stops the delete; anything else proceeds.
		/// </summary>
		private void Delete()
		{
			if (this.SelectedUser == null)
			{
				return;
			}
			var result = _messageBoxService.Show("Are you sure you want to delete: " + this.SelectedUser.UserName + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo);

			if (result == MessageboxService.GenericMessageBoxResult.No)
			{
				return;
			}
			try
			{
				_deleting = true;

				// The index is captured before removal, and _deleting keeps the Save calls caused
				// by these updates from writing the deleted user.
				var index = this.Users.IndexOf(this.SelectedUser);
				ServiceLocator.UserService.Delete(this.SelectedUser);
				this.Users.RemoveAt(index);
				this.SelectedUser = null;
			}
			finally
			{
				_deleting = false;

			}
		}

		#endregion

		#region navigation

		public ICommand ViewAdminCommand
		{
			get
			{
				return new SimpleDelegateCommand(ViewAdmin);
			}
		}

		private void ViewAdmin()
		{
			Save();
			NavigationController.NavigateToWorkspace(Workspace.Admin);
		}

		public ICommand ShowHomeCommand
		{
			get
			{
				return new SimpleDelegateCommand(ShowHome);
			}
		}
		public void ShowHome()
		{
			// A clash blocks navigation. The check has already repaired the name, so a second
			// attempt goes through.
			if (SelectedUserIsDuplicate())
			{ 
				return;
			}
			Save();
			NavigationController.NavigateToWorkspace(Workspace.Home);
		}
		public ICommand ShowMenuCommand
		{
			get
			{
				return new SimpleDelegateCommand(ShowMenu);
			}
		}
		/// <summary>
		/// Same duplicate gate as ShowHome, then save and open the menu.
		/// </summary>
		public void ShowMenu()
		{
			if (SelectedUserIsDuplicate())
			{
				return;
			}
			Save();

			NavigationController.ShowNavigationMenu();
		}
		#endregion

		#region ChangePassword
		public ICommand ChangePasswordCommand
		{
			get
			{
				return new DelegateCommand(ChangePassword);
			}
		}

		/// <summary>
		/// Opens the password window in admin mode for the selected user's Id.
		/// </summary>
		private void ChangePassword()
		{

			var Parms = new ChangePasswordParms();
			Parms.AdminMode = true;
			Parms.UserId = SelectedUser.Id;
			NavigationController.ShowChangePasswordWindow(Parms);
			return;
		}

		#endregion
	}
}
