/*
 * Backs an admin screen that lists sequence numbers in a grid and edits them one at a time. The
 * list is loaded lazily from the service, sorted by Code. The selected item is written back
 * through the service before anything else happens: before the selection moves on, before the
 * window closes, before a navigation command, and before an add or a duplicate. Save swaps the
 * edited entry for the object the service returns, so the grid and the selection hold the
 * persisted copy. The flags _saving, _changingSelection and _deleting make a save that is reached
 * again, from inside a save, a selection change or a delete, return without doing anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.Domain.Enums;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Telerik.Windows.Data;

namespace Jury.WPF.ViewModels.Admin
{
	/// <summary>
	/// The same object serves as the grid's data source and as the command target for the view's
	/// buttons.
	/// </summary>
	public class SequenceNumbersViewModel : ViewModelBase, INotifyPropertyChanged
	{
		#region properties
		private bool _isBusy;
		/// <summary>
		/// Null means nothing has been chosen yet; the getter then falls back to the first item.
		/// </summary>
		private SequenceNumber _selectedSequenceNumber;
		private ObservableCollection<SequenceNumber> _SequenceNumbers;
		/// <summary>
		/// Cached view over _SequenceNumbers; it is rebuilt lazily after the collection is
		/// replaced.
		/// </summary>
		private QueryableCollectionView _sequenceNumbersCollection;
		private ObservableCollection<User> _users;

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region ctor

		/// <summary>
		/// In design mode the Closing subscription is skipped, so a designer instance never saves.
		/// </summary>
		public SequenceNumbersViewModel()
		{
			if (!NavigationController.IsInDesignMode)
			{
				SubScribeToEvents();
			}
		}

		private void SubScribeToEvents()
		{
			// A Closing notification flushes the pending edit through Save.
			this.GetEvent<Closing>().Subscribe(Closing);
		}
		/// <summary>
		/// Undoes the subscription made in the constructor.
		/// </summary>
		public override void UnSubscribeToEvents()
		{
			this.GetEvent<Closing>().Unsubscribe(Closing);
		}
		#endregion

		#region show audits

		/// <summary>
		/// Each read builds a new command object around the same handler.
		/// </summary>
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
				// An item whose Id is 0 or below is skipped and no audit window opens.
				if (SelectedSequenceNumber != null && SelectedSequenceNumber.Id > 0)
				{
					// The audit window gets a map from entity name to ids; here it holds one key
					// with one id.
					Dictionary<string, List<long>> list = new Dictionary<string, List<long>>
					{
						{"SequenceNumber", new List<long> { SelectedSequenceNumber.Id }}
					};
					NavigationController.ShowAuditWindow(list, "Audits");
				}
			}
			finally
			{
				// Runs even when ShowAuditWindow throws, so the busy state never stays set.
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


		public SequenceNumber SelectedSequenceNumber
		{
			get
			{
				// Reading the selection can trigger the service load through SequenceNumbers when
				// the list has not been fetched yet.
				if (_selectedSequenceNumber == null && SequenceNumbers != null && SequenceNumbers.Count > 0)
				{
					_selectedSequenceNumber = SequenceNumbers[0];
				}

				return _selectedSequenceNumber;
			}
			set
			{
				_selectedSequenceNumber = value;
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedSequenceNumber"));
				if (value != null)
				{
					// Relies on the view singleton holding a live grid, so that a newly added or
					// saved item is scrolled into sight.
					SequenceNumbersView.GetInstance().SequenceNumbersGrid.ScrollIntoView(value);
				}
			}
		}

		/// <summary>
		/// used by the grid
		/// </summary>
		public ObservableCollection<SequenceNumber> SequenceNumbers
		{
			get
			{
				if (_SequenceNumbers == null)
				{
					// Only the first load is sorted; items created later by Add or Duplicate are
					// appended at the end.
					_SequenceNumbers = new ObservableCollection<SequenceNumber>(ServiceLocator.SequenceNumberService.GetAllAndUpdateDBCopy().OrderBy(t => t.Code));
				}
				return _SequenceNumbers;
			}
			set
			{
				// Clearing the cached view before the swap makes the next read of
				// SequenceNumbersCollection wrap the new collection.
				_sequenceNumbersCollection = null;
				_SequenceNumbers = value;
				PropertyChanged(this, new PropertyChangedEventArgs("SequenceNumbers"));
				PropertyChanged(this, new PropertyChangedEventArgs("SequenceNumbersCollection"));
			}
		}

		/// <summary>
		/// used by the GridViewDataControl comboCommentBox control
		/// </summary>
		public QueryableCollectionView SequenceNumbersCollection
		{
			get
			{
				if (_sequenceNumbersCollection == null && SequenceNumbers != null)
				{
					// The view wraps the same collection instance, so adds and removes show up in
					// both bindings.
					_sequenceNumbersCollection = new QueryableCollectionView(SequenceNumbers);
				}
				return _sequenceNumbersCollection;
			}
		}

		public ObservableCollection<User> Users
		{
			get
			{
				if (_users == null)
				{
					// Loaded once and never refreshed by this class.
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

		public void Save()
		{
			// The guards run in this order: not logged in, a delete in progress, nothing selected,
			// a save already running; any one of them turns the call into a no-op.
			if (!Singleton.LoggedIn)
			{
				return;
			}
			if (_deleting)
			{
				return;
			}
			if (this.SelectedSequenceNumber == null)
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
				TraceLogging.LogInfo("Save SequenceNumber - Start " + this.SelectedSequenceNumber);

				// The service returns a possibly new object for the saved item.
				var saved = ServiceLocator.SequenceNumberService.ModifyAndUpdateDBCopy(this.SelectedSequenceNumber);
				int savedIndex = this.SequenceNumbers.IndexOf(this.SelectedSequenceNumber);
				// For example, if the edited item sits at index 3, slot 3 now holds the returned
				// object. At -1 the list is left alone but the selection still switches.
				if (savedIndex >= 0) this.SequenceNumbers[savedIndex] = saved;
				// Setting the selection here happens while _saving is true, so any Save it leads
				// back into returns at once.
				this.SelectedSequenceNumber = saved;

				TraceLogging.LogInfo("Save SequenceNumber - End");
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
		private SequenceNumber _last;
		private bool _deleting;
		/// <summary>
		/// _last is the item most recently saved here. Only a change of Id triggers a save.
		/// </summary>
		private void SelectionChanging()
		{
			if (_changingSelection)
			{
				return;
			}
			// Two nulls also compare equal here, so having no item before or after saves nothing.
			if (_last?.Id == SelectedSequenceNumber?.Id)
			{
				return;
			}
			_changingSelection = true;
			try
			{

				Save();
				_last = SelectedSequenceNumber;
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
			// Saving first means the copy is taken from the persisted state of the current item.
			Save();
			if (SelectedSequenceNumber == null)
			{
				return;
			}
			var sequenceNumber = SelectedSequenceNumber.CopyWithoutIDs();
			// A Code of "INV" becomes "INVCopy".
			sequenceNumber.Code += "Copy";
			sequenceNumber = ServiceLocator.SequenceNumberService.Add(sequenceNumber);
			SequenceNumbers.Add(sequenceNumber);

			SelectedSequenceNumber = sequenceNumber;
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

			var sequenceNumber = new SequenceNumber();
			sequenceNumber.Code = "new";
			sequenceNumber = ServiceLocator.SequenceNumberService.Add(sequenceNumber);
			SequenceNumbers.Add(sequenceNumber);

			SelectedSequenceNumber = sequenceNumber;
			// Resetting _last makes the next selection change compare against null, so the new
			// item is saved even when its Id looks unchanged.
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

		private void Delete()
		{
			if (this.SelectedSequenceNumber == null)
			{
				return;
			}
			var result = _messageBoxService.Show("Are you sure you want to delete: " + this.SelectedSequenceNumber.Code + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo);

			// Any answer other than No goes ahead with the delete.
			if (result == MessageboxService.GenericMessageBoxResult.No)
			{
				return;
			}
			try
			{
				_deleting = true;

				// The index is taken before the service call and the removal, while the item is
				// still in the list.
				var index = this.SequenceNumbers.IndexOf(this.SelectedSequenceNumber);
				ServiceLocator.SequenceNumberService.Delete(this.SelectedSequenceNumber);
				this.SequenceNumbers.RemoveAt(index);
				// With _deleting set, any Save reached from these two updates returns early. A
				// later read of the selection falls back to the first remaining item.
				this.SelectedSequenceNumber = null;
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

		/// <summary>
		/// Every navigation command saves first, so leaving the screen keeps the current edit.
		/// </summary>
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
		public void ShowMenu()
		{
			Save();
			NavigationController.ShowNavigationMenu();
		}
		#endregion
	}
}
