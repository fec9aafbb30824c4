/*
 * Runs a cash-payment screen for one juror at a time: a typed or card-swiped lookup value is
 * resolved to a juror, either as a "pool,juror number" pair, a numeric pool-juror barcode or
 * driver's-license text. That juror's payment data is then loaded through the payments view model
 * held in Parms. From there a cash batch can be created, receipted and signed, voided, un-voided
 * or reopened. The selected juror, its pool juror record and the selected payment batch are the
 * shared state. Their setters raise change notifications for the computed properties the view
 * binds to. Most long steps call DisplayMessage first and clear IsBusy in a finally block, so the
 * busy overlay is painted before blocking work and removed even on early return. Parms must be set
 * before the lookup, clear, payment, open and void commands run, because they dereference
 * Parms.PaymentsVM directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Jury.Domain.Entities;
using Jury.WPF.ClientServices;
using Jury.WPF.Events;
using Jury.WPF.Views;
using Jury.Domain;
using Jury.WPF.Utility;
using Jury.ServiceAgent;
using Jury.Infrastructure.CrossCutting.Utilities;

namespace Jury.WPF.ViewModels
{
    /// <summary>
    /// Declares its own PropertyChanged event and raises it by hand in each setter, so the string
    /// names passed must match the bound property names exactly.
    /// </summary>
    public class CashPaymentViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Swipe reader; created only when not in design mode and the swipe setting is non-empty,
        /// otherwise it stays null until StartListening creates it.
        /// </summary>
        private SerialEater _serialPort;

        /// <summary>
        /// Stamped at the start of CreateJurorPayment; ShowReport measures the time from this stamp
        /// to the signature step for the trace log.
        /// </summary>
        private DateTime _beginSearch;
        private string _processingMessage = "Processing...";

        public event PropertyChangedEventHandler PropertyChanged;

        private bool _isBusy = false;

        /// <summary>
        /// Carries the shared payments view model; nearly every command reaches the batch and
        /// pool-juror data through Parms.PaymentsVM.
        /// </summary>
        private CashPaymentsParms _parms = null;
        private Juror _selectedJuror = null;
        /// <summary>
        /// Pool-juror record that matches SelectedJuror, set by the lookup paths, BrowseJuror and
        /// OpenExistingBatch; setting SelectedJuror or clearing the juror leaves it unchanged, and
        /// JurorIDInfo, PaymentInfo, EditJuror, ShowDocuments and ShowJurorScreen read it.
        /// </summary>
        private PoolJuror _poolJuror = null;
        /// <summary>
        /// Re-entry guard for GenerateJurorReceipt: a second invocation while a receipt is being
        /// built, for example while the signature dialog is open, returns at once.
        /// </summary>
        private bool _generatingReceipt = false;

        private string _lookupID = "";
        private bool _previousPaymentFound = false;

        /// <summary>
        /// Filtered copy of the payments view model's batch holding only this juror's checks, or a
        /// batch just created; drives the void, receipt and info properties.
        /// </summary>
        private PaymentBatch _selectedPaymentBatch = null;
        private PaymentCheck _selectedPaymentCheck = null;
        /// <summary>
        /// Re-entry guard for CreateJurorPayment, reset in its outer finally so an early return
        /// also releases it.
        /// </summary>
        private bool _creatingPayment = false;

      
        /// <summary>
        /// Print menu items, built on first read of PrintList and reused after that.
        /// </summary>
        private ObservableCollection<ContextMenuVM> _printList;


        /// <summary>
        /// Starts listening to the swipe device when a swipe setting exists; each swipe goes to
        /// Port_Data.
        /// </summary>
        public CashPaymentViewModel()
        {
            if (!NavigationController.IsInDesignMode && !Singleton.DLSwipe.IsEmpty())
            {
                _serialPort = new SerialEater();
                _serialPort.Listen(Singleton.DLSwipe);
                _serialPort.DataRead += Port_Data;
            }
        }

        /// <summary>
        /// Pauses the swipe reader; does nothing when no swipe setting exists or no reader was
        /// created.
        /// </summary>
        public void StopListening()
        {
            if (!Singleton.DLSwipe.IsEmpty())
            {
                if (_serialPort != null)
                {
                    _serialPort.StopListening();
                }
            }
        }

        /// <summary>
        /// Creates and subscribes the reader only if none exists, so the DataRead handler is
        /// attached once, then resumes listening.
        /// </summary>
        public void StartListening()
        {
            if (!Singleton.DLSwipe.IsEmpty())
            {
                if (_serialPort == null)
                {
                    _serialPort = new SerialEater();
                    _serialPort.Listen(Singleton.DLSwipe);
                    _serialPort.DataRead += Port_Data;
                }

                _serialPort.StartListening();
            }
        }

        /// <summary>
        /// A swipe replaces the lookup field and runs the same lookup as the lookup command.
        /// </summary>
        private void Port_Data(string data)
        {
            LookupID = data;
            LookupJuror();
        }


        public Boolean IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        public String ProcessingMessage
        {
            get { return _processingMessage; }
            set
            {
                _processingMessage = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("ProcessingMessage"));
            }
        }

        /// <summary>
        /// Invoke is synchronous, and an empty action queued at Background priority runs only after
        /// higher-priority queued work such as layout and render, so the busy overlay and message
        /// repaint before the caller blocks the UI thread.
        /// </summary>
        public static void DoEvents()
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(() => { }));
        }

        /// <summary>
        /// Shows the busy overlay with the given text and pumps the dispatcher once; callers reset
        /// IsBusy themselves when done.
        /// </summary>
        public void DisplayMessage(String message)
        {
            if (!IsBusy)
            {
                IsBusy = true;
            }

            ProcessingMessage = message;
            DoEvents();
        }

        /// <summary>
        /// Assigning Parms whose payments view model already has a batch selected opens that batch
        /// at once, before the Parms notification is raised.
        /// </summary>
        public CashPaymentsParms Parms
        {
            get { return _parms; }
            set 
            { 
                _parms = value;
                if (_parms != null && _parms.PaymentsVM != null && _parms.PaymentsVM.SelectedPaymentBatch != null)
                {
                    OpenExistingBatch();
                }

                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("Parms"));
            }
        }

        /// <summary>
        /// Each read returns a new DelegateCommand wrapping the method; the other command
        /// properties below work the same way.
        /// </summary>
        public ICommand LookupJurorCommand
        {
            get
            {
                return new DelegateCommand(LookupJuror);
            }
        }

        public String LookupID
        {
            get { return _lookupID; }
            set
            {
                _lookupID = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("LookupID"));
            }
        }

        /// <summary>
        /// Clears any shown batch, closes the payments batch, rejects blank input, resolves the
        /// juror, then loads its payment data and returns focus to the lookup field.
        /// </summary>
        private void LookupJuror()
        {
            DateTime started = DateTime.Now;
            TraceLogging.LogInfo("LookupJuror - Start");

            SelectedPaymentBatch = null;
            SelectedPaymentCheck = null;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("PaymentInfo"));

            // Closing the shared batch here keeps a batch from a previous juror from being
            // refreshed into this juror's view.
            Parms.PaymentsVM.CloseBatch();

            // Blank input and a lone zero are rejected; " 0 " trims to "0" and is rejected too.
            if (LookupID.IsEmpty() || LookupID.NullSafeTrim() == "0")
            {
                SelectedJuror = null;
                _messageBoxService.Show("Enter a number to lookup", "Invalid number", MessageboxService.GenericMessageBoxButton.Ok, CashPaymentsView.GetInstance(), false);
                LookupID = "";
                return;
            }

            // The finally clears the busy overlay on the not-found return and on exceptions as
            // well as on success.
            try
            {
                DisplayMessage("Searching for Juror...");

                Juror juror = GetJurorByBarCodeORDLNumber(LookupID);

                if (juror == null || juror.Id <= 0)
                {
                    SelectedJuror = null;
                    // The message shows the license portion when GetDLPart extracts one, otherwise
                    // the raw input.
                    string DLNumber = Pool.GetDLPart(LookupID);

                    string lookupnumber = LookupID;
                    if (!DLNumber.IsEmpty())
                    {
                        lookupnumber = DLNumber;
                    }

                    // When the lookup went through the browse window, BrowseJuror has already
                    // emptied LookupID, so no not-found message is shown here.
                    if (!LookupID.IsEmpty())
                    {
                        LookupID = "";
                        _messageBoxService.Show("Lookup number: " + lookupnumber + " Not Found", "Invalid number", MessageboxService.GenericMessageBoxButton.Ok, CashPaymentsView.GetInstance(), false);
                    }
                    return;
                }

                SelectedJuror = juror;
                LookupID = "";
                // GetJurorPaymentData clears IsBusy in its own finally; the finally below clears
                // it again.
                GetJurorPaymentData();

                this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.CashPayment_LookupField, this));

                DateTime ended = DateTime.Now;
                TimeSpan interval = ended.Subtract(started);
                // Argument {1} is the total milliseconds and {0} is the TimeSpan Seconds component
                // (0–59); 1,250 ms logs as "1250 Miliseconds (1 Seconds)". The same format is used
                // by the other timing logs.
                string time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", interval.Seconds, interval.TotalMilliseconds);

                TraceLogging.LogInfo("LookupJuror - End");
                TraceLogging.LogInfo("    LookupJuror - Time " + time);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Besides its own name, raises every property computed from the juror so bound controls
        /// re-read them.
        /// </summary>
        public Juror SelectedJuror
        {
            get { return _selectedJuror; }
            set
            {
                _selectedJuror = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedJuror"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ShowJuror"));
                    PropertyChanged(this, new PropertyChangedEventArgs("NotShowJuror"));

                    PropertyChanged(this, new PropertyChangedEventArgs("JurorIDInfo"));

                    PropertyChanged(this, new PropertyChangedEventArgs("ReceiptDocumentExists"));
                    PropertyChanged(this, new PropertyChangedEventArgs("NeedToGenerateReceipt"));

                    PropertyChanged(this, new PropertyChangedEventArgs("CanVoid"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanUnVoid"));
                }
            }
        }

        /// <summary>
        /// Routes the lookup: text with a comma is a pool and juror number pair; text that does not
        /// parse to a non-zero number is a license number; a number is first tried as a pool-juror
        /// barcode and then as a license number. Example: "12,34" goes to pool 12, juror number 34;
        /// "A123" parses to 0 and goes to the license search.
        /// </summary>
        public Juror GetJurorByBarCodeORDLNumber(string lookupID)
        {
            if (LookupID.NullSafeTrim().Contains(","))
            {
                return LookupByPoolJurorNumber(lookupID);
            }

            long jurorid = 0;
            // TryParse leaves jurorid at 0 when the text is not a whole number, which sends it
            // down the license path.
            Int64.TryParse(lookupID, out jurorid);

            if (jurorid == 0)
            {
                //we have a dl number
                return GetJurorByDLNumber(lookupID);
            }

            // The number is taken as a PoolJuror Id; a miss falls through to the license search
            // with the same text.
            Juror juror = GetJurorByBarcodeID(jurorid);
            if (juror != null)
            {
                return juror;
            }

            // No Juror was found via the Barcode Id.
            // Try Searching for DL Number with ID
            return GetJurorByDLNumber(lookupID);
        }
  
        /// <summary>
        /// Requires exactly two comma-separated parts that both parse to non-zero numbers;
        /// "12,34,5" has three parts and returns null. _poolJuror is set only when a juror is
        /// found.
        /// </summary>
        public Juror LookupByPoolJurorNumber(string lookup)
        {
            string[] cp = lookup.Split(',');
            if (cp.Length != 2)
            {
                return null;
            }

            long poolid = 0;
            long jurorNumber = 0;
            Int64.TryParse(cp[0], out poolid);
            Int64.TryParse(cp[1], out jurorNumber);

            if (poolid == 0 || jurorNumber == 0)
            {
                return null;
            }

            Pool p = ServiceLocator.PanelManagementService.GetPool(poolid);
            // A pool juror without a juror number compares as 0, which never equals the non-zero
            // number requested.
            PoolJuror pj = p.PoolJurors.FirstOrDefault(t => t.JurorNumber.GetValueOrDefault() == jurorNumber);

            if (pj != null)
            {
                // A pool juror with no linked juror id yields null, the same as not found.
                if (pj.JurorId.GetValueOrDefault() > 0)
                {
                    Juror juror = ServiceLocator.JurorService.ById(pj.JurorId.GetValueOrDefault());
                    if (juror == null || juror.Id == 0)
                    {
                        return null;
                    }

                    _poolJuror = pj;
                    return juror;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches by the license portion of the input, or the whole input when no portion is
        /// extracted. No hits gives null; several hits open the browse window seeded with the
        /// number; one hit is returned together with its latest pool juror.
        /// </summary>
        public Juror GetJurorByDLNumber(string lookupID)
        {
            string DLNumber = Pool.GetDLPart(lookupID);
            if (DLNumber.IsEmpty())
            {
                DLNumber = lookupID;
            }

            JurorSearchFilter filter = new JurorSearchFilter();
            filter.SearchType = JurorSearchType.DLNumber;
            filter.SearchText = DLNumber;
            List<Juror> jurors = ServiceLocator.JurorManagementService.GetJurorsBySearchFilter(filter);

            if (jurors == null || jurors.Count == 0)
            {
                return null;
            }

            if (jurors.Count > 1)
            {
                // Show browse window, seed with DL Number
                BrowseJuror(DLNumber);
                // Returns whatever SelectedJuror holds after the browse window closes; BrowseJuror
                // with a non-empty number skips loading payment data because LookupJuror does that
                // after this returns.
                return SelectedJuror;
            }

            // Return the juror
            List<PoolJuror> pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(jurors[0].Id);
            // Takes the highest-Id pool juror not moved to another pool (MovedToPoolId null or 0);
            // with Ids 5 (moved), 7 and 8 it picks 8, and it gives null if all were moved.
            _poolJuror = pjs
                    .Where(r => r.MovedToPoolId.GetValueOrDefault() == 0)
                    .OrderByDescending(x => x.Id)
                    .FirstOrDefault();

            return jurors[0];
        }

        /// <summary>
        /// Treats the scanned number as a PoolJuror Id and returns its juror, storing the pool
        /// juror in _poolJuror only when both records exist.
        /// </summary>
        public Juror GetJurorByBarcodeID(long lookupID)
        {
            PoolJuror poolJuror = ServiceLocator.PoolJurorService.ById(lookupID);
            if (poolJuror == null || poolJuror.Id == 0)
            {
                return null;
            }

            Juror juror = ServiceLocator.JurorService.ById(poolJuror.JurorId.GetValueOrDefault());
            if (juror == null || juror.Id == 0)
            {
                return null;
            }

            _poolJuror = poolJuror;
            return juror;
        }

        public PoolJuror GetPoolJuror()
        {
            return _poolJuror;
        }

        /// <summary>
        /// With no pool juror it shows only the juror id, or empty text when no juror is selected;
        /// otherwise it shows pool id, juror number and juror id, the last empty when no juror is
        /// selected.
        /// </summary>
        public String JurorIDInfo
        {
            get
            {
                if (_poolJuror == null)
                {
                    if (SelectedJuror != null)
                    {
                        return "Juror ID = " + SelectedJuror.Id.ToString();
                    }
                    return "";
                }

                return "Pool ID = " + _poolJuror.PoolId.GetValueOrDefault().ToString() +
                    "   Juror Number = " + _poolJuror.JurorNumber.ToString() +
                    "   Juror ID = " + SelectedJuror?.Id.ToString();
            }
        }

        public Boolean ShowJuror
        {
            get
            {
                return SelectedJuror != null;
            }
        }

        public Boolean NotShowJuror
        {
            get
            {
                return !ShowJuror;
            }
        }

        public ICommand ClearJurorCommand
        {
            get
            {
                return new DelegateCommand(ClearJuror);
            }
        }

        /// <summary>
        /// Resets the lookup, the selected juror and batch, closes the shared batch and refocuses
        /// the lookup field.
        /// </summary>
        public void ClearJuror()
        {
            SelectedJuror = null;
            LookupID = "";

            SelectedPaymentBatch = null;
            SelectedPaymentCheck = null;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("PaymentInfo"));

            Parms.PaymentsVM.CloseBatch();

            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.CashPayment_LookupField, this));
        }

        public ICommand BrowseJurorCommand
        {
            get
            {
                return new DelegateCommand(BrowseJuror);
            }
        }

        private void BrowseJuror()
        {
            BrowseJuror("");
        }

        /// <summary>
        /// Opens the juror search window with the license number as its seed; a returned JurorID
        /// above 0 means a juror was picked. The lookup field is cleared and focus restored whether
        /// or not one was picked.
        /// </summary>
        private void BrowseJuror(string dlnumber)
        {
            SearchJurorsParms searchParms = new SearchJurorsParms();
            searchParms.DLNumber = dlnumber.NullSafeTrim();
            searchParms = NavigationController.ShowSearchJurorsWindow(searchParms);
            if (searchParms.JurorID > 0)
            {
                SelectedJuror = searchParms.Juror;
                List<PoolJuror> pjs = ServiceLocator.JurorManagementService.GetLastPoolJurorsForJuror(SelectedJuror.Id);
                // Same latest-unmoved pool-juror rule as the license lookup.
                _poolJuror = pjs
                    .Where(r => r.MovedToPoolId.GetValueOrDefault() == 0)
                    .OrderByDescending(x => x.Id)
                    .FirstOrDefault();

                // If we just started on this screen, don't get the payment data yet...
                if (dlnumber.IsEmpty())
                {
                    GetJurorPaymentData();
                }
            }
            LookupID = "";

            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.CashPayment_LookupField, this));
        }

        /// <summary>
        /// Shows an already-open batch, but only a cash batch with exactly one check; the juror and
        /// pool juror come from that check. The busy message is shown before the checks, and the
        /// finally clears it on every early return.
        /// </summary>
        public void OpenExistingBatch()
        {
            try
            {
                DisplayMessage("Opening...");
                if (_parms == null || _parms.PaymentsVM == null || _parms.PaymentsVM.SelectedPaymentBatch == null)
                {
                    return;
                }

                if (_parms.PaymentsVM.SelectedPaymentBatch.BatchPaymentType != PaymentBatchType.Cash)
                {
                    return;
                }

                if (_parms.PaymentsVM.SelectedPaymentBatch.PaymentChecks.Count != 1)
                {
                    return;
                }

                this.SelectedJuror = _parms.PaymentsVM.SelectedPaymentBatch.PaymentChecks[0].PoolJuror.Juror;
                this._poolJuror = _parms.PaymentsVM.SelectedPaymentBatch.PaymentChecks[0].PoolJuror;

                // Uses the data already in the payments view model rather than reloading it.
                RefreshJurorPaymentData();
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand PrintJurorReceiptCommand
        {
            get
            {
                return new DelegateCommand(PrintJurorReceipt);
            }
        }

        /// <summary>
        /// Printing goes through the documents window, which preselects the document tied to the
        /// current batch.
        /// </summary>
        private void PrintJurorReceipt()
        {
            ShowDocuments();
        }

        public ICommand GenerateJurorReceiptCommand
        {
            get
            {
                return new DelegateCommand(GenerateJurorReceipt);
            }
        }

        /// <summary>
        /// Builds the cash receipt report for the selected juror; SelectedJuror must be set.
        /// </summary>
        private void GenerateJurorReceipt()
        {
            if (_generatingReceipt)
            {
                return;
            }

            try
            {
                _generatingReceipt = true;
                ShowReport("JurorCashReceipt", "jurorid", SelectedJuror.Id.ToString());
            }
            finally
            {
                _generatingReceipt = false;
            }
        }

        /// <summary>
        /// Opens the report, collects the juror's signature, then, depending on the settings, saves
        /// the receipt to the juror's documents and prints it. The report must be opened before
        /// GetSignature, which reads the selected report from the reports view model.
        /// </summary>
        private void ShowReport(string programcontrol, string param, string value)
        {
            try
            {
                DateTime started = DateTime.Now;
                TraceLogging.LogInfo("GeneratePaymentReceipt Get Report - Start");

                DisplayMessage("Creating Receipt...");

                // When the reports workspace has not been loaded, it is opened so the report view
                // exists and the screen then returns to payments; otherwise no navigation happens.
                Boolean priorReportsLoaded = NavigationController.ReportsLoaded;

                if (!priorReportsLoaded)
                    NavigationController.NavigateToWorkspace(Workspace.Reports);


                this.GetEvent<OpenReportWithParms>().Publish(ReportParms.Create(programcontrol, param, value, false, false, false, true));

                if (!priorReportsLoaded)
                    NavigationController.NavigateToWorkspace(Workspace.Payments);

                DateTime ended = DateTime.Now;
                TimeSpan interval = ended.Subtract(started);
                string time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", interval.Seconds, interval.TotalMilliseconds);
                TraceLogging.LogInfo("GeneratePaymentReceipt Get Report - End");
                TraceLogging.LogInfo("    GeneratePaymentReceipt Get Report - Time: " + time);

                ended = DateTime.Now;
                interval = ended.Subtract(_beginSearch);
                time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", interval.Seconds, interval.TotalMilliseconds);
                TraceLogging.LogInfo("    Click Pay Juror to Signature Time: " + time);

                TraceLogging.LogInfo("GeneratePaymentReceipt - Get Signature - Start");
                // Without a signature nothing is saved or printed, and the user is told the
                // receipt is unsigned.
                if (GetSignature())
                {
                    TraceLogging.LogInfo("GeneratePaymentReceipt - Get Signature - End");
                    if (Singleton.Setting.AutoImageCashReceipt)
                    {
                        DisplayMessage("Getting Receipt...");

                        // Create document for Juror
                        started = DateTime.Now;
                        TraceLogging.LogInfo("GeneratePaymentReceipt - Saving Report To Juror - Start");
                        ReportsView.GetInstance().VM.SaveToNonActiveJurors(this);
                        ended = DateTime.Now;
                        interval = ended.Subtract(started);
                        time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", interval.Seconds, interval.TotalMilliseconds);
                        TraceLogging.LogInfo("GeneratePaymentReceipt - Saving Report To Juror - End");
                        TraceLogging.LogInfo("    GeneratePaymentReceipt - Time Post-Signature:                                         " + time);
                    }

                    if (Singleton.Setting.AutoPrintCashReceipt)
                    {
                        DisplayMessage("Printing Receipt...");
                        // Print Receipt
                        started = DateTime.Now;
                        TraceLogging.LogInfo("GeneratePaymentReceipt - Printing Report - Start");
                        // Passes true only when the receipt was not also saved as an image.
                        ReportsView.GetInstance().VM.PrintReport(!Singleton.Setting.AutoImageCashReceipt);
                        ended = DateTime.Now;
                        interval = ended.Subtract(started);
                        time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", interval.Seconds, interval.TotalMilliseconds);
                        TraceLogging.LogInfo("GeneratePaymentReceipt - Printing Report - End");
                        TraceLogging.LogInfo("    GeneratePaymentReceipt - Time Printing Report Time: " + time);
                    }
                    // Reloads the juror so its Documents include any receipt just saved; the
                    // setter re-raises ReceiptDocumentExists and NeedToGenerateReceipt.
                    SelectedJuror = ServiceLocator.JurorService.ById(SelectedJuror.Id);
                }
                else
                {
                    _messageBoxService.Show("Cash Receipt Not Signed.", "Receipt Not Signed", MessageboxService.GenericMessageBoxButton.Ok, CashPaymentsView.GetInstance(), false);
                    NavigationController.NavigateToWorkspace(Workspace.Payments);
                }
            }
            finally
            {
                IsBusy = false;

                TraceLogging.LogInfo("GeneratePaymentReceipt - End");
            }
        }

        /// <summary>
        /// Returns false when no report is selected or it has no parameter of type "signature". The
        /// prompt shows SelectedPaymentBatch's formatted total, so a batch must be selected. On OK
        /// the signature image is stored on the parameter; on cancel its value is cleared and false
        /// is returned.
        /// </summary>
        public Boolean GetSignature()
        {
            Report report = (ReportsView.GetInstance().DataContext as ReportsViewModel).SelectedReport;
            if (report == null)
            {
                return false;
            }

            ReportParameter param = report.ReportParameters.FirstOrDefault(t => t.ParameterType == "signature");
            if (param == null)
            {
                return false;
            }

            string prompt = "Please sign that you are receiving {Amount} in cash.";
            prompt = prompt.Replace("{Amount}", SelectedPaymentBatch.TotalAmountFormatted);

            SignatureWindow sig = new SignatureWindow(param.Prompt, CashPaymentsView.GetInstance(), prompt);
            sig.ShowDialog();
            if (sig.DialogResult.GetValueOrDefault())
            {
                param.ImageBytes = sig.Signature;
                param.ParamValue = "Signature Set";
                return true;
            }
            param.ParamValue = null;
            return false;
        }

        /// <summary>
        /// True when any of the juror's documents is linked to the selected batch Id; an unsaved
        /// batch with Id 0 gives false.
        /// </summary>
        public Boolean ReceiptDocumentExists
        {
            get
            {
                if (SelectedJuror == null || SelectedPaymentBatch == null || SelectedPaymentBatch.Id == 0)
                {
                    return false;
                }

                foreach (Document doc in SelectedJuror.Documents)
                {
                    if (doc.PaymentBatchId.GetValueOrDefault() == SelectedPaymentBatch.Id)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// A saved batch without a linked receipt document needs one; no batch or Id 0 gives false.
        /// </summary>
        public Boolean NeedToGenerateReceipt
        {
            get
            {
                if (SelectedPaymentBatch == null || SelectedPaymentBatch.Id == 0)
                {
                    return false;
                }
                return ! ReceiptDocumentExists;
            }
        }

        /// <summary>
        /// Resets the previous-payment flag, asks the payments view model to load this juror's
        /// data, then rebuilds the local batch from it.
        /// </summary>
        private void GetJurorPaymentData()
        {
            PreviousPaymentFound = false;
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("PaymentBatchJustIssued"));

            if (SelectedJuror == null)
            {
                return;
            }

            try
            {
                DisplayMessage("Loading Payment Info...");

                DateTime started = DateTime.Now;

                TraceLogging.LogInfo("GetJurorPaymentData - Start");

                Parms.PaymentsVM.GetJurorPaymentData(SelectedJuror.Id);
                RefreshJurorPaymentData();

                DateTime ended = DateTime.Now;
                TimeSpan interval = ended.Subtract(started);
                string time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", interval.Seconds, interval.TotalMilliseconds);

                TraceLogging.LogInfo("GetJurorPaymentData - End");
                TraceLogging.LogInfo("    GetJurorPaymentData - Time: " + time);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Only when no payments are outstanding and the payments view model has a batch: copies
        /// that batch, keeps only the selected juror's checks, then selects the first check or
        /// drops the batch. Example: checks for jurors A, B, A with A selected end as A, A.
        /// </summary>
        private void RefreshJurorPaymentData(Boolean paymentJustIssued = false)
        {
            Parms.PaymentsVM.UpdateOustandingProps();

            if (Parms.PaymentsVM.NoOutStandingPaymentsFound && Parms.PaymentsVM.SelectedPaymentBatch != null)
            {
                SelectedPaymentBatch = Parms.PaymentsVM.SelectedPaymentBatch.Copy();
                SelectedPaymentBatch.PaymentJustIssued = paymentJustIssued;


                // Walks backwards so RemoveAt never shifts a position not yet visited, keeping
                // index i in the copy aligned with index i in the payments view model's batch.
                for (int i = SelectedPaymentBatch.PaymentChecks.Count - 1; i >= 0; i--)
                {
                    if (Parms.PaymentsVM.SelectedPaymentBatch.PaymentChecks[i].JurorId.GetValueOrDefault() == SelectedJuror.Id)
                    {
                        // Carries the pool juror of the original check onto the kept check.
                        SelectedPaymentBatch.PaymentChecks[i].PoolJuror = Parms.PaymentsVM.SelectedPaymentBatch.PaymentChecks[i].PoolJuror;
                    }
                    else
                    {
                        SelectedPaymentBatch.PaymentChecks.RemoveAt(i);
                    }
                }

                // A positive total selects the first check; a single voided check also selects it
                // so the void shows; otherwise the batch is dropped. When no check belongs to the
                // juror, the filtered copy stays selected with an empty check list.
                if (SelectedPaymentBatch.PaymentChecks.Count > 0)
                {
                    if (SelectedPaymentBatch.PaymentChecks.Sum(t => t.Amount.GetValueOrDefault()) > 0)
                    {
                        SelectedPaymentCheck = SelectedPaymentBatch.PaymentChecks[0];
                        PreviousPaymentFound = true;
                    }
                    else if (SelectedPaymentBatch != null && SelectedPaymentBatch.HasVoidedCheck && SelectedPaymentBatch.PaymentChecks.Count == 1)
                    {
                        SelectedPaymentCheck = SelectedPaymentBatch.PaymentChecks[0];
                        PreviousPaymentFound = true;
                    }
                    else
                    {
                        SelectedPaymentBatch = null;
                    }
                }
            }

            // Raised here because PaymentInfo depends on the batch and on the payments view model
            // state, and the SelectedPaymentBatch setter does not raise it.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("PaymentInfo"));
        }

        public Boolean PreviousPaymentFound
        {
            get
            {
                return _previousPaymentFound;
            }
            set
            {
                _previousPaymentFound = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("PreviousPaymentFound"));
            }
        }

        public Boolean ShowVoucher
        {
            get
            {
                return Singleton.Setting.ShowVoucher;
            }
        }

        /// <summary>
        /// Voucher column shows only when the setting is on and the selected batch is a check
        /// batch.
        /// </summary>
        public Boolean ShowVoucherColumn
        {
            get
            {
                return ShowVoucher && SelectedPaymentBatch != null && SelectedPaymentBatch.IsCheck;
            }
        }

        /// <summary>
        /// Raises the receipt and void properties but not PaymentInfo, PaymentBatchExists or
        /// ShowVoucherColumn; callers raise PaymentInfo separately.
        /// </summary>
        public PaymentBatch SelectedPaymentBatch
        {
            get { return _selectedPaymentBatch; }
            set 
            {
                _selectedPaymentBatch = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPaymentBatch"));

                    PropertyChanged(this, new PropertyChangedEventArgs("ReceiptDocumentExists"));
                    PropertyChanged(this, new PropertyChangedEventArgs("NeedToGenerateReceipt"));

                    PropertyChanged(this, new PropertyChangedEventArgs("CanVoid"));
                    PropertyChanged(this, new PropertyChangedEventArgs("CanUnVoid"));
                }
            }
        }

        public PaymentCheck SelectedPaymentCheck
        {
            get { return _selectedPaymentCheck; }
            set
            {
                _selectedPaymentCheck = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedPaymentCheck"));
            }
        }

        /// <summary>
        /// Each read also sets the payments view model's SelectedPoolJuror to its first pool juror.
        /// Outstanding payment: the first pool juror's amount. No batch, or this juror's checks
        /// total zero: "Payment Voided" for a single voided check, else "No Payment Amount due"
        /// with an employer note. A just-issued batch gives "Payment Issued", and any other batch
        /// gives the existing-payment text, e.g. "(Payment ID = 42)".
        /// </summary>
        public String PaymentInfo
        {
            get
            {
                if (SelectedJuror == null)
                {
                    return "";
                }

                if (Parms == null || Parms.PaymentsVM == null)
                {
                    return "";
                }

                if (Parms.PaymentsVM.OutstandingPaymentFound)
                {
                    // Assumes the pool juror list is non-empty whenever an outstanding payment is
                    // reported.
                    PoolJuror poolJuror = Parms.PaymentsVM.PoolJurors[0];
                    Parms.PaymentsVM.SelectedPoolJuror = poolJuror;

                    // The "c" format uses the current culture's currency symbol and decimals.
                    return "Amount due to receive:  " + poolJuror.Amount.ToString("c");
                }

                if (Parms.PaymentsVM.PoolJurors != null && Parms.PaymentsVM.PoolJurors.Count > 0)
                {
                    // There wasn't any Outstanding Payment found, so we will set the first Pool Juror on the list
                    PoolJuror poolJuror = Parms.PaymentsVM.PoolJurors[0];
                    Parms.PaymentsVM.SelectedPoolJuror = poolJuror;
                }

                string es = "";
                if (_poolJuror != null)
                {
                    if (_poolJuror.EmployeerPaid.GetValueOrDefault())
                    {
                        es = " (Employer Paid)";
                    }
                }

                if (SelectedPaymentBatch == null || (SelectedPaymentBatch != null && SelectedPaymentBatch.PaymentChecks.Where(t => t.JurorId.GetValueOrDefault() == SelectedJuror.Id).Sum(t => t.Amount.GetValueOrDefault()) == 0))
                {
                    if (SelectedPaymentBatch != null && SelectedPaymentBatch.HasVoidedCheck && SelectedPaymentBatch.PaymentChecks.Count == 1)
                    {
                        return "Payment Voided";
                    }

                    return "No Payment Amount due" + es;
                }
                else if (SelectedPaymentBatch.PaymentJustIssued)
                {
                    return "Payment Issued";
                }

                return String.Format("No Payment Amount due - Existing Payment Found  (Payment ID = {0})", SelectedPaymentBatch.Id);
            }
        }

        public Boolean PaymentBatchExists
        {
            get
            {
                return SelectedPaymentBatch != null;
            }
        }

        public Boolean PaymentBatchJustIssued
        {
            get
            {
                return SelectedPaymentBatch != null && SelectedPaymentBatch.PaymentJustIssued;
            }
        }

        public Boolean ShowPartialDays
        {
            get
            {
                return Singleton.Setting.AllowPartialDayAttendance;
            }
        }

        public ICommand CreateJurorPaymentCommand
        {
            get
            {
                return new DelegateCommand(CreateJurorPayment);
            }
        }

        /// <summary>
        /// Creates a cash batch only when a payment is outstanding, marks it as just issued, and
        /// starts the receipt when auto-image or auto-print is on. The inner finally clears the
        /// busy overlay; the outer one releases the re-entry guard, including on the early return.
        /// </summary>
        private void CreateJurorPayment()
        {
            if (_creatingPayment)
            {
                return;
            }

            try
            {
                _creatingPayment = true;

                DateTime started = DateTime.Now;
                _beginSearch = started;

                if (!Parms.PaymentsVM.OutstandingPaymentFound)
                {
                    return;
                }

                try
                {
                    TraceLogging.LogInfo("CreateJurorPayment - Start");
                    DisplayMessage("Creating Payment...");
                     // RefreshJurorPaymentData then replaces this batch with the filtered copy
                     // flagged as just issued, once no payment remains outstanding.
                     SelectedPaymentBatch = Parms.PaymentsVM.CreateBatch(PaymentBatchType.Cash);
                    RefreshJurorPaymentData(true);

                    DateTime ended = DateTime.Now;
                    TimeSpan interval = ended.Subtract(started);
                    string time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", interval.Seconds, interval.TotalMilliseconds);
                    TraceLogging.LogInfo("CreateJurorPayment - Batch Created: Payment ID = " + SelectedPaymentBatch.Id.ToString());
                    TraceLogging.LogInfo("    GeneratePaymentReceipt - Time Pre-Signature: " + time);

                    if (SelectedPaymentBatch != null)
                    {
                        if (Singleton.Setting.AutoImageCashReceipt || Singleton.Setting.AutoPrintCashReceipt)
                        {
                            GenerateJurorReceipt();
                        }
                    }
                }
                finally
                {
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("PaymentBatchJustIssued"));
                    IsBusy = false;
                    TraceLogging.LogInfo("CreateJurorPayment - End");
                }
            }
            finally
            {
                _creatingPayment = false;
            }
        }

        public ICommand EditJurorCommand
        {
            get
            {
                return new DelegateCommand(EditJuror);
            }
        }

        /// <summary>
        /// Needs a selected juror and the juror admin right or an override. A blank pool juror is
        /// created when none exists and stays in _poolJuror afterwards. The edit window gets a
        /// freshly loaded juror, while a snapshot of SelectedJuror is kept.
        /// </summary>
        private void EditJuror()
        {
            if (SelectedJuror == null)
            {
                _messageBoxService.Show("Please select a Juror", "No Juror Selected");
                return;
            }

            if (!HasPermision(RightConstants.Juror, "Admin Juror"))
            {
                return;
            }

            EditJurorParms parms = new EditJurorParms();

            if (_poolJuror == null)
            {
                _poolJuror = new PoolJuror();
            }

            _poolJuror.Juror = SelectedJuror;

            parms.PoolJuror = _poolJuror;
            parms.PoolJuror.Juror = ServiceLocator.JurorService.ById(SelectedJuror.Id);
            Juror juror = SelectedJuror.Copy();

            parms = NavigationController.ShowEditJurorView(parms);

            // After an edit the edited juror becomes the selection and its setter refreshes the
            // bound properties; otherwise the seven address and contact fields are copied back
            // from the snapshot.
            if (parms.PerformedEdit)
            {
                SelectedJuror = parms.PoolJuror.Juror;
            }
            else
            {
                SelectedJuror.Address1 = juror.Address1;
                SelectedJuror.Address2 = juror.Address2;
                SelectedJuror.City = juror.City;
                SelectedJuror.State = juror.State;
                SelectedJuror.Zip = juror.Zip;
                SelectedJuror.Phone = juror.Phone;
                SelectedJuror.Email = juror.Email;
            }

            this.GetEvent<ControlFocus>().Publish(ControlFocusAction.CreateControlFocus(ControlFocusEnum.CashPayment_LookupField, this));
        }

        private static List<RightConstants> _sessionRights = new List<RightConstants>();
        /// <summary>
        /// Returns true when the user has the right or an override in the override window succeeds;
        /// a failed or cancelled override returns false.
        /// </summary>
        private static bool HasPermision(RightConstants right, string rightDescription)
        {
            if (!ServiceLocator.PermissionService.DoesHavePermission(right))
            {
                OverrideParams parms = new OverrideParams();
                parms.Permissions = right.ToString();
                parms.Prompt = rightDescription;
                NavigationController.ShowOverrideWindow(parms);
                if (!parms.OverrideSucceeded)
                {
                    return false;
                }
            }

            return true;
        }

        public ICommand ShowDocumentsCommand
        {
            get
            {
                return new DelegateCommand(ShowDocuments);
            }
        }

        /// <summary>
        /// Needs a juror and a saved batch; preselects the document tied to the batch. It fills in
        /// missing pool ids, shows the documents window, then saves the juror and takes the saved
        /// result as the new selection.
        /// </summary>
        public void ShowDocuments()
        {
            if (SelectedJuror == null || SelectedPaymentBatch == null || SelectedPaymentBatch.Id == 0)
            {
                _messageBoxService.Show("Please select a Juror.", "Juror Not Selected");
                return;
            }

            DocumentParms parms = new DocumentParms();
            parms.Juror = SelectedJuror;
            parms.SelectedDocument = SelectedJuror.Documents.FirstOrDefault(t => t.PaymentBatchId.GetValueOrDefault() == SelectedPaymentBatch.Id);

            // Set the Poolids Here (Since this is a non-active juror, we will get the correct pool id).
            foreach (Document doc in parms.Juror.Documents)
            {
                // Only documents with a pool-juror id but no pool id are filled; a match with
                // _poolJuror uses it directly, which requires _poolJuror to be set, and other ids
                // are loaded one by one.
                if (doc.PoolJurorId.GetValueOrDefault() > 0 && doc.PoolId <= 0)
                {
                    if (doc.PoolJurorId.GetValueOrDefault() == _poolJuror.Id)
                    {
                        doc.PoolId = _poolJuror.PoolId.GetValueOrDefault();
                    }
                    else
                    {
                        PoolJuror pj = ServiceLocator.PoolJurorService.ById(doc.PoolJurorId.GetValueOrDefault());
                        if (pj != null)
                        {
                            doc.PoolId = pj.PoolId.GetValueOrDefault();
                            doc.OnPoolJurorIdChanged();
                        }
                    }
                }
            }

            NavigationController.ShowDocumentWindow(parms);

            try
            {
                IsBusy = true;
                // Pumps the dispatcher so the busy overlay paints before the save blocks the UI
                // thread.
                DoEvents();

                SelectedJuror = ServiceLocator.JurorManagementService.SaveJuror(parms.Juror);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand OpenPaymentCommand
        {
            get
            {
                return new DelegateCommand(OpenPayment);
            }
        }

        /// <summary>
        /// Lets the user pick a batch; a non-cash pick is rejected and closed, returning before
        /// OpenExistingBatch. A cash pick, or no pick, goes to OpenExistingBatch, which itself
        /// returns when nothing is selected or the batch has more than one check.
        /// </summary>
        private void OpenPayment()
        {
            try
            {
                DisplayMessage("Opening Payment...");
                Parms.PaymentsVM.BrowseBatch(true);
                if (Parms.PaymentsVM.SelectedPaymentBatch != null)
                {
                    if (Parms.PaymentsVM.SelectedPaymentBatch.BatchPaymentType != PaymentBatchType.Cash)
                    {
                        _messageBoxService.Show("Only Cash Paments can be opened here", "Not Cah Payment", MessageboxService.GenericMessageBoxButton.Ok, CashPaymentsView.GetInstance(), false);
                        Parms.PaymentsVM.CloseBatch();
                        return;
                    }
                }
            }
            finally
            {
                IsBusy = false;
            }

            OpenExistingBatch();
        }

        /// <summary>
        /// Same as the browse version, but opens the batch with the given id.
        /// </summary>
        public void OpenPayment(long id)
        {
            try
            {
                DisplayMessage("Opening Payment...");
                Parms.PaymentsVM.OpenPayment(id);
                if (Parms.PaymentsVM.SelectedPaymentBatch != null)
                {
                    if (Parms.PaymentsVM.SelectedPaymentBatch.BatchPaymentType != PaymentBatchType.Cash)
                    {
                        _messageBoxService.Show("Only Cash Paments can be opened here", "Not Cah Payment", MessageboxService.GenericMessageBoxButton.Ok, CashPaymentsView.GetInstance(), false);
                        Parms.PaymentsVM.CloseBatch();
                        return;
                    }
                }
            }
            finally
            {
                IsBusy = false;
            }

            OpenExistingBatch();
        }

        public ICommand VoidCashCommand
        {
            get
            {
                return new DelegateCommand(VoidCash);
            }
        }

        /// <summary>
        /// The payments view model voids the cash payment with the cash view as owner window; the
        /// local batch is then rebuilt and the void buttons re-evaluated.
        /// </summary>
        private void VoidCash()
        {
            try
            {
                DisplayMessage("Voiding...");
                Parms.PaymentsVM.VoidCash(CashPaymentsView.GetInstance());
            }
            finally
            {
                IsBusy = false;
            }

            // The rebuild replaces SelectedPaymentBatch only when no payment is outstanding and a
            // batch is selected in the payments view model.
            RefreshJurorPaymentData();
            PropertyChanged(this, new PropertyChangedEventArgs("CanVoid"));
            PropertyChanged(this, new PropertyChangedEventArgs("CanUnVoid"));
        }

        public ICommand UnVoidCashCommand
        {
            get
            {
                return new DelegateCommand(UnVoidCash);
            }
        }

        /// <summary>
        /// Same flow as VoidCash, reversing the void.
        /// </summary>
        private void UnVoidCash()
        {
            try
            {
                DisplayMessage("Un-Voiding...");
                Parms.PaymentsVM.UnVoidCash(CashPaymentsView.GetInstance());
            }
            finally
            {
                IsBusy = false;
            }

            RefreshJurorPaymentData();
            PropertyChanged(this, new PropertyChangedEventArgs("CanVoid"));
            PropertyChanged(this, new PropertyChangedEventArgs("CanUnVoid"));
        }

        /// <summary>
        /// True when any check in the batch is not voided; an empty check list gives false.
        /// </summary>
        public Boolean CanVoid
        {
            get
            {
                if (SelectedPaymentBatch == null)
                {
                    return false;
                }

                foreach (PaymentCheck pc in SelectedPaymentBatch.PaymentChecks)
                {
                    if (!pc.IsVoided)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// True when any check is voided; with a mix of voided and active checks, CanVoid and
        /// CanUnVoid are both true.
        /// </summary>
        public Boolean CanUnVoid
        {
            get
            {
                if (SelectedPaymentBatch == null)
                {
                    return false;
                }

                foreach (PaymentCheck pc in SelectedPaymentBatch.PaymentChecks)
                {
                    if (pc.IsVoided)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public ICommand ShowJurorCommand
        {
            get
            {
                return new DelegateCommand(ShowJurorScreen);
            }
        }

        /// <summary>
        /// Switches to the juror admin workspace and opens the juror there by juror id, pool-juror
        /// id and pool id; _poolJuror must be set.
        /// </summary>
        public void ShowJurorScreen()
        {
            if (SelectedJuror == null)
            {
                return;
            }

            NavigationController.NavigateToWorkspace(Workspace.Admin_Jurors);
            this.GetEvent<OpenJuror>().Publish(OpenJurorParm.Create(SelectedJuror.Id, _poolJuror.Id, _poolJuror.PoolId.GetValueOrDefault(), 0, 0));
        }

        /// <summary>
        /// Built once from the reports in the cash group, sorted by description; later changes to
        /// Singleton.Reports are not picked up. Each foreach iteration has its own report variable,
        /// so each menu item opens its own report.
        /// </summary>
        public ObservableCollection<ContextMenuVM> PrintList
        {
            get
            {
                if (_printList == null)
                {
                    _printList = new ObservableCollection<ContextMenuVM>();
                    foreach (Report report in Singleton.Reports.Where(t => t.IsCashGroup).OrderBy(t => t.SimpleDescription))
                    {
                        _printList.Add(new ContextMenuVM()
                            {
                                Displayname = report.SimpleDescription,
                                MyContextMenuCommand = new DelegateCommand(() => ShowReport(report.ProgramControl))
                            });
                    }
                }
                return _printList;
            }
        }

        /// <summary>
        /// Passes the batch Id as "paymentid" when a batch is selected, otherwise an empty
        /// parameter name and value.
        /// </summary>
        private void ShowReport(string programcontrol)
        {
            if (SelectedPaymentBatch == null)
            {
                ShowReportMain(programcontrol, "", "");
                return;
            }

            ShowReportMain(programcontrol, "paymentid", SelectedPaymentBatch.Id.ToString());
        }

        /// <summary>
        /// Switches to the reports workspace and stays there, unlike ShowReport above, which
        /// returns to payments; the last flag of ReportParms.Create is false here and true in the
        /// receipt path.
        /// </summary>
        private void ShowReportMain(string programcontrol, string param, string value)
        {
            try
            {
                IsBusy = true;

                NavigationController.NavigateToWorkspace(Workspace.Reports);
                this.GetEvent<OpenReportWithParms>().Publish(ReportParms.Create(programcontrol, param, value, false, false, false, false));
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
