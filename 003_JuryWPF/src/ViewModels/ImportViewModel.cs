/*
 * Lets a user fill a preview list of juror rows and send them on for import. Rows come either from
 * a local file, whose format is detected from its first line, or from a staging store. File rows
 * take two steps: LoadJurors writes the previewed rows to staging in batches, and only after that
 * can ImportJurorsFromFileCommand execute, while staged rows go straight to ImportJurorsCommand.
 * The flags _importedFile, _loadedJurors and _boolImportedFromStaging record how far the current
 * list has progressed, and every Can* predicate reads at least one of them. ImportJurors runs the
 * service call on a pool thread while a background poll copies log entries into ProcessingMessage
 * until _stopUpdateChecks is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Threading;
using System.Windows.Controls;
using System.Reflection;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows;
using Jury.Domain;
using Jury.Domain.Repository;
using Jury.ServiceAgent;
using Jury.WPF.CustomControl;
using Jury.WPF.Utility;
using Jury.WPF.Events;
using Jury.WPF.Views;
using Jury.ServiceAgent;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using Jury.Domain.Entities;
using Jury.Domain.Messaging;
using Jury.WPF.ClientServices;
using System.Windows.Forms;
using Jury.Infrastructure.CrossCutting.Utilities.IO;
namespace Jury.WPF.ViewModels
{
    public class ImportViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private bool _isBusy;
        /// <summary>
        /// Created lazily by the Timer property. Together with _timerAction and _stopTimer it
        /// repeats one action at a 200 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer _timer;
        private System.Action _timerAction;
        private bool _stopTimer;
        /// <summary>
        /// Read at the start of each CheckForImportUpdatesLoop pass. ImportJurors sets it when the
        /// import call ends or its setup fails, which ends the poll.
        /// </summary>
        private bool _stopUpdateChecks;
        /// <summary>
        /// Log query shared by GetStartingLogInfo, which moves its StartingId, and by every later
        /// CheckForImportUpdate call.
        /// </summary>
        private FilterLogInfo _filter;

        public event PropertyChangedEventHandler PropertyChanged;
        private string _processingMessage = "Processing...";
        private string _fileName = "";
        /// <summary>
        /// Set when a staging fetch returned rows. SelectedImportType and a successful LoadJurors
        /// clear it.
        /// </summary>
        bool _boolImportedFromStaging = false;
        /// <summary>
        /// Set when a file produced at least one row. SelectFile, ImportFromStaging and
        /// SelectedImportType clear it.
        /// </summary>
        bool _importedFile = false;
        private bool _isFormEnabled = true;
        private ObservableCollection<Jury.Domain.Entities.JurorStage> _jurorStages;
        /// <summary>
        /// When true, LoadJurors empties staging before writing. When false, LoadJurors reloads the
        /// preview from staging afterwards.
        /// </summary>
        bool _deleteExistingJurorStages = true;
        /// <summary>
        /// Set once LoadJurors has written the file rows to staging. It disables LoadJurors and
        /// enables the file import.
        /// </summary>
        bool _loadedJurors = false;
        private List<string> _importTypes;
        string _selectedImportType;
        /// <summary>
        /// Copied onto ImportSubmission by ImportJurors. Together with a regular import type, it
        /// also triggers the extra deactivation prompt.
        /// </summary>
        bool _removeJurorsNotLoaded=true;
        private Jury.Domain.Entities.ImportSubmission _importSubmission;
        /// <summary>
        /// Starts on FromFile, so only the file workflow's import predicate can pass until the view
        /// changes it.
        /// </summary>
        private ImportActionType _importActionType = ImportActionType.FromFile;

        public ImportViewModel()
            : base()
        {
            // Subscribes only when IsInDesignMode is false. UnSubscribeToEvents detaches the same
            // two handlers.
            if (!NavigationController.IsInDesignMode)
            {
                this.SubscribeToEvents();
            }
        }

        public void SubscribeToEvents()
        {
            this.GetEvent<Jury.WPF.Events.Closing>().Subscribe(this.Closing);
            this.GetEvent<Jury.WPF.Events.RefreshSettings>().Subscribe(this.RefreshSettings);
        }

        public override void UnSubscribeToEvents()
        {
            this.GetEvent<Jury.WPF.Events.Closing>().Unsubscribe(this.Closing);
            this.GetEvent<Jury.WPF.Events.RefreshSettings>().Unsubscribe(this.RefreshSettings);
        }

        void RefreshSettings(bool value)
        {
            if (PropertyChanged == null)
            {
                return;
            }
        }
        void Closing(bool value)
        {
            this.Save();
        }
        public ICommand SaveCommand
        {
            get { return new DelegateCommand(this.Save); }
        }
        private void Save() { }
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                // Every busy toggle resets the text to the default. Callers that want their own
                // text, such as ImportFromStaging and ImportFile, set ProcessingMessage after
                // IsBusy.
                ProcessingMessage = "Processing...";
                this.PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
            }
        }

        /// <summary>
        /// LoadJurors and ImportJurors set this false for their duration and restore it in their
        /// cleanup.
        /// </summary>
        public bool IsFormEnabled
        {
            get { return _isFormEnabled; }
            set
            {
                _isFormEnabled = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("IsFormEnabled"));
            }
        }
        public ICommand ShowHomeCommand
        {
            get { return new SimpleDelegateCommand(this.ShowHome); }
        }

        public void ShowHome()
        {
            NavigationController.NavigateToWorkspace(Views.Workspace.Home);
        }

        public ICommand ShowMenuCommand
        {
            get { return new SimpleDelegateCommand(this.ShowMenu); }
        }

        public void ShowMenu()
        {
            NavigationController.ShowNavigationMenu();
        }

        public ICommand ViewAdminCommand
        {
            get { return new SimpleDelegateCommand(this.ViewAdmin); }
        }

        /// <summary>
        /// Runs Save before leaving for the Admin workspace.
        /// </summary>
        private void ViewAdmin()
        {
            Save();
            NavigationController.NavigateToWorkspace(Views.Workspace.Admin);
        }

        public string ProcessingMessage
        {
            get { return _processingMessage; }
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
        /// Used both as ImportSubmission's ImportMessage handler and by the background poll, so it
        /// can be called off the UI thread. DoEvents pushes the new text to the screen.
        /// </summary>
        private void DisplayMessage(string message)
        {

            ProcessingMessage = message;
            DoEvents();
        }

        /// <summary>
        /// Invoke blocks until the dispatcher reaches the empty Background-priority delegate, so
        /// higher-priority work such as rendering a new message runs first. Any exception from the
        /// call is swallowed, so callers continue regardless.
        /// </summary>
        public static void DoEvents()
        {
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                                                  new ThreadStart(delegate { }));
            }
            catch
            {
            }
        }


        /// <summary>
        /// Creates the timer on first read with a 200 ms interval and wires Tick once, so repeated
        /// reads never add a second handler.
        /// </summary>
        public System.Windows.Forms.Timer Timer
        {
            get
            {
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer();
                    _timer.Interval = 200;
                    _timer.Tick += TimerEvent;
                }
                return _timer;
            }
        }

        /// <summary>
        /// Stops the timer before running the action so ticks cannot overlap a slow action. It
        /// restarts afterwards unless StopTimerAction set _stopTimer in the meantime, including
        /// from inside the action.
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            Timer.Stop();
            this._timerAction.Invoke();
            if (!_stopTimer)
            {
                Timer.Start();
            }
        }


        /// <summary>
        /// Replaces any earlier action; the first run happens one interval after Start.
        /// </summary>
        private void StartTimerAction(Action action)
        {
            _stopTimer = false;
            _timerAction = action;
    
                Timer.Start();

        }

        private void StopTimerAction()
        {
            _stopTimer = true;
            Timer.Stop();

        }



       /// <summary>
       /// Records the log starting point on the calling thread before the poll begins. This ensures
       /// the first background check already uses the moved StartingId.
       /// </summary>
       private void StartUpdateChecks()
        {
            _stopUpdateChecks = false;
            GetStartingLogInfo();
            this.DispatchAction(CheckForImportUpdatesLoop);

        }

       /// <summary>
       /// Runs on the BackgroundWorker thread. Each pass shows the latest log message, spins for
       /// three seconds, then calls itself again. It stops at the first pass that finds
       /// _stopUpdateChecks true, so up to three seconds can pass after the flag is set.
       /// </summary>
       private void CheckForImportUpdatesLoop()
        {
            if (_stopUpdateChecks)
            {
                return;  //return when variable is set to true
            }
            CheckForImportUpdate();
            //wait 3 seconds
            DateTime myDate = DateTime.Now;
            do
            {
                //wait
            } while (myDate.AddSeconds(3) > DateTime.Now);

            //call function again
            CheckForImportUpdatesLoop();
        }

       private void GetStartingLogInfo()
       {
           // Filters on the source "IMPORT" and this computer's name; the numeric arguments are
           // passed as given.
           _filter = FilterLogInfo.CreateFilter("IMPORT", Jury.Infrastructure.CrossCutting.Utilities.OSVersion.OSVersionInfo.ComputerName(), 0, 1);

           var list = ServiceLocator.ImportService.GetImportLogInfo(_filter);
           if (list != null && list.Count > 0)
           {
               // Example: if the first entry returned has Id 41, StartingId becomes 42. The same
               // _filter object is then reused by every CheckForImportUpdate call.
               _filter.StartingId = list[0].Id + 1;
           }
       }
       private void CheckForImportUpdate()
       {

           //get the last message
           var list1 = ServiceLocator.ImportService.GetImportLogInfo(_filter);

           if (list1 != null && list1.Count > 0)
           {
               // Shows the first returned entry's text. When the query returns null or nothing, it
               // shows "Importing..." instead.
               this.DisplayMessage(list1[0].LogMessage);
           }
           else
           {
               this.DisplayMessage("Importing...");
           }
       }

       /// <summary>
       /// Runs the action on a BackgroundWorker thread so the UI thread stays free during the poll.
       /// No completion handler is attached.
       /// </summary>
       private void DispatchAction(Action action)
       {
           System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
           worker.DoWork += (sender, e) =>
           {
               try
               {
                   action.Invoke();
               }
               catch (Exception)
               {
                   throw;
               }
           };

           worker.RunWorkerAsync();
       }


       /// <summary>
       /// Runs the action synchronously on the UI thread and blocks the caller until it finishes.
       /// </summary>
       private void DispatcherInvoke(Action action)
       {
           System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
           {
               action.Invoke();
           }));
       }
        #region Select Import Commands
       public ICommand SelectFileCommand
       {
           get { return new DelegateCommand(this.SelectFile); }
       }
        /// <summary>
        /// Cancelling the dialog changes nothing. On OK, the new path clears _importedFile and
        /// _loadedJurors, so ImportFileCommand can run again and LoadJurors waits for a new parse.
        /// The existing preview list stays until then.
        /// </summary>
        private void SelectFile()
        {
          var  OpenFileDialog1	= new OpenFileDialog();

           OpenFileDialog1.Filter = "All Files (*.*)|*.*";
           if (System.Windows.Forms.DialogResult.OK== OpenFileDialog1.ShowDialog())
           {
               FileName = OpenFileDialog1.FileName;
               _importedFile = false;
               _loadedJurors = false;
           }
        }
        public string FileName
        {
            get { return _fileName; }
            set
            {
                _fileName = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("FileName"));
                }
            }
        }

        private bool CanImportFile()
        {
            // The path must be non-empty and not yet parsed. SelectFile and SelectedImportType
            // clear _importedFile to allow a new parse.
            return FileName != "" && !_importedFile;
        }

        public ICommand ImportFromStagingCommand
        {
            get { return new DelegateCommand(this.ImportFromStaging,this.CanImportFromStaging); }
        }

        private bool CanImportFromStaging()
        {
            return !_boolImportedFromStaging;
        }
        private void ImportFromStaging()
        {
            try
            {
                IsBusy = true;
                ProcessingMessage = "Getting Jurors...";
                DoEvents();
                // The row count is capped by JurorStageListLimit from the settings.
                JurorStages = new ObservableCollection<Jury.Domain.Entities.JurorStage>(ServiceLocator.ImportService.GetStageJurors(Singleton.Setting.JurorStageListLimit));
                // Only a non-empty result disables the fetch, so an empty fetch can be retried.
                if (JurorStages.Count > 0)
                {
                    _boolImportedFromStaging = true;

                }
                // A staged list is never written back by LoadJurors, because CanLoadJurors needs
                // _importedFile.
                _importedFile = false;

            }

            finally
            {
  
            IsBusy = false;
            }
        }


        public ICommand ImportFileCommand
        {
            get { return new DelegateCommand(this.ImportFile,this.CanImportFile); }
        }

        private void ImportFile()
        {
            // A missing path is reported and nothing else changes, including IsBusy.
            if (!System.IO.File.Exists(FileName))
            {
                _messageBoxService.Show("File does not exist", "Invalid File");
                return;
            }
            List<Jury.Domain.Entities.JurorStage> list = new List<Jury.Domain.Entities.JurorStage>();
            try
            {
                IsBusy = true;
                ProcessingMessage = "Loading File...";
                DoEvents();
                FileFormat fileFormat = FileFormat.None;

                bool HeaderIdentified = false;

                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(FileName))
                    {
                        // The first line is read once and used twice. It picks the format, and it
                        // is also the first record fed through the loop. This is why the two
                        // standard formats test IsHeaderRow.
                        string line = sr.ReadLine();

                        if (!HeaderIdentified)
                        {
                            fileFormat = FileFormatDector.GetFormat(line);
                            HeaderIdentified = true;
                            if (fileFormat == FileFormat.None)
                            {
                                _messageBoxService.Show("Cannot Load File - Unkown File Format.", "Cannot Load File");
                                // This return passes through the finally block, which clears
                                // IsBusy. JurorStages and the flags keep their earlier values.
                                return;
                            }
                        }
                        long lineNumber = 0;
                        // Reading stops at end of file, at a line starting with "EOF", or at a
                        // line for which IsEmpty is true. Any lines after that are ignored.
                        // lineNumber is 1 for the first line.
                        while (line != null && (!line.StartsWith("EOF") && !line.IsEmpty()))
                        {
                            lineNumber++;
                            switch (fileFormat)
                            {
 
                                case FileFormat.FloridaDeathDoc:
                                    FloridaDeathFormat floridaDeathFormat = new FloridaDeathFormat(line, lineNumber);
                                    // Florida death records flagged BadRecord are dropped. Both
                                    // driver-licence formats below keep every line.
                                    if (!floridaDeathFormat.BadRecord)
                                    {
                                        list.Add(JurorStage.CreateNew(floridaDeathFormat));
                                    }
                                    break;
                                case FileFormat.FloridaDriverlicenseIdList:
                                    FloridaDLFormat floridaDLFormat = new FloridaDLFormat(line, lineNumber);
                                    list.Add(JurorStage.CreateNew(floridaDLFormat));
                                    break;
                                case FileFormat.FloridaDriverlicenseIdList2025:
                                    FloridaDLFormat2025 floridaDLFormat2025 = new FloridaDLFormat2025(line, lineNumber);
                                    list.Add(JurorStage.CreateNew(floridaDLFormat2025));
                                    break;
                                case FileFormat.FloridaFileLayout:
                                    // Each line gets a fresh FileMap holding the template's fields
                                    // as read from that line, in the template's field order.
                                    FileMap fileMap = FileMap.GetFloridaFLFormat();
                                    FieldMap fieldMap = null;
                                    FileMap fileMap2 = new FileMap();
                                    foreach (FieldMap field in fileMap.Fields)
                                    {
                                        fieldMap = FieldMap.GetField(line, field, lineNumber);
                                        fileMap2.Fields.Add(fieldMap);
                                    }
                                    list.Add(JurorStage.CreateNew(fileMap2));
                                    break;
                                case FileFormat.Standard:
                                    FENRIZAFormat standard = new FENRIZAFormat(line, lineNumber);
                                    if (!standard.IsHeaderRow)
                                    {
                                        list.Add(JurorStage.CreateNew(standard));
                                    }

                                    break;

                                case FileFormat.Standard2:
                                    FENRIZAFormat2 standard2 = new FENRIZAFormat2(line, lineNumber);
                                    if (!standard2.IsHeaderRow)
                                    {
                                        list.Add(JurorStage.CreateNew(standard2));
                                    }

                                    break;

                            }



                            line = sr.ReadLine();
                        }


                    }
                }
            }

            finally
            {

                IsBusy = false;
            }

            // Reached only when reading finished without an early return or exception. An empty
            // result still replaces the preview, but only a non-empty one sets _importedFile and
            // so enables LoadJurors.
            JurorStages = new ObservableCollection<Jury.Domain.Entities.JurorStage>(list);
            if (list.Count > 0)
            {
                _importedFile = true;
                _loadedJurors = false;
            }


        }
        #endregion
       public ObservableCollection<Jury.Domain.Entities.JurorStage> JurorStages
        {
            get { return _jurorStages; }
            set
            {
                _jurorStages = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("JurorStages"));
                    // JurorCount is derived from this list, so its change is raised here too.
                    PropertyChanged(this, new PropertyChangedEventArgs("JurorCount"));
                }
            }
        }

       public string JurorCount
       {
           get 
           {

               if (JurorStages == null)
               {
                   return "";
               }
               // Example: 12345 rows give "( 12,345 Jurors )". The group separator follows the
               // current culture, and a null list gives an empty string.
               return "( " + string.Format("{0:N0}", JurorStages.Count) + " Jurors )"; 
           }
       }


        public bool CanLoadJurors()
        {
            // The list must come from a parsed file (_importedFile), must not already be in
            // staging, and must have at least one row.
            return JurorStages != null && JurorStages.Count > 0 && _importedFile && !_loadedJurors;
        }

        public ICommand LoadJurorsCommand
        {
            get { return new DelegateCommand(this.LoadJurors, this.CanLoadJurors); }
        }
        public bool DeleteExistingJurorStages
        {
            get { return _deleteExistingJurorStages; }
            set
            {
                _deleteExistingJurorStages = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("DeleteExistingJurorStages"));
                }
            }
        }
        /// <summary>
        /// Writes the previewed file rows to staging. It logs a start entry, may clear staging,
        /// checks every DOB and DOD, sends the rows in batches of 200, then logs an end entry. The
        /// finally block restores IsBusy, IsFormEnabled and Singleton.ImportRunning on every exit,
        /// including the validation returns.
        /// </summary>
        private void LoadJurors()
        {
            DateTime before = DateTime.Now;
            Jury.Domain.Entities.LogInfo log = LogInfo.CreateNew("Import Stage Jurors - Start");
            log.LogSource = "IMPORTSTAGE";
            ServiceLocator.LogInfoService.Add(log);

            try
            {
                IsBusy = true;
                IsFormEnabled = false;
                Singleton.ImportRunning = true;
                // Felony and deceased imports clear staging even when DeleteExistingJurorStages is
                // false.
                if (DeleteExistingJurorStages || ImportStatusType != ImportStatusType.None)
                {
                     ServiceLocator.ImportService.DeleteAllJurorStages();
                }
                int total = JurorStages.Count();
                int i = 0;
                List<Jury.Domain.Entities.JurorStage> list = new List<JurorStage>();

                ProcessingMessage = "Loading... ";
                DoEvents();
                DateTime minDate = new DateTime(1751, 1, 1);


                // This pass checks the whole list before any AddToJurorStage call. The first DOB
                // or DOD earlier than 1751-01-01 is reported with its 1-based row number and stops
                // the load.
                foreach (Jury.Domain.Entities.JurorStage juror in JurorStages)
                {
                    i++;
                    if (juror.DOB.HasValue)
                    {
                        if (juror.DOB.GetValueOrDefault() < minDate)
                        {
                            _messageBoxService.Show("Cannot import: Row # " + i.ToString() + " has an invalid DOB: " + juror.DOB.GetValueOrDefault().ToString("MM/dd/yyyy"), "Invalid DOB");
                            return;
                        }
                    }
                    if (juror.DOD.HasValue)
                    {
                        if (juror.DOD.GetValueOrDefault() < minDate)
                        {
                            _messageBoxService.Show("Cannot import: Row # " + i.ToString() + " has an invalid DOD: " + juror.DOD.GetValueOrDefault().ToString("MM/dd/yyyy"), "Invalid DOD");
                            return;
                        }
                    }
            

                }
                i = 0;
                foreach (Jury.Domain.Entities.JurorStage juror in JurorStages)
                {
                    list.Add(juror);
                    i++;
                    // Sends a batch each time the count reaches a multiple of 200. For 450 rows,
                    // 200 go at row 200 and 200 at row 400; the remaining 50 are sent after the
                    // loop.
                    if (i % 200 == 0)
                    {
                        // The ratio is rounded to two places before scaling. For example, 200 of
                        // 1,234 gives 0.162, which rounds to 0.16 and shows "16%".
                        ProcessingMessage = "Loading " + string.Format("{0:N0}", i) + " of " + string.Format("{0:N0}", total) + "  ( " + (Math.Round((double)i / (double)total, 2, MidpointRounding.AwayFromZero) * 100d).ToString() + "% )";
                        DoEvents();
                        ServiceLocator.ImportService.AddToJurorStage(list);
                        list = new List<Jury.Domain.Entities.JurorStage>();
                    }
                }
                if (list.Count > 0)
                {
                    ServiceLocator.ImportService.AddToJurorStage(list);
                }
                log = Jury.Domain.Entities.LogInfo.CreateNew("Import Stage Jurors - End");
                log.LogSource = "IMPORTSTAGE";
                ServiceLocator.LogInfoService.Add(log);
                DateTime after = DateTime.Now;
                TimeSpan difference = after.Subtract(before);
                string display = String.Format("Load Jurors ({2}):   Time: {1} Miliseconds  ({0} Seconds)", difference.Seconds, difference.TotalMilliseconds, total);
                TraceLogging.LogInfo(display);

                // Marks the rows as staged, which enables ImportJurorsFromFileCommand and disables
                // LoadJurors.
                _loadedJurors = true;

                _boolImportedFromStaging = false;
                if (!DeleteExistingJurorStages)
                {
                    // When staging was not emptied first, the preview is replaced with everything
                    // now in staging, not only this file's rows.
                    JurorStages = new ObservableCollection<Jury.Domain.Entities.JurorStage>(ServiceLocator.JurorStageService.GetAll());
                }
            }

            finally
            {

                IsBusy = false;
                IsFormEnabled = true;
                Singleton.ImportRunning = false;
            }

        }
        public bool CanImport()
        {
            // The list must come from the staging fetch, and the view must be in FromStagingTable
            // mode.
            return JurorStages != null && JurorStages.Count > 0  && _boolImportedFromStaging && (_importActionType == ImportActionType.FromStagingTable);
        }

        public bool CanImportFromFile()
        {
            // File rows must already be written to staging by LoadJurors, and the view must be in
            // FromFile mode.
            return JurorStages != null && JurorStages.Count > 0 && !_boolImportedFromStaging  &&_loadedJurors && (_importActionType == ImportActionType.FromFile);
        }

        public ICommand ImportJurorsCommand
        {
            get { return new DelegateCommand(this.ImportJurors, this.CanImport); }
        }
        /// <summary>
        /// Both import commands run ImportJurors and differ only in which list state can enable
        /// them.
        /// </summary>
        public ICommand ImportJurorsFromFileCommand
        {
            get { return new DelegateCommand(this.ImportJurors, this.CanImportFromFile); }
        }

        /// <summary>
        /// Confirms with the user, sets the busy state and copies options onto ImportSubmission. It
        /// then starts the log poll and hands the service call to a pool thread, returning before
        /// the import finishes.
        /// </summary>
        private void ImportJurors()
        {

            if (!ImportTypeSelected)
            {
                _messageBoxService.Show("Juror Load Type Not Selected", "Invalid Type");
                return;
            }

            // The deactivation prompt appears only for regular imports with RemoveJurorsNotLoaded
            // set and at most 1,000 rows. Lists of 1,001 rows or more skip it.
            if (JurorStages.Count < 1001 && ImportStatusType == ImportStatusType.None && RemoveJurorsNotLoaded)
            {
                if (_messageBoxService.Show("Are you sure you want to mark Jurors Not found in-active?", "Confirm Import", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
                {
                    return;
                }
            }
            if (_messageBoxService.Show("Are you sure you want to import these jurors as\n\n" + SelectedImportType + "?", "Confirm Import Type", MessageboxService.GenericMessageBoxButton.YesNo) == MessageboxService.GenericMessageBoxResult.No)
            {
                return;
            }
            var beforeTime = System.DateTime.Now;
            try
            {
                IsBusy = true;
                IsFormEnabled = false;
                Singleton.ImportRunning = true;
                DoEvents();
                ImportSubmission.RemoveJurorsNotLoaded = RemoveJurorsNotLoaded;
                ImportSubmission.ImportType = ImportStatusType;
                // The poll starts before the import is queued, so its StartingId is set before the
                // import writes its log entries.
                StartUpdateChecks();

            }
            catch (Exception)
            {
                // If setup throws, the busy state is undone and the poll is flagged to stop before
                // the exception is rethrown.
                _stopUpdateChecks = true;
                IsBusy = false;
                IsFormEnabled = true;
                Singleton.ImportRunning = false;
                throw;
            }
            System.Threading.ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {

                    // The returned submission replaces the current one. The ImportSubmission
                    // setter moves the DisplayMessage handler onto it.
                    ImportSubmission = ServiceLocator.ImportService.ImportJurors(ImportSubmission);
                    DateTime after = DateTime.Now;
                    TimeSpan difference = after.Subtract(beforeTime);
                    string display = String.Format("Import Jurors:   Time: {1} Miliseconds  ({0} Seconds)  ({2} Minutes)", difference.TotalSeconds, difference.TotalMilliseconds, difference.TotalMinutes);
                    TraceLogging.LogInfo(display);

                }
                catch (Exception ex)
                {
                    // Failures are only logged; the user sees the busy state end with no message
                    // box.
                    TraceLogging.LogInfo("Import Jurors failed: " + ex.ToString());
                }
                finally
                {
                    // Runs on the pool thread. It ends the poll and restores the form whether or
                    // not the import succeeded.
                    _stopUpdateChecks = true;
                    IsBusy = false;
                    IsFormEnabled = true;
                    Singleton.ImportRunning = false;
                }
            });
        }
        public List<string> ImportTypes
        {
            get
            {
                // The labels must match the ImportStatusType switch cases exactly. "Regular Juror
                // Import", like any unmatched text, maps to None. The setter ignores assigned
                // values.
                if (_importTypes == null)
                {
                    _importTypes = new List<string>();
                    _importTypes.Add("Regular Juror Import");
                    _importTypes.Add("Felony Juror Import");
                    _importTypes.Add("Deceased Juror Import");
                }
                return _importTypes;

            }
            set { }
        }

        public string SelectedImportType
        {

            get
            {
                return _selectedImportType;
            }
            set
            {
                // Raises changes for every property derived from the type. It then clears the file
                // name, preview list and all three progress flags even when no handler is
                // attached, so a list prepared under one type cannot be imported under another.
                _selectedImportType = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SelectedImportType"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportMessage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("PreviewMessage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("StagingMessage"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RegularUpdate"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportTypeSelected"));
                    PropertyChanged(this, new PropertyChangedEventArgs("IsDeath"));
                }
                FileName = "";
                JurorStages = null;
                _importedFile = false;
                _loadedJurors = false;
                _boolImportedFromStaging = false;
            }
        }

        public bool IsDeath
        {
            get
            {
                return ImportStatusType == ImportStatusType.Deceased;
            }
        }

        public bool ShowResidentialAddressFields
        {
            get { return Singleton.Setting.ShowResidentialAddressFields;}
        }
        public bool ImportTypeSelected
        {

            get
            {
                // False until a type is chosen; the field starts null.
                return !_selectedImportType.IsEmpty();
            }
        }
        ImportStatusType ImportStatusType
        {
            get
            {
                switch (SelectedImportType)
                {
                    case "Felony Juror Import":
                        return ImportStatusType.Felon;
                    case "Deceased Juror Import":
                        return ImportStatusType.Deceased;
                    default:
                        return ImportStatusType.None;

                }
            }
        }

        public bool RemoveJurorsNotLoaded
        {
            get { return _removeJurorsNotLoaded; }
            set
            {
                _removeJurorsNotLoaded = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("RemoveJurorsNotLoaded"));
                }
            }
        }

        public string ImportMessage
        {
            get
            {
                switch (ImportStatusType)
                {
                    case ImportStatusType.Felon:
                        return "Import Felons";
                    case ImportStatusType.Deceased:
                        return "Import Deceased";
                    default:
                        return "Import Jurors";
                }
            }
        }

        public string PreviewMessage
        {
            get
            {
                switch (ImportStatusType)
                {
                    case ImportStatusType.Felon:
                        return "Preview Felons:";
                    case ImportStatusType.Deceased:
                        return "Preview Deceased:";
                    default:
                        return "Preview Jurors:";
                }
            }
        }

        public string StagingMessage
        {
            get
            {
                switch (ImportStatusType)
                {
                    case ImportStatusType.Felon:
                        return "Get Staging Felons";
                    case ImportStatusType.Deceased:
                        return "Get Staging Deceased";
                    default:
                        return "Get Staging Jurors";
                }
            }
        }
        /// <summary>
        /// Created on first read with DisplayMessage attached to its ImportMessage event, so
        /// messages from the submission reach ProcessingMessage.
        /// </summary>
        public ImportSubmission ImportSubmission
        {
            get
            {
                if (_importSubmission == null)
                {
                    _importSubmission = new ImportSubmission();
                    _importSubmission.ImportMessage+= new ImportSubmission.ImportMessageHandler(DisplayMessage);
                }
                return _importSubmission;
            }

            set
            {
                // A new delegate removes the old subscription because delegate equality compares
                // target and method. Only the current submission's messages reach DisplayMessage.
                if (_importSubmission != null)
                {
                    _importSubmission.ImportMessage -= new ImportSubmission.ImportMessageHandler(DisplayMessage);
                }
                if (value != null)
                {
                    value.ImportMessage += new ImportSubmission.ImportMessageHandler(DisplayMessage);
                }
                _importSubmission = value;
            }
        }

        public ImportActionType ImportActionType
        {
            get { return _importActionType; }
            set
            {
                // The derived ImportFromFile and ImportFromStagingTable flags and RegularUpdate
                // are raised with it. CanImport and CanImportFromFile read this value.
                _importActionType = value;
                if (PropertyChanged != null)
                {   
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportActionType"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportFromFile"));
                    PropertyChanged(this, new PropertyChangedEventArgs("ImportFromStagingTable"));
                    PropertyChanged(this, new PropertyChangedEventArgs("RegularUpdate"));

                }
               

            }
        }

        public bool RegularUpdate
        {
            get
            {
                return ImportStatusType == ImportStatusType.None;
            }
        }

        public bool ImportFromFile
        {
            get
            {
                return ImportActionType == ImportActionType.FromFile;
            }
        }
        public bool ImportFromStagingTable
        {
            get
            {
                return ImportActionType == ImportActionType.FromStagingTable;
            }
        }


    }

    public enum ImportActionType
    {
        FromFile,
        FromStagingTable,
        /// <summary>
        /// None satisfies neither CanImport nor CanImportFromFile, so both import commands stay
        /// disabled in that mode.
        /// </summary>
        None
    }
}
