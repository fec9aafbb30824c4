/*
 * View model for an admin screen that lists juror status records, lets the user add, duplicate,
 * delete and edit them, and writes the selected record back through the juror status service.
 * Records are loaded lazily, sorted by description, and shown through a Telerik
 * QueryableCollectionView that wraps the same collection. Save runs before every add, duplicate
 * and navigation, on a real selection change, and on the Closing event. The _saving, _deleting and
 * _changingSelection flags stop Save and SelectionChanging from running again while one of them is
 * already running.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Controls;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Jury.WPF.ViewModels.Admin
{
    public class JurorStatusesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private bool _isBusy;
        private JurorStatus _selectedJurorStatus;
        private ObservableCollection<JurorStatus> _JurorStatuss;
        private QueryableCollectionView _jurorStatussCollection;
        private ObservableCollection<User> _users;
        private bool _saving;
        /// <summary>
        /// Record that was selected the last time SelectionChanging saved. It is compared by Id so
        /// that a selection event that does not move to another record skips the save.
        /// </summary>
        private JurorStatus _last;
        private bool _changingSelection;
		/// <summary>
		/// While Delete runs, this makes Save return at once, so the record being removed is not
		/// written back.
		/// </summary>
		private bool _deleting;
        private ObservableCollection<JurorStatusType> _statusTypes;

        public event PropertyChangedEventHandler PropertyChanged;

        public JurorStatusesViewModel()
        {
            // Outside design mode only, the model subscribes to the Closing event so that pending
            // edits are saved when the screen closes.
            if (!NavigationController.IsInDesignMode)
            {
                SubScribeToEvents();
            }
        }

        private void SubScribeToEvents()
        {
            GetEvent<Closing>().Subscribe(Closing);
        }

        public override void UnSubscribeToEvents()
        {
            GetEvent<Closing>().Unsubscribe(Closing);
        }

        public ICommand ShowAuditsCommand
        {
            get { return new DelegateCommand(ShowAudits); }
        }

        private void ShowAudits()
        {
            try
            {
                IsBusy = true;

                // The audit window opens only for a record whose Id is above zero. It receives a
                // one-entry map from "JurorStatus" to that single Id.
                if (SelectedJurorStatus != null && SelectedJurorStatus.Id > 0)
                {
                    Dictionary<string, List<long>> parameters = new Dictionary<string, List<long>>() {{"JurorStatus", new List<long>() {SelectedJurorStatus.Id}}};

                    NavigationController.ShowAuditWindow(parameters, "Audits");
                }
            }

            finally
            {
                IsBusy = false;
            }
        }

        private void Closing(bool value)
        {
            Save();
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public JurorStatus SelectedJurorStatus
        {
            get
            {
                // When nothing is selected and the list has items, the getter selects the first
                // item. After Delete sets the selection to null, the next read therefore picks
                // index 0. Reading this property may also load the list from the service.
                if (_selectedJurorStatus == null && JurorStatuss != null && JurorStatuss.Count > 0)
                {
                    _selectedJurorStatus = JurorStatuss[0];
                }

                return _selectedJurorStatus;
            }
            set
            {
                _selectedJurorStatus = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedJurorStatus"));

                if (value != null)
                {
                    // Scrolls the grid of the view's shared instance to the new record. This needs
                    // that view to exist whenever a non-null value is set.
                    JurorStatusesView.GetInstance().JurorStatussGrid.ScrollIntoView(value);
                }
            }
        }

        public ObservableCollection<JurorStatus> JurorStatuss
        {
            get
            {
                if (_JurorStatuss == null)
                {
                    // The list is loaded once, ordered by Description. Records added later are
                    // appended at the end and are not sorted in.
                    _JurorStatuss = new ObservableCollection<JurorStatus>(ServiceLocator.JurorStatusService.GetAllAndUpdateDBCopy().OrderBy(t => t.Description));
                }

                return _JurorStatuss;
            }
            set
            {
                // Drops the cached view so that the next JurorStatussCollection read wraps the new
                // collection. Both change notifications are raised.
                _jurorStatussCollection = null;
                _JurorStatuss = value;
                PropertyChanged(this, new PropertyChangedEventArgs("JurorStatuss"));
                PropertyChanged(this, new PropertyChangedEventArgs("JurorStatussCollection"));
            }
        }

        public QueryableCollectionView JurorStatussCollection
        {
            get
            {
                if (_jurorStatussCollection == null && JurorStatuss != null)
                {
                    _jurorStatussCollection = new QueryableCollectionView(JurorStatuss);
                }

                return _jurorStatussCollection;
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
                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        public ICommand SaveCommand
        {
            get { return new SimpleDelegateCommand(Save); }
        }

        public void Save()
        {
            // Guards are checked in this order: not logged in, delete in progress, no selection,
            // save already running. The selection check goes through the getter, so with no
            // selection but a non-empty list, the first item is saved.
            if (!Singleton.LoggedIn)
            {
                return;                
            }

			if (_deleting)
			{
				return;
			}

            if (SelectedJurorStatus == null)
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
                TraceLogging.LogInfo("Save JurorStatus - Start " + SelectedJurorStatus);

                // The service returns the stored record. That record replaces the old one at the
                // same position in the list and becomes the selection, so the list and the
                // selection hold the same object. If the old record is not in the list (index -1),
                // only the selection changes.
                var saved = ServiceLocator.JurorStatusService.ModifyAndUpdateDBCopy(SelectedJurorStatus);
                int savedIndex = JurorStatuss.IndexOf(SelectedJurorStatus);
                if (savedIndex >= 0) JurorStatuss[savedIndex] = saved;
                SelectedJurorStatus = saved;

                TraceLogging.LogInfo("Save JurorStatus - End");
            }
            finally
            {
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get { return new DelegateCommand(SelectionChanging); }
        }

        private void SelectionChanging()
        {
            if (_changingSelection)
            {
                return;
            }

            // No save happens when both _last and the selection are null, or when they share an
            // Id. For example, _last with Id 5 and a selection with Id 5 returns here.
            if ((_last == null && SelectedJurorStatus == null) ||
                (_last != null && SelectedJurorStatus != null && _last.Id == SelectedJurorStatus.Id))
            {
                return;
            }

            _changingSelection = true;

            try
            {
                Save();

                // Recorded only after Save, which may have replaced the selection with the object
                // the service returned.
                _last = SelectedJurorStatus;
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
            // Pending edits are saved before copying, so the copy carries the stored values.
            Save();

            if (SelectedJurorStatus == null)
            {
                return;
            }

            JurorStatus JurorStatus = SelectedJurorStatus.CopyWithoutIDs();

            // Both fields get "Copy" appended. For example, Code "EX" becomes "EXCopy".
            JurorStatus.Code += "Copy";
            JurorStatus.Description += "Copy";

            // The service result replaces the local copy, so the list and the selection hold the
            // record as the service returned it.
            JurorStatus = ServiceLocator.JurorStatusService.Add(JurorStatus);

            JurorStatuss.Add(JurorStatus);

            SelectedJurorStatus = JurorStatus;
        }

        public ICommand AddCommand
        {
            get { return new SimpleDelegateCommand(Add); }
        }

        private void Add()
        {
            Save();

            JurorStatus JurorStatus = JurorStatus.CreateNew();
            // A new record starts with Description "new" and is stored immediately, before the
            // user edits it.
            JurorStatus.Description = "new";

            JurorStatus = ServiceLocator.JurorStatusService.Add(JurorStatus);

            JurorStatuss.Add(JurorStatus);

            SelectedJurorStatus = JurorStatus;

            // Clearing _last means the next selection change cannot match it by Id, so that change
            // always saves the current record.
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get { return new SimpleDelegateCommand(Delete); }
        }

        private void Delete()
        {
            if (SelectedJurorStatus == null)
                return;

            // Only an explicit No cancels; any other result goes on to delete.
            MessageboxService.GenericMessageBoxResult confirmation = _messageBoxService.Show("Are you sure you want to delete: " + SelectedJurorStatus.Description + "?",
                                              "Confirm Delete",
                                              MessageboxService.GenericMessageBoxButton.YesNo);
            if (confirmation == MessageboxService.GenericMessageBoxResult.No)
                return;

			try
			{
				_deleting = true;

				// The index is taken before the service call so that the same position can be
				// removed from the list afterwards.
				var index = JurorStatuss.IndexOf(SelectedJurorStatus);

				ServiceLocator.JurorStatusService.Delete(SelectedJurorStatus);

				JurorStatuss.RemoveAt(index);

				// With the selection cleared, the getter falls back to the first remaining item on
				// its next read.
				SelectedJurorStatus = null;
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
            // Each navigation command saves the current record before leaving the screen.
            Save();

            NavigationController.NavigateToWorkspace(Workspace.Admin);
        }

        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(ShowHome); }
        }

        public void ShowHome()
        {
            Save();

            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new SimpleDelegateCommand(ShowMenu); }
        }

        public void ShowMenu()
        {
            Save();

            NavigationController.ShowNavigationMenu();
        }

        public ObservableCollection<JurorStatusType> StatusTypes
        {
            get
            {
                if (_statusTypes == null)
                {
                    _statusTypes = new ObservableCollection<JurorStatusType>();
                    // The entry with an empty Code and Description is listed first as a blank
                    // choice, ahead of "T" and "P". The list is built once, on first read.
                    _statusTypes.Add(new JurorStatusType{ Code = "", Description = "" });
                    _statusTypes.Add(new JurorStatusType { Code = "T", Description = "Temporary" });
                    _statusTypes.Add(new JurorStatusType { Code = "P", Description = "Permanent" });

                }
					
                return _statusTypes;
            }
            set
            {
                _statusTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs("StatusTypes"));
            }
        }
    }

    /// <summary>
    /// Code and description pair used to fill the StatusTypes choices.
    /// </summary>
    public class JurorStatusType
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
