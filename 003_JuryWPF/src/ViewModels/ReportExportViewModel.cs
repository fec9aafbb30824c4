/*
 * Lets the user choose a target folder and writes each ticked report from the report service to
 * that folder as one XML file. Reports is loaded lazily from the service and sorted by
 * CodeAndDescription, and SelectAll, Export and the SelectedReport fallback all read from that
 * cached list. Export checks the path first and exports the selected reports one by one through
 * ExportReport. It then saves the folder as the next default and closes the window only when
 * something was written. The constructor restores the last used folder from the settings.
 */
using Jury.Domain.DTOs;
using Jury.Domain.Entities;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using FormsApp = System.Windows.Forms.Application;
using System.Collections.ObjectModel;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    public class ReportExportViewModel : ViewModelBase, INotifyPropertyChanged
    {

        private Report _selectedReport;

        /// <summary>
        /// While nothing is chosen, the getter stores and returns the first report so a detail area
        /// has something to show.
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
            set
            {
                _selectedReport = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedReport"));
            }
        }

        private ObservableCollection<Report> _Reports;
        public ObservableCollection<Report> Reports
        {
            get
            {
                if (_Reports == null)
                {
                    // Queried once and cached; later reads reuse this list until Reports is set
                    // again.
                    _Reports = new ObservableCollection<Report>(ServiceAgent.ServiceLocator.ReportService.GetAll().OrderBy(t => t.CodeAndDescription));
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
        /// The first report's flag decides the direction: if the first is unticked all become
        /// ticked, and if it is ticked all become unticked.
        /// </summary>
        private void SelectAll()
        {
            if (Reports == null || Reports.Count == 0) { return; }

            bool select = !Reports[0].Selected;

            foreach (Report report in Reports)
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

        public ICommand ExportCommand
        {
            get
            {
                return new SimpleDelegateCommand(Export);
            }
        }

        /// <summary>
        /// An empty ExportPath stops before IsBusy is set, so nothing is written and the window
        /// stays open. The finally block clears IsBusy even if ExportReport throws partway, and any
        /// files written before that remain. The folder is saved to the settings whenever the loop
        /// completes, even if no report was ticked. The window closes only when at least one report
        /// was exported.
        /// </summary>
        private void Export()
        {
            bool exported = false;

            if (ExportPath.IsEmpty())
            {
                _messageBoxService.Show("Export Path Not Set", "Missing Path");
                return; 
            }

            try
            {
                IsBusy = true;
                foreach (Report report in Reports)
                {
                    if (report.Selected)
                    {
                        ExportReport(report);
                        exported = true;
                    }
                }

                Properties.Settings.Default.ReportExportPath = ExportPath;
                Properties.Settings.Default.Save();
            }
            finally
            {
                IsBusy = false;
            }

            if (!exported)
            {
                _messageBoxService.Show("Please Selected Reports to Export", "Nothing Selected");
                return;
            }

            NavigationController.CloseReportExportWindow();
        }

        public ICommand SelectPathCommand
        {
            get
            {
                return new SimpleDelegateCommand(SelectPath);
            }
        }

        /// <summary>
        /// Cancelling leaves ExportPath unchanged. Nothing needs reloading after a change because
        /// the report list comes from the service, not from the folder.
        /// </summary>
        private void SelectPath()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            if (folderBrowserDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ExportPath = folderBrowserDlg.SelectedPath;
            }

            folderBrowserDlg.Dispose();
            folderBrowserDlg = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private string _exportPath = "";
        public string ExportPath
        {
            get { return _exportPath; }
            set
            {
                _exportPath = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ExportPath"));
                }
            }
        }

        /// <summary>
        /// Builds the DTO and, when the report has a file extension, attaches the report file
        /// fetched from the report runner service. A trailing backslash is added so the name can be
        /// appended directly, and the folder is created if missing. Any existing file of the same
        /// name is deleted before saving, so repeated exports overwrite. For example, ExportPath
        /// C:\Out and FileSafeDescription Summary give C:\Out\Summary.xml. Two reports with the
        /// same FileSafeDescription write to the same file, the later replacing the earlier.
        /// </summary>
        private void ExportReport(Report report)
        {
            ReportDTO reportDTO = ReportDTO.GetDTOFromDomainEntity(report);
            if (!report.GetReportExtension().IsEmpty())
            {
                reportDTO.CrystalReport = ServiceAgent.ServiceLocator.ReportRunnerService.GetReportFile(report);
            }

            string exportFileName = ExportPath;

            if (!exportFileName.EndsWith("\\"))
            { exportFileName += "\\"; }

            if (!Directory.Exists(exportFileName))
            {
                Directory.CreateDirectory(exportFileName);
            }

            exportFileName += report.FileSafeDescription + ".xml";

            if (File.Exists(exportFileName))
            {
                File.Delete(exportFileName);
            }

            reportDTO.SaveToXML(exportFileName);
        }

        public ReportExportViewModel()
        {
            ExportPath = Properties.Settings.Default.ReportExportPath;
        }

        public ICommand FailCommand
        {
            get
            {
                return new SimpleDelegateCommand(Fail);
            }
        }

        /// <summary>
        /// Closes without exporting or saving the folder setting.
        /// </summary>
        private void Fail()
        {
            NavigationController.CloseReportExportWindow();
        }
    }
}
