/*
 * Drives the document-type administration screen with the same load, select, save and delete cycle
 * as the court-room screen. Types are loaded once from DocumentTypeService, ordered by Code, and
 * shown through a Telerik QueryableCollectionView. Save persists the selected type and swaps in
 * the returned entity; it is called before selection changes, add, duplicate and navigation, and
 * on the Closing event. The flags _saving, _changingSelection and _deleting prevent nested saves
 * and saves during a delete. The class also exposes a lazily loaded list of state names from
 * Singleton and a static DoEvents helper that flushes the dispatcher queue.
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
    public class DocumentTypesViewModel : Utility.ViewModelBase, INotifyPropertyChanged
    {
        #region private vars

        private bool _isBusy;
        private DocumentType _selectedDocumentType;
        private ObservableCollection<DocumentType> _DocumentTypes;
        /// <summary>
        /// Wrapper around DocumentTypes that is built on first read and discarded when
        /// DocumentTypes is replaced.
        /// </summary>
        private QueryableCollectionView _documentTypesCollection;
        private ObservableCollection<User> _users;
        /// <summary>
        /// Re-entrancy guard for Save: while it is true, any nested Save returns without touching
        /// the service.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// Document type saved by the most recent effective SelectionChanging; it is null after
        /// Add.
        /// </summary>
        private DocumentType _last;
        /// <summary>
        /// Stops SelectionChanging from running inside itself, for example if Save changes the
        /// selection.
        /// </summary>
        private bool _changingSelection;
        /// <summary>
        /// While a delete is in progress Save does nothing, so the type being removed is not
        /// written back.
        /// </summary>
        private bool _deleting;

        #endregion

        #region public properties

        public event PropertyChangedEventHandler PropertyChanged;

        public DocumentTypesViewModel()
        {
            // Design-time instances skip subscribing, so the designer never triggers saves.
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
        /// Removes the Closing handler added in SubScribeToEvents; call it when the view model is
        /// discarded.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
            GetEvent<Closing>().Unsubscribe(Closing);
        }

        #region commands

        public ICommand ShowAuditsCommand
        {
            get { return new DelegateCommand(ShowAudits); }
        }

        /// <summary>
        /// The audit window is shown only for a selected type with an Id above zero; IsBusy
        /// brackets the call and is reset in finally.
        /// </summary>
        private void ShowAudits()
        {
            try
            {
                IsBusy = true;
                if (this.SelectedDocumentType != null && this.SelectedDocumentType.Id > 0)
                {
                    // A single entry keyed "DocumentType" lists the selected Id, e.g. Id 15 gives
                    // { "DocumentType": [15] }.
                    var diciontary = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>>
                    {
                        { nameof(DocumentType), new System.Collections.Generic.List<long>{ SelectedDocumentType.Id} }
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
        /// Reacts to MainViewModel publishing Closing by saving; the argument is unused.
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

        public DocumentType SelectedDocumentType
        {
            get
            {
                // The getter auto-selects DocumentTypes[0] when nothing is selected and the list
                // is not empty; an empty list yields null.
                if (_selectedDocumentType == null && DocumentTypes != null && DocumentTypes.Count > 0)
                {
                    _selectedDocumentType = DocumentTypes[0];
                }
                return _selectedDocumentType;
            }
            set
            {
                _selectedDocumentType = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(SelectedDocumentType)));

                // A null value skips scrolling; any other value scrolls the grid of the
                // DocumentTypesView instance.
                if (value != null)
                    DocumentTypesView.GetInstance().DocumentTypesGrid.ScrollIntoView(value);
            }
        }

        public ObservableCollection<DocumentType> DocumentTypes
        {
            get
            {
                if (_DocumentTypes == null)
                {
                    // Loaded once through GetAllAndUpdateDBCopy and ordered by Code, e.g. codes
                    // "B", "A", "C" appear as A, B, C; later additions are appended at the end.
                    _DocumentTypes = new ObservableCollection<DocumentType>(ServiceLocator.DocumentTypeService.GetAllAndUpdateDBCopy()
                       .OrderBy(t => t.Code));
                }
                return _DocumentTypes;
            }
            set
            {
                // The view is cleared before notifying, so DocumentTypesCollection is recreated
                // over the new list when it is next read.
                _documentTypesCollection = null;
                _DocumentTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(DocumentTypes)));
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(DocumentTypesCollection)));
            }
        }

        public QueryableCollectionView DocumentTypesCollection
        {
            get
            {
                if (_documentTypesCollection == null && DocumentTypes != null)
                {
                    _documentTypesCollection = new QueryableCollectionView(DocumentTypes);
                }
                return _documentTypesCollection;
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
        /// Writes the selected type through ModifyAndUpdateDBCopy, then puts the returned object in
        /// place of the edited one, both at the same list position and in the selection.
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

            // The getter may auto-select the first type, so with a non-empty list there is always
            // something to save.
            if (SelectedDocumentType == null)
            {
                return;
            }

            // Checked after the other guards, so a nested call caused by the selection update
            // below returns here.
            if (_saving)
            {
                return;
            }

            _saving = true;
            try
            {
                TraceLogging.LogInfo("Save DocumentType - Start " + SelectedDocumentType?.ToString());
                var saved = ServiceLocator.DocumentTypeService.ModifyAndUpdateDBCopy(SelectedDocumentType);
                // Looked up by the pre-save instance; when it is not found (-1), the list is left
                // untouched.
                int savedIndex = DocumentTypes.IndexOf(SelectedDocumentType);
                if (savedIndex >= 0) DocumentTypes[savedIndex] = saved;
                SelectedDocumentType = saved;
                TraceLogging.LogInfo("Save DocumentType - End");
            }
            finally
            {
                // Always cleared, so an exception from the service does not leave saving disabled.
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get { return new DelegateCommand(SelectionChanging); }
        }

        /// <summary>
        /// Saves only when the selected Id differs from _last's, then records the current selection
        /// so the same selection is not saved twice.
        /// </summary>
        private void SelectionChanging()
        {
            if (_changingSelection)
            {
                return;
            }

            // The null-conditional compare treats two nulls as equal but a null and a real Id as
            // different, e.g. _last null with selection Id 4 triggers a save.
            if (_last?.Id == SelectedDocumentType?.Id)
            {
                //Selection didn't change
                return;
            }

            _changingSelection = true;
            try
            {
                Save();
                _last = SelectedDocumentType;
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
            // Saves pending edits first; the getter then supplies the source for the copy.
            Save();
            if (SelectedDocumentType == null)
            {
                return;
            }
            DocumentType DocumentTypeCopy = SelectedDocumentType.CopyWithoutIDs();
            // Both text fields get "Copy" appended, e.g. Code "INV" becomes "INVCopy".
            DocumentTypeCopy.Code += "Copy";
            DocumentTypeCopy.Description += "Copy";

            DocumentTypeCopy = ServiceLocator.DocumentTypeService.Add(DocumentTypeCopy);
            // The stored copy goes to the end of the list and becomes the selection, which scrolls
            // the grid to it.
            DocumentTypes.Add(DocumentTypeCopy);
            SelectedDocumentType = DocumentTypeCopy;
        }


        public ICommand AddCommand
        {
            get { return new Utility.SimpleDelegateCommand(Add); }
        }

        /// <summary>
        /// Unlike the court-room screen, the placeholder "new" goes into Code, the field this list
        /// is sorted by and the one the delete prompt shows.
        /// </summary>
        private void Add()
        {
            Save();
            DocumentType toAddDocumentType = DocumentType.CreateNew();
            toAddDocumentType.Code = "new";
            toAddDocumentType = ServiceLocator.DocumentTypeService.Add(toAddDocumentType);
            DocumentTypes.Add(toAddDocumentType);
            SelectedDocumentType = toAddDocumentType;
            // Resetting _last ensures the next selection-changing call saves the new type.
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get { return new Utility.SimpleDelegateCommand(Delete); }
        }

        private void Delete()
        {
            if (SelectedDocumentType == null)
            {
                return;
            }
            // The prompt names the type by its Code; any answer other than No proceeds.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedDocumentType.Code + "?", "Confirm Delete",
                               IMessageboxService.GenericMessageBoxButton.YesNo) == IMessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            try
            {
                // The guard is set inside try so that finally always clears it.
                _deleting = true;
                // The position is read before the service delete, and the item is removed from the
                // list only if the service call returns.
                int oldIndex = DocumentTypes.IndexOf(SelectedDocumentType);
                ServiceLocator.DocumentTypeService.Delete(SelectedDocumentType);
                DocumentTypes.RemoveAt(oldIndex);

                // A null selection lets the getter choose the first remaining type the next time
                // it is read.
                SelectedDocumentType = null;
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
        /// Each navigation command saves the current type before leaving the screen.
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

        /// <summary>
        /// Synchronously invokes an empty delegate on the UI dispatcher at Background priority, so
        /// Invoke returns only after queued work of higher priority, such as rendering and input,
        /// has been processed.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                                                  new System.Threading.ThreadStart(() => { }));
        }


        ObservableCollection<string> _states;

        public ObservableCollection<string> States
        {
            get
            {
                if (_states == null)
                {
                    // Loaded once from Singleton.GetStates; the setter replaces the list and
                    // notifies bindings.
                    _states = Singleton.GetStates();
                }
                return _states;
            }
            set
            {
                _states = value;
                PropertyChanged(this, new PropertyChangedEventArgs(nameof(States)));
            }
        }
        #endregion
    }
}
