/*
 * Backs the admin settings screen: a lazily loaded, key-sorted list of settings, its grid view
 * wrapper, and commands to add, duplicate, delete, refresh and navigate. Save persists the
 * selected setting, swaps the returned copy into the list, then refreshes fees and publishes
 * refresh events. Most commands and the Closing event call Save first, so pending edits are stored
 * before anything else happens. The _saving, _deleting and _changingSelection flags make nested
 * calls return early.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Data;

namespace Jury.WPF.ViewModels.Admin
{
	public class VariableType
    {
		public int Id { get; set; }
		public string Description { get; set; }
	}

	public class SettingsViewModel : ViewModelBase, INotifyPropertyChanged
	{
		private bool _isBusy;
		private Setting _selectedSetting;
		private ObservableCollection<Setting> _settings;
		private QueryableCollectionView _settingsCollection;
		private ObservableCollection<User> _users;
		private bool _saving;
		/// <summary>
		/// Setting that was selected when SelectionChanging last ran Save; SelectionChanging
		/// compares its Id with the current selection's Id.
		/// </summary>
		private Setting _last;
		private bool _changingSelection;
		private bool _deleting;

		public event PropertyChangedEventHandler PropertyChanged;

		public SettingsViewModel() 
		{
			// The Closing handler is attached only at runtime, never in design mode.
			if (!NavigationController.IsInDesignMode)
			{
				SubScribeToEvents();
			}
		
		}
		private void SubScribeToEvents()
		{
			this.GetEvent<Closing>().Subscribe(this.Closing);
		}

		/// <summary>
		/// Removes the handler that the constructor attached; a Closing event after this no longer
		/// triggers Save.
		/// </summary>
		public override void UnSubscribeToEvents()
		{
			this.GetEvent<Closing>().Unsubscribe(this.Closing);
		}
		public ICommand ShowAuditsCommand
		{
			// Each read of a command property builds a new command instance.
			get { return new DelegateCommand(this.ShowAudits); }
		}
		private void ShowAudits()
		{
			try
			{
				IsBusy = true;
				// Audits open only for a selected setting with a positive Id, passed under the
				// "Setting" key as a one-item list.
				if (SelectedSetting != null && SelectedSetting.Id > 0)
				{
					var data = new Dictionary<string, List<long>>
				{
					{"Setting", new List<long>{this.SelectedSetting.Id}}
				};
					NavigationController.ShowAuditWindow(data, "Audits");
				}
			}
			finally
			{
				IsBusy = false;
			}
		}
		private void Closing(bool value)
		{
			// The event's bool argument is ignored, and closing always attempts a save.
			Save();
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
				PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
			}
		}

		public Setting SelectedSetting
		{
			get
			{
				// Reading this property can load Settings and silently pick the first item,
				// without raising PropertyChanged.
				if (this._selectedSetting == null && this.Settings != null && this.Settings.Count > 0)
				{
					this._selectedSetting = this.Settings[0];
				}

				return this._selectedSetting;
			}

			set
			{
				this._selectedSetting = value;
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedSetting"));

				if (value != null)
				{
					// Scrolling goes through the view's static instance after the change
					// notification is raised.
					SettingsView.GetInstance().SettingsGrid.ScrollIntoView(value);
				}
			}
		}

		public ObservableCollection<Setting> Settings
		{
			get
			{
				if (this._settings == null)
				{
					// Loaded once from the service and ordered by SettingKey; items added later
					// are appended at the end, not sorted in.
					this._settings = new ObservableCollection<Setting>(ServiceLocator.SettingService.GetAllAndUpdateDBCopy().OrderBy(t => t.SettingKey));
				}
				return this._settings;
			}

			set
			{
				// Clearing the wrapper makes SettingsCollection rebuild around the new list.
				// Setting null, as Refresh does, makes the next Settings read reload from the
				// service.
				_settingsCollection = null;
				this._settings = value;
				PropertyChanged(this, new PropertyChangedEventArgs("Settings"));
				PropertyChanged(this, new PropertyChangedEventArgs("SettingsCollection"));
			}
		}

		public QueryableCollectionView SettingsCollection
		{
			get
			{
				if (this._settingsCollection == null && this.Settings != null)
				{
					this._settingsCollection = new QueryableCollectionView(this.Settings);
				}
				return this._settingsCollection;
			}
		}

		public ObservableCollection<User> Users
		{
			get
			{
				if (this._users == null)
				{
					this._users = new ObservableCollection<User>(ServiceLocator.UserService.GetAll());
				}
				return this._users;
			}

			set
			{
				this._users = value;
				PropertyChanged(this, new PropertyChangedEventArgs("Users"));
			}
		}

		public ICommand SaveCommand
		{
			get { return new SimpleDelegateCommand(this.Save); }
		}

		public void Save()
		{
			// Save does nothing when no user is logged in, while a delete is running, when nothing
			// is selected, or when a save is already in progress.
			if (!Singleton.LoggedIn)
                return;

			if (this._deleting)
				return;

            if (SelectedSetting == null)
                return;

            if (this._saving)
                return;

			this._saving = true;

			try
			{
                TraceLogging.LogInfo("Save Setting - Start " + SelectedSetting); 
                // The service's returned copy replaces the edited item at the same index. If the
                // item is missing (index -1), only the selection changes.
                var saved = ServiceLocator.SettingService.ModifyAndUpdateDBCopy(this.SelectedSetting);
                int savedIndex = this.Settings.IndexOf(this.SelectedSetting);
                if (savedIndex >= 0) this.Settings[savedIndex] = saved;
                this.SelectedSetting = saved;
				// After the save, fee calculations are refreshed and RefreshSettings, RefreshFees
				// and RefreshReports are published, with the matching Singleton caches reloaded in
				// between.
				ServiceLocator.FeeCalculationService.Refresh();
				GetEvent<RefreshSettings>().Publish(true);
				Singleton.RefreshSettings();
				GetEvent<RefreshFees>().Publish(true);
				Singleton.RefreshFees();
				GetEvent<RefreshReports>().Publish(true);
                TraceLogging.LogInfo("Save Setting - End");
            }
			finally
			{
				// The flag is reset even when the service throws, and the exception still reaches
				// the caller.
				this._saving = false;
			}
		}

		public ICommand SelectionChangingCommand
		{
			get { return new DelegateCommand(this.SelectionChanging); }
		}

		private void SelectionChanging()
		{
			if (this._changingSelection)
				return;

			// Nullable Ids are compared, so two null selections also count as equal. With _last Id
			// 5, selecting Id 5 returns here, while selecting Id 7 saves and records the new
			// selection.
			if (Equals(this._last?.Id, this.SelectedSetting?.Id))
				return;

			this._changingSelection = true;

			try
			{
				Save();
				this._last = this.SelectedSetting;
			}
			finally
			{
				this._changingSelection = false;
			}
		}

		public ICommand DuplicateCommand
		{
			get { return new DelegateCommand(this.Duplicate); }
		}

		private void Duplicate()
		{
			Save();

			if (this.SelectedSetting == null)
				return;

			// The copy gets "Copy" appended to its key, so "FeeRate" becomes "FeeRateCopy". It is
			// then stored through the service and appended to the list.
			var setting = this.SelectedSetting.CopyWithoutIDs();
			setting.SettingKey = setting.SettingKey + "Copy"; 
			setting = ServiceLocator.SettingService.Add(setting);
			this.Settings.Add(setting);
			this.SelectedSetting = setting;
		}

		public ICommand AddCommand
		{
			get { return new SimpleDelegateCommand(this.Add); }
		}

		private void Add()
		{
			Save();

			var setting = new Setting();
			// The new setting is stored immediately with key "new". Clearing _last makes the next
			// SelectionChanging save unless the selection is null.
			setting.SettingKey = "new";
			setting = ServiceLocator.SettingService.Add(setting);
			this.Settings.Add(setting);
			this.SelectedSetting = setting;
			this._last = null;
		}

		public ICommand DeleteCommand
		{
			get { return new SimpleDelegateCommand(this.Delete); }
		}

		private void Delete()
		{
			if (this.SelectedSetting == null)
				return;

			// Only an explicit No cancels; any other result continues with the delete.
			if (_messageBoxService.Show("Are you sure you want to delete: " + this.SelectedSetting.SettingKey + "?", "Confirm Delete",
                Jury.WPF.ClientServices.MessageboxService.GenericMessageBoxButton.YesNo, null, false) == Jury.WPF.ClientServices.MessageboxService.GenericMessageBoxResult.No)
				return;

			try
			{
				// While _deleting is set, any Save triggered by the list or selection changes
				// returns early. The index is taken before the service delete removes the record.
				this._deleting = true;
				var index = this.Settings.IndexOf(this.SelectedSetting);
				ServiceLocator.SettingService.Delete(this.SelectedSetting);
				this.Settings.RemoveAt(index);
				// Clearing the selection lets the getter fall back to the first remaining setting
				// on its next read.
				this.SelectedSetting = null;
			}
			finally
			{
				this._deleting = false;
			}
		}

		public ICommand ViewAdminCommand
		{
			get { return new SimpleDelegateCommand(this.ViewAdmin); }
		}

		private void ViewAdmin()
		{
			// Each navigation command saves first, so edits are stored before the workspace or
			// menu changes.
			Save();

			NavigationController.NavigateToWorkspace(Workspace.Admin);
		}

		public ICommand RefreshCommand
		{
			get { return new SimpleDelegateCommand(this.Refresh); }
		}

		private void Refresh()
		{
			this.Settings = null;
		}

		public ICommand ShowHomeCommand
		{
			get { return new SimpleDelegateCommand(this.ShowHome); }
		}

		public void ShowHome()
		{
			Save();

			NavigationController.NavigateToWorkspace(Workspace.Home);
		}

		public ICommand ShowMenuCommand
		{
			get { return new SimpleDelegateCommand(this.ShowMenu); }
		}

		public void ShowMenu()
		{
			Save();

			NavigationController.ShowNavigationMenu();
		}

		public static void DoEvents()
		{
			// Synchronously queues an empty delegate at Background priority, which returns only
			// after the dispatcher has handled pending work of higher priority.
			Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
				new ThreadStart(delegate { }));
		}
	}

}
