/*
 * Backs an admin screen for maintaining rights. It lazily loads the rights sorted by name and
 * shows them both as an observable collection and as a Telerik queryable view over that same
 * collection. It tracks one selected right, which defaults to the first entry. Save writes the
 * selected right through the right service and swaps the returned copy into the list and the
 * selection; the Closing event, selection changes and the add, duplicate and navigation commands
 * all call it first. The _saving and _deleting flags stop Save from re-entering itself or running
 * during a delete.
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
    public class RightsViewModel : Jury.WPF.Utility.ViewModelBase, INotifyPropertyChanged
    {
        private bool _isBusy = false;
        private Right _selectedRight;
        private ObservableCollection<Right> _Rights;
        private Telerik.Windows.Data.QueryableCollectionView _rightsCollection;
        private ObservableCollection<User> _users;


        /// <summary>
        /// Raised directly by the setters with literal property names, which must match the bound
        /// property names or the view will not refresh.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public RightsViewModel()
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
        /// Must pass the same Closing handler that SubScribeToEvents registered so that this
        /// instance stops saving when the Closing event fires.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
           this.GetEvent<Jury.WPF.Events.Closing>().Unsubscribe(Closing);
        }

        /// <summary>
        /// A new command object is built on every read of the property, so each binding that reads
        /// it gets its own instance.
        /// </summary>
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
                // IsBusy is reset in the finally block, so it goes back to false even if opening
                // the audit window throws.
                IsBusy = true;
                // Id > 0 skips rights that have not been stored yet; for right 42 the window gets
                // {"Right": [42]}.
                if (SelectedRight != null && SelectedRight.Id > 0)
                {
                    var parms = new Dictionary<string, List<long>>
                    {
                        { "Right", new List<long>{SelectedRight.Id} }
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
        /// The bool argument is ignored; any Closing event saves the current selection.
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
        /// Gets or sets the SelectedRight for the session.
        /// </summary>
        public Right SelectedRight
        {
            get
            {
                // Reading the property has side effects: with no selection it picks Rights[0],
                // which also forces Rights to load from the service on first use.
                if (_selectedRight == null && Rights != null && Rights.Count > 0)
                {
                    _selectedRight = Rights[0];
                }
                return _selectedRight;
            }
            set
            {
                // Assigning null does not stick for readers, because the next get falls back to
                // the first right again.
                _selectedRight = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRight"));
                if (value != null)
                {
                    // Scrolls the grid of the view instance that RightsView.GetInstance() returns,
                    // so the grid follows selections made from code such as Add or Duplicate.
                    RightsView.GetInstance().RightsGrid.ScrollIntoView(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Rights for the session.
        /// </summary>
        public ObservableCollection<Right> Rights
        {
            get
            {
                if (_Rights == null)
                {
                    // Loaded once and sorted by RightName at load time; rights added later by Add
                    // or Duplicate are appended at the end, not re-sorted.
                    _Rights = new ObservableCollection<Right>(ServiceLocator.RightService.GetAllAndUpdateDBCopy().OrderBy(t => t.RightName));
                }
                return _Rights;
            }
            set
            {
                // Clearing the cached view makes RightsCollection wrap the new list on its next
                // read; both names are raised so bindings to either one re-read.
                _rightsCollection = null;
                _Rights = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Rights"));
                PropertyChanged(this, new PropertyChangedEventArgs("RightsCollection"));
            }
        }

        public Telerik.Windows.Data.QueryableCollectionView RightsCollection
        {
            get
            {
                if (_rightsCollection == null && Rights != null)
                {
                    // The view wraps the same ObservableCollection instance, so adds, removals and
                    // replacements in Rights show through it.
                    _rightsCollection = new Telerik.Windows.Data.QueryableCollectionView(Rights);
                }
                return _rightsCollection;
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
                    // Loaded once on first read and kept in the order the service returns.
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

        public System.Windows.Input.ICommand SaveCommand
        {
            get
            {
                return new SimpleDelegateCommand(Save);
            }
        }
        /// <summary>
        /// Set only while Save runs; it stops the nested Save calls that the SelectedRight setter
        /// can trigger through bindings.
        /// </summary>
        private bool _saving = false;

        public void Save()
        {
            // Guard order: nothing is saved when not logged in, during a delete, with no right to
            // save, or while a save is already running.
            if (!Singleton.LoggedIn) return;
            if (_deleting) return;

            if (SelectedRight == null) return;
            if (_saving) return;
            _saving = true;

            try
            {
                TraceLogging.LogInfo("Save Right - Start " + SelectedRight?.ToString());

                // The service returns the stored right, and it replaces the edited instance in the
                // list and the selection so later saves use the refreshed copy.
                var saved = ServiceLocator.RightService.ModifyAndUpdateDBCopy(SelectedRight);
                // The index is looked up with the edited instance before it is replaced; if that
                // instance is no longer in the list (-1), only the selection is updated.
                int savedIndex = Rights.IndexOf(SelectedRight);
                if (savedIndex >= 0) Rights[savedIndex] = saved;
                // The setter raises the change and scrolls the grid; any Save this starts returns
                // early because _saving is still true.
                SelectedRight = saved;
                TraceLogging.LogInfo("Save Right - End");
            }
            finally
            {
                _saving = false;
            }
        }

      
        /// <summary>
        /// Holds the right that was selected when SelectionChanging last finished, compared by Id
        /// only.
        /// </summary>
        private Right _last;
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
            // Compares Ids with null propagation: two nulls match and skip the save, and a right
            // compared with a null _last never matches, so Save runs.
            if (_last?.Id == SelectedRight?.Id) return;
            // Blocks nested calls while Save swaps in the stored copy and reassigns SelectedRight.
            _changingSelection = true;
            try
            {
                Save();

                _last = SelectedRight;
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
            // Saves first, so the copy is taken from the stored version of the current right.
            Save();

            if (SelectedRight == null) return;
            var tmp = SelectedRight.CopyWithoutIDs();
            // Suffixes are appended with no separator, e.g. "Judge" becomes "JudgeCopy".
            tmp.RightName += "Copy";
            tmp.RightDescription += "Copy";
            // The instance returned by Add is the one appended and selected.
            tmp = ServiceLocator.RightService.Add(tmp);
            Rights.Add(tmp);
            SelectedRight = tmp;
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
            Right tmp = new Jury.Domain.Entities.Right();
            tmp.RightName = "new";
            tmp = ServiceLocator.RightService.Add(tmp);
            Rights.Add(tmp);
            SelectedRight = tmp;
            // Resetting _last means the next SelectionChanging always saves, since any selected
            // right compares unequal to null.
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
            // The getter returns null only when the list is empty, and then there is nothing to
            // delete.
            if (SelectedRight == null) return;
            // Only an explicit No cancels; any other result goes on to delete.
            if (_messageBoxService.Show("Are you sure you want to delete: " + SelectedRight.RightName + "?", "Confirm Delete",
                    MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            { return; }

            try
            {
                _deleting = true;
                // The index is taken before the service delete so the same item can be removed by
                // position afterwards; _deleting keeps selection-driven saves from writing the
                // right being removed.
                int daIndex = Rights.IndexOf(SelectedRight);
                ServiceLocator.RightService.Delete(SelectedRight);
                Rights.RemoveAt(daIndex);
                // Cleared so that the getter falls back to the first remaining right.
                SelectedRight = null;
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
            // Saves before leaving the workspace, as ShowHome and ShowMenu also do.
            Save();
            NavigationController.NavigateToWorkspace(Jury.WPF.Views.Workspace.Admin);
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
            // RightID stays at its default when nothing is selected; the parameters reach the
            // dialog through its DataContext cast to ViewModelSecurityMaintenance.
            if (this.SelectedRight != null)
            {
                parms.RightID = this.SelectedRight.Id;
            }
            ((ViewModelSecurityMaintenance)view.DataContext).Parms = parms;
            view.ShowDialog();
        }

    }
}
