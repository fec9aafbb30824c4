/*
 * Hosts two report viewers behind one toolbar: a Crystal Reports viewer (crviewer) and an SSRS
 * WinForms ReportViewer (SSRS), plus a Telerik grid (SearchGrid) for tabular results. Crystal
 * documents arrive through an event-aggregator event, and the view model in DataContext decides
 * through IsSSRSReport which viewer the shared navigation, page-info and print buttons act on.
 * Crystal reports print through the report engine after a WinForms or WPF print dialog. SSRS
 * reports are rendered into one in-memory EMF stream per page and then drawn page by page through
 * a PrintDocument. After a successful print, the view model is told when logging was requested,
 * and the grid can be exported to CSV or Excel or emailed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Printing;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.WPF.ClientServices.Container;
using Jury.WPF.ClientServices.MessageboxService;
using Jury.WPF.ClientServices.ServiceLocator;
using Jury.WPF.Events;
using Jury.WPF.Utility;
using Jury.WPF.ViewModels;
using Microsoft.Practices.Prism.Events;
using Microsoft.Reporting.WinForms;
using SAPBusinessObjects.WPF.Viewer;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Jury.WPF.Views
{
    /// <summary>
    /// Interaction logic for ReportsView.xaml
    /// </summary>
    public partial class ReportsView : UserControl, IUnSubscribe
    {
        /// <summary>
        /// True from the SSRS viewer's RenderingBegin until its RenderingComplete, exposed through
        /// SSRSISRendering and cleared when the viewer is replaced.
        /// </summary>
        private bool _ssrsRendering = false;
        /// <summary>
        /// Cleared at the start of PrintSSRSReport and set only after printDoc.Print returns
        /// without throwing; PrintTheReport reads it to decide whether to log the print.
        /// </summary>
        private bool _ssrsPrinted = false;
        /// <summary>
        /// Last constructed instance, returned by GetInstance; each new ReportsView overwrites it.
        /// </summary>
        private static ReportsView _this;
        private IMessageBoxService _messageBoxService;
        private bool _last = false;
		/// <summary>
		/// Index into m_streams of the next EMF page PrintPage will draw; set to the first page of
		/// the range before each print job.
		/// </summary>
		private int m_currentPageIndex;
		/// <summary>
		/// Index into m_streams just past the last page of the range to print.
		/// </summary>
		private int m_endPageIndex;
		/// <summary>
		/// One MemoryStream per rendered EMF page in page order, filled by CreateStream during
		/// Export and replaced by a new list on every Export.
		/// </summary>
		private IList<Stream> m_streams;

        /// <summary>
        /// _this is set before anything else so GetInstance returns this view even while XAML
        /// loading and subscriptions run.
        /// </summary>
        public ReportsView()
        {
            _this = this;
            InitializeComponent();
            _messageBoxService = SimpleServiceLocator.Instance.Get<IMessageBoxService>();
            SubScribeToEvents();
            // Watches TotalPageNumber on this viewer core so that every change in the Crystal
            // report's page count sends the view to page one and refreshes the page info.
            DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromProperty(SAPBusinessObjects.WPF.Viewer.ViewerCore.TotalPageNumberProperty, typeof(SAPBusinessObjects.WPF.Viewer.ViewerCore));
            dpd.AddValueChanged(this.crviewer.ViewerCore, OnPageCountChanged);
            SSRS.RenderingBegin += new CancelEventHandler(SSRS_RenderingBegin);
            SSRS.RenderingComplete += new RenderingCompleteEventHandler(SSRS_RenderingComplete);
            crviewer.Owner = Window.GetWindow(this);
        }


        /// <summary>
        /// Returns null if no ReportsView has been constructed yet.
        /// </summary>
        public static ReportsView GetInstance()
        {
            return _this;
        }

        /// <summary>
        /// Null when DataContext is not a ReportsViewModel; the button handlers dereference it
        /// directly, so they need the view model set.
        /// </summary>
        public ReportsViewModel VM
        {
            get
            {
                var vm = this.DataContext as ReportsViewModel;
                return vm;
            }
        }

        /// <summary>
        /// Each subscription here must be matched in UnSubscribeToEvents so the aggregator stops
        /// calling this view.
        /// </summary>
        private void SubScribeToEvents() // Hook up events
        {
            GetEvent<RunReport>().Subscribe(RunReport);
            GetEvent<ZoomReport>().Subscribe(ZoomReport);
            GetEvent<RefreshReportParams>().Subscribe(RefreshFilter);
        }


        public void UnSubscribeToEvents()
        {
            GetEvent<RunReport>().Unsubscribe(RunReport);
            GetEvent<ZoomReport>().Unsubscribe(ZoomReport);
            GetEvent<RefreshReportParams>().Unsubscribe(RefreshFilter);
        }
        /// <summary>
        /// Goes through First_Click with null event args, so for an SSRS report it sets
        /// SSRS.CurrentPage to 1 instead of moving the Crystal viewer.
        /// </summary>
        void OnPageCountChanged(object sender, EventArgs e)
        {
            First_Click(this, null);
        }


        public void EnumVisual(Visual myVisual)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(myVisual); i++)
            {
                // Retrieve child visual at specified index value.
                Visual childVisual = (Visual)VisualTreeHelper.GetChild(myVisual, i);
                if (childVisual is TabControl)
                {
                    TabControl tb = (TabControl)childVisual;
                    if (tb != null && tb.Items != null && tb.Items.Count > 0 && tb.Items[0] is TabItem)
                    {
                        TabItem tab = (TabItem)(tb.Items[0]);
                    }
                }

                // Enumerate children of the child visual object.
                EnumVisual(childVisual);
            }
        }


        /// <summary>
        /// Shows the document in the Crystal viewer, then uses reflection on private fields to give
        /// the first document view a ToolTip object if it has none, and finally focuses the viewer.
        /// </summary>
        private void RunReport(ReportDocument doc)
        {
            crviewer.ViewerCore.ReportSource = doc;
            // GetField returns null when the private field is not found, which skips the whole
            // tooltip step.
            System.Reflection.FieldInfo tooltip = typeof(DocumentView).GetField("m_tooltip", BindingFlags.NonPublic | BindingFlags.Instance);
            if (tooltip != null)
            {
                System.Reflection.FieldInfo fi = typeof(ViewerCore).GetField("reportAlbum", BindingFlags.NonPublic | BindingFlags.Instance);

                // ViewCount must be above zero because ReportViews[0] is read below.
                if (fi != null && crviewer.ViewerCore.ViewCount > 0)
                {
                    object value = fi.GetValue(crviewer.ViewerCore);
                    var dv = (ReportAlbum)value;
                    DocumentView dv1 = dv.ReportViews[0];

                    // An existing tooltip is kept; only a missing one is created.
                    if (tooltip.GetValue(dv1) == null)
                    {
                        tooltip.SetValue(dv1, new ToolTip());
                    }
                }
            }

            // Focus only succeeds on a focusable element, so Focusable is set first.
            crviewer.Focusable = true;
            crviewer.Focus();

        }
        private void ZoomReport(int value)
        {
        }



        /// <summary>
        /// The synchronous Invoke at Background priority blocks until the dispatcher has handled
        /// all pending work of higher priority, such as layout and rendering, then runs the empty
        /// delegate. Without an Application it returns at once.
        /// </summary>
        public static void DoEvents()
        {
            if (Application.Current == null)
                return;

            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
        }

        /// <summary>
        /// Removes the view model's own subscriptions; the view's subscriptions are removed
        /// separately by UnSubscribeToEvents.
        /// </summary>
        public void RemoveEvents()
        {
            var bsvm = DataContext as ViewModelBase;
            if (bsvm != null)
            {
                bsvm.UnSubscribeToEvents();
            }
        }

        /// <summary>
        /// Resolved from the service container on every access rather than cached.
        /// </summary>
        protected IEventAggregator EventAggregator
        {
            get
            {
                return GetService<IEventAggregator>();
            }
        }

        protected T GetEvent<T>() where T : EventBase, new()
        {
            return EventAggregator.GetEvent<T>();
        }

        protected T GetService<T>() where T : class
        {
            return ServiceContainer.Instance.GetService<T>();
        }

        /// <summary>
        /// When the user may choose whether the print is logged, the print context menu opens
        /// instead of printing; otherwise the report prints and is logged.
        /// </summary>
        private void Print_Click(object sender, RoutedEventArgs e)
        {
            if (VM.AllowUserToLogPrinting)
            {
                printClick(this, null);
            }
            else
            {
                PrintTheReport(true);
            }
        }

        private void PrintReportWithLogging(object sender, RoutedEventArgs e)
        {
            PrintTheReport(true);
        }

        private void PrintReportWithoutLogging(object sender, RoutedEventArgs e)
        {
            PrintTheReport(false);
        }

        /// <summary>
        /// Takes one of three paths: SSRS, Crystal with the WinForms dialog when
        /// UseAltCrystalPrintDialog is set, or Crystal with the WPF dialog. Each calls
        /// ReportWasEmailedorPrinted(false) only after printing and only when logToJuror is true.
        /// </summary>
        private void PrintTheReport(bool logToJuror)
        {
            if (VM.IsSSRSReport)
            {
                // SSRS printing shows its own dialog; the log call runs only when PrintSSRSReport
                // actually sent the job to the printer.
                PrintSSRSReport();
                if (logToJuror && _ssrsPrinted)
                {
                    (this.DataContext as ReportsViewModel).ReportWasEmailedorPrinted(false);
                }
                return;
            }
            // The as cast yields null when the viewer's source is not a ReportDocument.
            ReportDocument reportDoc = crviewer.ViewerCore.ReportSource as ReportDocument;
            if (Singleton.Setting.UseAltCrystalPrintDialog)
            {
                // The dialog offers only all pages or a page range, and the settings chosen in it
                // go straight to PrintToPrinter.
                System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog { AllowCurrentPage = false, AllowSelection = false, AllowSomePages = true, AllowPrintToFile = false };
                if (printDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    reportDoc.PrintToPrinter(printDialog.PrinterSettings, new System.Drawing.Printing.PageSettings(printDialog.PrinterSettings), false);
                    if (logToJuror)
                    {
                        (this.DataContext as ReportsViewModel).ReportWasEmailedorPrinted(false);
                    }
                }
                return;
            }

            var fromPage = 1;
            // The last page number bounds the dialog's range; for example, a 12-page report gives
            // MinPage 1 and MaxPage 12.
            var toPage = reportDoc.FormatEngine.GetLastPageNumber(new ReportPageRequestContext());

            PrintDialog pd = new PrintDialog { MinPage = (uint)fromPage, MaxPage = (uint)toPage, PageRangeSelection = PageRangeSelection.AllPages, UserPageRangeEnabled = true };
            // Closing or cancelling the dialog returns without printing or logging.
            if (pd.ShowDialog() != true)
            {
                return;
            }
        

            // A PageTo of 0 or less keeps the last page found above; entering 3-5 prints pages 3
            // through 5.
            fromPage = pd.PageRange.PageFrom;
            if (pd.PageRange.PageTo > 0)
                toPage = pd.PageRange.PageTo;


            int numCopies = 1;

            // A missing or non-positive copy count falls back to one copy.
            numCopies = pd.PrintTicket.CopyCount.GetValueOrDefault();
            if (numCopies <= 0)
                numCopies = 1;

            bool collate = true;
            // A missing collation gives the enum's default value, which is not Collated, so
            // collation is turned off.
            Collation collation = pd.PrintTicket.Collation.GetValueOrDefault();
            if (collation != Collation.Collated)
                collate = false;
            // A failure to set the printer name is only logged, and printing goes ahead on the
            // report's current printer.
            try

            {
                reportDoc.PrintOptions.PrinterName = pd.PrintQueue.FullName;
            }
            catch (Exception e1)
            {
                TraceLogging.LogInfo("Print Exception: " + e1.ToString());

            }
            reportDoc.PrintToPrinter(numCopies, collate, fromPage, toPage);
            if (logToJuror)
            {
                (this.DataContext as ReportsViewModel).ReportWasEmailedorPrinted(false);
            }
        }
        private void Export_Click(object sender, RoutedEventArgs e)
        {
            crviewer.ViewerCore.ExportReport();
        }

        /// <summary>
        /// Sets the enabled state of the four navigation buttons and the "current of total" text
        /// for whichever viewer is active. For SSRS, an estimated count adds "?" and keeps Next and
        /// Last enabled because the total may still grow: page 3 of an estimated 5 shows "3 of 5?".
        /// With an actual count, page 5 of 5 disables Next and Last.
        /// </summary>
        public void UpdatePageInfo()
        {
            if (VM.IsSSRSReport)
            {
                // A total of zero means the page count is not known yet, so the text shows no
                // total and the forward buttons stay enabled.
                if (SSRS.GetTotalPages() == 0)
                {
                    firstSSRS.IsEnabled = SSRS.CurrentPage > 1;
                    previousSSRS.IsEnabled = SSRS.CurrentPage > 1;
                    nextSSRS.IsEnabled = true;
                    lastSSRS.IsEnabled = true;
                    pageinfoSSRS.Text = "1 of ";
                }
                else
                {
                    pageinfoSSRS.Text = SSRS.CurrentPage.ToString() + " of " + SSRS.GetTotalPages().ToString();
                }
                // This overload reports whether the page count is an estimate or the actual count.
                PageCountMode pc;
                SSRS.GetTotalPages(out pc);
                if (pc == PageCountMode.Estimate)
                {
                    pageinfoSSRS.Text = pageinfoSSRS.Text + "?";
                    firstSSRS.IsEnabled = SSRS.CurrentPage > 1;
                    previousSSRS.IsEnabled = SSRS.CurrentPage > 1;
                    nextSSRS.IsEnabled = true;
                    lastSSRS.IsEnabled = true;
                }
                else
                {
                    firstSSRS.IsEnabled = SSRS.CurrentPage > 1;
                    previousSSRS.IsEnabled = SSRS.CurrentPage > 1;
                    nextSSRS.IsEnabled = SSRS.CurrentPage < SSRS.GetTotalPages() && SSRS.GetTotalPages() > 0;
                    lastSSRS.IsEnabled = SSRS.CurrentPage < SSRS.GetTotalPages() && SSRS.GetTotalPages() > 0;
                }
                return;
            }

            // The Crystal path guards against the viewer or its core being absent before reading
            // page numbers.
            if (crviewer == null || crviewer.ViewerCore == null)
                return;
            // A Crystal total of zero is treated as not known yet: the backward buttons are
            // disabled and the forward ones enabled.
            if (crviewer.ViewerCore.TotalPageNumber == 0)
            {
                first.IsEnabled = false;
                previous.IsEnabled = false;
                next.IsEnabled = true;
                last.IsEnabled = true;
                pageinfo.Text = "1 of  ";
            }
            else
            {
                first.IsEnabled = crviewer.ViewerCore.CurrentPageNumber > 1;
                previous.IsEnabled = crviewer.ViewerCore.CurrentPageNumber > 1;
                next.IsEnabled = crviewer.ViewerCore.CurrentPageNumber < crviewer.ViewerCore.TotalPageNumber && crviewer.ViewerCore.TotalPageNumber > 0;
                last.IsEnabled = crviewer.ViewerCore.CurrentPageNumber < crviewer.ViewerCore.TotalPageNumber && crviewer.ViewerCore.TotalPageNumber > 0;
                pageinfo.Text = crviewer.ViewerCore.CurrentPageNumber.ToString() + " of " + crviewer.ViewerCore.TotalPageNumber.ToString();
            }
        }

        /// <summary>
        /// Also called from OnPageCountChanged with null sender arguments.
        /// </summary>
        private void First_Click(object sender, RoutedEventArgs e)
        {
            if (VM.IsSSRSReport)
            {
                SSRS.CurrentPage = 1;
            }
            else
            {
                crviewer.ViewerCore.ShowFirstPage();
            }
            UpdatePageInfo();
        }

        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            if (VM.IsSSRSReport)
            {
                // Keeps the SSRS page from going below 1.
                if (SSRS.CurrentPage > 1)
                    SSRS.CurrentPage--;
            }
            else
            {
                crviewer.ViewerCore.ShowPreviousPage();
            }
            UpdatePageInfo();
        }

        /// <summary>
        /// Does nothing when the active report has zero or one page; otherwise asks for a page
        /// number in a Telerik prompt, which OnPromptChoosePageSelection handles.
        /// </summary>
        private void GotoPage_Click(object sender, RoutedEventArgs e)
        {

            if (VM.IsSSRSReport)
            {
                if (SSRS.GetTotalPages() <= 1)
                    return;
            }
            else
            {
                if (crviewer.ViewerCore.TotalPageNumber <= 1)
                    return;
            }

            DialogParameters parms = new DialogParameters();
            parms.Content = "Navigate to Page #";
            parms.Closed = OnPromptChoosePageSelection;
            parms.Owner = Application.Current.MainWindow;
            parms.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(parms);
            UpdatePageInfo();
        }
        private void OnPromptChoosePageSelection(object sender, WindowClosedEventArgs e)
        {

            // A null or empty result, as from a cancelled prompt, does nothing. TryParse leaves
            // page at 0 for non-numeric text, which then fails the range check: typing "abc" on a
            // 12-page report shows "Item # must be between 1 and 12".
            if (e.PromptResult != null && e.PromptResult != string.Empty)
            {
                int page;
                Int32.TryParse(e.PromptResult, out page);
                if (VM.IsSSRSReport)
                {
                    if (page < 1 || page > SSRS.GetTotalPages())
                    {
                        _messageBoxService.Show("Item # must be between 1 and " + SSRS.GetTotalPages().ToString(), "Invalid Page Number", GenericMessageBoxButton.Ok);
                        return;
                    }
                    SSRS.CurrentPage = page;
                }
                else
                {
                    if (page < 1 || page > crviewer.ViewerCore.TotalPageNumber)
                    {
                        _messageBoxService.Show("Item # must be between 1 and " + crviewer.ViewerCore.TotalPageNumber.ToString(), "Invalid Page Number", GenericMessageBoxButton.Ok);
                        return;
                    }
                    // Focus returns to the viewer after the jump.
                    crviewer.ViewerCore.ShowNthPage(page);
                    crviewer.Focus();
                }
                UpdatePageInfo();
            }
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            if (VM.IsSSRSReport)
            {
                // Keeps the SSRS page from going past the current total.
                if (SSRS.CurrentPage < SSRS.GetTotalPages())
                    SSRS.CurrentPage++;
            }
            else
            {
                crviewer.ViewerCore.ShowNextPage();
            }
            UpdatePageInfo();
        }

        /// <summary>
        /// For SSRS, the count mode is switched to Actual so GetTotalPages returns the real last
        /// page, the viewer moves there, and the mode returns to Estimate.
        /// </summary>
        private void Last_Click(object sender, RoutedEventArgs e)
        {
            if (VM.IsSSRSReport)
            {
                SSRS.PageCountMode = PageCountMode.Actual;
                if (e != null)
                    _last = true;
                SSRS.CurrentPage = SSRS.GetTotalPages();
                SSRS.PageCountMode = PageCountMode.Estimate;
            }
            else
            {
                crviewer.ViewerCore.ShowLastPage();
            }
            UpdatePageInfo();
        }


        /// <summary>
        /// True while the SSRS viewer is rendering.
        /// </summary>
        public bool SSRSISRendering
        {
            get { return _ssrsRendering; }
        }

        void SSRS_RenderingBegin(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TraceLogging.LogInfo("Rendering Start");
            _ssrsRendering = true;
        }

        void SSRS_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            TraceLogging.LogInfo("Rendering End");
            _ssrsRendering = false;
        }

        /// <summary>
        /// Replaces every filter on the ReportParameters grid with a single filter that keeps rows
        /// whose Visible column equals "True".
        /// </summary>
        private void RefreshFilter(bool value)
        {
            ReportParameters.FilterDescriptors.Clear();
            FilterDescriptor fd1 = new FilterDescriptor("Visible", Telerik.Windows.Data.FilterOperator.IsEqualTo, "True", true);
            ReportParameters.FilterDescriptors.Add(fd1);
        }


        private void ExportToCSV(object sender, RoutedEventArgs e)
        {
            // A grid without columns means no report has run yet.
            if (SearchGrid.Columns.Count == 0)
            {
                _messageBoxService.Show("Please run the report before printing", "Nothing to Print");
                return;
            }

            // A ReportGridPrintPreview setting of 1 turns this action into a landscape print
            // preview two pages wide; any other value exports to CSV.
            if (Singleton.Setting.ReportGridPrintPreview == 1)
            {
                SearchGrid.PrintPreview(System.Printing.PageOrientation.Landscape, PrintExtensions.ZoomType.TwoWide);
            }
            else
            {
                ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(SearchGrid, false, false, "", null);

            }

        }
        private void ExportToExcel(object sender, RoutedEventArgs e)
        {
            if (SearchGrid.Columns.Count == 0)
            {
                _messageBoxService.Show("Please run the report before exporting to excel", "Nothing to Export");
                return;
            }

            // Same call as the CSV path in ExportToCSV except that the first flag is true.
            ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(SearchGrid, true, false, "", null);
        }
        private void EmailCSV(object sender, RoutedEventArgs e)
        {
            if (SearchGrid.Columns.Count == 0)
            {
                _messageBoxService.Show("Please run the report before Emailing", "Nothing to Email");
                return;
            }
            // The null-conditional chain yields a null file name when no report is selected.
            String vFileName = VM?.SelectedReport?.SimpleFileSafeDescription;
            // The export returns the file name that is then passed to EmailReportToOther.
            vFileName = ViewModelExportGridToFileFormat.ViewModelExportGridToFile.ExportToCSV(SearchGrid, false, true, vFileName, VM.SelectedReport);
            VM.EmailReportToOther(0, vFileName);
        }

        /// <summary>
        /// Opens the "printlist" context menu from this control's resources, placed at the sender.
        /// </summary>
        private void printClick(object sender, RoutedEventArgs e) // for Print Button
        {
            ContextMenu cm = this.FindResource("printlist") as ContextMenu;
            cm.PlacementTarget = sender as Button;
            cm.IsOpen = true;
        }

        /// <summary>
        /// Render callback for Export: each call creates a MemoryStream and appends it to
        /// m_streams, so the list keeps the order in which pages are rendered.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Each call draws one page, scaled to the full page bounds over a white background,
            // then moves to the next stream; HasMorePages stops the job after the range's last page.
            Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);

            // The rectangle spans the whole physical page as given by PageBounds.
            Rectangle adjustedRect = new Rectangle(
                ev.PageBounds.Left,
                ev.PageBounds.Top,
                ev.PageBounds.Width,
                ev.PageBounds.Height);

            // Draw a white background for the report
            ev.Graphics.FillRectangle(System.Drawing.Brushes.White, adjustedRect);

            // Draw the report content
            ev.Graphics.DrawImage(pageImage, adjustedRect);

            // For pages 2 to 3 of 5, the index starts at 1 and the end at 3: the first call draws
            // index 1 and continues, and the second draws index 2 and stops.
            m_currentPageIndex++;
            ev.HasMorePages = (m_currentPageIndex < m_endPageIndex);
        
        }

        /// <summary>
        /// Renders the local report with the Image renderer in EMF format, sending each page to a
        /// new stream through CreateStream, then rewinds every stream so Metafile reads it from the
        /// start.
        /// </summary>
        private void Export(LocalReport report, int width, int height, int mtop, int mleft, int mright, int mbottom)
        {

            string deviceInfo =
              @"<DeviceInfo>
                    <OutputFormat>EMF</OutputFormat>
                </DeviceInfo>";
            // A fresh list is created before rendering so pages from an earlier print do not mix
            // in.
            m_streams = new List<Stream>();
            Warning[] warnings;
            report.Render("Image", deviceInfo, CreateStream, out warnings);
            foreach (Stream stream in m_streams)
                stream.Position = 0;
        }
        public void PrintSSRSReport(int copies = 1, string printername = "", int startpage = -1, int endpage = -1, bool collate = false)
		{
            // An empty printer name means ask the user; cancelling the dialog returns without
            // printing. The dialog's page range, copy count and collation replace the arguments.
            _ssrsPrinted = false;
            if (printername == "")
            {
                PrintDialog pd = new PrintDialog { PageRangeSelection = PageRangeSelection.AllPages, UserPageRangeEnabled = true };
                if(pd.ShowDialog() != true)
                {
                    return;
                }
                printername = pd.PrintQueue.FullName;
                // A null copy count in the ticket keeps the copies argument.
                copies = pd.PrintTicket.CopyCount ?? copies;
                collate = pd.PrintTicket.Collation == Collation.Collated;
                // Only a user-chosen page range overrides the arguments; otherwise they stay -1
                // and the whole report prints.
                if (pd.PageRangeSelection == PageRangeSelection.UserPages)
                {
                    startpage = pd.PageRange.PageFrom;
                    endpage = pd.PageRange.PageTo;
                }
            }
			try
			{
                SSRS.PrinterSettings.PrinterName = printername;
                Export(SSRS.LocalReport, SSRS.PrinterSettings.DefaultPageSettings.PaperSize.Width, SSRS.PrinterSettings.DefaultPageSettings.PaperSize.Height, SSRS.PrinterSettings.DefaultPageSettings.Margins.Top, SSRS.PrinterSettings.DefaultPageSettings.Margins.Left, SSRS.PrinterSettings.DefaultPageSettings.Margins.Right, SSRS.PrinterSettings.DefaultPageSettings.Margins.Bottom);
				// A render with no pages throws into the catch below, which logs it and shows the
				// message.
				if (m_streams == null || m_streams.Count == 0)
					throw new Exception("Error: no stream to print.");

				PrintDocument printDoc = new PrintDocument();
				// The PrintDocument uses the SSRS viewer's own PrinterSettings object, so the
				// copies and collation set next are written to it.
				printDoc.PrinterSettings = SSRS.PrinterSettings;
				printDoc.PrinterSettings.Copies = (short)copies;
				printDoc.PrinterSettings.Collate = collate;
				
				printDoc.PrintPage += PrintPage;
				// Must be set before Print so PrintPage starts at the range's first page each job;
				// a start or end page below 1 means the first or last page.
				m_currentPageIndex = startpage > 0 ? startpage - 1 : 0;
				// With startpage 2 and endpage 10 on a 6-page render, the indices run from 1 to 6,
				// so pages 2 through 6 print.
				m_endPageIndex = endpage > 0 ? Math.Min(endpage, m_streams.Count) : m_streams.Count;
				printDoc.Print();
				_ssrsPrinted = true;
                
                
        	}
			catch(Exception e)
			{
                string s = e.ToString();
                TraceLogging.LogInfo("Print Exception: " + s);
                _messageBoxService.Show(e.Message, "Print Error");
			}
		}

		/// <summary>
		/// Triggers the view model's first refresh once the control has loaded, so DataContext must
		/// be a ReportsViewModel by then.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ReportsViewModel vm = this.DataContext as ReportsViewModel;
            vm.FirstTimeRefresh();
        }

        public void CreateNewSSRSReport()
        {
            // The hosted viewer is disposed and replaced, and the new one placed back in the host.
            // The rendering event handlers are attached to the new instance as well.
            SSRS.Dispose();
            SSRS = new Microsoft.Reporting.WinForms.ReportViewer { ShowRefreshButton = false, Name = "SSRS" };
            // Cleared so SSRSISRendering does not carry state over from the disposed viewer.
            _ssrsRendering = false;
            SSRS.RenderingBegin += new CancelEventHandler(SSRS_RenderingBegin);
            SSRS.RenderingComplete += new RenderingCompleteEventHandler(SSRS_RenderingComplete);
            HolderForSSRS.Child = SSRS;
        }
    }
}
