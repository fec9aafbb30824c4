/*
 * View model for an admin screen that lists questionnaires and edits each one's items. The
 * questionnaire list is loaded from the questionnaire service on first read, sorted by
 * Description, and wrapped in a Telerik QueryableCollectionView for the grid. Both selection
 * properties fall back to the first element when unset. Nearly every command and navigation step
 * calls Save first, which persists the selected questionnaire and swaps the returned instance into
 * the list and the selection. Item changes are made in memory on the selected questionnaire and
 * reach the store on the next Save; the _saving, _deleting and _changingSelection flags stop these
 * calls from nesting.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Telerik.Windows.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Jury.WPF.ViewModels.Admin
{
	/// <summary>
	/// Implements INotifyPropertyChanged itself, raising PropertyChanged directly with property
	/// names as strings, so a renamed property also needs its string updated.
	/// </summary>
	public class QuestionnairesViewModel: ViewModelBase, INotifyPropertyChanged
	{
		#region Member Variables

		/// <summary>
		/// Starts collapsed, so the item-editing panel is hidden and NotEditingChild is true until
		/// EditChildren runs.
		/// </summary>
		private Visibility _childVisible = Visibility.Collapsed;
		private bool _isBusy;
		private Questionnaire _selectedQuestionnaire;
		private List<string> _DataTypes;
		private ObservableCollection<Questionnaire> _Questionnaires;
		private QueryableCollectionView _QuestionnairesCollection;
		private ObservableCollection<User> _users;
		private ObservableCollection<string> _QuestionnaireTypes;
		private List<string> _QuestionnaireGroups;

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		public QuestionnairesViewModel()
		{
			// Outside design mode the Closing handler is subscribed, so pending edits are saved
			// when the application closes.
			if(!NavigationController.IsInDesignMode)
				this.SubScribeToEvents();
		}

		#region SubScribeToEvents / UnSubscribeToEvents
		private void SubScribeToEvents()
		{
			this.GetEvent<Closing>().Subscribe(Closing);
		}

		public override void UnSubscribeToEvents()
		{
			// Removes the subscription added in the constructor; without it Closing would keep
			// reaching this instance.
			this.GetEvent<Closing>().Unsubscribe(Closing);
		}
		#endregion

		#region ShowAuditsCommand
		public ICommand ShowAuditsCommand
		{
			get
			{
				// Each read of the property builds a new command instance.
				return new DelegateCommand(ShowAudits);
			}
		}

		private void ShowAudits()
		{
			try
			{
				IsBusy = true;
				// Skips a missing selection and any questionnaire whose Id is zero or negative.
				if(SelectedQuestionnaire != null && SelectedQuestionnaire.Id > 0)
				{
					// Maps table names to row ids; for questionnaire 7 with items 20 and 21 this
					// gives Questionnaire to [7] and QuestionnaireItem to [20, 21].
					Dictionary<string, List<long>> tableParameterDictionary = new Dictionary<string, List<long>>() { { "Questionnaire", new List<long> { SelectedQuestionnaire.Id } }, { "QuestionnaireItem", SelectedQuestionnaire.QuestionnaireItems.Select(x => x.Id).ToList() } };
					base.NavigationController.ShowAuditWindow(tableParameterDictionary, "Audits");

				}
			}
			finally
			{
				IsBusy = false;
			}
		}

		#endregion

		#region Export Command
		public ICommand ExportCommand
		{
			get
			{
				return new SimpleDelegateCommand(Export);
			}
		}

		private void Export()
		{
			// SaveChild persists the current edits and collapses the item panel before the export
			// window opens.
			SaveChild();
			NavigationController.ShowQuestionnaireExportWindow();
		}
		#endregion

		#region ImportCommand
		public ICommand ImportCommand
		{
			get
			{
				return new SimpleDelegateCommand(Import);
			}
		}

		private void Import()
		{
			SaveChild();
			NavigationController.ShowQuestionnaireImportWindow();
			//Need to cause questionnaires to be reloaded.
			this.Questionnaires = null;
			// With the field cleared, the getter selects the first questionnaire of the reloaded
			// list.
			SelectedQuestionnaire = null;
		}
		#endregion

		private void Closing(bool value)
		{
			// The flag passed with the event is ignored; closing always attempts a save.
			Save();
		}

		#region IsBusy
		public bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				_isBusy = value;
				PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
			}
		}
		#endregion

		#region SelectedQuestionnaire
		public Questionnaire SelectedQuestionnaire
		{
			get
			{
				// Lazily defaults to the first questionnaire, so this returns null only when the
				// list is empty.
				if ((_selectedQuestionnaire == null) && (Questionnaires != null) && (Questionnaires.Count > 0))
				{
					_selectedQuestionnaire = Questionnaires[0];
				}
				return _selectedQuestionnaire;
			}
			set
			{
				_selectedQuestionnaire = value;
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedQuestionnaire"));
				// Clearing the item makes its getter fall back to the first item of the newly
				// selected questionnaire.
				SelectedQuestionnaireItem = null;
				if (value != null)
					QuestionnaireView.GetInstance().QuestionnairesGrid.ScrollIntoView(value);
			}
		}
		#endregion

		#region DataTypes
		public List<string> DataTypes
		{
			get
			{
				if (_DataTypes == null)
				{
					_DataTypes = new List<string>();
					// The leading empty entry gives the combo a blank choice.
					_DataTypes.Add("");
					_DataTypes.Add("String");
					_DataTypes.Add("Integer");
					_DataTypes.Add("Boolean");
					_DataTypes.Add("Combo");
				}
				return _DataTypes;
			}
			// Assignments are ignored; the list is fixed once built.
			set
			{
			}
		}
		#endregion

		#region Questionnaires
		public ObservableCollection<Questionnaire> Questionnaires
		{
			get
			{
				// Sorted by Description only at load; later additions are appended at the end.
				if(_Questionnaires == null)
					_Questionnaires = new ObservableCollection<Questionnaire>((
						from t in ServiceLocator.QuestionnaireService.GetAllAndUpdateDBCopy()
																		  select t).OrderBy(t => t.Description));

				return _Questionnaires;
			}
			set
			{
				// Dropping the cached view makes QuestionnairesCollection rebuild over the new
				// list on its next read.
				_QuestionnairesCollection = null;

				_Questionnaires = value;
				PropertyChanged(this, new PropertyChangedEventArgs("Questionnaires"));
				PropertyChanged(this, new PropertyChangedEventArgs("QuestionnairesCollection"));
			}
		}
		#endregion

		#region QuestionnairesCollection
		public QueryableCollectionView QuestionnairesCollection
		{
			get
			{
				if((_QuestionnairesCollection == null) && (Questionnaires != null))
					_QuestionnairesCollection = new QueryableCollectionView(Questionnaires);

				return _QuestionnairesCollection;
			}
		}
		#endregion

		#region Users
		public ObservableCollection<User> Users
		{
			get
			{
				if(_users == null)
				{
					// Users are fetched once and then cached.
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

		#region QuestionnaireTypes
		public ObservableCollection<string> QuestionnaireTypes
		{
			get
			{
				if(_QuestionnaireTypes == null)
				{
					_QuestionnaireTypes = new ObservableCollection<string>();
					_QuestionnaireTypes.Add("Crystal");
					_QuestionnaireTypes.Add("Search");
					_QuestionnaireTypes.Add("SSRS");
				}
				return _QuestionnaireTypes;
			}
			set
			{
				_QuestionnaireTypes = value;
				PropertyChanged(this, new PropertyChangedEventArgs("QuestionnaireTypes"));
			}
		}
		#endregion

		#region SaveCommand
		public ICommand SaveCommand
		{
			get
			{
				return new SimpleDelegateCommand(Save);
			}
		}

		/// <summary>
		/// Save assigns SelectedQuestionnaire, and that can raise selection events that lead back
		/// into Save; while the flag is set, such nested calls return at once.
		/// </summary>
		bool _saving=false;
		public void Save()
		{
			//Do not attempt to save if user is not logged in.
			if(!Singleton.LoggedIn)
				return;

			// Delete sets this flag, so selection changes during a delete trigger no save of the
			// questionnaire being removed.
			if(_deleting)
				return;

			if(SelectedQuestionnaire == null)
				return;

			if(_saving)
				return;

			_saving = true;

			try
			{
				TraceLogging.LogInfo("Save Questionnaire - Start " + SelectedQuestionnaire?.ToString());

				// The service returns the persisted questionnaire, which replaces the edited one
				// at the same index; if it is no longer in the list, only the selection is
				// updated.
				var saved = ServiceLocator.QuestionnaireService.ModifyAndUpdateDBCopy(SelectedQuestionnaire);
				int savedIndex = Questionnaires.IndexOf(SelectedQuestionnaire);
				if (savedIndex >= 0) Questionnaires[savedIndex] = saved;
				// Going through the setter also resets SelectedQuestionnaireItem, so after any
				// save the item selection returns to the first item.
				SelectedQuestionnaire = saved;

				TraceLogging.LogInfo("Save Questionnaire - End");
			}
			finally
			{
				// Cleared in finally so a failed save does not block every later save.
				_saving = false;
			}
		}
		#endregion

		#region SelectionChanging
		public ICommand SelectionChangingCommand
		{
			get
			{
				return new DelegateCommand(SelectionChanging);
			}
		}

		bool _changingSelection;
		Questionnaire _last = null;
		private void SelectionChanging()
		{
			if(_changingSelection)
				return;

			// Saves only when the selection actually moved; two nulls compare equal, so nothing is
			// saved then either.
			if(_last?.Id == SelectedQuestionnaire?.Id)
				return;

			_changingSelection = true;
			try
			{
				// The questionnaire currently selected is saved and then recorded as the last one
				// handled.
				Save();
				_last = SelectedQuestionnaire;
			}
			finally
			{
				_changingSelection = false;
			}
		}
		#endregion

		#region DuplicateCommand
		public ICommand DuplicateCommand
		{
			get
			{
				return new DelegateCommand(Duplicate);
			}
		}

		private void Duplicate()
		{
			// Saving first means the copy is taken from the persisted instance that Save put into
			// the selection.
			Save();
			if(SelectedQuestionnaire == null)
				return;

			Questionnaire toAdd = SelectedQuestionnaire.CopyWithoutIDs();
			// The suffix is appended with no separator, so a questionnaire named Intake is copied
			// as IntakeCopy.
			toAdd.Name += "Copy";
			toAdd.Description += "Copy";
			// The instance returned by the service is the one added to the list and selected.
			toAdd = ServiceLocator.QuestionnaireService.Add(toAdd);
			Questionnaires.Add(toAdd);
			SelectedQuestionnaire = toAdd;
		}
		#endregion

		#region AddCommand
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
			Questionnaire toAdd = new Questionnaire();
			toAdd.Description = "new";
			toAdd = ServiceLocator.QuestionnaireService.Add(toAdd);
			this.Questionnaires.Add(toAdd);
			SelectedQuestionnaire = toAdd;
			// With _last cleared, the next SelectionChanging call does not skip the new
			// questionnaire.
			_last = null;
		}
		#endregion

		#region DeleteCommand
		public ICommand DeleteCommand
		{
			get
			{
				return new SimpleDelegateCommand(Delete);
			}
		}

		bool _deleting = false;
		private void Delete()
		{
			if(SelectedQuestionnaire == null)
				return;

			MessageboxService.GenericMessageBoxResult result = _messageBoxService.Show("Are you sure you want to delete: " + SelectedQuestionnaire.Description + "?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo);
			// Only an explicit No cancels; any other result goes ahead with the delete.
			if(result == MessageboxService.GenericMessageBoxResult.No)
				return;

			try
			{
				_deleting = true;
				// The index is taken before the service calls so the matching grid row can be
				// removed afterwards.
				var index = Questionnaires.IndexOf(SelectedQuestionnaire);

				// Each item is deleted through the item service before its parent questionnaire.
				foreach(QuestionnaireItem questionnaireItem in SelectedQuestionnaire.QuestionnaireItems)
				{
					ServiceLocator.QuestionnaireItemService.Delete(questionnaireItem);
				}

				ServiceLocator.QuestionnaireService.Delete(SelectedQuestionnaire);
				Questionnaires.RemoveAt(index);
				// The getter then falls back to the first remaining questionnaire.
				SelectedQuestionnaire = null;
			}
			finally
			{
				_deleting = false;
			}
		}
		#endregion

		#region ParameterSelected
		public bool ParameterSelected
		{
			get
			{
				// Because the item getter auto-selects, this is true whenever the selected
				// questionnaire has at least one item.
				return SelectedQuestionnaireItem != null;
			}
		}
		#endregion

		#region Variables
		#region SelectedQuestionnaireItem
		private QuestionnaireItem _selectedQuestionnaireItem;

		public QuestionnaireItem SelectedQuestionnaireItem
		{
			get
			{
				if((_selectedQuestionnaireItem == null) && (SelectedQuestionnaire != null) && (SelectedQuestionnaire.QuestionnaireItems != null) && (SelectedQuestionnaire.QuestionnaireItems.Count > 0))
				{
					// Defaults to the first item when nothing is chosen and the questionnaire has
					// items.
					_selectedQuestionnaireItem = SelectedQuestionnaire.QuestionnaireItems.ElementAt(0);
				}
				return _selectedQuestionnaireItem;
			}
			set
			{
				_selectedQuestionnaireItem = value;
				PropertyChanged(this, new PropertyChangedEventArgs("SelectedQuestionnaireItem"));
				// ParameterSelected is derived from this property, so its change is raised here as
				// well.
				PropertyChanged(this, new PropertyChangedEventArgs("ParameterSelected"));
				if (value != null)
					QuestionnaireView.GetInstance().QuestionnaireItemsGrid.ScrollIntoView(value);
			}
		}
		#endregion
		#endregion

		#region EditChildren
		public ICommand EditChildrenCommand
		{
			get
			{
				return new SimpleDelegateCommand(EditChildren);
			}
		}

		private void EditChildren()
		{
			ChildVisible = Visibility.Visible;
		}
		#endregion

		#region AddChildCommand
		public ICommand AddChildCommand
		{
			get
			{
				return new SimpleDelegateCommand(AddChild);
			}
		}

		#region ShowEmailHelpCommand
		public ICommand ShowEmailHelpCommand
		{
			get
			{
				return new DelegateCommand(ShowEmailHelp);
			}
		}




		/// <summary>
		/// Writes the list of variables that can be used within an email, with an example, to a temporary text file and opens it.
		/// </summary>
		private void ShowEmailHelp()
		{
			string page = @"
                Variable Source:                                   SQL Reference Needed:
                ------------------------------------------------------------------------  
                [,juror.FirstName]                                 juror.id as JurorID
                [,pool.Description]                                pool.id as PoolID 
                [,poolgroup.AppearanceDate,MM/dd/yyyy hh:mm tt]    poolGroup.id as PoolGroupID
                [,poolJuror.JurorNumber]                           pooljuror.id as PoolJurorID  
                [,panel.Description]                               panel.id as PanelID  
                [,paneljuror.Seat]                                 paneljuror.id as PanelJurorID 
                [,check.Amount,C]                                  paymentCheck.id as CheckID
                [,setting.CountyName]                              [reference not needed] 


                Example:


                Dear [,juror.FirstName],

                Pool: [,pool.Description]
                Appearance Date: [,poolgroup.AppearanceDate,MM/dd/yyyy hh:mm tt]
                Juror Number: [,pooljuror.JurorNumber]
                Panel: [,panel.Description]
                Panel Seat: [,paneljuror.Seat]

                A check has been sent to you for [,check.Amount,c]



                Thank you,
                [,setting.CountyName]  Clerk

                            ";

			// GetTempFileName creates an empty file and returns its path; the text is written to
			// that path plus .txt so that Process.Start opens it with the program associated with
			// .txt files.
			string path = Path.GetTempFileName() + ".txt";
			File.WriteAllText(path, page);
			Process.Start(path);
		}
		#endregion

		#region DuplicateChildCommand
		public ICommand DuplicateChildCommand
		{
			get
			{
				return new DelegateCommand(DuplicateChild);
			}
		}

		private void DuplicateChild()
		{
			if(SelectedQuestionnaireItem == null)
				return;

			// The copy is added to the in-memory items and reaches the store only through the Save
			// that follows.
			QuestionnaireItem toAdd = SelectedQuestionnaireItem.CopyWithoutIDs();
			SelectedQuestionnaire.QuestionnaireItems.Add(toAdd);
			Save();

			// Save replaced SelectedQuestionnaire with the saved instance, so the new item is read
			// back as the last entry of that instance's items.
			toAdd = SelectedQuestionnaire.QuestionnaireItems.Last();
			SelectedQuestionnaireItem = toAdd;
		}
		#endregion

		private void AddChild()
		{
			QuestionnaireItem toAdd = new QuestionnaireItem();
			toAdd.Required = false;

			// The blank item joins the selected questionnaire and is persisted by the Save below,
			// like in DuplicateChild.
			SelectedQuestionnaire.QuestionnaireItems.Add(toAdd);
			Save();

			toAdd = SelectedQuestionnaire.QuestionnaireItems.Last();
			SelectedQuestionnaireItem = toAdd;
		}
		#endregion

		#region DeleteChildCommand
		public ICommand DeleteChildCommand
		{
			get
			{
				return new SimpleDelegateCommand(DeleteChild);
			}
		}

		private void DeleteChild()
		{
			// The item is removed from the in-memory list; the next Save deletes it from the store.
			MessageboxService.GenericMessageBoxResult result = _messageBoxService.Show("Are you sure you want to delete this item?", "Confirm Delete", MessageboxService.GenericMessageBoxButton.YesNo);
			if(result == MessageboxService.GenericMessageBoxResult.No)
				return;

			SelectedQuestionnaire.QuestionnaireItems.Remove(SelectedQuestionnaireItem);
			// With the field cleared, the getter reselects the first remaining item.
			SelectedQuestionnaireItem = null;
		}
		#endregion

		#region SaveChildCommand
		public ICommand SaveChildCommand
		{
			get
			{
				return new SimpleDelegateCommand(SaveChild);
			}
		}

		/// <summary>
		/// Also run before import and export, so pending item edits are saved and the panel closed.
		/// </summary>
		private void SaveChild()
		{
			Save();
			ChildVisible = Visibility.Collapsed;
		}
		#endregion

		#region NotEditingChild
		public bool NotEditingChild
		{
			get
			{
				// True while the item panel is collapsed; the ChildVisible setter raises a change
				// for both properties.
				return _childVisible == Visibility.Collapsed;
			}
		}
		#endregion
		public Visibility ChildVisible
		{
			get { return _childVisible; }
			set
			{
				_childVisible = value;
				PropertyChanged(this, new PropertyChangedEventArgs("ChildVisible"));
				PropertyChanged(this, new PropertyChangedEventArgs("NotEditingChild"));
			}
		}

		List<string> _parameterTypes;
		public List<string> ParameterTypes
		{
			get
			{
				if(_parameterTypes == null)
				{
					// Built once on first read; this list is separate from DataTypes and uses
					// lowercase names.
					_parameterTypes = new List<string>() { "string", "integer", "long", "datetime", "date", "signature" };
				}
				return _parameterTypes;
			}
		}

		#region Commands
		#region ViewAdminCommand
		public ICommand ViewAdminCommand
		{
			get
			{
				return new SimpleDelegateCommand(ViewAdmin);
			}
		}

		private void ViewAdmin()
		{
			// Each navigation command saves before leaving the screen so edits are not lost.
			Save();
			NavigationController.NavigateToWorkspace(Workspace.Admin);
		}
		#endregion

		#region ShowHomeCommand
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
		#endregion

		#region ShowMenuCommand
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
		#endregion

		public List<string> QuestionnaireGroups
		{
			get
			{
				if (_QuestionnaireGroups == null)
				{
					_QuestionnaireGroups = new List<string>();
					// The single-space entry serves as the blank choice at the top of the list.
					_QuestionnaireGroups.Add(" ");
					_QuestionnaireGroups.Add("Attendance");
					_QuestionnaireGroups.Add("Cash");
					_QuestionnaireGroups.Add("Checkin");
					_QuestionnaireGroups.Add("Closeout");
					_QuestionnaireGroups.Add("Juror");
					_QuestionnaireGroups.Add("OutstandingPoolPayment");
					_QuestionnaireGroups.Add("Panel");
					_QuestionnaireGroups.Add("Payment");
					_QuestionnaireGroups.Add("Pool");
				}
				return _QuestionnaireGroups;
			}
		}
	}
}
