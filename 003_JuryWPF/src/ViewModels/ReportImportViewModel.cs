/*
 * Lets the user choose a folder of report XML files, lists each file as a report DTO and imports
 * the ticked ones through the report runner service. ImportPath is restored from the settings in
 * the constructor and drives the lazy Reports list, so choosing a new folder clears Reports and
 * the next read rescans. After a successful import the view model publishes a RefreshReports event
 * so other views can reload their report lists, then closes the window. Fail closes it without
 * importing.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using FormsApp = System.Windows.Forms.Application;
using System.Collections.ObjectModel;
using Jury.WPF.Utility;
using Jury.WPF.Events;

namespace Jury.WPF.ViewModels
{
    public class ReportImportViewModel : ViewModelBase, INotifyPropertyChanged
    {

        private ReportDTO _selectedReport;

        /// <summary>
        /// Defaults to the first loaded report while none is chosen; the default is stored without
        /// raising a notification.
        /// </summary>
        public ReportDTO SelectedReport
        {
            get
            {
                if (_selectedReport == null && Reports != null && Reports.Count > 0)
                {
                    _selectedReport = Reports[0];
                }
                return _selectedReport;
            }
            set
            {
                _selectedReport = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedReport"));
            }
        }

        /// <summary>
        /// An empty ImportPath yields an empty list with no file system access. Otherwise a missing
        /// folder is created so the scan finds nothing instead of failing. Each *.xml file directly
        /// in the folder is loaded as one DTO.
        /// </summary>
        private List<ReportDTO> GetReports()
        {
            if (ImportPath.IsEmpty()) { return new List<ReportDTO>(); }


            List<ReportDTO> result = new List<ReportDTO>();

            ReportDTO reportDTO = null;
            string searchFolder = ImportPath;

            if (!Directory.Exists(searchFolder))
            {
                Directory.CreateDirectory(searchFolder);
            }

            foreach (string reportFile in Directory.GetFiles(searchFolder, "*.xml"))
            {
                reportDTO = ReportDTO.LoadXMLFromFile(reportFile);
                result.Add(reportDTO);
            }

            return result;
        }

        private ObservableCollection<ReportDTO> _Reports;
        /// <summary>
        /// Filled on first read from GetReports. Setting it to null forces the next read to rescan
        /// ImportPath, and the notification makes bindings perform that read.
        /// </summary>
        public ObservableCollection<ReportDTO> Reports
        {
            get
            {
                if (_Reports == null)
                {
                    _Reports = new ObservableCollection<ReportDTO>(GetReports());
                }
                return _Reports;
            }
            set
            {
                _Reports = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Reports"));
            }
        }

        private ObservableCollection<User> _users;
        public ObservableCollection<User> Users
        {
            get
            {
                if (_users == null)
                {

                    _users = new ObservableCollection<User>(ServiceAgent.ServiceLocator.UserService.GetAll());
                }
                return _users;
            }

            set
            {
                _users = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Users"));
            }
        }

        private ObservableCollection<string> _reportTypes;

        public ObservableCollection<string> ReportTypes
        {
            get
            {
                if (_reportTypes == null) { _reportTypes = new ObservableCollection<string>(); _reportTypes.Add("Crystal"); _reportTypes.Add("Search"); }
                return _reportTypes;
            }
            set
            {
                _reportTypes = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ReportTypes"));
            }
        }

        public ICommand SelectAllCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectAll);
            }
        }

        /// <summary>
        /// The first report acts as the switch: if it is unticked all become ticked, otherwise all
        /// become unticked.
        /// </summary>
        private void SelectAll()
        {
            if (Reports == null || Reports.Count == 0) { return; }

            bool select = !Reports[0].Selected;

            foreach (ReportDTO report in Reports)
            {
                report.Selected = select;
            }
        }

        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        public ICommand SelectPathCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectPath);
            }
        }

        /// <summary>
        /// On OK the chosen folder replaces ImportPath and Reports is cleared so the list reloads
        /// from it; on cancel nothing changes. The dialog is disposed in both cases.
        /// </summary>
        private void SelectPath()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ImportPath = folderBrowserDlg.SelectedPath;
                Reports = null;
            }

            folderBrowserDlg.Dispose();
            folderBrowserDlg = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private string _importPath = "";
        public string ImportPath
        {
            get { return _importPath; }
            set
            {
                _importPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportPath"));
                }
            }
        }

        private void ExportReport(Report report)
        {
            ReportDTO reportDTO = ReportDTO.GetDTOFromDomainEntity(report);
            if (!report.GetReportExtension().IsEmpty())
            {
                reportDTO.CrystalReport = ServiceAgent.ServiceLocator.ReportRunnerService.GetReportFile(report);
            }

            string exportFileName = ImportPath;
       
            if (!Directory.Exists(exportFileName))
            {
                Directory.CreateDirectory(exportFileName);
            }

            exportFileName += report.Code + ".xml";

            if (File.Exists(exportFileName))
            {
                File.Delete(exportFileName);
            }

            reportDTO.SaveToXML(exportFileName);
        }

        /// <summary>
        /// Sets the folder before any binding reads Reports, because that first read scans
        /// ImportPath and caches the result.
        /// </summary>
        public ReportImportViewModel()
        {
            ImportPath = Properties.Settings.Default.ReportImportPath;
        }

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }

        private void Fail()
        {
            NavigationController.CloseReportImportWindow();
        }

        public ICommand ImportCommand
        {
            get
            {
                return new SimpleDelegateCommand(Import);
            }
        }

        /// <summary>
        /// The finally block clears IsBusy on every exit, including the early return and any
        /// exception from the service. Reports imported before an exception remain imported. The
        /// folder is written to the settings before the selection check, so it persists even when
        /// nothing was ticked.
        /// </summary>
        private void Import()
        {
            try
            {
                bool imported = false;
                IsBusy = true;
                foreach (ReportDTO report in Reports)
                {
                    // Null entries are skipped, so only real, ticked DTOs reach the service.
                    if (report != null && report.Selected)
                    {
                        ServiceAgent.ServiceLocator.ReportRunnerService.ImportReport(report);
                        imported = true;
                    }
                }

                Properties.Settings.Default.ReportImportPath = ImportPath;
                Properties.Settings.Default.Save();

                // Returning here skips the refresh event and keeps the window open for another
                // attempt.
                if (!imported)
                {
                    _messageBoxService.Show("Select Reports To Import", "Nothing Selected");
                    return;
                }
            }
            finally
            {
                IsBusy = false;
            }
            // The cached list is cleared and true is published on RefreshReports only after at
            // least one report was imported, so listeners reload only after an actual import.
            Reports = null;
            GetEvent<RefreshReports>().Publish(true);
            NavigationController.CloseReportImportWindow();
        }
    }
}
