/*
 * Shows a report's rows as a rotating display spread across three grids. Assigning Parms with a
 * positive PoolID starts a DispatcherTimer, and each tick calls RefreshData. RefreshData fetches
 * the report through ReportRunnerService and passes the table to ShowPagedData. ShowPagedData cuts
 * the rows into pages of GridRows, puts three consecutive pages into ReportData, ReportData2 and
 * ReportData3 with name-range labels, and waits PagingDelaySeconds while pumping the dispatcher.
 * It repeats until enough passes finish, then returns so the timer can schedule a new fetch.
 * Setting Parms.AllowClose, as Fail does, ends both the paging loop and the timer.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.ServiceAgent;
using System.ComponentModel;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Jury.WPF.Utility;
using Telerik.Windows.Data;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Threading;

namespace Jury.WPF.ViewModels
{
    public class JurorRoomViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private BitmapImage _countyLogoImage;
        /// <summary>
        /// Paces the refreshes. The first tick comes one second after Parms is assigned; later
        /// ticks come five seconds after each refresh returns, because RefreshData stops the timer
        /// while it fetches and pages.
        /// </summary>
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Reentry guard. RefreshDataCommand can run inside the nested dispatcher frames of a
        /// refresh that is still paging, and this flag makes that second call return at once.
        /// </summary>
        private bool _refreshing;
        private bool _isBusy;
        private string _title = "Juror Room";
        private string _processingMessage = "Updating...";
        private string _currentIndex = "";
        private string _currentIndex2 = "";
        private string _currentIndex3 = "";

        public JurorRoomViewModel()
        {
            // Settings are read and the logo is decoded only at runtime, never in the designer.
            if (!NavigationController.IsInDesignMode)
            {
                SetCountyLogo(Singleton.Setting.GetCountyLogoBytes());
            }
        }

        public string ClerkName => Singleton.Setting.CountyClerk.NullSafeTrim().ToUpper();

        /// <summary>
        /// Appends " COUNTY" unless the name already contains it, ignoring case. For example,
        /// "Lake" becomes "LAKE COUNTY", while "Lake County" becomes "LAKE COUNTY" unchanged.
        /// </summary>
        public string CountyName => Singleton.Setting.CountyName.NullSafeTrimToLower().Contains("county") ? Singleton.Setting.CountyName.NullSafeTrim().ToUpper() : Singleton.Setting.CountyName.NullSafeTrim().ToUpper() + " COUNTY";

        public string CountyTitle => Singleton.Setting.CountyTitle.NullSafeTrim().ToUpper();

        private void SetCountyLogo(byte[] file)
        {
            CountyLogoImage = GetImage(file);
        }

        private BitmapImage GetImage(byte[] file)
        {
            var image = new BitmapImage();
            // A null, empty or one-byte array skips decoding and returns a BitmapImage with no
            // source, so the logo stays blank.
            if (file != null && file.Length > 1)
            {
                var stream = new MemoryStream(file);
                image.BeginInit();
                image.StreamSource = stream;
                image.EndInit();
                // Freezing makes the bitmap read-only and usable from other threads. The
                // MemoryStream stays attached as StreamSource, and the CountyLogoImage setter
                // disposes it when the image is replaced.
                image.Freeze();
            }
            return image;
        }

        public BitmapImage CountyLogoImage
        {
            get => _countyLogoImage;
            set
            {
                // Disposes the stream behind the outgoing image before the new one is stored,
                // since GetImage leaves that stream open.
                if (_countyLogoImage !=null && _countyLogoImage.StreamSource != null)
                    _countyLogoImage.StreamSource.Dispose();

                _countyLogoImage = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CountyLogoImage"));
            }
        }

        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            RefreshData();
        }

        public ICommand RefreshDataCommand => new DelegateCommand(RefreshData);

        /// <summary>
        /// Contains no await, so it runs synchronously on the UI thread. Run fetches the data and
        /// then stays inside ShowPagedData's paging loop until the passes finish or AllowClose is
        /// set. The timer is stopped for that whole time and restarted with a five-second interval
        /// only afterwards, so fetches never overlap.
        /// </summary>
        private async void RefreshData()
        {
            // A close request stops the timer without restarting it, which ends the refresh cycle
            // for good.
            if (Parms.AllowClose)
            {
                dispatcherTimer.Stop();
                return;
            }
            if (_refreshing)
            {
                return;
            }
            _refreshing = true;

            dispatcherTimer.Stop();
            dispatcherTimer.Interval = new TimeSpan(0, 0, 5);

            Title = "";
            Run();

            _refreshing = false;
            dispatcherTimer.Start();
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Title"));
            }
        }

        public ICommand FailCommand => new SimpleDelegateCommand(Fail);

        /// <summary>
        /// AllowClose is set first so the paging loop, which checks it after each DoEvents, returns
        /// once this command completes. RefreshData then stops the timer on its next call. After
        /// that, the main window is made visible again and the juror room view is closed.
        /// </summary>
        private void Fail()
        {
            Parms.AllowClose = true;
            MainWindow.GetInstance().Opacity = 100;
            MainWindow.GetInstance().Visibility = Visibility.Visible;
            NavigationController.CloseJurorRoomView();
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        /// <summary>
        /// Shows the busy message and pumps the dispatcher once, so the indicator is drawn before
        /// the blocking service call starts.
        /// </summary>
        private void DisplayMessage(string message)
        {
            ProcessingMessage = message;
            IsBusy = true;
            DoEvents();
        }

        /// <summary>
        /// Queues an empty delegate at Background priority and waits for it to run. That forces the
        /// dispatcher to first handle pending higher-priority work such as input and rendering.
        /// This keeps the UI responsive inside long synchronous loops, and commands can run in that
        /// window.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                new System.Threading.ThreadStart(delegate { }));
        }

        public string ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("ProcessingMessage"));
            }
        }

        private JurorRoomParms _parms;
        /// <summary>
        /// Assigning parameters with a positive PoolID attaches the Tick handler and starts the
        /// timer with a one-second first interval. A null Parms or a non-positive PoolID never
        /// starts it. Each qualifying assignment attaches the handler again.
        /// </summary>
        public JurorRoomParms Parms
        {
            get { return _parms; }
            set
            {
                _parms = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Parms"));
                if (_parms != null && _parms.PoolID > 0)
                {
                    dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                    dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
                    dispatcherTimer.Start();
                }
            }
        }

        QueryableCollectionView _searchResultsCollection;
        QueryableCollectionView _searchResultsCollection2;
        QueryableCollectionView _searchResultsCollection3;
        /// <summary>
        /// Lazily wraps the current rows in a QueryableCollectionView. The ReportData setter and
        /// the getter's fallback path null the field, so the next read builds a view over the new
        /// table. SearchResultsCollection2 and SearchResultsCollection3 follow the same pattern for
        /// their own tables.
        /// </summary>
        public QueryableCollectionView SearchResultsCollection
        {
            get
            {
                if (_searchResultsCollection == null && ReportData != null)
                {
                    _searchResultsCollection = new QueryableCollectionView(ReportData.Rows);
                }
                return _searchResultsCollection;
            }
        }

        public QueryableCollectionView SearchResultsCollection2
        {
            get
            {
                if (_searchResultsCollection2 == null && ReportData2 != null)
                {
                    _searchResultsCollection2 = new QueryableCollectionView(ReportData2.Rows);
                }
                return _searchResultsCollection2;
            }
        }

        public QueryableCollectionView SearchResultsCollection3
        {
            get
            {
                if (_searchResultsCollection3 == null && ReportData3 != null)
                {
                    _searchResultsCollection3 = new QueryableCollectionView(ReportData3.Rows);
                }
                return _searchResultsCollection3;
            }
        }

        private DataRow _selectedRow;
        public DataRow SelectedRow
        {
            get { return _selectedRow; }
            set
            {
                _selectedRow = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRow"));
            }
        }

        private DataRow _selectedRow2;
        public DataRow SelectedRow2
        {
            get { return _selectedRow2; }
            set
            {
                _selectedRow2 = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRow2"));
            }
        }

        private DataRow _selectedRow3;
        public DataRow SelectedRow3
        {
            get { return _selectedRow3; }
            set
            {
                _selectedRow3 = value;
                PropertyChanged(this, new PropertyChangedEventArgs("SelectedRow3"));
            }
        }

        private Report _selectedReport;
        /// <summary>
        /// Resolved on first use and then cached. A report passed in Parms.ScreenReport wins and is
        /// used as given. Otherwise, the first report in Singleton.Reports whose trimmed,
        /// lower-cased ProgramControl is "jurorroomscreen" is used, with its PoolParameter set to
        /// the pool ID. If neither is found, the getter returns null and the lookup repeats on the
        /// next access.
        /// </summary>
        public Report SelectedReport
        {
            get
            {
                if (_selectedReport == null)
                {
                    if (Parms.ScreenReport != null)
                        _selectedReport = Parms.ScreenReport;
                    else
                    {
                        _selectedReport = Singleton.Reports.FirstOrDefault(t => t.ProgramControl.NullSafeTrimToLower() =="jurorroomscreen");
                        if (_selectedReport != null)
                            _selectedReport.PoolParameter = Parms.PoolID;
                    }
                }
                return _selectedReport;
            }
        }

        /// <summary>
        /// Returns null when no report is resolved; otherwise it converts the service's byte
        /// payload into a DataTable, the same way Run does.
        /// </summary>
        private DataTable GetReportDT()
        {
            if (SelectedReport == null)
                return null;

            return DataTableConverter.ConvertByteArrayToDataTable(ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(SelectedReport));
        }

        /// <summary>
        /// Before any table is set, the getter falls back to Singleton.ReportData and resets the
        /// cached view. The setter notifies listeners, drops the cached view so
        /// SearchResultsCollection rebuilds over the new rows, and raises change events for the
        /// collection and CanBulkEmail.
        /// </summary>
        public DataTable ReportData
        {
            get
            {
                if (_dataTable == null && Singleton.ReportData != null)
                {
                    _searchResultsCollection = null;
                    _dataTable = Singleton.ReportData;
                }
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ReportData"));
                _searchResultsCollection = null;
                PropertyChanged(this, new PropertyChangedEventArgs("SearchResultsCollection"));
                PropertyChanged(this, new PropertyChangedEventArgs("CanBulkEmail"));
            }
        }

        public DataTable ReportData2
        {
            get
            {
                if (_dataTable2 == null && Singleton.ReportData2 != null)
                {
                    _searchResultsCollection2 = null;
                    _dataTable2 = Singleton.ReportData2;
                }
                return _dataTable2;
            }
            set
            {
                _dataTable2 = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ReportData2"));
                _searchResultsCollection2 = null;
                PropertyChanged(this, new PropertyChangedEventArgs("SearchResultsCollection2"));
                PropertyChanged(this, new PropertyChangedEventArgs("CanBulkEmail"));
            }
        }

        public DataTable ReportData3
        {
            get
            {
                if (_dataTable3 == null && Singleton.ReportData3 != null)
                {
                    _searchResultsCollection3 = null;
                    _dataTable3 = Singleton.ReportData3;
                }
                return _dataTable3;
            }
            set
            {
                _dataTable3 = value;
                PropertyChanged(this, new PropertyChangedEventArgs("ReportData3"));
                _searchResultsCollection3 = null;
                PropertyChanged(this, new PropertyChangedEventArgs("SearchResultsCollection3"));
                PropertyChanged(this, new PropertyChangedEventArgs("CanBulkEmail"));
            }
        }

        /// <summary>
        /// Returns false without touching the UI when no report resolves. Otherwise it fetches the
        /// data under a busy message, then hands control to ShowPagedData, which may run for many
        /// paging cycles before this returns.
        /// </summary>
        private bool Run()
        {
            if (SelectedReport == null)
                return false;

            TraceLogging.LogInfo("JurorRoomViewModel.Run - Start");

            DataTable dt = null;

            try
            {
                DisplayMessage("Updating...");
                dt = DataTableConverter.ConvertByteArrayToDataTable(ServiceLocator.ReportRunnerService.GetReportDataTableAsBytes(SelectedReport));
            }
            catch (Exception ex)
            {
                // Failures are only logged, so dt stays null. ShowPagedData then sets the first
                // grid to null, and the method still returns true.
                TraceLogging.LogInfo("JurorRoomViewModel.Exception:" + ex.ToString());
            }
            finally
            {
                // Cleared before paging starts, so the busy overlay is gone while pages rotate.
                IsBusy = false;
            }

            TraceLogging.LogInfo("JurorRoomViewModel.Run - End");
            ShowPagedData(dt);

            return true;
        }
        
        DataTable _dataTable;
        DataTable _dataTable2;
        DataTable _dataTable3;

        /// <summary>
        /// Rows per grid, read from settings on every access; ShowPagedData reads it repeatedly
        /// while it runs.
        /// </summary>
        public int GridRows
        {
            get { return Singleton.Setting.JurorRoomScreenGridRowCount; }
        }

        public int PagingDelaySeconds
        {
            get { return Singleton.Setting.JurorRoomScreenPagingDelaySconds; }
        }

        public int GridCyclesBeforeRefresh
        {
            get { return Singleton.Setting.JurorRoomScreenCyclesToRefresh; }
        }

        /// <summary>
        /// Runs the rotation synchronously: each loop iteration fills all three grids with pages
        /// ct, ct+1 and ct+2, then waits. When ct passes the last page, one pass is done and the
        /// page counter goes back to 1. The method returns once enough passes finish, or at once
        /// when AllowClose is seen.
        /// </summary>
        private void ShowPagedData(DataTable dt)
        {
            if (Parms.AllowClose)
                return;

            // A null or empty result is assigned only to the first grid; the second and third
            // grids keep whatever they showed before.
            if (dt == null || dt.Rows.Count == 0)
            {
                ReportData = dt;
                return;
            }

            DataTable nt = null;
            DataTable mt = null;
            DataTable lt = null;

            int rowct = dt.Rows.Count;
            // Page count rounds up. For example, 25 rows with GridRows 10 gives 2 with remainder
            // 5, which rounds up to 3 pages. GridRows must be positive, because zero throws
            // DivideByZeroException here.
            int gridct = rowct / GridRows;
            
            if (rowct % GridRows != 0)
            {
                gridct++;
            }
            // ct is the one-based page number shown in the first grid, and ctrefresh counts passes
            // through all pages starting at 1.
            int ct = 1;
            int ctrefresh = 1;
            string index = "";
            string jurorlast = "";

            string nCol = "";

            // The label column prefers JUROR over NAME. If neither column exists, every label
            // stays empty while paging still works.
            if (dt.Columns.Contains("JUROR"))
            {
                nCol = "JUROR";
            }
            else if (dt.Columns.Contains("NAME"))
            {
                nCol = "NAME";
            }

            while (true)
            {
                // Copying and then clearing keeps the schema with no rows. Rows are added through
                // ItemArray because a DataRow can belong to only one table.
                nt = dt.Copy();
                nt.Rows.Clear();

                // Maps the page to a one-based, inclusive row range, clamped to the table size.
                // For example, with GridRows 10, ct 3 and 25 rows, the range is 21 to 30, clamped
                // to 25.
                int curRow = ((ct - 1) * GridRows) + 1;
                int maxRow = (ct * GridRows);

                if (maxRow > rowct)
                {
                    maxRow = rowct;
                }
               
                int lineCt = 0;
                index = "";

                jurorlast = "";
                // A page that starts past the last row stays empty and gets an empty label. For
                // example, with 15 rows and GridRows 10, the third grid is blank.
                if (curRow <= rowct)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        lineCt++;

                        if (lineCt >= curRow && lineCt <= maxRow)
                        {
                            nt.Rows.Add(row.ItemArray);
                        }
                        // The label joins the first and last rows of the page, each cut at its
                        // first comma: "X, Y" on the first row and "Z, W" on the last give "X -
                        // Z". A one-row page matches only once, so its label has a single part.
                        if (lineCt == curRow || lineCt == maxRow)
                        {
                            if (!nCol.IsEmpty())
                            {
                                if (index.IsEmpty())
                                {                                    
                                    index += row[nCol].ToString().Split(',')[0];
                                }
                                else
                                {
                                    index += " - " + row[nCol].ToString().Split(',')[0];
                                }
                            }
                        }                                                
                    }
                }
                if (lineCt < maxRow)
                {
                   if (!jurorlast.IsEmpty())
                    {
                        index = index + " - " + jurorlast;
                    }
                }

                ReportData = nt;
                CurrentIndex = index;
                
                // The second grid shows the page after the first by moving both bounds forward by
                // GridRows. It reuses the same clamp and label logic.
                mt = dt.Copy();
                mt.Rows.Clear();

                curRow += GridRows;
                maxRow += GridRows;
                if (maxRow > rowct)
                {
                    maxRow = rowct;
                }
                lineCt = 0;
                index = "";

                jurorlast = "";

                if (curRow <= rowct)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        lineCt++;

                        if (lineCt >= curRow && lineCt <= maxRow)
                        {
                            mt.Rows.Add(row.ItemArray);
                        }
                        if (lineCt == curRow || lineCt == maxRow)
                        {
                            if (!nCol.IsEmpty())
                            {
                                if (index.IsEmpty())
                                {
                                    index += row[nCol].ToString().Split(',')[0];
                                }
                                else
                                {
                                    index += " - " + row[nCol].ToString().Split(',')[0];
                                }
                            }
                        }
                    }
                }
                if (lineCt < maxRow)
                {
                    if (!jurorlast.IsEmpty())
                    {
                        index = index + " - " + jurorlast;
                    }
                }

                ReportData2 = mt;
                CurrentIndex2 = index;

                // The third grid moves forward by another GridRows, the same way the second grid
                // does.
                lt = dt.Copy();
                lt.Rows.Clear();
                curRow += GridRows;
                maxRow += GridRows;
                if (maxRow > rowct)
                {
                    maxRow = rowct;
                }
                lineCt = 0;
                index = "";
                if (curRow <= rowct)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        lineCt++;

                        if (lineCt >= curRow && lineCt <= maxRow)
                        {
                            lt.Rows.Add(row.ItemArray);
                        }
                        if (lineCt == curRow || lineCt == maxRow)
                        {
                            if (!nCol.IsEmpty())
                            {
                                if (index.IsEmpty())
                                {
                                    index += row[nCol].ToString().Split(',')[0];
                                }
                                else
                                {
                                    index += " - " + row[nCol].ToString().Split(',')[0];
                                }
                            }
                        }
                    }
                }
                
                if (lineCt < maxRow)
                {
                    if (!jurorlast.IsEmpty())
                    {
                        index = index + " - " + jurorlast;
                    }
                }

                ReportData3 = lt;
                CurrentIndex3 = index;

                // Keeps the pages on screen for PagingDelaySeconds while pumping the dispatcher.
                // It returns early if a close is requested during the wait.
                DateTime curtime = System.DateTime.Now.AddSeconds(PagingDelaySeconds);
                
                while (System.DateTime.Now < curtime)
                {
                    DoEvents();
                    if (Parms.AllowClose)
                    {
                        return;
                    }
                }
                // Moves forward three pages, one for each grid. With 3 pages in total, ct goes
                // from 1 to 4 and the pass ends after one iteration.
                ct += 3;

                // With GridCyclesBeforeRefresh 3, the first finished pass makes ctrefresh 2 and
                // paging restarts at page 1. The second pass makes it 3, which meets the limit and
                // exits. That gives value-minus-one passes, with at least one pass in every case.
                if (ct > gridct)
                {
                    ctrefresh++;
                    if (ctrefresh >= GridCyclesBeforeRefresh)
                    {
                        break;
                    }
                    ct = 1;
                }
            }
        }

        /// <summary>
        /// Name-range label for the first grid's page, set by ShowPagedData alongside ReportData.
        /// CurrentIndex2 and CurrentIndex3 serve the other two grids.
        /// </summary>
        public string CurrentIndex
        {
            get { return _currentIndex; }
            set
            {
                _currentIndex = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentIndex"));
            }
        }
        public string CurrentIndex2
        {
            get { return _currentIndex2; }
            set
            {
                _currentIndex2 = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentIndex2"));
            }
        }

        public string CurrentIndex3
        {
            get { return _currentIndex3; }
            set
            {
                _currentIndex3 = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("CurrentIndex3"));
            }
        }
    }
}
