/*
 * Runs the reports screen. It keeps the report list, fills report parameters from published events
 * and context ids, and runs the selected report as a Crystal Reports document, a data grid or a
 * local SSRS report. Run is the hub: it checks parameters, fetches the report file and data, and
 * sets the flags that pick which viewer is shown. Its results stay in shared fields that the
 * print, export, email, text and save-to-juror paths read later, so those paths depend on an
 * earlier successful Run of the same SelectedReport. Bulk paths rerun the report once per juror,
 * export a temporary PDF each time and rerun the unfiltered report in a finally block.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.Printing;
using System.Threading;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

using Telerik.Windows.Data;


using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Infrastructure.CrossCutting.Utilities.EMail;
using Jury.Domain.Repositories;
using Jury.ServiceAgent;

using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using Jury.WPF.Views;

using Microsoft.Reporting.WinForms;

using Report = Jury.Domain.Entities.Report;
using ReportParameter = Jury.Domain.Entities.ReportParameter;
using Application = System.Windows.Application;
using Juror = Jury.Domain.Entities.Juror;

using Jury.Infrastructure.CrossCutting.Utilities.Logging;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Raises its own PropertyChanged event. Setters also announce the names of derived properties,
    /// such as SelectText and SelectVisible when the selection changes, so bindings on those
    /// derived values refresh with them.
    /// </summary>
    public class ReportsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region properties...
        /// <summary>
        /// The Reports getter builds this lazily from Singleton.Reports. Setting it to null makes
        /// the next read rebuild the list and reselect a report.
        /// </summary>
        private ObservableCollection<Report> _reports;

        /// <summary>
        /// Backing field for SelectedReport. Some code assigns this same report back through the
        /// property just to rerun the setter's side effects.
        /// </summary>
        private Report _selectedReport;
        /// <summary>
        /// The parameter the user is editing. Its ReportParamType takes precedence over the
        /// report's own type in SelectedParmType.
        /// </summary>
        private ReportParameter _currentParameter;
        /// <summary>
        /// Temp path of the report definition that Run writes. The ReportSource getter loads a
        /// Crystal document from it when _doc is null and this path is not empty.
        /// </summary>
        private string _file = "";
        /// <summary>
        /// The current Crystal document. Run closes and disposes the previous one before building
        /// the next, and print, export and email use it as the rendered output.
        /// </summary>
        private ReportDocument _doc;
        /// <summary>
        /// Data bound to the current Crystal document or SSRS report. The email, text and template
        /// code reads the subject, body, message and id columns from its first row.
        /// </summary>
        private DataTable _dt;
        /// <summary>
        /// Shown by the busy overlay. DisplayMessage updates it and pumps the dispatcher so the
        /// overlay repaints during long loops.
        /// </summary>
        private string _processingMessage = "Running Report...";
        /// <summary>
        /// Comma-and-space list of the juror ids a bulk path is processing, such as "5, 7". It is
        /// kept until the finally block passes it to SetCaseIdInReportsByIDs, and is then cleared.
        /// </summary>
        private string _jurorIds = "";
        /// <summary>
        /// Set by GetJurorIDsFromReportData when the data has no jurorid column. The bulk paths
        /// check it so they can say why no jurors were found.
        /// </summary>
        private bool _jurorIDCOlumnNotFoundOnReport;
        /// <summary>
        /// Jurors actually emailed during one bulk send. The list is reset at the start of each
        /// send and printed in the summary file.
        /// </summary>
        private List<Juror> _jurorsEmailed;
        // bad emails are invalid email addresses
        private List<Juror> _jurorsBadEmails;
        // no emails are empty email addresses
        private List<Juror> _jurorsNoEmails;
        /// <summary>
        /// Jurors texted during one bulk send. The list is reset per send and printed in the
        /// summary.
        /// </summary>
        private List<Juror> _jurorsTexted;
        // no texting number (Juror.TextingNumber)
        private List<Juror> _jurorsNoTextNumber;
        /// <summary>
        /// Per-message lookup caches used by ReplaceVars, holding entities fetched by id so
        /// repeated fields of the same class in one text cost one service call. Callers recreate
        /// all seven right before calling ReplaceVars, which needs them to be non-null.
        /// </summary>
        private Dictionary<long, Pool> _emailPools;
        private Dictionary<long, PoolGroup> _emailPoolGroups;
        private Dictionary<long, Panel> _emailPanels;
        private Dictionary<long, PaymentBatch> _emailBatches;
        private Dictionary<long, PoolJuror> _emailPoolJurors;
        private Dictionary<long, PanelJuror> _emailPanelJurors;
        private Dictionary<long, PaymentCheck> _emailChecks;

        /// <summary>
        /// Pool with its jurors loaded, kept between SaveReportToJuror calls so a bulk save within
        /// one pool does not refetch it for every juror.
        /// </summary>
        private Pool _pool;
        /// <summary>
        /// Created on the first GetSaveProps call from the current preferences, then reused.
        /// </summary>
        private DocumentImageSaveProps _diProps;

        private long _auctionDateID;

        /// <summary>
        /// Backing table for ReportData, used by search-grid and SSRS reports. The bulk paths read
        /// it instead of _dt when the selected report is a search-grid report.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Telerik view over the rows of ReportData. It is set to null whenever the table changes,
        /// so the getter rebuilds it.
        /// </summary>
        private QueryableCollectionView _searchResultsCollection;
        private DataRow _selectedRow;
        /// <summary>
        /// Set to 1000 while a Crystal report is being published and back to 0 right after.
        /// </summary>
        private double _reportMargin;
        /// <summary>
        /// Run and the other paths set the three viewer flags together, so normally only one of
        /// Crystal, grid or SSRS output is visible.
        /// </summary>
        private Visibility _crystalReportVisible = Visibility.Collapsed;
        private Visibility _searchGridVisible;
        private Visibility _ssrsVisible = Visibility.Collapsed;
        /// <summary>
        /// Busy overlay flag. IsBusy also depends on it.
        /// </summary>
        private Visibility _runningReportVisible = Visibility.Collapsed;
        /// <summary>
        /// Extra busy flag that IsBusy combines with the overlay visibility.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Set by GetJurorIDAndPoolJurorIDs when required columns are missing. That method only
        /// ever sets it, so its caller resets it before each attempt.
        /// </summary>
        private bool _failedGettingPoolJurors = false;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// SubScribeToEvents must come first so published events reach this instance.
        /// InitReportParms reads Reports, which on first access loads the list from Singleton and
        /// selects a report, running the SelectedReport setter and its service calls.
        /// </summary>
        public ReportsViewModel()
        {
            SubScribeToEvents();
            SetCaseIdInReports(null);
            InitReportParms();
        }

        #region event handling...
        /// <summary>
        /// Several events share one handler name. C# picks the OpenReport or PrintReport overload
        /// whose parameter type matches each event's payload.
        /// </summary>
        private void SubScribeToEvents()
        {
            GetEvent<RefreshReports>().Subscribe(RefreshReports);
            GetEvent<OpenReport>().Subscribe(OpenReport);
            GetEvent<PrintReport>().Subscribe(PrintReport);
            GetEvent<PrintReportWithParms>().Subscribe(PrintReport);
            GetEvent<OpenReportWithParms>().Subscribe(OpenReport);
            GetEvent<OpenReportById>().Subscribe(OpenReportById);
            GetEvent<UpdateReportParms>().Subscribe(UpdateReportParms);
            GetEvent<RunCloseOutReports>().Subscribe(ShowCloseOutReports);
        }
        /// <summary>
        /// Each line mirrors one in SubScribeToEvents. An event left off here would keep calling
        /// this instance after unsubscribing.
        /// </summary>
        public override void UnSubscribeToEvents()
        {
            GetEvent<RefreshReports>().Unsubscribe(RefreshReports);
            GetEvent<OpenReport>().Unsubscribe(OpenReport);
            GetEvent<PrintReport>().Unsubscribe(PrintReport);
            GetEvent<PrintReportWithParms>().Unsubscribe(PrintReport);
            GetEvent<OpenReportWithParms>().Unsubscribe(OpenReport);
            GetEvent<OpenReportById>().Unsubscribe(OpenReportById);
            GetEvent<UpdateReportParms>().Unsubscribe(UpdateReportParms);
            GetEvent<RunCloseOutReports>().Unsubscribe(ShowCloseOutReports);
        }
        /// <summary>
        /// Assigning a different report and then the original one makes the SelectedReport setter
        /// run twice. That loads combo lists and refreshes bindings and parameter filtering for the
        /// report that stays selected. With fewer than two reports nothing happens; if no report
        /// was selected, the selection ends as null.
        /// </summary>
        public void FirstTimeRefresh()
        {
            if (Reports.Count > 1)
            {
                Report saveReport = SelectedReport;
                SelectedReport = Reports[1];
                SelectedReport = saveReport;
            }
        }
        /// <summary>
        /// Selects and runs the first report whose Id matches. An unknown id leaves the selection
        /// and output unchanged.
        /// </summary>
        private void OpenReportById(long id)
        {
            foreach (Report r in Reports)
            {
                if (r.Id == id)
                {
                    SelectedReport = r;
                    Run();
                    return;
                }
            }
        }

        /// <summary>
        /// Works in two passes. The first writes the close-out values into every report whose
        /// program control is closeout; the second selects and runs only the first such report, so
        /// the others stay prefilled for later runs.
        /// </summary>
        private void ShowCloseOutReports(CloseOut closeout)
        {
            foreach (Report r in Reports)
            {
                // Program controls are compared trimmed and lowercased, so Closeout and closeout
                // both match.
                if (r.ProgramControl.NullSafeTrim().ToLower() == "closeout")
                {
                    foreach (ReportParameter p in r.ReportParameters)
                    {
                        switch (p.Parameter.NullSafeTrim().ToLower())

                        {
                            case "begindate":
                                // Begin and end dates both get the close-out day, so the report
                                // covers one day. A null CloseoutDate becomes DateTime.MinValue
                                // and is written as 01/01/0001.
                                p.ParamValue = closeout.CloseoutDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                                break;
                            case "enddate":
                                p.ParamValue = closeout.CloseoutDate.GetValueOrDefault().ToString("MM/dd/yyyy");
                                break;
                            case "cashierby":
                                p.ParamValue = closeout.CashierUserId.ToString();
                                break;
                        }
                    }
                }
            }

            foreach (Report r in Reports)
            {
                if (r.ProgramControl.NullSafeTrim().ToLower() == "closeout")
                {
                    SelectedReport = r;
                    Run();
                    return;
                }
            }
        }
        /// <summary>
        /// Pushes each Singleton context id greater than zero into every report parameter of that
        /// name. Reports then open prefilled with the juror, pool, panel, payment or close-out the
        /// user last had.
        /// </summary>
        private void InitReportParms()
        {
            if (Singleton.JurorID > 0)
            {
                UpdateReportParms(new ReportParms("", "jurorid", Singleton.JurorID.ToString(), false, false, false, false));
            }
            if (Singleton.PoolID > 0)
            {
                UpdateReportParms(new ReportParms("", "poolid", Singleton.PoolID.ToString(), false, false, false, false));
            }
            if (Singleton.PoolGroupNumber > 0)
            {
                UpdateReportParms(new ReportParms("", "poolgroupnumber", Singleton.PoolGroupNumber.ToString(), false, false, false, false));
            }
            if (Singleton.PanelID > 0)
            {
                UpdateReportParms(new ReportParms("", "panelid", Singleton.PanelID.ToString(), false, false, false, false));
            }
            if (Singleton.PaymentID > 0)
            {
                UpdateReportParms(new ReportParms("", "paymentid", Singleton.PaymentID.ToString(), false, false, false, false));
            }
            if (Singleton.CloseOutID > 0)
            {
                UpdateReportParms(new ReportParms("", "closeoutid", Singleton.CloseOutID.ToString(), false, false, false, false));
            }
            if (Singleton.PanelAttendanceID > 0)
            {
                UpdateReportParms(new ReportParms("", "panelattendanceid", Singleton.PanelAttendanceID.ToString(), false, false, false, false));
            }
        }
        /// <summary>
        /// Walks every parameter of every report. On a name match (the report's name trimmed and
        /// lowercased, the incoming name only lowercased), it overwrites the value when the
        /// parameter is required or when the message allows optional parameters to be set. Child
        /// parameters in the same message are applied to the same parameter by the same rule.
        /// </summary>
        private void UpdateReportParms(ReportParms parms)
        {
            foreach (Report r in Reports)
            {
                foreach (ReportParameter p in r.ReportParameters)
                {
                    if (p.Parameter.NullSafeTrim().ToLower() == parms.ReportParm.ToLower())
                    {
                        // The condition reduces to Required or SetOptionalParms. Example: a poolid
                        // message with value 42 and SetOptionalParms false sets a required poolid
                        // parameter to "42" and leaves an optional one unchanged.
                        if (p.Required.GetValueOrDefault() || (!p.Required.GetValueOrDefault() && parms.SetOptionalParms))
                        {
                            p.ParamValue = parms.ReportValue;
                        }
                    }

                    // See if this report has lookup child parms
                    if (parms.ChildParms != null)
                    {
                        foreach (ReportParms childparm in parms.ChildParms)
                        {
                            if (p.Parameter.NullSafeTrim().ToLower() == childparm.ReportParm.ToLower())
                            {
                                if (p.Required.GetValueOrDefault() || (!p.Required.GetValueOrDefault() && childparm.SetOptionalParms))
                                {
                                    p.ParamValue = childparm.ReportValue;
                                }
                            }
                        }
                    }
                    
                }
            }
        }
        /// <summary>
        /// Applies the message's values across all reports before choosing one, so reports other
        /// than the opened one also keep the new values.
        /// </summary>
        private void OpenReport(ReportParms parms)
        {
            UpdateReportParms(parms);

            foreach (Report r in Reports)
            {
                // Selects the first report whose trimmed, lowercased program control matches.
                // Later matches are ignored, and no match changes nothing.
                if (r.ProgramControl.NullSafeTrim().ToLower() == parms.ProgramControl.NullSafeTrim().ToLower())
                {
                    SelectedReport = r;
                    if (!parms.SkipRun)
                    {
                        Run();
                    }
                    else
                    {
                        // With SkipRun the report is only selected. Hiding all three viewers keeps
                        // the previous report's output from showing under the new selection.
                        CrystalReportVisible = Visibility.Collapsed;
                        SearchGridVisible = Visibility.Collapsed;
                        SSRSVisible = Visibility.Collapsed;
                    }

                    return;
                }
            }
        }
        /// <summary>
        /// Every message updates parameters, but only the first entry picks the report and decides
        /// whether to print and whether to store a PDF on the juror. The list must hold at least
        /// one entry.
        /// </summary>
        private void PrintReport(List<ReportParms> parms)
        {
            foreach (ReportParms p in parms)
            {
                UpdateReportParms(p);
            }

            // Runs the report. The PrintReport call below then prints the loaded output without
            // running it again.
            OpenReport(parms[0].ProgramControl);
            if (parms[0].PrintReport)
            {
                PrintReport();
            }
            if (parms[0].ImageReportToJuror)
            {
                // Saving to the juror reruns the report itself when the report has a filled juror
                // parameter. Otherwise it falls back to the bulk save over the jurors in the data.
                SaveReportImageToJuror();
            }
        }
        /// <summary>
        /// Opening runs the report first, so printing uses freshly loaded output.
        /// </summary>
        private void PrintReport(string programcontrol)
        {
            OpenReport(programcontrol);
            PrintReport();
        }
        /// <summary>
        /// The name lookup is trimmed and case-insensitive. Only the first matching report runs,
        /// and an unknown name does nothing.
        /// </summary>
        private void OpenReport(string programcontrol)
        {
            foreach (Report r in Reports)
            {
                if (r.ProgramControl.NullSafeTrim().ToLower() == programcontrol.NullSafeTrim().ToLower())
                {
                    SelectedReport = r;
                    Run();
                    return;
                }
            }
        }
        private void CaseOpened(object value)
        {
            PropertyChanged(this, new PropertyChangedEventArgs("CurrentCaseLoaded"));
            _auctionDateID = 0;
            SetCaseIdInReports(value);
        }
        /// <summary>
        /// Dropping the list makes the next read of Reports rebuild it from Singleton.Reports and
        /// reselect the saved report. CanBulkEmail is announced so the bound email controls
        /// reevaluate the SMTP setting.
        /// </summary>
        private void RefreshReports(bool value)
        {
            Reports = null;
            SetCaseIdInReports(null);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("CanBulkEmail"));
            }
        }

        #endregion

        #region methods...
        private long GetCaseIDFromSelectedReport()
        {
            if (SelectedReport == null)
            {
                return 0;
            }
            

            if (!SelectedReport.MemoryJurorIds.IsEmpty())
            {
                int i = 0;
                int.TryParse(SelectedReport.MemoryJurorIds, out i);
                return i;
            }
            foreach (ReportParameter p in SelectedReport.ReportParameters)
            {
                string parmName = p.Parameter.NullSafeTrim().ToLower();
                if (parmName == "caseid")
                {
                    int i = 0;
                    int.TryParse(p.ParamValue, out i);
                    return i;
                }
            }
            return 0;
        }
        /// <summary>
        /// Reruns the report and collects the distinct positive juror ids from the jurorid column,
        /// in first-seen order, joined with ", ". It returns an empty string when the run fails,
        /// when there are no rows or when the column is missing; only the last case sets the
        /// missing-column flag.
        /// </summary>
        private string GetJurorIDsFromReportData()
        {
            _jurorIDCOlumnNotFoundOnReport = false;

            string jurorIds = "";

            // Run(true) shows the viewer and busy overlay. It may prompt for a missing parameter
            // and return false.
            if (!Run(true))
            {
                return "";
            }

            DataTable dt = _dt;
            // Search-grid reports keep their rows in _dataTable; all other reports keep them in
            // _dt.
            if (SelectedReport.IsSearchGridReport())
            {
                dt = _dataTable;
            }

            if (dt == null || dt.Rows == null || dt.Rows.Count == 0)
            {
                return "";
            }
            // DataColumnCollection.Contains ignores case, so a column named JurorId also
            // qualifies.
            if (!dt.Columns.Contains("jurorid"))
            {
                _jurorIDCOlumnNotFoundOnReport = true;
                return "";
            }

            List<long> unique = new List<long>();
            foreach (DataRow row in dt.Rows)
            {
                string strJurorId = row["jurorid"].ToString();
                long jurorId = 0;
                // Unparsable or empty cells give 0 and are skipped. Example: rows 5, 7, 5 and an
                // empty cell yield "5, 7".
                long.TryParse(strJurorId, out jurorId);
                if (jurorId > 0 && !unique.Contains(jurorId))
                {
                    unique.Add(jurorId);
                }
            }
            foreach (long id in unique)
            {
                if (!jurorIds.IsEmpty())
                {
                    jurorIds += ", ";
                }
                jurorIds += id.ToString();
            }
            return jurorIds;
        }

        /// <summary>
        /// Reruns the report and builds one stub PoolJuror for each row that has both a positive
        /// jurorid and a positive pooljurorid, carrying only those two ids. It returns null when
        /// the run fails, the data is empty or a column is missing. Only the missing-column case
        /// sets _failedGettingPoolJurors and shows a message, which lets the caller tell it apart
        /// from no data.
        /// </summary>
        private List<PoolJuror> GetJurorIDAndPoolJurorIDs()
        {
            List<PoolJuror> pjs = new List<PoolJuror>();

            if (!Run(true))
            {
                return null;
            }

            DataTable dt = _dt;
            if (SelectedReport.IsSearchGridReport())
            {
                dt = _dataTable;
            }
            
            if (dt == null || dt.Rows == null || dt.Rows.Count == 0)
            {
                return null;
            }
            // Both missing-column notes are collected, so the message lists every needed column,
            // separated by blank lines.
            string missingColumns = "";

            if (!dt.Columns.Contains("jurorid"))
            {
                _failedGettingPoolJurors = true;
                missingColumns = "jurorid column missing in Report SQL";
            }
            if (!dt.Columns.Contains("pooljurorid"))
            {
                _failedGettingPoolJurors = true;
                if (!missingColumns.IsEmpty())
                {
                    missingColumns += "\n\n";
                }
                missingColumns += "pooljurorid column missing in Report SQL";
            }
            if (!missingColumns.IsEmpty())
            {
                _failedGettingPoolJurors = true;
                _messageBoxService.Show("In order to use this functionality,  additional report configuration is needed:\n\n" + missingColumns, "Cannot Add History Records");
                return null;
            }


            List<long> unique = new List<long>();
            foreach (DataRow row in dt.Rows)
            {
                string strJurorId = row["jurorid"].ToString();
                long jurorId = 0;
                long.TryParse(strJurorId, out jurorId);

                string strPoolJurorId = row["pooljurorid"].ToString();
                long poolJurorId = 0;
                long.TryParse(strPoolJurorId, out poolJurorId);

                if (jurorId > 0 && poolJurorId > 0 && pjs.Any(t => t.JurorId.GetValueOrDefault() == jurorId) == false)
                {
                    PoolJuror pj = new PoolJuror() { Id = poolJurorId };
                    pj.Juror = new Juror() { Id = jurorId };
                    pjs.Add(pj);
                }
            }
            return pjs;
        }
        private string GetJurorIDsFromSelectedReport()
        {
            _jurorIDCOlumnNotFoundOnReport = false;
            string jurorIds = "";

            if (SelectedReport == null)
            {
                return "";
            }
            if (SelectedParmType == ReportParamType.None || SelectedParmType == ReportParamType.Juror)
            {
                return "";
            }
            
            if (!SelectedReport.MemoryJurorIds.IsEmpty())
            {
                return SelectedReport.MemoryJurorIds;
            }
            if (SelectedReport.PaymentParameter > 0)
            {
                PaymentBatch pb = ServiceLocator.PaymentBatchService.ById(SelectedReport.PaymentParameter);
                foreach (PaymentCheck pc in pb.PaymentChecks)
                {
                    if (!jurorIds.IsEmpty())
                    {
                        jurorIds += ", ";
                    }
                    jurorIds += pc.JurorId.GetValueOrDefault().ToString();
                }
                return jurorIds;
            }
            if (SelectedReport.PanelParameter > 0)
            {
                Panel p = ServiceLocator.PanelService.ById(SelectedReport.PanelParameter);
                foreach (PanelJuror juror in p.PanelJurors)
                {
                    if (!jurorIds.IsEmpty())
                    {
                        jurorIds += ", ";
                    }
                    jurorIds += juror.JurorId.GetValueOrDefault().ToString();
                }
                return jurorIds;
            }
            if (SelectedReport.PoolParameter > 0)
            {
                Pool p = ServiceLocator.PoolService.ById(SelectedReport.PoolParameter);
                foreach (PoolJuror juror in p.PoolJurors)
                {
                    if (!jurorIds.IsEmpty())
                    {
                        jurorIds += ", ";
                    }
                    jurorIds += juror.JurorId.GetValueOrDefault().ToString();
                }
                return jurorIds;
            }
            return "";
        }
        /// <summary>
        /// A report counts as a juror report when it carries in-memory juror ids, or when it has a
        /// juror parameter that is already filled.
        /// </summary>
        private bool IsJurorReport()
        {
            if (SelectedReport == null)
            {
                return false;
            }
            if (!SelectedReport.MemoryJurorIds.IsEmpty())
            {
                return true;
            }
            if (SelectedReport.HasJurorParameter && SelectedReport.JurorParameterSet)
            {
                return true;
            }
            return false;
        }
        private void SetCaseIdInReports(object caseItem)
        {
            long caseId = 0;

            if (caseId == 0)
            {
                return;
            }
            foreach (Report r in Reports)
            {
                foreach (ReportParameter p in r.ReportParameters)
                {
                    string parmName = p.Parameter.NullSafeTrim().ToLower();
                    if (parmName == "caseid")
                    {
                        p.ParamValue = caseId.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Writes the given id text into every caseid parameter of every report; empty input or "0"
        /// changes nothing. Assigning the selected report to itself reruns the SelectedReport
        /// setter, which loads missing combo lists, raises the selection notifications and
        /// republishes parameter filtering.
        /// </summary>
        private void SetCaseIdInReportsByIDs(string id)
        {
            if (id.IsEmpty() || id.NullSafeTrim() == "0")
            {
                return;
            }
            foreach (Report r in Reports)
            {
                foreach (ReportParameter p in r.ReportParameters)
                {
                    string parmName = p.Parameter.NullSafeTrim().ToLower();
                    if (parmName == "caseid")
                    {
                        p.ParamValue = id;
                    }
                }
            }
            SelectedReport = _selectedReport;
        }
        #endregion

        #region Report Reference Lists and commands
        /// <summary>
        /// On first read, copies Singleton.Reports and selects the report whose Id equals
        /// Singleton.SelectedReportId, or the first report when no id is saved. A saved id that no
        /// longer exists leaves nothing selected.
        /// </summary>
        public ObservableCollection<Report> Reports
        {
            get
            {
                if (_reports == null)
                {
                    _reports = new ObservableCollection<Report>(Singleton.Reports);
                    if (_reports != null && _reports.Count > 0)
                    {
                        if (Singleton.SelectedReportId > 0)
                        {
                            foreach (Report r in _reports)
                            {
                                if (r.Id == Singleton.SelectedReportId)
                                {
                                    // Assigning through the property runs the setter's service
                                    // calls and notifications inside this getter.
                                    SelectedReport = r;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            SelectedReport = _reports[0];
                        }
                    }
                }
                return _reports;
            }
            set
            {
                _reports = value;
                PropertyChanged(this, new PropertyChangedEventArgs("Reports"));
            }
        }
        public Report SelectedReport
        {
            get
            {
                return _selectedReport;
            }
            set
            {
                _selectedReport = value;
                if (_selectedReport != null)
                {
                    foreach (ReportParameter p in _selectedReport.ReportParameters)
                    {
                        // A parameter with a combo query and no cached list runs that query text
                        // as a throwaway Report through the report runner service and keeps the
                        // returned bytes. The list is therefore fetched once per parameter and
                        // reused when the report is selected again.
                        if (!p.ComboListValue.IsEmpty() && p.ComboListData == null)
                        {
                            Report r = new Report();
                            r.ReportText = p.ComboListValue;
                            List<byte> populateComboList = ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(r).ToList();
                            p.ComboListData = populateComboList;
                            populateComboList = null;
                            r = null;
                        }
                    }
                }
                if (_selectedReport != null)
                {
                    _selectedReport.RaiseParamsVisible();
                }
                if (PropertyChanged != null)
                {
                    // SelectText and SelectVisible depend on the selected report's parameter type,
                    // so they are announced together with it.
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedReport"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectVisible"));
                }
                if (_selectedReport != null)
                {
                    // Saving the Id lets a rebuilt Reports list, and later screens, reselect this
                    // report.
                    Singleton.SelectedReportId = _selectedReport.Id;
                }
                if (_selectedReport != null)
                {
                    _selectedReport.RaiseParamsVisible();
                }
                // Publishing RefreshReportParams lets listeners refilter the parameter grid for
                // the new report.
                RefreshReportParmFiltering();
            }
        }

        /// <summary>
        /// Derives the select-button caption from SelectedParmType. For example, a current
        /// parameter of pool type on a juror report shows "Select Pool". None or any other type
        /// gives an empty caption.
        /// </summary>
        public string SelectText
        {
            get
            {
                if (SelectedReport == null)
                {
                    return "";
                }
                switch (SelectedParmType)
                {
                    case ReportParamType.Juror:
                        return "Select Juror";
                    case ReportParamType.Panel:
                        return "Select Panel";
                    case ReportParamType.Pool:
                        return "Select Pool";
                    case ReportParamType.Payment:
                        return "Select Payment";
                    default:
                        return "";
                }
            }
        }
        /// <summary>
        /// True when SelectText is non-empty. IsSelectVisible returns the same value as a method
        /// for command can-execute checks.
        /// </summary>
        public bool SelectVisible
        {
            get
            {
                return !SelectText.IsEmpty();
            }
        }
        public bool IsSelectVisible()
        {
            return SelectVisible;
        }
        private void RefreshReportParmFiltering()
        {
            GetEvent<RefreshReportParams>().Publish(true);
        }
        /// <summary>
        /// Changing the current parameter can change SelectedParmType, so the caption and its
        /// visibility are announced too.
        /// </summary>
        public ReportParameter CurrentParameter
        {
            get
            {
                return _currentParameter;
            }
            set
            {
                _currentParameter = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentParameter"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectText"));
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectVisible"));
                }
            }
        }
        private void ParameterRowEditCompleteCommand(object parameter)
        {
            ReportParameter param = parameter as ReportParameter;
        }
        #endregion

        #region Report Display code...
        /// <summary>
        /// Lazy Crystal loader. When there is no document but a report file has been written, it
        /// loads the file, writes parameters and user values into the formula fields of the main
        /// report and its subreports, fetches the data, injects image bytes and binds the table.
        /// Run publishes this property right after clearing _doc, so this is where a displayed
        /// Crystal report gets built.
        /// </summary>
        public ReportDocument ReportSource
        {
            get
            {
                if (_doc == null && _file != "")
                {
                    _doc = new ReportDocument();
                    _doc.Load(_file);

                    SetParamters(_doc);

                    DataTable dt = GetReportDT();
                    LoadParameterImages(dt, SelectedReport);
                    
                    if (dt != null)
                    {
                        SetDataSource(_doc, dt);
                    }
                }
                else if (Singleton.ReportSource != null)
                {
                    // When that branch does not apply and CacheReportData cached a document, the
                    // cached document becomes the current one and the Crystal viewer is shown.
                    _doc = Singleton.ReportSource;
                    CrystalReportVisible = Visibility.Visible;
                    SearchGridVisible = Visibility.Collapsed;
                    SSRSVisible = Visibility.Collapsed;
                }
                return _doc;
            }
        }
        /// <summary>
        /// The main document and every subreport get the same table, and Union drops any repeated
        /// reference. The table is kept in _dt for the email, text and template code.
        /// </summary>
        private void SetDataSource(ReportDocument doc, DataTable dataTable)
        {
            var allReports = new List<ReportDocument> { doc }.Union(doc.Subreports.Cast<ReportDocument>());
            foreach (ReportDocument report in allReports)
            {
                report.SetDataSource(dataTable);
            }
            _dt = dataTable;
        }
        /// <summary>
        /// Formula values go into the main document and into each subreport, since every subreport
        /// has its own formula fields.
        /// </summary>
        private void SetParamters(ReportDocument doc)
        {
            var allReports = new List<ReportDocument> { doc }.Union(doc.Subreports.Cast<ReportDocument>());
            foreach (ReportDocument report in allReports)
            {
                PopulateReportParameters(report);
            }
        }
        /// <summary>
        /// Writes image data straight into the table's rows before the table is bound. It changes
        /// nothing when the table is null or when any image parameter has no column of the same
        /// name. For example, an image parameter named signature with no signature column also
        /// skips the county logo.
        /// </summary>
        public void LoadParameterImages(DataTable dt, Report query)
        {
            if (dt == null || !query.ReportParameters.All(x => !x.IsImage ||
                      (dt.Columns.Contains(x.Parameter))))
            {
                return;
            }

            bool exists = dt.Columns.Contains("countylogo");
            // The logo bytes are fetched only when a countylogo column exists, once, and are then
            // copied into every row.
            byte[] countyLogoBytes = exists ? Singleton.Setting.GetCountyLogoBytes() : null;

            foreach (DataRow dr in dt.Rows)
            {
                if (exists)
                {
                    dr["countylogo"] = countyLogoBytes;
                }
                foreach (ReportParameter parameter in query.ReportParameters.Where(x => x.IsImage))
                {
                    // Each image parameter's bytes go into the column of the same name in every
                    // row, so the report can show a captured signature or picture like any data
                    // field.
                    dr[parameter.Parameter] = parameter.ImageBytes;
                }
            }
        }
        /// <summary>
        /// Sets Crystal formula fields by name, compared trimmed and lowercased. Three reserved
        /// names get the logged-in user's id, user name and full name, and any field matching a
        /// report parameter gets that parameter's value. Values are wrapped in double quotes so the
        /// formula evaluates to a string: a poolid parameter of 42 gives the formula text "42" with
        /// its quotes. SelectedReport must not be null.
        /// </summary>
        public void PopulateReportParameters(ReportDocument doc)
        {
            foreach (FormulaFieldDefinition ffield in doc.DataDefinition.FormulaFields)
            {
                if (ffield != null && ffield.Name.NullSafeTrim().ToLower() == "systemloggedinuserid")
                {
                    ffield.Text = "\"" + Singleton.LoggedInUser.Id.ToString() + "\"";
                }
                if (ffield != null && ffield.Name.NullSafeTrim().ToLower() == "systemloggedinusername")
                {
                    ffield.Text = "\"" + Singleton.LoggedInUser.UserName + "\"";
                }
                if (ffield != null && ffield.Name.NullSafeTrim().ToLower() == "systemloggedinuserfullname")
                {
                    ffield.Text = "\"" + Singleton.LoggedInUser.FullName + "\"";
                }

                // Report parameters are applied after the reserved user values, so a parameter
                // named like a reserved field wins.
                foreach (ReportParameter parm in SelectedReport.ReportParameters)
                {
                    if (string.Compare(ffield.Name.ToLower().Trim(), parm.Parameter.ToLower().Trim()) == 0)
                    {
                        ffield.Text = "\"" + parm.ParamValue + "\"";
                    }
                }
            }
        }

        /// <summary>
        /// Sets SSRS parameters only when the report definition declares them. Names are compared
        /// exactly, so their case must match the definition. The logged-in user values and the
        /// CountyLogo preference go first, then every report parameter with a declared name goes
        /// through GetReportParameter.
        /// </summary>
        public void PopulateSSRSReportParameters()
        {
            if (SSRSView != null && SelectedReport != null)
            {
                IEnumerable<string> parameters = SSRSView.LocalReport.GetParameters().Select(x => x.Name);

                if (parameters.Contains("systemloggedinuserid"))
                {
                    SSRSView.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("systemloggedinuserid", Singleton.LoggedInUser.Id.ToString()));
                }
                if (parameters.Contains("systemloggedinusername"))
                {
                    SSRSView.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("systemloggedinusername", Singleton.LoggedInUser.UserName));
                }
                if (parameters.Contains("systemloggedinuserfullname"))
                {
                    SSRSView.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("systemloggedinuserfullname", Singleton.LoggedInUser.FullName));
                }
                if (parameters.Contains("countylogo"))
                {
                    // For SSRS the county logo is passed as the preference text, not as the byte
                    // array used for Crystal.
                    SSRSView.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("countylogo", Singleton.Setting.GetPreference("CountyLogo").NullSafeTrim()));
                }

                IEnumerable<ReportParameter> qps = SelectedReport.ReportParameters.Where(x => parameters.Contains(x.Parameter));
                foreach (ReportParameter qp in qps)
                {
                    SSRSView.LocalReport.SetParameters(GetReportParameter(qp));
                }
            }
        }
        /// <summary>
        /// Converts one stored parameter into an SSRS value list. Image parameters send their
        /// Base64 text. A parameter with an AllSelect list expands to several values when its value
        /// is "ALL" or contains ".id" after the first character.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportParameter GetReportParameter(ReportParameter qp)
        {
            string parmName = qp.Parameter;
            string[] val = new[] { qp.ParamValue };
            if (qp.IsImage)
            {
                val[0] = qp.ImageBase64;
            }
            else if (qp.AllSelect != null)
            {
                // IndexOf must be greater than zero, so ".id" at the very start does not trigger
                // expansion, while p.id does.
                if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(qp.ParamValue, ".id", CompareOptions.IgnoreCase) > 0 ||
                    qp.ParamValue == "ALL")
                {
                    // The expansion keeps every option except the current value and blank entries.
                    // Example: options ALL, 1, 2 and an empty string, with value ALL, give the
                    // values 1 and 2.
                    val = qp.AllSelect
                     .Where(x => x != val[0] && !string.IsNullOrWhiteSpace(x))
                     .ToArray(); 
                }
            }
            return new Microsoft.Reporting.WinForms.ReportParameter(
              qp.Parameter,
              val);
        }

        public string ProcessingMessage
        {
            get
            {
                return _processingMessage;
            }
            set
            {
                _processingMessage = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
                }
            }
        }
        /// <summary>
        /// Pumping the dispatcher after setting the message lets the overlay repaint while the
        /// caller keeps the UI thread busy.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            DoEvents();
        }
        /// <summary>
        /// A synchronous Invoke of an empty delegate at Background priority returns only after the
        /// dispatcher has processed the higher-priority work already queued, such as rendering and
        /// input. The SSRS wait loops rely on this to let the viewer progress.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                                                  new ThreadStart(delegate { }));
        }
        /// <summary>
        /// Finds the first parameter whose ParameterType is exactly "signature", makes it current
        /// and shows the signature dialog. On OK it stores the captured image and sets a marker
        /// value so the parameter counts as filled. On cancel it clears the value and returns
        /// false. No selection or no signature parameter returns false without a dialog.
        /// </summary>
        public bool GetSignature()
        {
            if (SelectedReport == null)
            {
                return false;
            }
            ReportParameter parm = SelectedReport.ReportParameters.FirstOrDefault(t => t.ParameterType == "signature");
            if (parm == null)
            {
                return false;
            }

            CurrentParameter = parm;
            SignatureWindow sw = new SignatureWindow(parm.Prompt, null, "");
            sw.ShowDialog();
            if (sw.DialogResult.GetValueOrDefault() == true)
            {
                parm.ImageBytes = sw.Signature;
                parm.ParamValue = "Signature Set";
                return true;
            }
            else
            {
                parm.ParamValue = null;
                return false;
            }
        }
        #endregion

        #region Save report as image to juror...
        /// <summary>
        /// Enabled only while the select button would be visible. A new command object is created
        /// on every read.
        /// </summary>
        public ICommand SaveReportImageToJurorCommand
        {
            get
            {
                return new DelegateCommand(SaveReportImageToJuror, IsSelectVisible);
            }
        }
        /// <summary>
        /// For a report with a filled juror parameter, it reruns the report, exports a temporary
        /// PDF and stores it on that juror. Any other report goes to SaveToNonActiveJurors, which
        /// stores a copy on every juror found in the data.
        /// </summary>
        public void SaveReportImageToJuror()
        {
            // A Crystal report that was never loaded has nothing to export.
            if (SelectedReport == null || (SelectedReport.IsCrystalReport() && _doc == null))
            {
                return;
            }

            if (!IsJurorReport() || SelectedReport.JurorParameter == 0)
            {
                SaveToNonActiveJurors();
                return;
            }

            bool ok = Run();
            if (!ok)
            {
                return;
            }
            try
            {
                RunningReportVisible = Visibility.Visible;

                // GetTempFileName creates an empty file. Deleting it and appending .pdf gives a
                // fresh name with the right extension, and a leftover file with that name is
                // removed as well.
                var file = Path.GetTempFileName();
                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                file = file + ".pdf";
                if (File.Exists(file))
                {
                    File.Delete(file);
                }

                if (SelectedReport.IsSSRS())
                {
                    // Waiting for any render in progress before and after Render keeps the export
                    // from overlapping the viewer's own refresh.
                    while (ReportsView.GetInstance().SSRSISRendering)
                    {
                        DoEvents();
                    }
                    File.WriteAllBytes(file, SSRSView.LocalReport.Render("PDF"));
                    while (ReportsView.GetInstance().SSRSISRendering)
                    {
                        DoEvents();
                    }
                }
                else
                {
                    _doc.ExportToDisk(ExportFormatType.PortableDocFormat, file);
                }

                SaveReportToJuror(SelectedReport.JurorParameter, file);

                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            finally
            {
                RunningReportVisible = Visibility.Collapsed;
            }

        }
        #endregion

        #region send email to juror of bulk export... 
        public ICommand SendEmailToJurorsCommand
        {
            get
            {
                return new DelegateCommand(SendEmailToNonActiveJurors);
            }
        }
        /// <summary>
        /// Bulk email needs an SMTP server in settings. RefreshReports and ReportData announce this
        /// property again so bound controls reevaluate it.
        /// </summary>
        public bool CanBulkEmail
        {
            get
            {
                return !Singleton.Setting.SMTPServer.IsEmpty();
            }
        }
        /// <summary>
        /// False when any of the texting settings it checks is empty.
        /// </summary>
        public bool CanText
        {
            get
            {
                if (Singleton.Setting.TextingPhoneNumber.IsEmpty() ||
                    Singleton.Setting.TextingUserName.IsEmpty() ||
                    Singleton.Setting.TextingPhoneNumber.IsEmpty())
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Bulk send. It reruns the report to find its jurors; then, for each juror, it reruns the
        /// report with that juror's filter, exports a PDF for Crystal or SSRS reports, emails it
        /// and/or sends a text. At the end it writes a summary of who was reached and opens it. The
        /// finally block restores parameters, clears the juror filter and reruns the full report
        /// even when the loop stops early.
        /// </summary>
        private void SendEmailToNonActiveJurors()
        {
            // Runs the report now; the settings and column checks below read its result.
            _jurorIds = GetJurorIDsFromReportData();
            // Splitting "5, 7" gives "5" and " 7", and int.TryParse allows leading white space, so
            // both parse. An empty string still splits into one empty entry, so the IsEmpty test
            // below is what catches the no-jurors case.
            string[] jurorids = _jurorIds.Split(',');

            if (!CanBulkEmail && !CanText)
            {
                _messageBoxService.Show("SMTP Mail/Texting settings are not confgured to allow bulk emailing/texting reports.", "SMTP Mail/Texting settings Not Configured");
                return;
            }
            if (_jurorIDCOlumnNotFoundOnReport)
            {
                _messageBoxService.Show("This report is not currently configured to allow bulk emailing Jurors, report needs jurorid column to be added to allow this.", "Report Not Setup for Bulk Emailing Jurors");
                return;
            }

            string body = "";
            string subject = "";
            string textmessage = "";
            DataTable dt = _dt;
            if (SelectedReport.IsSearchGridReport())
            {
                dt = _dataTable;
            }
            if (dt == null)
            {
                return;
            }
            if (_jurorIds.IsEmpty() || jurorids.Length == 0)
            {
                _messageBoxService.Show("No Jurors Found", "Nothing Selected");
                return;
            }
            // The default subject, body and text come from the first data row's columns, when
            // those columns exist.
            if (dt.Columns.Contains("subject"))
            {
                subject = dt.Rows[0]["subject"].ToString().NullSafeTrim();
            }
            if (dt.Columns.Contains("body"))
            {
                body = dt.Rows[0]["body"].ToString().NullSafeTrim();
            }
            if (dt.Columns.Contains("textingmessage"))
            {
                textmessage = dt.Rows[0]["textingmessage"].ToString().NullSafeTrim();
            }

            // Parameter values replace the column values only when both the subject and body
            // parameters are set. The text message parameter is checked on its own.
            if (SelectedReport.EmailBodyParameterSet && SelectedReport.EmailSubjectParameterSet)
            {
                subject = SelectedReport.EmailSubjectParameter;
                body = SelectedReport.EmailBodyParameter;
            }
            if (SelectedReport.TextMessageParameterSet)
            {
                textmessage = SelectedReport.TextMessageParameter;
            }

            // Sending needs either a subject and body for email or a message for texting; one of
            // the two is enough.
            if (subject.IsEmpty() || body.IsEmpty())
            {
                if (textmessage.IsEmpty())
                {
                    _messageBoxService.Show("This report is not currently configured to allow bulk emailing/texting Jurors, report needs (email subject and body parameters) or (textmessage parameters) to be setup to allow this.", "Report Not Setup for Bulk Emailing/Texting Jurors");
                    return;
                }
            }

            // The result lists are reset for each send so the summary covers only this run.
            _jurorsEmailed = new List<Juror>();
            _jurorsBadEmails = new List<Juror>();
            _jurorsNoEmails = new List<Juror>();
            _jurorsTexted = new List<Juror>();
            _jurorsNoTextNumber = new List<Juror>();
            try
            {
                int jurorId = 0;

                RunningReportVisible = Visibility.Visible;
                CrystalReportVisible = Visibility.Collapsed;

                TraceLogging.LogInfo("SendEmailToNonActiveJurors: Loop Start");
                long counter = 0;
                foreach (string id in jurorids)
                {
                    // The counter also counts entries that fail to parse, so progress such as 3 of
                    // 10 counts positions in the list, not jurors sent.
                    counter++;
                    jurorId = 0;
                    int.TryParse(id, out jurorId);
                    if (jurorId > 0)
                    {
                        // Progress wording: Emailing when there is no text message,
                        // Emailing/Texting when all three are set, Texting otherwise. For example,
                        // no subject but a message gives Texting.
                        if (!subject.IsEmpty() && !body.IsEmpty() && textmessage.IsEmpty())
                        {
                            DisplayMessage("Emailing " + counter.ToString() + " of " + jurorids.Count().ToString());
                        }
                        else if (!subject.IsEmpty() && !body.IsEmpty() && !textmessage.IsEmpty())
                        {
                            DisplayMessage("Emailing/Texting " + counter.ToString() + " of " + jurorids.Count().ToString());
                        }
                        else
                        {
                            DisplayMessage("Texting " + counter.ToString() + " of " + jurorids.Count().ToString());
                        }

                        // FilterReportByJurorID is set before each rerun so the run is made for
                        // this juror id. A failed run ends the loop, and the finally block still
                        // restores the report.
                        SelectedReport.FilterReportByJurorID = jurorId;
                        bool ok = Run(true);
                        if (!ok)
                        {
                            return;
                        }
                        // The freshly run data replaces dt, so the row check below sees this
                        // juror's run.
                        dt = _dt;
                        if (SelectedReport.IsSearchGridReport())
                        {
                            dt = _dataTable;
                        }

                        if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                        {
                            RunningReportVisible = Visibility.Visible;
                            CrystalReportVisible= Visibility.Collapsed;

                            // Search-grid reports produce no file, so their email goes out without
                            // an attachment.
                            string file = "";

                            if (SelectedReport.IsCrystalReport())
                            {
                                file = Path.GetTempFileName();
                                if (File.Exists(file))
                                {
                                    File.Delete(file);
                                }

                                file = file + ".pdf";
                                if (File.Exists(file))
                                {
                                    File.Delete(file);
                                }

                                if (SelectedReport.IsSSRS())
                                {
                                    while (ReportsView.GetInstance().SSRSISRendering)
                                    {
                                        DoEvents();
                                    }
                                    File.WriteAllBytes(file, SSRSView.LocalReport.Render("PDF"));
                                    while (ReportsView.GetInstance().SSRSISRendering)
                                    {
                                        DoEvents();
                                    }
                                }
                                else
                                {
                                    _doc.ExportToDisk(ExportFormatType.PortableDocFormat, file);
                                }

                            }
                            else if (SelectedReport.IsSSRS())
                            {
                                file = Path.GetTempFileName();
                                if (File.Exists(file))
                                {
                                    File.Delete(file);
                                }

                                file = file + ".pdf";
                                if (File.Exists(file))
                                {
                                    File.Delete(file);
                                }

                                while (ReportsView.GetInstance().SSRSISRendering)
                                {
                                    DoEvents();
                                }
                                File.WriteAllBytes(file, SSRSView.LocalReport.Render("PDF"));
                                while (ReportsView.GetInstance().SSRSISRendering)
                                {
                                    DoEvents();
                                }
                            }

                            // Email and text are independent: a juror can receive both, and each
                            // send records its own history entry.
                            if (!subject.IsEmpty() && !body.IsEmpty())
                            {
                                EmailReportToJuror(jurorId, file);
                            }
                            if (!textmessage.IsEmpty())
                            {
                                TextReportToJuror(jurorId);
                            }
                            // The temp PDF is deleted after both sends, so each juror gets a fresh
                            // file.
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                        }
                    }
                }
                TraceLogging.LogInfo("SendEmailToNonActiveJurors: Loop End");

                string results = "";
                // The summary starts with the report description, each visible parameter that has
                // a type, and the run time. Sections follow for emailed, texted, bad-email,
                // no-email and no-number jurors.
                results = results + "Bulk Email/Text Report:\r\n=======================\r\n" + SelectedReport.Description + "\r\n";
                foreach (var s in SelectedReport.ReportParameters.Where(t => t.Visible && !t.ParameterType.IsEmpty()))
                {
                    results = results + s.Prompt + " = " + s.ParamValue + "\r\n";
                }
                results = results + "\r\nDate Run: " + DateTime.Now.ToString("MM/dd/yyy hh:mm tt");

                if (_jurorsEmailed != null && _jurorsEmailed.Count > 0)
                {
                    results += "\r\n\r\nThe folllowing jurors were emailed:\r\n===================================\r\n";
                    foreach (Juror j in _jurorsEmailed)
                    {
                        results = results + j.FullName + " - " + j.Email + " (Juror ID: " + j.Id.ToString() + ")\r\n";
                    }
                }
                if (_jurorsTexted != null && _jurorsTexted.Count > 0)
                {
                    results += "\r\n\r\nThe folllowing jurors were Texted:\r\n==================================================================\r\n";
                    foreach (Juror j in _jurorsTexted)
                    {
                        results = results + j.FullName + " - " + j.TextingNumber + " (Juror ID: " + j.Id.ToString() + ")\r\n";
                    }
                }
                if (_jurorsBadEmails != null && _jurorsBadEmails.Count > 0)
                {
                    results += "\r\n\r\nThe folllowing jurors had BAD email addresses and were NOT emailed:\r\n===================================================================\r\n";
                    foreach (Juror j in _jurorsBadEmails)
                    {
                        results = results + j.FullName + " - " + j.Email + " (Juror ID: " + j.Id.ToString() + ")\r\n";
                    }
                }
                if (_jurorsNoEmails != null && _jurorsNoEmails.Count > 0)
                {
                    results += "\r\n\r\nThe folllowing jurors had NO email addresses and were NOT emailed:\r\n==================================================================\r\n";
                    foreach (Juror j in _jurorsNoEmails)
                    {
                        results = results + j.FullName + " (Juror ID: " + j.Id.ToString() + ")\r\n";
                    }
                }
                if (_jurorsNoTextNumber != null && _jurorsNoTextNumber.Count > 0)
                {
                    results += "\r\n\r\nThe folllowing jurors had NO Texting number and were NOT texted:\r\n==================================================================\r\n";
                    foreach (Juror j in _jurorsNoTextNumber)
                    {
                        results = results + j.FullName + " (Juror ID: " + j.Id.ToString() + ")\r\n";
                    }
                }

                // The summary is written to a temp text file and opened with Process.Start.
                string tempName = Path.GetTempFileName() + ".txt";
                File.WriteAllText(tempName, results);

                Process.Start(tempName);
            }
            finally
            {
                //reset filter to what it was before
                SetCaseIdInReportsByIDs(_jurorIds);
                SelectedReport.FilterReportByJurorID = 0;

                // Written to the field, so no change notification is raised; later messages show
                // the restored text.
                _processingMessage = "Running Report...";
                Run();
                _jurorIds = "";
                RunningReportVisible = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Reloads the juror and returns silently for id 0 or an unknown juror. A juror without a
        /// valid address goes to the bad-email list, with a log entry, when an address exists, or
        /// to the no-email list when it is empty. Otherwise it rebuilds subject and body from the
        /// current data, sends the email (with the PDF when a file was given), adds an EMAIL SENT
        /// history entry and saves the juror.
        /// </summary>
        private void EmailReportToJuror(long jurorId, string file)
        {
            if (jurorId == 0)
            {
                return;
            }

            Juror juror = Jury.ServiceAgent.ServiceLocator.JurorService.ById(jurorId);
            if (juror == null || juror.Id != jurorId)
            {
                return;
            }
            
            if (!juror.HasValidEmail)
            {
                if (!juror.Email.IsEmpty())
                {
                    TraceLogging.LogInfo("^^ Could Not Email Report - invalid email address for: " + juror.Id.ToString() + " " + juror.FullName + " - Invalid EMAIL:" + juror.Email);
                    _jurorsBadEmails.Add(juror);
                    return;
                }
                else
                {
                    _jurorsNoEmails.Add(juror);
                }
                return;
            }

            string subject = "";
            string body = "";
            // By now the report was rerun with this juror's filter, so the first row comes from
            // that run; the caller guarantees at least one row.
            DataTable dt = _dt;
            if (SelectedReport.IsSearchGridReport())
            {
                dt = _dataTable;
            }

            if (dt.Columns.Contains("subject"))
            {
                subject = dt.Rows[0]["subject"].ToString().NullSafeTrim();
            }
            if (dt.Columns.Contains("body"))
            {
                body = dt.Rows[0]["body"].ToString().NullSafeTrim();
            }
            if (SelectedReport.EmailBodyParameterSet && SelectedReport.EmailSubjectParameterSet)
            {
                subject = SelectedReport.EmailSubjectParameter;
                body = SelectedReport.EmailBodyParameter;
                // Template variables are expanded only for parameter-supplied text. Fresh caches
                // let subject and body share lookups for this juror without reusing entities
                // fetched for another juror.
                _emailPools = new Dictionary<long, Pool>();
                _emailPoolGroups = new Dictionary<long, PoolGroup>();
                _emailPanels = new Dictionary<long, Panel>();
                _emailBatches = new Dictionary<long, PaymentBatch>();
                _emailPoolJurors = new Dictionary<long, PoolJuror>();
                _emailPanelJurors = new Dictionary<long, PanelJuror>();
                _emailChecks = new Dictionary<long, PaymentCheck>();
                subject = ReplaceVars(subject, juror);
                body = ReplaceVars(body, juror);
            }
            if (!file.IsEmpty())
            {
                byte[] bytes = File.ReadAllBytes(file);
                // The attachment is named after the report's file-safe description plus .pdf.
                Singleton.SendEmail(juror.Email, juror.FullName, subject, body, false, true, bytes, SelectedReport.SimpleFileSafeDescription + ".pdf", "", "");
            }
            else
            {
                Singleton.SendEmail(juror.Email, juror.FullName, subject, body, false, true, null, "", "", "");
            }

            // The history entry is linked to the pool juror that GetPoolJurorIdFromJuror returns,
            // or to 0 when none qualifies.
            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "EMAIL SENT", subject + " " + body, GetPoolJurorIdFromJuror(juror.Id), 0, 0);
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
            
            _jurorsEmailed.Add(juror);
        }

        /// <summary>
        /// Picks the pool juror record a history entry belongs to. It does so only when at least
        /// one of the juror's latest pool jurors has not moved to another pool. With
        /// FindCurrentPoolJurorUsingPoolStartDate the service chooses; otherwise the unmoved record
        /// with the highest Id wins. Example: Ids 10 (moved), 12 and 15 (unmoved) give 15. Every
        /// other case gives 0.
        /// </summary>
        private long GetPoolJurorIdFromJuror(long jurorId)
        {
            var pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(jurorId);
            if (pjs != null && pjs.Count > 0)
            {
                if (pjs.Any(t => t.MovedToPoolId.GetValueOrDefault() == 0))
                {
                    if (Singleton.Setting.FindCurrentPoolJurorUsingPoolStartDate)
                    {
                        long pjId = ServiceLocator.JurorManagementService.GetCurrentPoolJuror(pjs);
                        PoolJuror pj = pjs.FirstOrDefault(t => t.Id == pjId);
                        if (pj != null)
                        {
                            return pj.Id;
                        }
                    }
                    else
                    {
                        PoolJuror pj = pjs.FirstOrDefault(t => t.Id == pjs.Where(e => e.MovedToPoolId.GetValueOrDefault() == 0).Max(x => x.Id));
                        if (pj != null)
                        {
                            return pj.Id;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Reloads the juror and records jurors without a texting number. It sends the message from
        /// the data column, or from the text parameter with variables expanded, and adds a TEXT
        /// SENT history entry that includes the message id SendText returns.
        /// </summary>
        private void TextReportToJuror(long jurorId)
        {
            if (jurorId == 0)
            {
                return;
            }

            Juror juror = Jury.ServiceAgent.ServiceLocator.JurorService.ById(jurorId);
            if (juror == null || juror.Id != jurorId)
            {
                return;
            }
            if (juror.TextingNumber.IsEmpty())
            {
                _jurorsNoTextNumber.Add(juror);
                return;
            }

            string textmessage = "";
            DataTable dt = _dt;
            if (SelectedReport.IsSearchGridReport())
            {
                dt = _dataTable;
            }

            // The per-juror data column is read first. The text parameter, when set, replaces it
            // and is expanded against this juror.
            if (dt.Columns.Contains("textingmessage"))
            {
                textmessage = dt.Rows[0]["textingmessage"].ToString().NullSafeTrim();
            }
            if (SelectedReport.TextMessageParameterSet)
            {
                textmessage = SelectedReport.TextMessageParameter;
                _emailPools = new Dictionary<long, Pool>();
                _emailPoolGroups = new Dictionary<long, PoolGroup>();
                _emailPanels = new Dictionary<long, Panel>();
                _emailBatches = new Dictionary<long, PaymentBatch>();
                _emailPoolJurors = new Dictionary<long, PoolJuror>();
                _emailPanelJurors = new Dictionary<long, PanelJuror>();
                _emailChecks = new Dictionary<long, PaymentCheck>();
                textmessage = ReplaceVars(textmessage, juror);
            }

            string messageSID = Singleton.SendText(juror.TextingNumber, textmessage, false);

            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "TEXT SENT: " + messageSID, textmessage, GetPoolJurorIdFromJuror(juror.Id), 0, 0);
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);

            _jurorsTexted.Add(juror);
        }
        /// <summary>
        /// Builds the same subject and body as the juror email, but expands variables against a
        /// new, empty Juror. It then opens an email draft through OutlookEmail, addressed to the
        /// report's email-to parameter with the file attached, and logs the report as emailed.
        /// </summary>
        public void EmailReportToOther(long jurorId, string file)
        {
            string subject = "";
            string body = "";
            DataTable dt = _dt;
            if (SelectedReport.IsSearchGridReport())
            {
                dt = _dataTable;
            }

            if (dt.Columns.Contains("subject"))
            {
                subject = dt.Rows[0]["subject"].ToString().NullSafeTrim();
            }
            if (dt.Columns.Contains("body"))
            {
                body = dt.Rows[0]["body"].ToString().NullSafeTrim();
            }
            if (SelectedReport.EmailBodyParameterSet && SelectedReport.EmailSubjectParameterSet)
            {
                subject = SelectedReport.EmailSubjectParameter;
                body = SelectedReport.EmailBodyParameter;
                _emailPools = new Dictionary<long, Pool>();
                _emailPoolGroups = new Dictionary<long, PoolGroup>();
                _emailPanels = new Dictionary<long, Panel>();
                _emailBatches = new Dictionary<long, PaymentBatch>();
                _emailPoolJurors = new Dictionary<long, PoolJuror>();
                _emailPanelJurors = new Dictionary<long, PanelJuror>();
                _emailChecks = new Dictionary<long, PaymentCheck>();
                subject = ReplaceVars(subject, new Juror());
                body = ReplaceVars(body, new Juror());
            }
            OutlookEmail.CreateEMail( subject, body, SelectedReport?.EmailToParameter, file);
            ReportWasEmailedorPrinted(true);
        }

        /// <summary>
        /// Expands template fields one at a time. StampVariable.GetField finds the next field, its
        /// class part picks the source, GetFieldResult formats the raw value using lookups and
        /// users, and ReplaceField puts the result into the text. The loop ends when GetField
        /// returns empty. Entity classes read their id from the first row of the current data and
        /// go through the per-message caches, which must already exist.
        /// </summary>
        public string ReplaceVars(string value, Juror juror)
        {
            DataTable dt = _dt;
            if (SelectedReport.IsSearchGridReport())
            {
                dt = _dataTable;
            }

            string fieldValue = StampVariable.GetField(value);
            string propValue = "";
            while (!fieldValue.IsEmpty())
            {
                StampVariable v = new StampVariable(fieldValue);

                // Class names are trimmed and lowercased, so J and Juror both select the juror
                // passed in; a null juror gives empty text.
                switch (v.ClassName.NullSafeTrimToLower())

                {
                    case "juror":
                    case "j":
                        if (juror == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = juror.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "pool":
                        Pool pool = null;
                        // Example: a pool field reads poolid from the first row, say 42, fetches
                        // pool 42 once and serves later pool fields in the same text from the
                        // cache. A missing column, a 0 id or an unparsable id gives empty text.
                        if (dt.Columns.Contains("poolid"))
                        {
                            long poolId = 0;
                            long.TryParse(dt.Rows[0]["poolid"].ToString(), out poolId);
                            if (poolId > 0)
                            {
                                if (_emailPools.ContainsKey(poolId))
                                {
                                    pool = _emailPools[poolId];
                                }
                                else
                                {
                                    pool = ServiceLocator.PoolService.ById(poolId);
                                    _emailPools.Add(poolId, pool);
                                }
                            }
                        }
                        if (pool == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = pool.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "poolgroup":
                        PoolGroup poolGroup = null;
                        if (dt.Columns.Contains("poolgroupid"))
                        {
                            long poolGroupId = 0;
                            long.TryParse(dt.Rows[0]["poolgroupid"].ToString(), out poolGroupId);
                            if (poolGroupId > 0)
                            {
                                if (_emailPoolGroups.ContainsKey(poolGroupId))
                                {
                                    poolGroup = _emailPoolGroups[poolGroupId];
                                }
                                else
                                {
                                    poolGroup = ServiceLocator.PoolGroupService.ById(poolGroupId);
                                    _emailPoolGroups.Add(poolGroupId, poolGroup);
                                }
                            }
                        }
                        if (poolGroup == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = poolGroup.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "panel":
                        Panel panel = null;
                        if (dt.Columns.Contains("panelid"))
                        {
                            long panelId = 0;
                            long.TryParse(dt.Rows[0]["panelid"].ToString(), out panelId);
                            if (panelId > 0)
                            {
                                if (_emailPanels.ContainsKey(panelId))
                                {
                                    panel = _emailPanels[panelId];
                                }
                                else
                                {
                                    panel = ServiceLocator.PanelService.ById(panelId);
                                    _emailPanels.Add(panelId, panel);
                                }
                            }
                        }
                        if (panel == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = panel.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "batch":
                        PaymentBatch batch = null;
                        if (dt.Columns.Contains("batchid"))
                        {
                            long batchId = 0;
                            long.TryParse(dt.Rows[0]["batchid"].ToString(), out batchId);
                            if (batchId > 0)
                            {
                                if (_emailBatches.ContainsKey(batchId))
                                {
                                    batch = _emailBatches[batchId];
                                }
                                else
                                {
                                    batch = ServiceLocator.PaymentBatchService.ById(batchId);
                                    _emailBatches.Add(batchId, batch);
                                }
                            }
                        }
                        if (batch == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = batch.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "pooljuror":
                        PoolJuror poolJuror = null;
                        if (dt.Columns.Contains("pooljurorid"))
                        {
                            long poolJurorId = 0;
                            long.TryParse(dt.Rows[0]["pooljurorid"].ToString(), out poolJurorId);
                            if (poolJurorId > 0)
                            {
                                if (_emailPoolJurors.ContainsKey(poolJurorId))
                                {
                                    poolJuror = _emailPoolJurors[poolJurorId];
                                }
                                else
                                {
                                    poolJuror = ServiceLocator.PoolJurorService.ById(poolJurorId);
                                    _emailPoolJurors.Add(poolJurorId, poolJuror);
                                }
                            }
                        }
                        if (poolJuror == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = poolJuror.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "paneljuror":
                        PanelJuror panelJuror = null;
                        if (dt.Columns.Contains("paneljurorid"))
                        {
                            long panelJurorId = 0;
                            long.TryParse(dt.Rows[0]["paneljurorid"].ToString(), out panelJurorId);
                            if (panelJurorId > 0)
                            {
                                if (_emailPanelJurors.ContainsKey(panelJurorId))
                                {
                                    panelJuror = _emailPanelJurors[panelJurorId];
                                }
                                else
                                {
                                    panelJuror = ServiceLocator.PanelJurorService.ById(panelJurorId);
                                    _emailPanelJurors.Add(panelJurorId, panelJuror);
                                }
                            }
                        }
                        if (panelJuror == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = panelJuror.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "check":
                        PaymentCheck check = null;
                        if (dt.Columns.Contains("checkid"))
                        {
                            long checkId = 0;
                            long.TryParse(dt.Rows[0]["checkid"].ToString(), out checkId);
                            if (checkId > 0)
                            {
                                if (_emailChecks.ContainsKey(checkId))
                                {
                                    check = _emailChecks[checkId];
                                }
                                else
                                {
                                    check = ServiceLocator.PaymentCheckService.ById(checkId);
                                    _emailChecks.Add(checkId, check);
                                }
                            }
                        }
                        if (check == null)
                        {
                            propValue = "";
                        }
                        else
                        {
                            propValue = check.GetPropByName(v.PropertyName);
                        }
                        break;
                    case "settings":
                    case "setting":
                        // Setting fields read the preference with that name, trimmed.
                        propValue = Singleton.Setting.GetPreference(v.PropertyName).NullSafeTrim();
                        break;
                    case "misc":
                        switch (v.PropertyName.NullSafeTrimToLower())
                        {
                            case "time":
                            case "date":
                                // Both time and date give the full current date-time text in the
                                // current culture.
                                propValue = DateTime.Now.ToString();
                                break;
                        }
                        break;

                    default:
                        // An unknown class is written into the text as a visible marker, so a bad
                        // template shows up in the message itself.
                        propValue = "UNKNOWN FIELD: (" + v.VariableName + ")";
                        break;
                }

                propValue = v.GetFieldResult(propValue, Singleton.LookupRetriever, Singleton.Users);
                value = StampVariable.ReplaceField(value, propValue);
                fieldValue = StampVariable.GetField(value);
            }


            return value;
        }
        /// <summary>
        /// Stores the PDF as a document image on the juror, linked to the pool juror for the
        /// report's pool. The pool comes from the pool parameter; failing that, from the payment
        /// batch (the cash payment screen's selected batch when one is passed); failing that, from
        /// the panel. With no pool the link is 0.
        /// </summary>
        private void SaveReportToJuror(long jurorId, string file, CashPaymentViewModel cpvm=null)
        {
            if (jurorId == 0)
            {
                return;
            }
            
            Juror juror = Jury.ServiceAgent.ServiceLocator.JurorService.ById(jurorId);
            if (juror == null || juror.Id != jurorId)
            {
                return;
            }

            long poolJurorId = 0;

            long poolId = 0;
            poolId = SelectedReport.PoolParameter;
            if (poolId == 0 && SelectedReport.PaymentParameter > 0)
            {
                if (cpvm == null)
                {
                    // Without the cash payment screen, the batch is loaded only to read its pool.
                    PaymentBatch pb = ServiceLocator.PaymentBatchService.ById(SelectedReport.PaymentParameter);
                    if (pb != null)
                    {
                        poolId = pb.PoolId.GetValueOrDefault();
                    }
                }
                else
                {
                    poolId = cpvm.SelectedPaymentBatch.PoolId.GetValueOrDefault();
                }
                
            }
            if (poolId == 0 && SelectedReport.PanelParameter > 0)
            {
                Panel p = ServiceLocator.PanelService.ById(SelectedReport.PanelParameter);
                if (p != null)
                {
                    // A panel gives its pool only when neither the pool nor the payment parameter
                    // gave one.
                    poolId = p.PoolId.GetValueOrDefault();
                }
            }
            if (poolId > 0)
            {
                if (cpvm == null)
                {
                    // The cached pool with its jurors is refetched when none is held or when its
                    // Id differs from the pool parameter.
                    if (_pool == null || _pool.Id != SelectedReport.PoolParameter)
                    {
                        _pool = Jury.ServiceAgent.ServiceLocator.PoolService.ById(poolId);
                        _pool = Jury.ServiceAgent.ServiceLocator.VenireService.LoadJurors(_pool);
                    }
                    if (_pool != null)
                    {
                            PoolJuror poj = _pool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == jurorId);
                            if (poj != null)
                            {
                                poolJurorId = poj.Id;
                            }
                    }
                }
                else 
                {
                        // From the cash payment screen, the pool juror comes from that screen's
                        // view model.
                        poolJurorId = cpvm.GetPoolJuror()?.Id ?? 0;
                }
            }

            string saveDescription;
            saveDescription = SelectedReport.Description.NullSafeTrim();
            // Only the text after the first colon is kept, so "Receipts: Daily" is stored as
            // "Daily".
            if (saveDescription.Contains(":"))
            {
                saveDescription += "  ";
                saveDescription = saveDescription.Substring(saveDescription.IndexOf(":") + 1).NullSafeTrim();
            }

            //append payment id to description for payment reports
            long paymentId = 0;
            if (SelectedReport.HasPaymentParameter && SelectedReport.PaymentParameter > 0)
            {
                paymentId = SelectedReport.PaymentParameter;
                // Payment reports append the id, so 77 gives "Daily (Payment ID = 77)", and also
                // pass the id along with the image.
                saveDescription += string.Format(" (Payment ID = {0})", paymentId);
            }

            // File.ReadAllBytes needs the exported file to still exist; the callers shown delete
            // it only after this returns.
            juror.AddDocumentImage(saveDescription, poolJurorId, File.ReadAllBytes(file), ".pdf", new DocumentImageSaveProps(Singleton.Setting.Prefs), paymentId);
            
            // SaveJuror persists the juror together with the added document image.
            Jury.ServiceAgent.ServiceLocator.JurorManagementService.SaveJuror(juror);
        }
        /// <summary>
        /// Stores a per-juror PDF on every juror in the report data or, when called from the cash
        /// payment screen, only on that screen's selected juror. For each id it writes the id into
        /// caseid parameters, filters the report to the juror, runs it without the viewer, exports
        /// a PDF and saves it. The finally block restores parameters and, outside the cash payment
        /// path, reruns the full report and shows its viewer.
        /// </summary>
        public void SaveToNonActiveJurors(CashPaymentViewModel cpvm =null)
        {
            if (cpvm == null)
            {
                // Runs the report to read its jurorid column.
                _jurorIds = GetJurorIDsFromReportData();
            }
            else
            {
                _jurorIds = cpvm.SelectedJuror.Id.ToString();
            }
            // Only the report-data path sets this flag; on the cash payment path it keeps whatever
            // value it had.
            if (_jurorIDCOlumnNotFoundOnReport)
            {
                _messageBoxService.Show("This report is not currently configured to allow bulk emailing Jurors, report needs jurorid column to be added to allow this.", "Report Not Setup for Bulk Emailing Jurors");
                return;
            }

            // An empty id list still splits into one entry, so the IsEmpty check makes the
            // decision.
            string[] jurorids = _jurorIds.Split(',');
            if (_jurorIds.IsEmpty() || jurorids.Length == 0)
            {
                _messageBoxService.Show("No Jurors Found", "Nothing Selected");
                return;
            }

            try
            {
                int jurorId = 0;

                RunningReportVisible = Visibility.Visible;
                CrystalReportVisible = Visibility.Collapsed;
                SSRSVisible = Visibility.Collapsed;
                TraceLogging.LogInfo("SaveToNonActiveJurors: Loop Start");
                long counter = 0;
                foreach (string id in jurorids)
                {
                    counter++;
                    jurorId = 0;
                    int.TryParse(id, out jurorId);
                    if (jurorId > 0)
                    {
                        DisplayMessage("Running " + counter.ToString() + " of " + jurorids.Count().ToString());
                        TraceLogging.LogInfo("Running " + counter.ToString() + " of " + jurorids.Count().ToString());
                        // The juror id is also written into any caseid parameter, and the
                        // selection setter reruns, before the filtered run.
                        SetCaseIdInReportsByIDs(id);
                        SelectedReport.FilterReportByJurorID = jurorId;
                        if (cpvm != null)
                        {
                            cpvm.DisplayMessage("Capturing Receipt...");
                        }
                        // Run(false) builds the Crystal document off-screen without publishing it.
                        // SSRS runs still render into the viewer and make it visible, so the
                        // viewer flags are collapsed again below.
                        bool ok = Run(false);
                        if (!ok)
                        {
                            return;
                        }
                        // Only _dt is checked. A juror whose filtered run returns no rows gets no
                        // document.
                        if (_dt != null && _dt.Rows != null && _dt.Rows.Count > 0)
                        {
                            RunningReportVisible = Visibility.Visible;
                            CrystalReportVisible = Visibility.Collapsed;
                            SSRSVisible = Visibility.Collapsed;
                            // Same temp naming as elsewhere: the empty temp file is deleted and
                            // .pdf is appended.
                            string file = Path.GetTempFileName();
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }

                            file = file + ".pdf";
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }

                            if (cpvm != null)
                            {
                                cpvm.DisplayMessage("Exporting Receipt...");
                            }
                            // Export and save are timed and logged separately, so the log shows
                            // which step a slow receipt spends its time in.
                            DateTime start = DateTime.Now;
                            TraceLogging.LogInfo("SaveToNonActiveJurors: Export Report Start");
                            if (SelectedReport.IsSSRS())
                            {
                                while (ReportsView.GetInstance().SSRSISRendering)
                                {
                                    DoEvents();
                                }
                                File.WriteAllBytes(file, SSRSView.LocalReport.Render("PDF"));
                                while (ReportsView.GetInstance().SSRSISRendering)
                                {
                                    DoEvents();
                                }
                            }
                            else
                            {
                                _doc.ExportToDisk(ExportFormatType.PortableDocFormat, file);
                            }
                            DateTime end = DateTime.Now;
                            TimeSpan ts = end.Subtract(start);
                            string tsTimeLog = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", ts.Seconds, ts.TotalMilliseconds);

                            TraceLogging.LogInfo("SaveToNonActiveJurors: Export Report End");
                            TraceLogging.LogInfo("    SaveToNonActiveJurors: Export Report Time: " + tsTimeLog);

                            if (cpvm != null)
                            {
                                cpvm.DisplayMessage("Saving Receipt...");
                            }
                            start = DateTime.Now;
                            TraceLogging.LogInfo("SaveToNonActiveJurors: Save To Juror Start");

                            SaveReportToJuror(jurorId, file, cpvm);

                            end = DateTime.Now;
                            ts = end.Subtract(start);
                            tsTimeLog = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", ts.Seconds, ts.TotalMilliseconds);
                            TraceLogging.LogInfo("SaveToNonActiveJurors: Save To Juror End");
                            TraceLogging.LogInfo("    SaveToNonActiveJurors: Save To Juror Time: " + tsTimeLog);
                            if (cpvm != null)
                            {
                                cpvm.DisplayMessage("Finalizing Receipt...");
                            }
                            if (File.Exists(file))
                            {
                                File.Delete(file);
                            }
                        }
                    }
                }
                TraceLogging.LogInfo("SaveToNonActiveJurors: Loop End");
            }
            finally
            {
                //reset filter to what it was before
                SetCaseIdInReportsByIDs(_jurorIds);
                SelectedReport.FilterReportByJurorID = 0;

                //run data again to get a clean data table for display
                _processingMessage = "Running Report...";
                // On the cash payment path the full rerun is skipped and the viewers stay hidden.
                if (cpvm == null)
                {
                    Run();
                }
                _jurorIds = "";
                RunningReportVisible = Visibility.Collapsed;
                if (cpvm == null)
                {
                    if (SelectedReport.IsSSRS())
                    {
                        SSRSVisible = Visibility.Visible;
                    }
                    else
                    {
                        CrystalReportVisible = Visibility.Visible;
                    }
                }
            }
        }
        /// <summary>
        /// Created once from the current preferences, then reused.
        /// </summary>
        public DocumentImageSaveProps GetSaveProps()
        {
            if (_diProps == null)
            {
                _diProps = new DocumentImageSaveProps(Singleton.Setting.Prefs);
            }
            return _diProps;
        }
        #endregion

        #region email report...
        public ICommand EmailReportCommand
        {
            get
            {
                return new DelegateCommand(EmailReport);
            }
        }
        /// <summary>
        /// Exports the loaded report to a PDF in the temp folder, named after its description, and
        /// opens an email draft with it attached through OutlookEmail. It then deletes the file and
        /// logs the report as emailed.
        /// </summary>
        private void EmailReport()
        {
            if (SelectedReport == null || (SelectedReport.IsCrystalReport() && _doc == null))
            {
                return;
            }
            try
            {
                RunningReportVisible = Visibility.Visible;

                string temp = Path.GetTempPath();
                if (!temp.EndsWith("\\"))
                {
                    temp += "\\";
                }

                string desc = SelectedReport.Description.NullSafeTrim();
                // Characters invalid in file names or paths are removed, so "Pool/Summary" becomes
                // PoolSummary.pdf.
                foreach (char invalidFilenameChar in Path.GetInvalidFileNameChars())
                {
                    desc = desc.Replace(invalidFilenameChar.ToString(), "");
                }
                foreach (char invalidPathChar in Path.GetInvalidPathChars())
                {
                    desc = desc.Replace(invalidPathChar.ToString(), "");
                }
                temp = temp + desc + ".pdf";
                // A file left over from an earlier export of the same report is removed first.
                if (File.Exists(temp))
                {
                    File.Delete(temp);
                }
                if (SelectedReport.IsSSRS())
                {
                    while (ReportsView.GetInstance().SSRSISRendering)
                    {
                        DoEvents();
                    }
                    File.WriteAllBytes(temp, SSRSView.LocalReport.Render("PDF"));
                    while (ReportsView.GetInstance().SSRSISRendering)
                    {
                        DoEvents();
                    }
                }
                else
                {
                    // The Crystal export writes the PDF straight to the temp path.
                    _doc.ExportToDisk(ExportFormatType.PortableDocFormat, temp);
                }

                // The draft gets only the attachment, with no subject, body or recipient.
                OutlookEmail.CreateEMail( "", "", "", temp);
                if (File.Exists(temp))
                {
                    File.Delete(temp);
                }
                ReportWasEmailedorPrinted(true);
            }
            finally
            {
                RunningReportVisible = Visibility.Collapsed;
            }

        }
        #endregion
        /// <summary>
        /// The JurorReportLogging setting decides what reaches the service: 1 logs only emails, 2
        /// only prints, 3 nothing, and any other value logs both.
        /// </summary>
        public void ReportWasEmailedorPrinted(bool emailed)
        {
            switch (Singleton.Setting.JurorReportLogging)
            {
                case 1:
                    if (!emailed)
                    {
                        return;
                    }
                    break;
                case 2:
                    if (emailed)
                    {
                        return;
                    }
                    break;
                case 3:
                    return;
            }

            ServiceLocator.JurorManagementService.ReportWasEmailedorPrinted(SelectedReport, emailed);
        }
        /// <summary>
        /// False when nothing is selected.
        /// </summary>
        public bool IsSSRSReport
        {
            get
            {
                if (SelectedReport != null)
                {
                    if (SelectedReport.IsSSRS())
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Values above 3 let the user log printing.
        /// </summary>
        public bool AllowUserToLogPrinting
        {
            get
            {
                return Singleton.Setting.JurorReportLogging > 3;
            }
        }
        #region export command...
        public ICommand ExportToFixedTextCommand
        {
            get
            {
                return new DelegateCommand(ExportToFixedText);
            }
        }
        /// <summary>
        /// Asks for the target file first, then exports the loaded Crystal document as plain text.
        /// Cancelling the dialog, or having no loaded report, does nothing.
        /// </summary>
        private void ExportToFixedText()
        {
            System.Windows.Forms.SaveFileDialog sa = new System.Windows.Forms.SaveFileDialog();
            sa.Title = "Export Current Report As Text";
            sa.Filter = "Text|*.txt";

            if (sa.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (SelectedReport == null || (SelectedReport.IsCrystalReport() && _doc == null))
                {
                    return;
                }

                try
                {
                    RunningReportVisible = Visibility.Visible;
                    _doc.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Text, sa.FileName);
                }
                finally
                {
                    RunningReportVisible = Visibility.Collapsed;
                }

            }
        }
        #endregion
        public ICommand ExportSearchGridToFileCommand
        {
            get
            {
                return new DelegateCommand(ExportSearchGridToFile);
            }
        }
        /// <summary>
        /// Writes the grid data to a text file. When both the export path and file parameters are
        /// set, the file goes there without a dialog and a completion message follows. Otherwise a
        /// save dialog is shown, seeded with those values when they are present.
        /// </summary>
        private void ExportSearchGridToFile()
        {
            if (ReportData == null)
            {
                return;
            }

            System.Windows.Forms.SaveFileDialog sa = new System.Windows.Forms.SaveFileDialog();
            sa.Title = "Export Current Report As Text";
            sa.Filter = "Text|*.txt";
            // Auto mode needs both parameters; having only one of them just seeds the dialog.
            bool isAutoFile = !SelectedReport.ExportPathParameter.IsEmpty() && !SelectedReport.ExportFileParameter.IsEmpty();
            string path;
            if (isAutoFile)
            {
                path = SelectedReport.ExportPathParameter;
                if (!path.EndsWith("\\"))
                {
                    path += "\\";
                }
                // Example: path Exports and file pool give Exports\pool.txt.
                path += SelectedReport.ExportFileParameter + ".txt";
            }
            else
            {
                // The initial folder is used only when it exists; otherwise the dialog keeps its
                // default.
                if (SelectedReport != null && !SelectedReport.ExportPathParameter.IsEmpty() && Directory.Exists(SelectedReport.ExportPathParameter))
                {
                    sa.InitialDirectory = SelectedReport.ExportPathParameter;
                    sa.RestoreDirectory = true;
                }
                if (SelectedReport != null && !SelectedReport.ExportFileParameter.IsEmpty())
                {
                    sa.FileName = SelectedReport.ExportFileParameter;
                }
                if (sa.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                path = sa.FileName;
            }

            DataTable dt = ReportData;
            

            StringBuilder sb = new StringBuilder();

            // A single-column table is written as bare values, one per line. Wider tables get a
            // header of column names and comma-joined values, with no quoting. Example: columns id
            // and name with a row 1, Ann give id,name then 1,Ann.
            if (dt.Columns.Count == 1)
            {
                foreach (DataRow row in dt.Rows)
                {
                    sb.AppendLine(row[0].ToString());
                }
            }
            else
            {
                IEnumerable<string> columnNames = dt.Columns.Cast<DataColumn>().
                                              Select(column => column.ColumnName);
                sb.AppendLine(string.Join(",", columnNames));

                foreach (DataRow row in dt.Rows)
                {
                    IEnumerable<string> fields = row.ItemArray.Select(field =>
                                        field.ToString());
                    sb.AppendLine(string.Join(",", fields));
                }

            }
            try
            {
                File.WriteAllText(path, sb.ToString());
            }
            catch (Exception)
            {
                // If writing directly to the auto-export path fails, the text is sent through the
                // image management service as ASCII bytes, which turns non-ASCII characters into
                // question marks; a second failure is logged and rethrown. A manual export
                // rethrows the original error.
                if (isAutoFile)
                {
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(sb.ToString());
                    
                    string destPath = SelectedReport.ExportPathParameter;
                    string file = SelectedReport.ExportFileParameter + ".txt";
                    destPath = SelectedReport.ExportPathParameter;
                    if (!destPath.EndsWith("\\"))
                    {
                        destPath += "\\";
                    }
                    try
                    {
                        TraceLogging.LogInfo("Trying Image Service...");
                        ServiceLocator.ImageManagementService.SaveFile(destPath, file, bytes);
                    }
                    catch (Exception x)
                    {
                        TraceLogging.LogInfo("Image Service Error: " + x.ToString());
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            if (isAutoFile)
            {
                // Only auto exports show a completion message.
                _messageBoxService.Show("Export is Complete.", "Export Complete");
            }
        }
        #region print multi case
        public ICommand PrintMultiCaseCommand
        {
            get
            {
                return new SimpleDelegateCommand(PrintMultiCase);
            }
        }

        private void PrintMultiCase()
        {
            string temp = "";
            if (!temp.IsEmpty())
            {
                SetCaseIdInReportsByIDs(temp);
                Run();
            }
        }

        #endregion
        public ICommand ShowSQLCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowSQL);
            }
        }
        /// <summary>
        /// Writes the report description as an SQL comment line, followed by the report's query
        /// text, into a temp .txt file and opens it.
        /// </summary>
        private void ShowSQL()
        {
            if (SelectedReport == null)
            {
                return;
            }
            string tempName = Path.GetTempFileName() + ".txt";
            File.WriteAllText(tempName, "-- " + SelectedReport.Description + "\r\n\r\n" + SelectedReport.ReportText);
            System.Diagnostics.Process.Start(tempName);
        }
        public ICommand PrintReportCommand
        {
            get
            {
                return new SimpleDelegateCommand(PrintReport);
            }
        }
        /// <summary>
        /// Parameterless form used by PrintReportCommand and the event handlers. It prints what is
        /// already loaded without rerunning.
        /// </summary>
        public void PrintReport()
        {
            PrintReport(false);
        }
        /// <summary>
        /// Chooses a printer, prints the loaded output and then logs the print. Reports whose
        /// program control contains label use the LabelPrinter setting, others use ReportPrinter,
        /// and an empty setting falls back to the default print queue.
        /// </summary>
        public void PrintReport(bool runReport = false)
        {
            if (runReport)
            {
                Run();
            }

            // A Crystal report must have a loaded document; SSRS reports print through the view's
            // viewer instead.
            if (SelectedReport == null || (SelectedReport.IsCrystalReport() && _doc == null))
            {
                return;
            }
            if (SelectedReport.IsSSRS())
            {
                string printer = "";

                if (SelectedReport != null && SelectedReport.ProgramControl.CompareValue().IndexOf("label") > -1)
                {
                    if (!Properties.Settings.Default.LabelPrinter.IsEmpty())
                    {
                        printer = Properties.Settings.Default.LabelPrinter;
                    }
                    else
                    {
                       printer = LocalPrintServer.GetDefaultPrintQueue().Name;
                    }
                }
                else
                {
                    if (!Properties.Settings.Default.ReportPrinter.IsEmpty())
                    {
                        printer = Properties.Settings.Default.ReportPrinter;
                    }
                    else
                    {
                        printer = LocalPrintServer.GetDefaultPrintQueue().Name;
                    }
                }


                 ReportsView.GetInstance().PrintSSRSReport(1, printer, -1, -1, false);
            }
            else
            {
                // Crystal reports get the printer name on their own print options, chosen by the
                // same rule as for SSRS.
                if (SelectedReport != null && SelectedReport.ProgramControl.CompareValue().IndexOf("label") > -1)
                {
                    if (!Properties.Settings.Default.LabelPrinter.IsEmpty())
                    {
                        _doc.PrintOptions.PrinterName = Properties.Settings.Default.LabelPrinter;
                    }
                    else
                    {
                        _doc.PrintOptions.PrinterName = LocalPrintServer.GetDefaultPrintQueue().Name;
                    }
                }
                else
                {
                    if (!Properties.Settings.Default.ReportPrinter.IsEmpty())
                    {
                        _doc.PrintOptions.PrinterName = Properties.Settings.Default.ReportPrinter;
                    }
                    else
                    {
                        _doc.PrintOptions.PrinterName = LocalPrintServer.GetDefaultPrintQueue().Name;
                    }
                }

                // One collated copy; start and end page 0 print all pages.
                _doc.PrintToPrinter(1, true, 0, 0);
            }
            ReportWasEmailedorPrinted(false);
        }

        /// <summary>
        /// Fetches the selected report's data as bytes from the report runner service and converts
        /// them to a DataTable; returns null when no report is selected.
        /// </summary>
        private DataTable GetReportDT()
        {
            if (SelectedReport == null)
            {
                return null;
            }
            return DataTableConverter.ConvertByteArrayToDataTable(Jury.ServiceAgent.ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(SelectedReport));
        }
        public DataTable ReportData
        {
            get
            {
                // When no table is held but CacheReportData cached one, that table is adopted and
                // the grid is shown.
                if (_dataTable == null && Singleton.ReportData != null)
                {
                    _searchResultsCollection = null;
                    _dataTable = Singleton.ReportData;
                    CrystalReportVisible = Visibility.Collapsed;
                    SSRSVisible = Visibility.Collapsed;
                    SearchGridVisible = Visibility.Visible;
                }
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ReportData"));
                // Dropping the view makes SearchResultsCollection wrap the new rows on its next
                // read.
                _searchResultsCollection = null;
                PropertyChanged(this, new PropertyChangedEventArgs("SearchResultsCollection"));
                PropertyChanged(this, new PropertyChangedEventArgs("CanBulkEmail"));
            }
        }
        public QueryableCollectionView SearchResultsCollection
        {
            get
            {
                if (_searchResultsCollection == null && ReportData != null)
                {
                    // Built lazily over the rows of ReportData, which may first adopt the cached
                    // table.
                    _searchResultsCollection = new QueryableCollectionView(ReportData.Rows);
                }
                return _searchResultsCollection;
            }
        }
        public System.Data.DataRow SelectedRow
        {
            get
            {
                return _selectedRow;
            }
            set
            {
                _selectedRow = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRow"));
            }
        }
        public ICommand RunCommand
        {
            get
            {
                return new SimpleDelegateCommand(RunReport);
            }
        }
        private void RunReport()
        {
            Run();
        }
        public ICommand SelectItemCommand
        {
            get
            {
                return new DelegateCommand(SelectItem);
            }
        }
        /// <summary>
        /// Opens the search window for the selected parameter type. When an item with a positive id
        /// is picked, it fills that parameter and runs the report.
        /// </summary>
        private void SelectItem()
        {
            if (SelectedReport == null)
            {
                return;
            }
            switch (SelectedParmType)
            {
                case ReportParamType.Juror:
                    SearchJurorsParms jurorParms = NavigationController.ShowSearchJurorsWindow(null);
                    // A zero id means the search window closed without a pick, so nothing runs.
                    if (jurorParms.JurorID > 0)
                    {
                        SetAndRun("jurorid", jurorParms.JurorID.ToString());
                    }
                    break;
                case ReportParamType.Panel:
                    SearchPanelsParms panelParms = NavigationController.ShowSearchPanelsWindow(null);
                    if (panelParms.PanelID > 0)
                    {
                        SetAndRun("panelid", panelParms.PanelID.ToString());
                    }	
                    break;
                case ReportParamType.Pool:
                    SearchPoolsParms poolParms = NavigationController.ShowSearchPoolsWindow(null);
                    if (poolParms.PoolID > 0)
                    {
                        SetAndRun("poolid", poolParms.PoolID.ToString());
                    }
                    break;
                case ReportParamType.Payment:
                    SearchPaymentsParms payParms = NavigationController.ShowSearchPaymentsView(null);
                    if (payParms.PaymentID > 0)
                    {
                        SetAndRun("paymentid", payParms.PaymentID.ToString());
                    }
                    break;
            }
        }
        /// <summary>
        /// The current parameter's type wins, then the report's, then None. SelectedReport must be
        /// set whenever CurrentParameter is null or has no type.
        /// </summary>
        private ReportParamType SelectedParmType
        {
            get
            {
                ReportParamType? parmType = null;
                if (CurrentParameter != null)
                {
                    parmType = CurrentParameter.ReportParamType;
                }
                if (!parmType.HasValue)
                {
                    parmType = SelectedReport.ReportParamType;
                }
                if (!parmType.HasValue)
                {
                    parmType = ReportParamType.None;
                }
                return parmType.Value;
            }
        }
        /// <summary>
        /// Sets every parameter of that name on the selected report, then runs it. Run can prompt
        /// again through SelectItem if another parameter is still empty.
        /// </summary>
        private void SetAndRun(string parmName, string parmValue)
        {
            foreach (ReportParameter p in SelectedReport.ReportParameters)
            {
                if (p.Parameter.NullSafeTrim().ToLower() == parmName.ToLower())
                {
                    p.ParamValue = parmValue;
                }
            }
            Run();
        }
        #region run...
        /// <summary>
        /// Incremented on Crystal runs but never beyond 2, so it only distinguishes zero, one, and
        /// two or more runs.
        /// </summary>
        public static int ReportsRun { get; set; }
        /// <summary>
        /// Central runner shared by every path. With showingUI, the viewers are hidden and the busy
        /// overlay shown during the run; with false, a Crystal document is built off-screen.
        /// Returns false when nothing is selected, when parameters are missing or when the report
        /// file is not found.
        /// </summary>
        private bool Run(bool showingUI = true)
        {
            if (SelectedReport == null)
            {
                _messageBoxService.Show("Please Select a Report To Run", "Nothing Selected");
                return false;
            }
            if (!SelectedReport.ParametersAreSet)
            {
                // When a payment, pool, panel or juror parameter is empty, SelectItem opens the
                // search window for SelectedParmType. A pick there fills the parameter and runs
                // again through SetAndRun, but this call still returns false.
                if (SelectedReport.HasPaymentParameter && !SelectedReport.PaymentParameterSet)
                {
                    SelectItem();
                }
                else if (SelectedReport.HasPoolParameter && !SelectedReport.PoolParameterSet)
                {
                    SelectItem();
                }
                else if (SelectedReport.HasPanelParameter && !SelectedReport.PanelParameterSet)
                {
                    SelectItem();
                }
                else if (SelectedReport.HasJurorParameter && !SelectedReport.JurorParameterSet)
                {
                    SelectItem();
                }
                else
                {
                    _messageBoxService.Show("Please Fill Out All Report Parameters", "Missing Parameters");
                }
                return false;
            }

            TraceLogging.LogInfo("ReportViewModel.Run - Start");
            if (showingUI)
            {
                RunningReportVisible = Visibility.Visible;
                SearchGridVisible = Visibility.Collapsed;
                CrystalReportVisible = Visibility.Collapsed;
                SSRSVisible = Visibility.Collapsed;
            }
            if (SelectedReport.IsCrystalReport())
            {
                byte[] fileBytes = ServiceLocator.ReportRunnerService.GetReportFile(SelectedReport);
                if (fileBytes == null)
                {
                    TraceLogging.LogInfo("ReportViewModel.Run - Report Not Found - End");
                    _messageBoxService.Show("Report File for Selected Report Not Found", "Report File Missing");
                    // Hiding the overlay here matters because this failure returns before the
                    // later hide.
                    RunningReportVisible = Visibility.Collapsed;

                    return false;
                }
                // The report file is written to a new temp file on each run, and _file points at
                // the latest one.
                _file = Path.GetTempFileName();
                File.WriteAllBytes(_file, fileBytes);

                //close open documents before
                if (_doc != null)
                {
                    // Errors from Close and Dispose on the previous document are swallowed so they
                    // cannot stop the new run.
                    try
                    { _doc.Close(); }
                    catch
                    { }
                    try
                    { _doc.Dispose(); }
                    catch
                    { }
                }
                _doc = null;
                if (showingUI)
                {
                    ReportMargin = 1000;
                    CrystalReportVisible = Visibility.Visible;
                    // The argument is evaluated before Publish, so the ReportSource getter builds
                    // and binds the new document here. The margin is 1000 during the publish and 0
                    // afterwards.
                    GetEvent<RunReport>().Publish(ReportSource);
                    ReportMargin = 0;
                    SearchGridVisible = Visibility.Collapsed;
                    SSRSVisible = Visibility.Collapsed;
                    RunningReportVisible = Visibility.Collapsed;
                    GetEvent<ZoomReport>().Publish(0);
                }
                else
                {
                    // The off-screen path repeats what the ReportSource getter does, so exports
                    // have a bound document without the viewer.
                    _doc = new ReportDocument();
                    _doc.Load(_file);

                    SetParamters(_doc);

                    DataTable dt = GetReportDT();
                    LoadParameterImages(dt, SelectedReport);

                    if (dt != null)
                    {
                        SetDataSource(_doc, dt);
                    }
                    
                }
                
                if (ReportsRun < 2)
                {
                    ReportsRun++;
                }
            }
            if (SelectedReport.IsSearchGridReport())
            {
                // Search-grid data goes into ReportData, which resets the grid view and raises the
                // bound notifications.
                ReportData = DataTableConverter.ConvertByteArrayToDataTable(Jury.ServiceAgent.ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(SelectedReport));
                SearchGridVisible = Visibility.Visible;
                CrystalReportVisible = Visibility.Collapsed;
                SSRSVisible = Visibility.Collapsed;
                RunningReportVisible = Visibility.Collapsed;
            }
            if (SelectedReport.IsSSRS())
            {
                byte[] fileBytes = ServiceLocator.ReportRunnerService.GetReportFile(SelectedReport);
                if (fileBytes == null)
                {
                    TraceLogging.LogInfo("ReportViewModel.Run - Report Not Found - End");
                    _messageBoxService.Show("Report File for Selected Report Not Found", "Report File Missing");
                    RunningReportVisible = Visibility.Collapsed;

                    return false;
                }
                _file = Path.GetTempFileName();
                File.WriteAllBytes(_file, fileBytes);

                // SSRS data is held in both ReportData and _dt, so the email and template code
                // finds it the same way as Crystal data.
                ReportData = DataTableConverter.ConvertByteArrayToDataTable(Jury.ServiceAgent.ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(SelectedReport));
                _dt = ReportData;
                LoadParameterImages(_dt, SelectedReport);

                // A new viewer is created for every SSRS run, before the path and data are set.
                ReportsView.GetInstance().CreateNewSSRSReport();

                SSRSView.LocalReport.ReportPath = _file;
                // External images are enabled so image references in the definition can load.
                SSRSView.LocalReport.EnableExternalImages = true;
                var dataSourceName = SSRSView.LocalReport.GetDataSourceNames().ToList();
                // The data source name is the first dataset the report definition declares,
                // falling back to the report's code when it declares none.
                string dataSource = SelectedReport.Code;
                if (dataSourceName.Count > 0)
                {
                    dataSource = dataSourceName[0];
                }

                Microsoft.Reporting.WinForms.ReportDataSource data = new Microsoft.Reporting.WinForms.ReportDataSource(dataSource, this.ReportData);

                // Earlier data sources are cleared so only this run's table is bound.
                SSRSView.LocalReport.DataSources.Clear();
                SSRSView.LocalReport.DataSources.Add(data);
                PopulateSSRSReportParameters();
                // Estimated page counts avoid rendering every page up front.
                SSRSView.PageCountMode = PageCountMode.Estimate;
                SSRSView.RefreshReport();
                // Waiting here makes Run return only after the first render has finished.
                while (ReportsView.GetInstance().SSRSISRendering)
                {
                    DoEvents();
                }

                SearchGridVisible = Visibility.Collapsed;
                CrystalReportVisible = Visibility.Collapsed;
                SSRSVisible = Visibility.Visible;
                RunningReportVisible = Visibility.Collapsed;
                // Page info is refreshed after rendering, so it shows the new report's pages.
                ReportsView.GetInstance().UpdatePageInfo();
            }
            
            TraceLogging.LogInfo("ReportViewModel.Run - End");

            return true;
        }

        /// <summary>
        /// The viewer belongs to the singleton ReportsView, so every run and export here uses that
        /// one SSRS control.
        /// </summary>
        public Microsoft.Reporting.WinForms.ReportViewer SSRSView
        {
            get
            {
                return ReportsView.GetInstance().SSRS;
            }
        }
        #endregion
        #region view Juror Room...
        public ICommand ShowJurorRoomViewCommand
        {
            get
            {
                return new DelegateCommand(ShowJurorRoomView);
            }
        }
        /// <summary>
        /// Needs the report whose program control is jurorroomscreen to be in the list, to be the
        /// selected report and to have a pool chosen; each failed check shows its own message. When
        /// all pass, the juror room view opens with that pool and report.
        /// </summary>
        private void ShowJurorRoomView()
        {
            Report juroroomsearch = Reports.FirstOrDefault(t => t.ProgramControl.NullSafeTrimToLower() == "jurorroomscreen");
            if (juroroomsearch == null)
            {
                _messageBoxService.Show("Juror Room Screen Report Not In Report List - Cannot Continue", "Juror Room Report Missing");
                return;
            }
            if (SelectedReport == null || SelectedReport.Id != juroroomsearch.Id)
            {
                _messageBoxService.Show("Juror Room Screen Report Not Selected", "Juror Room Report Not Selected");
                return;
            }
            if (SelectedReport.PoolParameter <= 0)
            {
                _messageBoxService.Show("Please Select a Pool First", "Pool Not Selected");
                return;
            }
            JurorRoomParms parms = new JurorRoomParms();
            parms.PoolID = SelectedReport.PoolParameter;
            parms.ScreenReport = juroroomsearch;
            parms = NavigationController.ShowJurorRoomView(parms);
        }
        #endregion
        #region Report Display property bindings...
        public double ReportMargin
        {
            get
            {
                return _reportMargin;
            }
            set
            {
                _reportMargin = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ReportMargin"));
                }
            }
        }
        public Visibility CrystalReportVisible
        {
            get
            {
                return _crystalReportVisible;
            }
            set
            {
                _crystalReportVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CrystalReportVisible"));
                }
            }
        }
        public Visibility SearchGridVisible
        {
            get
            {
                return _searchGridVisible;
            }
            set
            {
                _searchGridVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SearchGridVisible"));
                }
            }
        }
        public Visibility SSRSVisible
        {
            get
            {
                return _ssrsVisible;
            }
            set
            {
                _ssrsVisible = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SSRSVisible"));
                }
            }
        }
        public Visibility RunningReportVisible
        {
            get
            {
                return _runningReportVisible;
            }
            set
            {
                _runningReportVisible = value;
                if (PropertyChanged != null)
                {
                    // IsBusy depends on this flag, so it is announced as well.
                    PropertyChanged(this, new PropertyChangedEventArgs("RunningReportVisible"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }
        /// <summary>
        /// True while the overlay is visible or the busy flag is set. Setting the flag to false
        /// does not hide an overlay that a run left visible.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                if (_runningReportVisible == Visibility.Visible || _isBusy)
                {
                    return true;
                }
                return false;
            }
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
                }
            }
        }

        

        #endregion
        #region Linkages from Report Search pass trough commands...
        public ICommand ShowCaseCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowCase);
            }
        }
        /// <summary>
        /// Scans the grid columns in order for the first one named openpayment, openjuror,
        /// openpool, openpanel or openattendance. It reads that column from the selected row,
        /// parses it as an int (0 on failure), navigates to the matching workspace and publishes
        /// the open event. Example: columns name and openjuror, with the selected row's value 512,
        /// open juror 512. A row must be selected when such a column exists.
        /// </summary>
        private void ShowCase()
        {
            DataTable dt = ReportData;
            int colCount = 0;
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.NullSafeTrim().ToLower() == "openpayment")
                {
                    DataRow row = SelectedRow;
                    object item = row[colCount];
                    int value = 0;
                    int.TryParse(item.ToString(), out value);

                    NavigationController.NavigateToWorkspace(Workspace.Payments);
                    GetEvent<OpenPayment>().Publish(value);
                    return;
                }
                if (dc.ColumnName.NullSafeTrim().ToLower() == "openjuror")
                {
                    DataRow row = SelectedRow;
                    object item = row[colCount];
                    int value = 0;
                    int.TryParse(item.ToString(), out value);

                    NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
                    GetEvent<OpenJuror>().Publish(new OpenJurorParm() { JurorId = value });
                    return;
                }
                if (dc.ColumnName.NullSafeTrim().ToLower() == "openpool")
                {
                    DataRow row = SelectedRow;
                    object item = row[colCount];
                    int value = 0;
                    int.TryParse(item.ToString(), out value);

                    NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
                    GetEvent<OpenPool>().Publish(value);
                    return;
                }
                if (dc.ColumnName.NullSafeTrim().ToLower() == "openpanel")
                {
                    DataRow row = SelectedRow;
                    object item = row[colCount];
                    int value = 0;
                    int.TryParse(item.ToString(), out value);

                    NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
                    GetEvent<OpenPanel>().Publish(value);
                    return;
                }
                if (dc.ColumnName.NullSafeTrim().ToLower() == "openattendance")
                {
                    DataRow row = SelectedRow;
                    object item = row[colCount];
                    int value = 0;
                    int.TryParse(item.ToString(), out value);

                    NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
                    GetEvent<OpenAttendance>().Publish(value);
                    return;
                }
                colCount++;
            }
        }
        private int GetRowIndex()
        {
            int intRow = -1;
            foreach (DataRow row in ReportData.Rows)
            {
                intRow++;
                if (row.Equals(SelectedRow))
                {
                    return intRow;
                }
            }
            return -1;
        }
        #endregion
        #region Navigation...
        public ICommand ShowHomeCommand
        {
            get
            {
                return new SimpleDelegateCommand(ShowHome);
            }
        }
        /// <summary>
        /// Caches the current output before leaving, so the reports screen can show it again.
        /// </summary>
        public void ShowHome()
        {
            CacheReportData();
            NavigationController.NavigateToWorkspace(Workspace.Home);
        }

        /// <summary>
        /// Returns without caching unless the SkipReportScreenCache setting is true. A Crystal
        /// report caches its document and clears the cached table, other reports do the reverse,
        /// and no selection clears both. The ReportSource and ReportData getters read these values
        /// back.
        /// </summary>
        private void CacheReportData()
        {
            if (!Properties.Settings.Default.SkipReportScreenCache)
            {
                return;
            }
            if (SelectedReport != null)
            {
                if (SelectedReport.IsCrystalReport())
                {
                    Singleton.ReportSource = ReportSource;
                    Singleton.ReportData = null;
                }
                else
                {
                    Singleton.ReportSource = null;
                    Singleton.ReportData = ReportData;
                }
            }
            else
            {
                Singleton.ReportSource = null;
                Singleton.ReportData = null;
            }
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
            CacheReportData();
            NavigationController.ShowNavigationMenu();
        }
        public ICommand GoBackCommand
        {
            get
            {
                return new DelegateCommand(GoBack);
            }
        }
        private void GoBack()
        {
            NavigationController.GoBack();
        }

        /// <summary>
        /// Shows the add-custom-history dialog and returns null when the user cancels. Otherwise
        /// the dialog's Activity becomes the history description and its Description becomes the
        /// notes, stamped with the active user.
        /// </summary>
        private History GetHistory(string title)
        {
            AddCustomHistoryParms parms = new AddCustomHistoryParms();
            parms = NavigationController.ShowAddCustomHistoryView(parms);
            if (!parms.Selected)
            {
                return null;
            }
            History history = History.CreateNew();
            history.ActivityUserId = ConnectionSingleton.Instance.ActiveConnection.UserID;
            history.Description = parms.Activity;
            history.Notes = parms.Description;
            return history;
        }

        public ICommand AddCustomHistoryToPoolJurorsCommand
        {
            get
            {
                return new DelegateCommand(AddCustomHistoryToPoolJurors);
            }
        }

        /// <summary>
        /// Adds one custom history entry for every juror row in the report data. The flag is reset
        /// first because GetJurorIDAndPoolJurorIDs only ever sets it; when it comes back set, the
        /// missing-column message has already been shown. Without the JurorHistory_Activity right,
        /// the user must pass an override before the history dialog opens.
        /// </summary>
        private void AddCustomHistoryToPoolJurors()
        {
            _failedGettingPoolJurors = false;
            List <PoolJuror> pjs = GetJurorIDAndPoolJurorIDs();
            if (_failedGettingPoolJurors)
            {
                return;
            }
            if (pjs == null || pjs.Count == 0)
            {
                _messageBoxService.Show("There are no Jurors Selected, please select at least one Juror.", "Nothing Selected");
                return;
            }

            if (!ServiceLocator.PermissionService.DoesHavePermission(RightConstants.JurorHistory_Activity))
            {
                OverrideParams parm = new OverrideParams();
                parm.Permissions = RightConstants.JurorHistory_Activity.ToString();
                parm.Prompt = "Add Custom Juror History";
                NavigationController.ShowOverrideWindow(parm);
                if (!parm.OverrideSucceeded)
                {
                    return;
                }
            }
            History history = GetHistory("Add History to Entire Pool");
            if (history == null)
            {
                return;
            }

            try
            {
                IsBusy = true;
                DisplayMessage("Adding History Records...");
                // The service adds the entry for all collected pool jurors in one call. The
                // finally block resets the message and the busy flag even if the call throws.
                ServiceLocator.VenireService.AddCustomHistoryForJurors(pjs, history);
            }
            finally
            {
                ProcessingMessage = "Processing...";

                IsBusy = false;
            }
        }
        #endregion
    }
}
