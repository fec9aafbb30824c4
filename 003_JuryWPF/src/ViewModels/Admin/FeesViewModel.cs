/*
 * Backs an admin screen where fees and their disbursement rows are listed, edited, copied,
 * deleted, audited, imported and exported. Fees are loaded lazily from FeeService, sorted by
 * Description, and wrapped in a Telerik QueryableCollectionView for the grid. The selected fee
 * defaults to the first fee, and the selected disbursement defaults to that fee's first row. Most
 * actions call Save first: the add, duplicate and navigation commands, selection changes and the
 * Closing event. Save sends the selected fee through ModifyAndUpdateDBCopy and swaps in the
 * returned instance. The _saving, _deleting and _changingSelection flags stop these calls from
 * re-entering one another.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using Jury.Domain.Mime;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;

namespace Jury.WPF.ViewModels.Admin
{
	/// <summary>
	/// Declares its own PropertyChanged event, and the setters raise it directly rather than
	/// through a helper.
	/// </summary>
	public class FeesViewModel : ViewModelBase, INotifyPropertyChanged
	{
		private bool _isBusy = false;
		private Fee _selectedFee;
		private ObservableCollection<Fee> _Fees;
		private Telerik.Windows.Data.QueryableCollectionView _feesCollection;
		private ObservableCollection<User> _users;
		private ObservableCollection<GLNumber> _GLNumbers;
		/// <summary>
		/// True only while Save runs, so any nested Save returns at once. A nested call can come
		/// from the notifications Save raises when it replaces SelectedFee.
		/// </summary>
		private bool _saving = false;
		/// <summary>
		/// Holds the fee recorded by the last selection-change save, and is compared by Id only.
		/// Add and Import reset it to null so an earlier Id can't suppress the next save.
		/// </summary>
		private Fee _last;
		/// <summary>
		/// Blocks SelectionChanging from running again while its own Save is in progress.
		/// </summary>
		private bool _changingSelection = false;
		/// <summary>
		/// Set for the span of Delete, so any Save triggered while the row is removed from Fees
		/// returns without sending the deleted fee to the service.
		/// </summary>
		private bool _deleting = false;

		private FeeDisbursement _selectedFeeDisbursement;
		/// <summary>
		/// Collapsed hides the disbursement editor; NotEditingChild is derived from this field.
		/// </summary>
		private Visibility _childVisible = Visibility.Collapsed;
        private ObservableCollection<VariableType> _variableTypes;
		
		public event PropertyChangedEventHandler PropertyChanged;

        #region Constructor
        /// <summary>
        /// Subscribes to the Closing event only outside design mode; UnSubscribeToEvents removes
        /// the same handler.
        /// </summary>
        public FeesViewModel()
        {
            if (!NavigationController.IsInDesignMode)
            {
                SubScribeToEvents();
            }
        }
        #endregion

        private void SubScribeToEvents()
		{
			// Each Closing notification triggers a Save of the selected fee.
			GetEvent<Closing>().Subscribe(Closing);
		}

		public override void UnSubscribeToEvents()
		{
			GetEvent<Closing>().Unsubscribe(Closing);
		}

		public ICommand ShowAuditsCommand
		{
			get
			{
				// A new command object is built on each read of the property; it holds nothing but
				// the target method.
				return new DelegateCommand(ShowAudits);
			}
		}
		/// <summary>
		/// Opens the audit window only for a fee that has an Id above zero. IsBusy is cleared in
		/// the finally block even if the window call throws.
		/// </summary>
		private void ShowAudits()
		{
			try
			{
				IsBusy = true;
				if (SelectedFee != null && SelectedFee.Id > 0)
				{
					// Keys are entity type names and values are Ids. For example, fee 12 with
					// disbursements 40 and 41 gives {"Fee": [12], "FeeDisbursement": [40, 41]}.
					Dictionary<string, List<long>> dictionary = new Dictionary<string, List<long>>()
					{
						{ "Fee", new List<long> { SelectedFee.Id } },
						{ "FeeDisbursement", SelectedFee.FeeDisbursements.Select(x => x.Id).ToList() }
					};
					NavigationController.ShowAuditWindow(dictionary, "Audits");
				}
			}
			finally
			{
				IsBusy = false;
			}
		}
		
		/// <summary>
		/// The boolean argument is ignored; closing only saves.
		/// </summary>
		private void Closing(bool value)
		{
			Save();
		}

		public ICommand DuplicateCommand
		{
			get
			{
				return new DelegateCommand(Duplicate);
			}
		}
		/// <summary>
		/// Saves first so the copy reflects pending edits. The copy is then stored through
		/// FeeService.Add, and the returned instance is the one appended and selected. A code "A1"
		/// becomes "A1Copy", and the description gets the same suffix.
		/// </summary>
		private void Duplicate()
		{
			Save();
			Fee fee = SelectedFee.CopyWithoutIDs();
			fee.Code = fee.Code + "Copy";
			fee.Description = fee.Description + "Copy";

			fee = ServiceLocator.FeeService.Add(fee);
			Fees.Add(fee);
			SelectedFee = fee;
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
				// Raised on every set, even when the value doesn't change.
				PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
			}
		}

		/// <summary>
		/// False when no fee is selected, or when the ProgramControl's CompareValue string equals
		/// one of the listed cases. Any other string, including one not listed, gives true. The
		/// SelectedFee setter raises this property's notification so bindings re-read it.
		/// </summary>
		public bool CanChangeAddWithNewCase
		{
			get
			{
				if (SelectedFee == null)
				{
					return false;
				}
				string value = SelectedFee.ProgramControl.CompareValue();
				switch (value)
				{
					case "dr513.8":
					case "dr513.9":
					case "dr513.10":
					case "dr513.12":
					case "dr513.13":
					case "dr513.14":
					case "dr513.15":
					case "dr513.16":
					case "dr513.17":
					case "dr513.18":
					case "dr513.19":
					case "dr513.12.99":
					case "dr513.19.1":
					case "dr513.19.2":
						return false;
				}
				return true;
			}
		}
		
		public Fee SelectedFee
		{
			get
			{
				// Reading this property has side effects: it loads Fees if needed, and it fixes
				// the selection to the first fee when none is set.
				if (_selectedFee == null && Fees != null && Fees.Count > 0)
				{
					_selectedFee = Fees[0];
				}
				return _selectedFee;
			}
			set
			{
				_selectedFee = value;
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedFee"));
				PropertyChanged(this, new PropertyChangedEventArgs("CanChangeAddWithNewCase"));
				// Resetting the disbursement lets its getter default to the first row of the newly
				// selected fee.
				SelectedFeeDisbursement = null;
				if (value != null)
				{
					// Depends on FeesView.GetInstance returning the live view whenever a non-null
					// fee is assigned.
					FeesView.GetInstance().FeesGrid.ScrollIntoView(value);
				}
			}
		}

		public ObservableCollection<Fee> Fees
		{
			get
			{
				// First read fetches every fee through GetAllAndUpdateDBCopy, ordered by
				// Description. Assigning null makes the next read fetch again.
				if (_Fees == null)
				{
					_Fees = new ObservableCollection<Fee>(ServiceLocator.FeeService.GetAllAndUpdateDBCopy().OrderBy(t => t.Description)) ;
				}
				return _Fees;
			}
			set
			{
				// Dropping the wrapper makes FeesCollection build a new view over the new list on
				// its next read.
				_feesCollection = null;
				_Fees = value;
				PropertyChanged(this, new PropertyChangedEventArgs("Fees"));
				PropertyChanged(this, new PropertyChangedEventArgs("FeesCollection"));
			}
		}

		public Telerik.Windows.Data.QueryableCollectionView FeesCollection
		{
			get
			{
				// Built lazily over the current Fees list; the Fees setter clears it so it never
				// wraps a replaced list.
				if (_feesCollection == null && Fees != null)
				{
					_feesCollection = new Telerik.Windows.Data.QueryableCollectionView(Fees);
				}
				return _feesCollection;
			}
		}
		
		public ObservableCollection<User> Users
		{
			get
			{
				// Users are fetched once and cached until the setter replaces them.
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

		public ObservableCollection<GLNumber> GLNumbers
		{
			get
			{
				if (_GLNumbers == null)
				{
					// Fetched once, ordered by Description; Import assigns null so the next read
					// reloads.
					_GLNumbers = new ObservableCollection<GLNumber>(ServiceLocator.GLNumberService.GetAll().OrderBy(t => t.Description));
				}
				return _GLNumbers;
			}
			set
			{
				_GLNumbers = value;
				PropertyChanged(this, new PropertyChangedEventArgs("GLNumbers"));
			}
		}
		
		public ICommand SaveCommand
		{
			get
			{
				return new SimpleDelegateCommand(Save);
			}
		}
		/// <summary>
		/// Returns without any service call when the user is not logged in, a delete is running,
		/// nothing is selected, or a save is already in progress, checked in that order.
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
			if (SelectedFee == null)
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
				TraceLogging.LogInfo("Save Fee - Start " + SelectedFee);
				// The returned fee replaces the edited one at the same list position, so the grid
				// shows the saved copy. If the edited instance isn't in Fees (index -1), the list
				// is left as it is.
				var saved = ServiceLocator.FeeService.ModifyAndUpdateDBCopy(SelectedFee);
				int savedIndex = Fees.IndexOf(SelectedFee);
				if (savedIndex >= 0) Fees[savedIndex] = saved;
				// Re-selecting raises change notifications and clears the selected disbursement.
				// Any Save these trigger returns at once because _saving is still true.
				SelectedFee = saved;
				// After persisting, the fee calculation cache is refreshed. OnGLChange is called
				// on the saved fee, and listeners of the RefreshFees event and Singleton are told
				// to reload fees.
				ServiceLocator.FeeCalculationService.Refresh();
				TraceLogging.LogInfo("Save Fee - End");
				SelectedFee.OnGLChange();
				GetEvent<RefreshFees>().Publish(true);
				Singleton.RefreshFees();
			}
			finally
			{
				// Reset in finally so a service exception doesn't leave every later save blocked.
				_saving = false;
			}

		}

		public ICommand SelectionChangingCommand
		{
			get
			{
				return new DelegateCommand(SelectionChanging);
			}
		}
		/// <summary>
		/// Saves SelectedFee as it stands when the command runs, unless it has the same Id as
		/// _last; two nulls also count as equal. For example, with _last Id 5, a selected Id 5
		/// returns at once, while Id 7 saves. _last is read after Save, so it holds the instance
		/// the service returned.
		/// </summary>
		private void SelectionChanging()
		{
			if (_changingSelection)
			{
				return;
			}
			if (_last?.Id == SelectedFee?.Id)
			{
				return;
			}
			_changingSelection = true;
			try
			{
				Save();
				_last = SelectedFee;
			}
			finally
			{
				_changingSelection = false;
			}
		}

		public ICommand AddCommand
		{
			get
			{
				return new SimpleDelegateCommand(Add);
			}
		}
		/// <summary>
		/// Saves the current fee, then stores a new fee through the service so it gets its Ids. The
		/// new fee is appended at the end of Fees, not in Description order, and selected.
		/// </summary>
		private void Add()
		{
			Save();
			Fee fee = Fee.CreateNew();
			fee = ServiceLocator.FeeService.Add(fee);
			Fees.Add(fee);
			SelectedFee = fee;
			_last = null;
		}

		public ICommand DeleteCommand
		{
			get
			{
				return new SimpleDelegateCommand(Delete);
			}
		}

		/// <summary>
		/// Proceeds on any dialog result other than No.
		/// </summary>
		private void Delete()
		{
			if (SelectedFee == null)
				return;
			if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedFee.Code + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
			{
				return;
			}
			try
			{
				_deleting = true;
				// The index is taken before the service call and used for RemoveAt, so the same
				// list slot is removed.
				int index = Fees.IndexOf(SelectedFee);
				ServiceLocator.FeeService.Delete(SelectedFee);
				Fees.RemoveAt(index);
				// After clearing, the getter falls back to the first remaining fee on its next
				// read.
				SelectedFee = null;
			}
			finally
			{
				_deleting = false;
			}
		}

		public bool FeeDisbursementSelected
		{
			get
			{
				return SelectedFeeDisbursement != null;
			}
		}

		public FeeDisbursement SelectedFeeDisbursement
		{
			get
			{
				// Defaults to the first disbursement of the selected fee, using ElementAt, only
				// while no row is chosen.
				if (_selectedFeeDisbursement == null && SelectedFee != null && SelectedFee.FeeDisbursements.Count > 0)
				{
					_selectedFeeDisbursement = SelectedFee.FeeDisbursements.ElementAt(0);
				}
				return _selectedFeeDisbursement;
			}
			set
			{
				_selectedFeeDisbursement = value;
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedFeeDisbursement"));
				PropertyChanged(this, new PropertyChangedEventArgs("FeeDisbursementSelected"));
				if (value != null)
				{
					// Scrolls the disbursement grid of the FeesView instance to the newly chosen
					// row.
					FeesView.GetInstance().FeesDisbursementGrid.ScrollIntoView(value);
				}
			}
		}
		public ICommand EditChildrenCommand
		{
			get
			{
				return new SimpleDelegateCommand(EditChildren);
			}

		}
		/// <summary>
		/// Shows the disbursement editor; SaveChild hides it again.
		/// </summary>
		private void EditChildren()
		{
			ChildVisible = Visibility.Visible;
		}

		public ICommand DuplicateChildCommand
		{
			get
			{
				return new DelegateCommand(DuplicateChild);
			}
		}
		/// <summary>
		/// Appends a copy of the selected row, with "Copy" added to its VariableName, and saves the
		/// whole fee. The new row is then read back with Last() on the fee that Save re-selected,
		/// because Save swaps SelectedFee for the instance the service returned.
		/// </summary>
		private void DuplicateChild()
		{
			if (SelectedFeeDisbursement == null)
			{
				return;
			}
			FeeDisbursement newFd = SelectedFeeDisbursement.CopyWithoutIDs();
			newFd.VariableName = newFd.VariableName + "Copy";
			SelectedFee.FeeDisbursements.Add(newFd);
			Save();
			newFd = SelectedFee.FeeDisbursements.Last();
			SelectedFeeDisbursement = newFd;
		}
		
		public ICommand AddChildCommand
		{
			get
			{
				return new SimpleDelegateCommand(AddChild);
			}

		}
		/// <summary>
		/// Adds a blank row with an empty VariableName and saves. It then selects the last
		/// disbursement of the saved fee, for the same reason as DuplicateChild.
		/// </summary>
		private void AddChild()
		{
			FeeDisbursement newFd = FeeDisbursement.CreateNew();
			newFd.VariableName = "";
			SelectedFee.FeeDisbursements.Add(newFd);
			Save();
			newFd = SelectedFee.FeeDisbursements.Last();
			SelectedFeeDisbursement = newFd;
		}

		public ICommand DeleteChildCommand
		{
			get
			{
				return new SimpleDelegateCommand(DeleteChild);
			}

		}
		/// <summary>
		/// Removes the row from the fee's collection only. The removal reaches the service through
		/// a later Save, such as SaveChild or a selection change.
		/// </summary>
		private void DeleteChild()
		{
			if (_messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo, null, false) == MessageboxService.GenericMessageBoxResult.No)
			{
				return;
			}
			SelectedFee.FeeDisbursements.Remove(SelectedFeeDisbursement);
		}

		public ICommand SaveChildCommand
		{
			get
			{
				return new SimpleDelegateCommand(SaveChild);
			}
		}
		/// <summary>
		/// Saves the whole fee, disbursements included, before closing the editor.
		/// </summary>
		private void SaveChild()
		{
			Save();
			ChildVisible = Visibility.Collapsed;
		}

		public bool NotEditingChild
		{
			get
			{
				// True exactly when the editor is collapsed; the ChildVisible setter raises
				// notifications for both properties.
				return _childVisible == Visibility.Collapsed;
			}
		}

		public Visibility ChildVisible
		{
			get
			{
				return _childVisible;
			}
			set
			{
				_childVisible = value;
				PropertyChanged(this, new PropertyChangedEventArgs("ChildVisible"));
				PropertyChanged(this, new PropertyChangedEventArgs("NotEditingChild"));
			}
		}
		public ICommand ClearGLCommand
		{
			get
			{
				return new SimpleDelegateCommand(ClearGL);
			}
		}
		/// <summary>
		/// Sets the GL number Id of the selected row to 0; the change is persisted by the next
		/// Save.
		/// </summary>
		private void ClearGL()
		{
			if (SelectedFeeDisbursement == null)
			{
				return;
			}
			SelectedFeeDisbursement.GLNumberId = 0;
		}

		public ICommand ViewAdminCommand
		{
			get
			{
				return new SimpleDelegateCommand(ViewAdmin);
			}
		}
		/// <summary>
		/// Saves before navigating, so edits are not left unsaved when the workspace changes.
		/// </summary>
		private void ViewAdmin()
		{
			Save();
			NavigationController.NavigateToWorkspace(Workspace.Admin);
		}
		public ObservableCollection<VariableType> VariableTypes
		{
			get
			{
				// Built once with two fixed choices, Id 0 "Numeric" and Id 1 "Date", unless the
				// setter supplies another list.
				if (_variableTypes == null)
				{
                    _variableTypes = new ObservableCollection<VariableType>();
                    _variableTypes.Add(new VariableType()
                    { 
                            Id = 0, Description = "Numeric"
                    });
                    _variableTypes.Add(new VariableType()
                    { 
                            Id = 1, Description = "Date"
                    });
                }
                return _variableTypes;
            }
			set
			{
				_variableTypes = value;
				PropertyChanged(this, new PropertyChangedEventArgs("VariableTypes"));
			}
		}

		public ICommand ShowHomeCommand
		{
			get
			{
				return new SimpleDelegateCommand(ShowHome);
			}
		}
		/// <summary>
		/// Saves, then navigates to the Home workspace.
		/// </summary>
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
		/// <summary>
		/// Saves, then opens the navigation menu.
		/// </summary>
		public void ShowMenu()
		{
			Save();
			NavigationController.ShowNavigationMenu();
		}
		/// <summary>
		/// Invoking an empty action synchronously at Background priority returns only after the
		/// dispatcher has processed work queued at higher priority.
		/// </summary>
		public static void DoEvents()
		{
			Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate { }));
		}
		/// <summary>
		/// This and each command below write one fixed variable name into the selected disbursement
		/// through AddField. The string passed is the only difference between them.
		/// </summary>
		public ICommand EmployeerTotalPaidDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("EmployeerTotalPaidDays"));
			}
		}
		public ICommand MilesAmountCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("MilesAmount"));
			}
		}
		public ICommand ServiceAmountCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("ServiceAmount"));
			}
		}
		public ICommand ExcuseWashCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("ExcuseWash"));
			}
		}
		public ICommand PanelFullDaysSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullDaysSeated"));
			}
		}
		public ICommand PanelFullDaysNotSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullDaysNotSeated"));
			}
		}
		public ICommand PanelFullAdjustedDaysSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullAdjustedDaysSeated"));
			}
		}
		public ICommand PanelFullAdjustedDaysNotSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullAdjustedDaysNotSeated"));
			}
		}
		public ICommand PanelPartialDaysSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialDaysSeated"));
			}
		}
		public ICommand PanelPartialDaysNotSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialDaysNotSeated"));
			}
		}
		public ICommand PanelPartialAdjustedDaysSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialAdjustedDaysSeated"));
			}
		}
		public ICommand PanelPartialAdjustedDaysNotSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialAdjustedDaysNotSeated"));
			}
		}
		public ICommand PanelDaysSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelDaysSeated"));
			}
		}
		public ICommand PanelDaysNotSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelDaysNotSeated"));
			}
		}
		public ICommand PanelAdjustedDaysSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelAdjustedDaysSeated"));
			}
		}
		public ICommand PanelAdjustedDaysNotSeatedCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelAdjustedDaysNotSeated"));
			}
		}
		public ICommand MilesCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("Miles"));
			}
		}
		public ICommand ParkingCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("Parking"));
			}
		}
		public ICommand MealsCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("Meals"));
			}
		}
		public ICommand LodgingCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("Lodging"));
			}
		}
		public ICommand MiscFeeCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("MiscFee"));
			}
		}
		public ICommand PoolFullDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolFullDays"));
			}
		}
		public ICommand PoolFullAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolFullAdjustedDays"));
			}
		}
		public ICommand PoolPartialDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolPartialDays"));
			}
		}
		public ICommand PoolPartialAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolPartialAdjustedDays"));
			}
		}
		public ICommand PoolDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolDays"));
			}
		}
		public ICommand PoolAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolAdjustedDays"));
			}
		}
		public ICommand PanelFullDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullDays"));
			}
		}
		public ICommand PanelFullAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullAdjustedDays"));
			}
		}
		public ICommand PanelPartialDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialDays"));
			}
		}
		public ICommand PanelPartialAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialAdjustedDays"));
			}
		}
		public ICommand PanelDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelDays"));
			}
		}
		public ICommand PanelAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelAdjustedDays"));
			}
		}
		public ICommand FullDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("FullDays"));
			}
		}
		public ICommand FullAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("FullAdjustedDays"));
			}
		}
		public ICommand PartialDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PartialDays"));
			}
		}
		public ICommand PartialAdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PartialAdjustedDays"));
			}
		}
		public ICommand DaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("Days"));
			}
		}
		public ICommand AdjustedDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("AdjustedDays"));
			}
		}
		public ICommand OverridePayDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("OverridePayDays"));
			}
		}
		public ICommand AdjustedOverridePayDaysCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("AdjustedOverridePayDays"));
			}
		}
		public ICommand PanelFullDaysSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullDaysSeatedPaid"));
			}
		}
		public ICommand PanelFullDaysNotSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullDaysNotSeatedPaid"));
			}
		}
		public ICommand PanelFullAdjustedDaysSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullAdjustedDaysSeatedPaid"));
			}
		}
		public ICommand PanelFullAdjustedDaysNotSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullAdjustedDaysNotSeatedPaid"));
			}
		}
		public ICommand PanelPartialDaysSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialDaysSeatedPaid"));
			}
		}
		public ICommand PanelPartialDaysNotSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialDaysNotSeatedPaid"));
			}
		}
		public ICommand PanelPartialAdjustedDaysSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialAdjustedDaysSeatedPaid"));
			}
		}
		public ICommand PanelPartialAdjustedDaysNotSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialAdjustedDaysNotSeatedPaid"));
			}
		}
		public ICommand PanelDaysSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelDaysSeatedPaid"));
			}
		}
		public ICommand PanelDaysNotSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelDaysNotSeatedPaid"));
			}
		}
		public ICommand PanelAdjustedDaysSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelAdjustedDaysSeatedPaid"));
			}
		}
		public ICommand PanelAdjustedDaysNotSeatedPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelAdjustedDaysNotSeatedPaid"));
			}
		}
		public ICommand MilesPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("MilesPaid"));
			}
		}
		public ICommand ParkingPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("ParkingPaid"));
			}
		}
		public ICommand MealsPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("MealsPaid"));
			}
		}
		public ICommand LodgingPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("LodgingPaid"));
			}
		}
		public ICommand MiscFeePaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("MiscFeePaid"));
			}
		}
		public ICommand PoolFullDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolFullDaysPaid"));
			}
		}
		public ICommand PoolFullAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolFullAdjustedDaysPaid"));
			}
		}
		public ICommand PoolPartialDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolPartialDaysPaid"));
			}
		}
		public ICommand PoolPartialAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolPartialAdjustedDaysPaid"));
			}
		}
		public ICommand PoolDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolDaysPaid"));
			}
		}
		public ICommand PoolAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PoolAdjustedDaysPaid"));
			}
		}
		public ICommand PanelFullDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullDaysPaid"));
			}
		}
		public ICommand PanelFullAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelFullAdjustedDaysPaid"));
			}
		}
		public ICommand PanelPartialDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialDaysPaid"));
			}
		}
		public ICommand PanelPartialAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelPartialAdjustedDaysPaid"));
			}
		}
		public ICommand PanelDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelDaysPaid"));
			}
		}
		public ICommand PanelAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PanelAdjustedDaysPaid"));
			}
		}
		public ICommand FullDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("FullDaysPaid"));
			}
		}
		public ICommand FullAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("FullAdjustedDaysPaid"));
			}
		}
		public ICommand PartialDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PartialDaysPaid"));
			}
		}
		public ICommand PartialAdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("PartialAdjustedDaysPaid"));
			}
		}
		public ICommand DaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("DaysPaid"));
			}
		}
		public ICommand AdjustedDaysPaidCommand
		{
			get
			{
				return new SimpleDelegateCommand(() => AddField("AdjustedDaysPaid"));
			}
		}

		/// <summary>
		/// Overwrites VariableName on the selected row; nothing is sent to the service until the
		/// next Save.
		/// </summary>
		private void AddField(string field)
		{
			SelectedFeeDisbursement.VariableName = field;
		}

		public ICommand ExportCommand
		{
			get
			{
				return new SimpleDelegateCommand(Export);
			}
		}
		/// <summary>
		/// SaveChild persists the fee and closes the editor before the export window opens.
		/// </summary>
		private void Export()
		{
			SaveChild();
			NavigationController.ShowFeeExportWindow();
		}

		/// <summary>
		/// Default folder for export; the setter raises its notification through a null-conditional
		/// call.
		/// </summary>
		private string _exportPath = @"c:\ExportFees\";
		public string ExportPath
		{
			get
			{
				return _exportPath;
			}
			set
			{
				_exportPath = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ExportPath"));
			}
		}
		/// <summary>
		/// Default folder that GetFees scans for fee XML files.
		/// </summary>
		private string _importPath = @"c:\ImportFees\";
		public string ImportPath
		{
			get
			{
				return _importPath;
			}
			set
			{
				_importPath = value;
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ImportPath"));
			}
		}

		public ICommand ImportCommand
		{
			get
			{
				return new SimpleDelegateCommand(Import);
			}
		}
		/// <summary>
		/// Saves and closes the editor, then shows the import window. Once that call returns, the
		/// cached fees, selection, _last and GL numbers are dropped so the next reads reload from
		/// the services.
		/// </summary>
		private void Import()
		{
			SaveChild();
			NavigationController.ShowFeeImportWindow();
			// Assigning null also drops FeesCollection and raises both notifications, so the grid
			// rebinds and the Fees getter fetches again.
			Fees = null;
			SelectedFee = null;
			_last = null;
			GLNumbers = null;
		}

		/// <summary>
		/// An empty ImportPath gives an empty list. A missing folder is created first and, having
		/// no files, also yields an empty list. Otherwise each *.xml file directly in the folder is
		/// loaded in GetFiles order, without recursing into subfolders.
		/// </summary>
		private List<FeeDTO> GetFees()
		{
			if (ImportPath.IsEmpty())
			{
				return new List<FeeDTO>();
			}

			List<FeeDTO> feeDTOs = new List<FeeDTO>();
			FeeDTO feeDTO = null;
			string localDir = ImportPath;
			if (!Directory.Exists(localDir))
			{
				Directory.CreateDirectory(localDir);
			}
			String[] files = Directory.GetFiles(localDir, "*.xml");
			foreach (String file in files)
			{
				feeDTO = FeeDTO.LoadXMLFromFile(file);
				feeDTOs.Add(feeDTO);
			}
			return feeDTOs;
		}
	}
}
