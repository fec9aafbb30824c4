/*
 * Drives an admin screen for editing reports and their parameters. Reports are loaded lazily from
 * the report service, sorted by Code and wrapped in a queryable view for the grid. The selected
 * report and the selected parameter each fall back to the first item when unset. Nearly every
 * action (navigating away, adding, duplicating, changing selection, the Closing event) calls Save
 * first. Save sends the selected report to the service, puts the returned object back into the
 * list, clears the shared Singleton report list and publishes RefreshReports. The _saving,
 * _deleting and _changingSelection flags keep Save from running again, or running at all, while
 * those operations are in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.ServiceAgent;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.Views;
using Jury.WPF.Views.Admin;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Telerik.Windows.Data;

namespace Jury.WPF.ViewModels.Admin
{
    /// <summary>
    /// The class raises PropertyChanged itself from each setter. Computed properties
    /// (ReportsCollection, ParameterSelected, NotEditingChild) are announced by the setter of the
    /// value they are derived from, so a new derived property needs the same treatment.
    /// </summary>
    public class ManageReportsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Set around ShowAudits so bound controls can show a busy state while the audit window is
        /// prepared.
        /// </summary>
        private bool _isBusy;
        public event PropertyChangedEventHandler PropertyChanged;
        private Report _selectedReport;
        private ObservableCollection<Report> _Reports;
        private QueryableCollectionView _reportsCollection;
        private ObservableCollection<User> _users;
        private ObservableCollection<string> _reportTypes;
        /// <summary>
        /// Guards against Save being entered again while it runs. This matters because Save itself
        /// assigns SelectedReport, which scrolls the grid and can lead to another save request.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// Holds the report saved by the last SelectionChanging call. Repeated notifications for
        /// the same report Id therefore skip the save. Add and Import reset it to null so the next
        /// selection change always saves.
        /// </summary>
        private Report _last;
        /// <summary>
        /// Stops SelectionChanging from re-entering while its own Save changes the selection.
        /// </summary>
        private bool _changingSelection;
        /// <summary>
        /// True only while Delete runs, so that Save reached from selection handlers during the
        /// removal does not write back the report being deleted.
        /// </summary>
        private bool _deleting;
        private ReportParameter _selectedReportParameter;
        /// <summary>
        /// Starts Collapsed, so the parameter editor is hidden and NotEditingChild is true until
        /// EditChildren is called.
        /// </summary>
        private Visibility _childVisible = Visibility.Collapsed;
        private List<string> _parameterTypes;
        private List<string> _reportGroups;

        /// <summary>
        /// Events are hooked only at run time, so the designer never subscribes.
        /// UnSubscribeToEvents is the matching call that releases the Closing handler.
        /// </summary>
        public ManageReportsViewModel()
        {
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

        /// <summary>
        /// Each read of this property, like the other command properties below, builds a new
        /// command instance around the same method.
        /// </summary>
        public ICommand ShowAuditsCommand
        {
            get
            {
                ICommand showAuditsCommand = new DelegateCommand(ShowAudits);
                return showAuditsCommand;
            }
        }

        /// <summary>
        /// Builds a map from entity name to Ids: the report's own Id plus the Id of every one of
        /// its parameters. The audit window is shown only when the report has a positive Id. The
        /// finally block clears IsBusy even if opening the window throws.
        /// </summary>
        private void ShowAudits()
        {
            try
            {
                IsBusy = true;
                if (SelectedReport != null && SelectedReport.Id > 0)
                {
                    Dictionary<string, List<long>> d = new Dictionary<string, List<long>>
                    {
                        {"Report", new List<long> {SelectedReport.Id}},
                        {"ReportParameter", SelectedReport.ReportParameters.Select(x => x.Id).ToList() }
                    };

                    NavigationController.ShowAuditWindow(d, "Audits");
                }

            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The event argument is ignored; the screen saves whenever Closing is published.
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
        /// Reading this property when nothing is selected stores Reports[0] as the selection
        /// without raising PropertyChanged. After Delete clears the selection, the next read
        /// therefore picks the first report again.
        /// </summary>
        public Report SelectedReport
        {
            get
            {
                if (_selectedReport == null && Reports != null && Reports.Count > 0)
                {
                    _selectedReport = Reports[0];
                }
                return _selectedReport;
            }
            // Clearing SelectedReportParameter makes its getter fall back to the first parameter
            // of the newly selected report. The grid is scrolled through the view's shared
            // instance so the new selection is visible.
            set
            {
                _selectedReport = value;

                PropertyChanged(this, new PropertyChangedEventArgs("SelectedReport"));
                SelectedReportParameter = null;
                if (value != null)
                    ManageReportsView.GetInstance().ReportsGrid.ScrollIntoView(value);
            }
        }

        /// <summary>
        /// The first read fetches all reports from the service and orders them by Code. Setting
        /// null, as Import does, makes the next read fetch again. The setter also drops the cached
        /// collection view so it is rebuilt over the new list.
        /// </summary>
        public ObservableCollection<Report> Reports
        {
            get
            {
                if (_Reports == null)
                {
                    _Reports = new ObservableCollection<Report>(ServiceLocator.ReportService.GetAllAndUpdateDBCopy().OrderBy(t => t.Code));
                }
                return _Reports;
            }
            set
            {
                _reportsCollection = null;
                _Reports = value;

                PropertyChanged(this, new PropertyChangedEventArgs("Reports"));
                PropertyChanged(this, new PropertyChangedEventArgs("ReportsCollection"));
            }
        }

        /// <summary>
        /// Created on first read over the current Reports list and reused until the Reports setter
        /// discards it.
        /// </summary>
        public QueryableCollectionView ReportsCollection
        {
            get
            {
                if (_reportsCollection == null && Reports != null)
                {
                    _reportsCollection = new QueryableCollectionView(Reports);
                }
                return _reportsCollection;
            }
        }

        /// <summary>
        /// Loaded once from the user service on first read; later reads return the same collection.
        /// </summary>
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

        /// <summary>
        /// Fixed list of report types; Add gives new reports the first of these, "Crystal".
        /// </summary>
        public ObservableCollection<string> ReportTypes
        {
            get
            {
                if (_reportTypes == null)
                {
                    _reportTypes = new ObservableCollection<string>();
                    _reportTypes.Add("Crystal");
                    _reportTypes.Add("Search");
                    _reportTypes.Add("SSRS");
                }
                return _reportTypes;
            }
            set
            {
                _reportTypes = value;

                PropertyChanged(this, new PropertyChangedEventArgs("ReportTypes"));
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                ICommand saveCommand = new SimpleDelegateCommand(Save);
                return saveCommand;
            }
        }

        /// <summary>
        /// The guards run in order: not logged in, a delete in progress, no selection, or a save
        /// already running each end the call. For example, if the selected report sits at index 3,
        /// the object returned by the service replaces it at index 3 and becomes the selection,
        /// which also resets SelectedReportParameter. If the report is not in the list (IndexOf
        /// gives -1), only the selection changes. Service exceptions propagate to the caller, but
        /// the finally block still clears _saving so later saves are not blocked.
        /// </summary>
        public void Save()
        {
            if (!Singleton.LoggedIn)
                return;

            if (_deleting)
                return;

            if (SelectedReport == null) return;
            if (_saving) return;
            _saving = true;
            try
            {
                TraceLogging.LogInfo("Save Report - Start " + SelectedReport);
                Report saved = ServiceLocator.ReportService.ModifyAndUpdateDBCopy(SelectedReport);
                int idx = Reports.IndexOf(SelectedReport);
                if (idx >= 0)
                    Reports[idx] = saved;
                SelectedReport = saved;
                TraceLogging.LogInfo("Save Report - End");

                // Clears the shared report list, then publishes RefreshReports(true) so
                // subscribers can pick up the saved data.
                Singleton.Reports = null;
                GetEvent<RefreshReports>().Publish(true);
            }
            finally
            {
                _saving = false;
            }
        }

        public ICommand SelectionChangingCommand
        {
            get
            {
                ICommand selectionChangingCommand = new DelegateCommand(SelectionChanging);
                return selectionChangingCommand;
            }
        }

        /// <summary>
        /// Comparing Ids with null propagation means two null selections count as equal and are
        /// skipped. For example, if _last has Id 5 and the selection has Id 5, nothing happens; if
        /// the selection has Id 7, it is saved and the saved object becomes _last.
        /// </summary>
        private void SelectionChanging()
        {
            if (_changingSelection)
                return;

            if (_last?.Id == SelectedReport?.Id)
                return;

            _changingSelection = true;
            try
            {
                Save();
                _last = SelectedReport;
            }
            finally
            {
                _changingSelection = false;
            }
        }
        public ICommand DuplicateCommand
        {
            get
            {
                ICommand duplicateCommand = new DelegateCommand(Duplicate);
                return duplicateCommand;
            }
        }

        /// <summary>
        /// Saving first makes the copy carry any pending edits. "Copy" is appended to Code,
        /// Description and ProgramControl, so a Code of "ABC" becomes "ABCCopy". The object
        /// returned by the service is appended to the end of the list rather than placed in Code
        /// order, then selected.
        /// </summary>
        private void Duplicate()
        {
            Save();
            if (SelectedReport == null) return;

            Report copy = SelectedReport.CopyWithoutIDs();
            copy.Code += "Copy";
            copy.Description += "Copy";
            copy.ProgramControl += "Copy";

            copy = ServiceLocator.ReportService.Add(copy);
            Reports.Add(copy);
            SelectedReport = copy;
        }

        public ICommand AddCommand
        {
            get
            {
                ICommand addCommand = new SimpleDelegateCommand(Add);
                return addCommand;
            }
        }

        /// <summary>
        /// The current report is saved before the placeholder is created. The new report has Code
        /// "new", type "Crystal" and is active. Clearing _last ensures the next SelectionChanging
        /// call saves whatever is selected.
        /// </summary>
        private void Add()
        {
            Save();
            Report r = new Report();
            r.Code = "new";
            r.ReportType = "Crystal";
            r.Active = true;
            r = ServiceLocator.ReportService.Add(r);
            Reports.Add(r);
            SelectedReport = r;
            _last = null;
        }

        public ICommand DeleteCommand
        {
            get
            {
                ICommand deleteCommand = new SimpleDelegateCommand(Delete);
                return deleteCommand;
            }
        }

        /// <summary>
        /// Asks for confirmation using the report's Description. The list index is read before the
        /// service delete, and the item is removed from the list only after that call returns. If
        /// the service throws, the list is left unchanged. Clearing the selection lets the getter
        /// fall back to the first remaining report.
        /// </summary>
        private void Delete()
        {
            if (SelectedReport == null) return;
            if (_messageBoxService.Show(
                "Are you sure you want to delete: " + SelectedReport.Description + "?",
                "Confirm Delete",
                MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
                return;

            try
            {
                _deleting = true;
                int idx = Reports.IndexOf(SelectedReport);
                ServiceLocator.ReportService.Delete(SelectedReport);
                Reports.RemoveAt(idx);
                SelectedReport = null;
            }
            finally
            {
                _deleting = false;
            }
        }

        public ICommand UpdateReportTextCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(UpdateReportText);
                return command;
            }
        }

        /// <summary>
        /// Passes the request to the selected report itself; nothing happens when no report is
        /// selected.
        /// </summary>
        private void UpdateReportText()
        {
            if (SelectedReport != null)
                SelectedReport.OnReportTextChange();
        }

        public bool ParameterSelected
        {
            get
            {
                return (SelectedReportParameter != null);
            }
        }

        /// <summary>
        /// When unset, the first parameter of the selected report is taken via ElementAt(0) and
        /// stored without notification. The setter also announces ParameterSelected, because that
        /// value is derived from this one.
        /// </summary>
        public ReportParameter SelectedReportParameter
        {
            get
            {
                if (_selectedReportParameter == null && SelectedReport != null && SelectedReport.ReportParameters != null && SelectedReport.ReportParameters.Count > 0)
                {
                    _selectedReportParameter = SelectedReport.ReportParameters.ElementAt(0);
                }
                return _selectedReportParameter;
            }
            set
            {
                _selectedReportParameter = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedReportParameter"));
                PropertyChanged(this, new PropertyChangedEventArgs("ParameterSelected"));
                if (value != null)
                    ManageReportsView.GetInstance().ReportParametersGrid.ScrollIntoView(value);
            }
        }

        public ICommand EditChildrenCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(EditChildren);
                return command;
            }
        }

        /// <summary>
        /// Showing the editor also flips NotEditingChild to false through the ChildVisible setter.
        /// </summary>
        private void EditChildren()
        {
            ChildVisible = Visibility.Visible;
        }

        public ICommand AddChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddChild);
                return command;
            }
        }

        public ICommand AddPoolFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddPoolFieldChild);
                return command;
            }
        }

        /// <summary>
        /// AddChild saves the report and selects its last parameter, and the preset values are then
        /// written onto that selected object. These presets reach the service only on a later Save,
        /// such as SaveChild, navigation or Closing. The other Add...Child methods follow the same
        /// pattern with different values.
        /// </summary>
        private void AddPoolFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "Pool ID";
            SelectedReportParameter.Parameter = "poolid";
            SelectedReportParameter.Required = true;
        }

        public ICommand AddSubjectFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddSubjectFieldChild);
                return command;
            }
        }

        /// <summary>
        /// The email and text-message presets leave Prompt empty and are optional. The Id-based
        /// presets have a prompt and are required.
        /// </summary>
        private void AddSubjectFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "";
            SelectedReportParameter.Parameter = "emailsubject";
            SelectedReportParameter.Required = false;
        }

        public ICommand AddBodyFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddBodyFieldChild);
                return command;
            }
        }

        private void AddBodyFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "";
            SelectedReportParameter.Parameter = "emailbody";
            SelectedReportParameter.Required = false;
        }

        public ICommand AddTextMessageFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddTextMessageFieldChild);
                return command;
            }
        }

        private void AddTextMessageFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "";
            SelectedReportParameter.Parameter = "textmessage";
            SelectedReportParameter.Required = false;
        }

        public ICommand AddToFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddToFieldChild);
                return command;
            }
        }

        private void AddToFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "";
            SelectedReportParameter.Parameter = "emailto";
            SelectedReportParameter.Required = false;
        }

        public ICommand ShowEmailHelpCommand => 
            new DelegateCommand(ShowEmailHelp);

        /// <summary>
        /// The help text lists placeholders in square brackets, each with an optional format after
        /// a second comma, as in [,check.Amount,C]. Alongside each placeholder it shows the Id
        /// column the query must select for that placeholder to resolve.
        /// </summary>
        private void ShowEmailHelp()
        {
            string content = @"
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

            // The ".txt" suffix is appended to the temporary name so the file is opened as plain
            // text.
            string path = Path.GetTempFileName() + ".txt";
            File.WriteAllText(path, content);

            // Open with default OS editor
            Process.Start(path);
        }

        public ICommand AddPanelFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddPanelFieldChild);
                return command;
            }
        }

        private void AddPanelFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "Panel ID";
            SelectedReportParameter.Parameter = "panelid";
            SelectedReportParameter.Required = true;
        }

        public ICommand AddPaymentFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddPaymentFieldChild);
                return command;
            }
        }

        private void AddPaymentFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "Payment ID";
            SelectedReportParameter.Parameter = "paymentid";
            SelectedReportParameter.Required = true;
        }

        public ICommand AddJurorFieldChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddJurorFieldChild);
                return command;
            }
        }

        private void AddJurorFieldChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "Juror ID";
            SelectedReportParameter.Parameter = "jurorid";
            SelectedReportParameter.Required = true;
        }
               
        public ICommand AddPoolGroupNumberChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddPoolGroupNumberChild);
                return command;
            }
        }

        private void AddPoolGroupNumberChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "Pool Group #";
            SelectedReportParameter.Parameter = "poolgroupnumber";
            SelectedReportParameter.Required = true;
        }

        public ICommand AddCloseoutChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddCloseoutChild);
                return command;
            }
        }

        private void AddCloseoutChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "CloseOut ID";
            SelectedReportParameter.Parameter = "closeoutid";
            SelectedReportParameter.Required = true;
        }

        public ICommand AddPanelAttendanceChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(AddPanelAttendanceChild);
                return command;
            }
        }

        private void AddPanelAttendanceChild()
        {
            AddChild();
            SelectedReportParameter.Prompt = "Panel Attendance ID";
            SelectedReportParameter.Parameter = "panelattendanceid";
            SelectedReportParameter.Required = true;
        }

        public ICommand DuplicateChildCommand
        {
            get
            {
                ICommand command = new DelegateCommand(DuplicateChild);
                return command;
            }
        }

        /// <summary>
        /// The copy is added to the selected report's parameters and saved with the report. Because
        /// Save replaces SelectedReport with the object returned by the service, the last parameter
        /// is read from that report, so the selection points at the saved instance rather than the
        /// unsaved copy. If Save returned early, the last item is the copy itself.
        /// </summary>
        private void DuplicateChild()
        {
            if (SelectedReportParameter == null) return;

            ReportParameter copy = SelectedReportParameter.CopyWithoutIDs();
            SelectedReport.ReportParameters.Add(copy);
            Save();
            copy = SelectedReport.ReportParameters.Last<ReportParameter>();
            SelectedReportParameter = copy;
        }

        /// <summary>
        /// Callers must have a selected report, because SelectedReport is dereferenced without a
        /// check. The new parameter defaults to type "string" (the first entry in ParameterTypes),
        /// an empty name and not required. It is then selected by taking the last item of the
        /// report returned by Save.
        /// </summary>
        private void AddChild()
        {
            ReportParameter child = new ReportParameter();
            child.Required = false;
            child.ParameterType = "string";
            child.Parameter = "";
            SelectedReport.ReportParameters.Add(child);
            Save();
            child = SelectedReport.ReportParameters.Last<ReportParameter>();
            SelectedReportParameter = child;
        }

        public ICommand DeleteChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(DeleteChild);
                return command;
            }
        }

        /// <summary>
        /// Removes the parameter from the report's in-memory collection only; the report is not
        /// saved here.
        /// </summary>
        private void DeleteChild()
        {
            if (_messageBoxService.Show(
                "Are you sure you want to delete this item?",
                "Confirm Delete",
                MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
                return;

            SelectedReport.ReportParameters.Remove(SelectedReportParameter);
        }

        public ICommand SaveChildCommand
        {
            get
            {
                ICommand command = new SimpleDelegateCommand(SaveChild);
                return command;
            }
        }

        /// <summary>
        /// Saves the report, then hides the parameter editor; Export and Import call this before
        /// opening their windows.
        /// </summary>
        private void SaveChild()
        {
            Save();
            ChildVisible = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Derived from _childVisible; the ChildVisible setter raises its change notification.
        /// </summary>
        public bool NotEditingChild
        {
            get
            {
                return (_childVisible == Visibility.Collapsed);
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

        /// <summary>
        /// Fixed list of parameter types offered for editing, created once on first read.
        /// </summary>
        public List<string> ParameterTypes
        {
            get
            {
                if (_parameterTypes == null)
                {
                    _parameterTypes = new List<string> { "string", "integer", "long", "datetime", "date", "signature" };
                }
                return _parameterTypes;
            }
        }

        public ICommand ViewAdminCommand
        {
            get
            {
                ICommand viewAdminCommand = new SimpleDelegateCommand(ViewAdmin);
                return viewAdminCommand;
            }
        }

        /// <summary>
        /// Saves pending edits before leaving for the admin workspace; ShowHome and ShowMenu do the
        /// same for their destinations.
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
                ICommand viewMenuCommand = new SimpleDelegateCommand(ShowHome);
                return viewMenuCommand;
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
                ICommand viewMenuCommand = new SimpleDelegateCommand(ShowMenu);
                return viewMenuCommand;
            }
        }

        public void ShowMenu()
        {
            Save();
            NavigationController.ShowNavigationMenu();
        }

        public ICommand ExportCommand
        {
            get
            {
                ICommand exportCommand = new SimpleDelegateCommand(Export);
                return exportCommand;
            }
        }

        private void Export()
        {
            SaveChild();
            NavigationController.ShowReportExportWindow();
        }

        public ICommand ImportCommand
        {
            get
            {
                ICommand importCommand = new SimpleDelegateCommand(Import);
                return importCommand;
            }
        }

        /// <summary>
        /// After the import window call returns, the report list is dropped so the next read
        /// reloads it from the service. The selection and _last are reset, and the shared Singleton
        /// list is cleared and RefreshReports published, as Save does.
        /// </summary>
        private void Import()
        {
            SaveChild();
            NavigationController.ShowReportImportWindow();
            Reports = null;
            SelectedReport = null;
            _last = null;
            Singleton.Reports = null;
            GetEvent<RefreshReports>().Publish(true);
        }

        /// <summary>
        /// The first entry is a single space, giving a blank-looking choice ahead of the named
        /// groups. The list is built once on first read.
        /// </summary>
        public List<string> ReportGroups
        {
            get
            {
                if (_reportGroups == null)
                {
                    _reportGroups = new List<string>();
                    _reportGroups.Add(" ");
                    _reportGroups.Add("Attendance");
                    _reportGroups.Add("Cash");
                    _reportGroups.Add("Checkin");
                    _reportGroups.Add("Closeout");
                    _reportGroups.Add("Juror");
                    _reportGroups.Add("OutstandingPoolPayment");
                    _reportGroups.Add("Panel");
                    _reportGroups.Add("Payment");
                    _reportGroups.Add("Pool");
                }
                return _reportGroups;
            }
        }
    }
}
