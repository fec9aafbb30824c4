/*
 * Runs an admin screen that times batches of back-end service calls and logs each event as a row
 * in a list that shows the newest row first. StartTests reads the schedule and test-kind options
 * bound from the view, then loops on the UI thread calling PerformTest. PerformTest picks one
 * enabled kind at random, and that kind inserts its own LoadTest row. Between tests DoEvents pumps
 * the dispatcher, so the view keeps responding and the Stop command can set the shared _stopTests
 * flag, which every loop checks after each test.
 */
namespace Jury.WPF.ViewModels.Admin {
   using Domain.Entities;
   using ServiceAgent;
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Linq;
   using System.Windows;
   using System.Windows.Input;
   using System.Windows.Threading;
   using Telerik.Windows.Controls;
   using System.Collections.ObjectModel;
   using Jury.Infrastructure.CrossCutting.Utilities.Logging;
   using Jury.Infrastructure.CrossCutting.Utilities;
   using Jury.Infrastructure.CrossCutting.Utilities.ExceptionExtensions;
   using System.Threading;
   using Jury.WPF.Utility;
   using Jury.WPF.Views;


   public class LoadTestsViewModel : ViewModelBase, INotifyPropertyChanged {
      /// <summary>
      /// _startNow/_startLater and _endNow/_endLater are complementary pairs that only the paired
      /// setters below keep opposite, so change them through the properties.
      /// </summary>
      private bool _startNow = true;
      private bool _isBusy;
      private bool _startLater = false;
      private bool _endLater = false;
      private bool _endNow = true;
      private DateTime _startDate = DateTime.Now;
      /// <summary>
      /// Stays DateTime.MinValue until assigned; the EndDate getter then defaults it from
      /// _startDate.
      /// </summary>
      private DateTime _endDate;
      private long _numberofTests = 10;
      private bool _peformanceTest = true;
      private bool _loadTest = false;
      private bool _stressTest = false;
      private bool _randomizeDocInOrder = true;
      private ICommand _testPromptCommand;
      /// <summary>
      /// Set by StopTests and cleared by StartTests. The run loops read it only after each
      /// PerformTest returns, so a stop takes effect between tests, never during one.
      /// </summary>
      private bool _stopTests;
      private LoadTest _selectedLoadTest;
      private ObservableCollection<LoadTest> _loadTests;
      private int _offset = 0;

      public event PropertyChangedEventHandler PropertyChanged;

      public bool IsBusy {
         get { return _isBusy; }
         set {
            _isBusy = value;
            PropertyChanged(this, new PropertyChangedEventArgs("IsBusy"));
         }
      }

      public ICommand ViewAdminCommand {
         get { return new SimpleDelegateCommand(ViewAdmin); }
      }


      private void ViewAdmin() {
         NavigationController.NavigateToWorkspace(Workspace.Admin);
      }

      public ICommand ShowHomeCommand {
         get { return new SimpleDelegateCommand(ShowHome); }
      }

      public void ShowHome() {
         NavigationController.NavigateToWorkspace(Workspace.Home);
      }

      public ICommand ShowMenuCommand {
         get { return new SimpleDelegateCommand(ShowMenu); }
      }

      public void ShowMenu() {
         NavigationController.ShowNavigationMenu();
      }

      /// <summary>
      /// Setting either start property also sets its partner to the opposite value and raises
      /// change events for both, so bound radio buttons stay in step.
      /// </summary>
      public bool StartNow {
         get { return _startNow; }
         set {
            _startNow = value;
            _startLater = !_startNow;
            PropertyChanged(this, new PropertyChangedEventArgs("StartNow"));
            PropertyChanged(this, new PropertyChangedEventArgs("StartLater"));
         }
      }

      /// <summary>
      /// Choosing a delayed start also resets the window to begin now and end five minutes later,
      /// giving the user a fresh default to edit.
      /// </summary>
      public bool StartLater {
         get { return _startLater; }
         set {
            _startLater = value;
            _startNow = !_startLater;
            StartDate = DateTime.Now;
            EndDate = StartDate.AddMinutes(5);
            PropertyChanged(this, new PropertyChangedEventArgs("StartNow"));
            PropertyChanged(this, new PropertyChangedEventArgs("StartLater"));
         }
      }

      public bool EndNow {
         get { return _endNow; }
         set {
            _endNow = value;
            _endLater = !_endNow;
            PropertyChanged(this, new PropertyChangedEventArgs("EndLater"));
            PropertyChanged(this, new PropertyChangedEventArgs("EndNow"));
         }
      }

      /// <summary>
      /// Like StartLater, this resets StartDate to now and EndDate to five minutes after it.
      /// </summary>
      public bool EndLater {
         get { return _endLater; }
         set {
            _endLater = value;
            _endNow = !_endLater;
            StartDate = DateTime.Now;
            EndDate = StartDate.AddMinutes(5);
            PropertyChanged(this, new PropertyChangedEventArgs("EndLater"));
            PropertyChanged(this, new PropertyChangedEventArgs("EndNow"));
         }
      }

      public DateTime StartDate {
         get { return _startDate; }
         set {
            _startDate = value;
            PropertyChanged(this, new PropertyChangedEventArgs("StartDate"));
         }
      }

      public DateTime EndDate {
         // Lazy default: if never assigned, the first read fixes it at StartDate plus five minutes
         // (a start of 10:00 gives 10:05), and later StartDate changes no longer move it.
         get {
            if(_endDate == DateTime.MinValue) {
               _endDate = _startDate.AddMinutes(5);
            }
            return _endDate;
         }
         set {
            _endDate = value;
            PropertyChanged(this, new PropertyChangedEventArgs("EndDate"));
         }
      }
      public long NumberofTests {
         get { return _numberofTests; }
         set {
            _numberofTests = value;
            PropertyChanged(this, new PropertyChangedEventArgs("NumberofTests"));
         }
      }
      public bool PerformanceTest {
         get { return _peformanceTest; }
         set {
            _peformanceTest = value;
            PropertyChanged(this, new PropertyChangedEventArgs("PerformanceTest"));
         }
      }

      public bool LoadTest {
         get { return _loadTest; }
         set {
            _loadTest = value;
            PropertyChanged(this, new PropertyChangedEventArgs("LoadTest"));
         }
      }

      public bool StressTest {
         get { return _stressTest; }
         set {
            _stressTest = value;
            PropertyChanged(this, new PropertyChangedEventArgs("StressTest"));
         }
      }

      public bool RandomizeDocsInOrder {
         get { return _randomizeDocInOrder; }
         set {
            _randomizeDocInOrder = value;
            PropertyChanged(this, new PropertyChangedEventArgs("RandomizeDocsInOrder"));
         }
      }

      /// <summary>
      /// Unlike the other commands, which build a new instance on every get, this one is created
      /// once and cached.
      /// </summary>
      public ICommand TestPromptCommand {
         get {
            if(_testPromptCommand == null) {
               _testPromptCommand = new DelegateCommand(PromptToRunTest);
            }
            return _testPromptCommand;
         }
      }

      private void PromptToRunTest() {
         RadWindow.Prompt("Enter Name of Test To Run:", OnPromptClosed);
      }

      private void OnPromptClosed(object sender, WindowClosedEventArgs e) {
         if(e.PromptResult == null || e.PromptResult == string.Empty) {

         } else {
            // Input is trimmed before use, so a reply of only spaces returns here.
            string testName = e.PromptResult.NullSafeTrim();
            if(testName.IsEmpty()) {
               return;
            }

            string sName = testName.ToLower();
            if(sName == "wcf") {
            } 
         }
      }

      public ICommand StopTestsCommand {
         get { return new SimpleDelegateCommand(StopTests); }
      }

      /// <summary>
      /// This only raises the flag and clears IsBusy. StartTests notices the flag after the current
      /// test finishes and then logs the stop row through StopTheTests.
      /// </summary>
      private void StopTests() {
         _stopTests = true;
         IsBusy = false;
      }

      public LoadTest SelectedLoadTest {
         get { return _selectedLoadTest; }
         set {
            _selectedLoadTest = value;
            PropertyChanged(this, new PropertyChangedEventArgs("SelectedLoadTest"));
         }
      }


      public ObservableCollection<LoadTest> LoadTests {
         get {
            // Created on first read, so the list is never null for the view or for the Count-based
            // numbering.
            if(_loadTests == null) {
               _loadTests = new ObservableCollection<LoadTest>();
            }
            return _loadTests;
         }
         set {
            _loadTests = value;
            PropertyChanged(this, new PropertyChangedEventArgs("LoadTests"));
         }
      }

      public ICommand StartTestsCommand {
         get { return new SimpleDelegateCommand(StartTests); }
      }

      /// <summary>
      /// Runs synchronously on the UI thread. The DoEvents calls made inside the loops are what let
      /// the view repaint and the Stop button be clicked while it runs.
      /// </summary>
      private void StartTests() {
         if(NumberofTests == 8675309) {
            throw new Exception("Jenny!");
         }

         // Cleared before validation, so a flag left over from an earlier stopped run cannot end
         // this one at once.
         _stopTests = false;
         if(NumberofTests < 1) {
            _messageBoxService.Show("Please enter a valid number of tests to perform.", "Invalid Number Specified");
            return;
         }

         if(!PerformanceTest && !LoadTest && !StressTest) {
            _messageBoxService.Show("Please select at least one test to perform.", "No Tests Selected");
            return;
         }

         bool runnningLoadTest = LoadTest;
         LoadTest test = null;
         // Number is the row count before insertion plus one, so numbers rise in creation order
         // while Insert(0, ...) puts the newest row on top.
         test = new LoadTest() { Number = LoadTests.Count + 1 };
         test.GetTime();
         test.Test = "Tests Started";
         test.Result = "";
         LoadTests.Insert(0, test);

         IsBusy = true;
         // The setters keep StartNow and StartLater opposite, so only one of the two scheduling
         // blocks below does any work.
         if(StartNow) {
            if(EndNow) {
               // Fixed count: with NumberofTests = 10, PerformTest runs ten times unless the user
               // stops it.
               for(long ii = 0; ii < NumberofTests; ii++) {
                  PerformTest();
                  if(_stopTests) {
                     StopTheTests();
                     return;
                  }
               }
            }
            else {
               // end later
               do {
                  // The do-while always runs at least one test, even if EndDate has already
                  // passed.
                  PerformTest();
                  if(_stopTests) {
                     StopTheTests();
                     return;
                  }
               } while(DateTime.Now < EndDate);
            }
         }

         if(StartLater) {
            // Waits for StartDate by spinning on DoEvents, so the UI stays live and Stop is
            // honoured during the wait.
            do {
               DoEvents();
               if(_stopTests) {
                  StopTheTests();
                  return;
               }
            } while(DateTime.Now < StartDate);
            // STart now
            if(EndNow) {
               for(long ii = 0; ii < NumberofTests; ii++) {
                  PerformTest();
                  if(_stopTests) {
                     StopTheTests();
                     return;
                  }
               }
            }
            else {
               // end later
               do {
                  PerformTest();
                  if(_stopTests) {
                     StopTheTests();
                     return;
                  }
               } while(DateTime.Now < EndDate);
            }

         }

         // Reached only when a run completes without a stop, so this row has an empty Result,
         // unlike the one StopTheTests writes.
         test = null;
         test = new LoadTest() { Number = LoadTests.Count + 1 };
         test.GetTime();
         test.Test = "Tests Stopped";
         test.Result = "";
         LoadTests.Insert(0, test);
         IsBusy = false;
      }
      /// <summary>
      /// Adds the stop row but leaves IsBusy alone, because StopTests has already cleared it.
      /// </summary>
      private void StopTheTests() {
         LoadTest test = null;
         test = new LoadTest() { Number = LoadTests.Count + 1 };
         test.GetTime();
         test.Test = "Tests Stopped";
         test.Result = "Tests Stopped By User";
         LoadTests.Insert(0, test);
      }
      public static void DoEvents() {
         // Invoking an empty delegate at Background priority blocks until the dispatcher has
         // handled queued work of higher priority, such as input and rendering.
         Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(delegate { }));
      }

      public void PerformTest() {
         // Seeded from the current millisecond, so two instances created in the same millisecond
         // draw the same sequence.
         Random r = new Random(DateTime.Now.Millisecond);
         bool testPerformed = false;
         do {
            // Next(1, 4) yields 1, 2 or 3, one value per test kind; a draw for a disabled kind
            // just repeats the loop.
            int number = r.Next(1, 4);

            switch(number) {
               case 1:
                  if(PerformanceTest) {
                     PerformPerformanceTest();
                     testPerformed = true;
                  }
                  break;
               case 2:
                  if(LoadTest) {
                     PerformLoadTest();
                     testPerformed = true;
                  }
                  break;
               case 3:
                  if(StressTest) {
                     PerformStressTest();
                     testPerformed = true;
                  }
                  break;
            }
         } while(!testPerformed && (PerformanceTest || LoadTest || StressTest));
         DoEvents();
      }

      private void PerformStressTest() {

      }


      /// <summary>
      /// Builds a random name in the form "SURNAME,X" from a fixed table of fifty surnames and a
      /// random capital initial.
      /// </summary>
      public string GetCommonName() {
         string[] sFirst = new string[51];
         sFirst[1] = "Smith";
         sFirst[2] = "Johnson";
         sFirst[3] = "Williams";
         sFirst[4] = "Jones";
         sFirst[5] = "Brown";
         sFirst[6] = "Davis";
         sFirst[7] = "Miller";
         sFirst[8] = "Wilson";
         sFirst[9] = "Moore";
         sFirst[10] = "Taylor";
         sFirst[11] = "Anderson";
         sFirst[12] = "Thomas";
         sFirst[13] = "Jackson";
         sFirst[14] = "White";
         sFirst[15] = "Harris";
         sFirst[16] = "Martin";
         sFirst[17] = "Thompson";
         sFirst[18] = "Garcia";
         sFirst[19] = "Martinez";
         sFirst[20] = "Robinson";
         sFirst[21] = "Clark";
         sFirst[22] = "Rodriguez";
         sFirst[23] = "Lewis";
         sFirst[24] = "Lee";
         sFirst[25] = "Walker";
         sFirst[26] = "Hall";
         sFirst[27] = "Allen";
         sFirst[28] = "Young";
         sFirst[29] = "Hernandez";
         sFirst[30] = "King";
         sFirst[31] = "Wright";
         sFirst[32] = "Lopez";
         sFirst[33] = "Hill";
         sFirst[34] = "Scott";
         sFirst[35] = "Green";
         sFirst[36] = "Adams";
         sFirst[37] = "Baker";
         sFirst[38] = "Gonzalez";
         sFirst[39] = "Nelson";
         sFirst[40] = "Carter";
         sFirst[41] = "Mitchell";
         sFirst[42] = "Perez";
         sFirst[43] = "Roberts";
         sFirst[44] = "Turner";
         sFirst[45] = "Phillips";
         sFirst[46] = "Campbell";
         sFirst[47] = "Parker";
         sFirst[48] = "Evans";
         sFirst[49] = "Edwards";
         sFirst[50] = "Collins";

         Random r = new Random(DateTime.Now.Millisecond);
         // Next(1, 51) draws 1 through 50, so slot 0 of the array is never read.
         string last = sFirst[r.Next(1, 51)].ToUpper();

         int iChar = r.Next(1, 27);
         // 64 plus a draw of 1 to 26 gives the codes of 'A' to 'Z'; for example, a draw of 3 gives
         // 'C' and a result such as "SMITH,C".
         char cInitial = (Char)(64 + iChar);
         return last + "," + cInitial;
      }

      /// <summary>
      /// Times one full pass of fetching fees, settings, the report list and every report's file,
      /// then logs the elapsed time as a single row.
      /// </summary>
      private void PerformPerformanceTest() {
         DateTime start = DateTime.Now;
         List<Fee> fees = ServiceLocator.FeeService.GetAll();
         List<Setting> settings = ServiceLocator.SettingService.GetAll();

         byte[] result = null;
         // Get All Reports
         List<Report> reports = ServiceLocator.ReportService.GetAll();

         foreach(Report report in reports) {
            result = ServiceLocator.ReportRunnerService.GetReportFile(report);
         }

         DateTime end = DateTime.Now;

         TimeSpan diff = end.Subtract(start);

         // Argument {1} is the total milliseconds, while {0} is only the seconds component of the
         // span (0–59), not its total.
         string time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", diff.Seconds, diff.TotalMilliseconds);
         LoadTest test = null;
         test = new LoadTest() { Number = LoadTests.Count + 1 };
         test.GetTime();
         test.Test = "Performance Test";
         test.Result = "Download Lookup Tables and Reports " + time;
         LoadTests.Insert(0, test);


      }

      /// <summary>
      /// Writes a marker line to the trace log, then adds a "Load Test" row with no Result text.
      /// </summary>
      private void PerformLoadTest() {


         TraceLogging.LogInfo("##########    PerformLoadTest   ###############");


         DateTime start = DateTime.Now;
         DateTime end = DateTime.Now;
         TimeSpan diff = end.Subtract(start);

         // Seconds plus Minutes * 60 gives whole seconds for any span under an hour.
         string time = string.Format("  Time: {1} Miliseconds  ({0} Seconds)", diff.Seconds + diff.Minutes * 60, diff.TotalMilliseconds);
         LoadTest test = null;
         test = new LoadTest() { Number = LoadTests.Count + 1 };
         test.GetTime();
         test.Test = "Load Test";

         LoadTests.Insert(0, test);

      }
      public string GetRandomNumber() {
         // Incrementing _offset before seeding gives different seeds to calls made within the same
         // millisecond.
         _offset++;
         Random r = new Random(DateTime.Now.Millisecond + _offset);

         // The result lies between 1000 and 9,999,999 inclusive, because Next excludes its upper
         // bound.
         int rInt = r.Next(1000, 10000000); //for ints
         return rInt.ToString();
      }
   }

   /// <summary>
   /// One row in the results list, giving a run number, a formatted timestamp, a test label and a
   /// result text.
   /// </summary>
   public class LoadTest {
      public void GetTime() {
         _time = DateTime.Now;
         // Uses a 12-hour clock with milliseconds and an AM/PM marker, so the hh part needs the tt
         // suffix to tell morning from afternoon.
         Time = _time.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
      }
      public void SetTime(DateTime time) {
         _time = time;
         Time = _time.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
      }

      private DateTime _time { get; set; }

      public long Number { get; set; }
      public string Time { get; set; }
      public string Test { get; set; }
      public string Result { get; set; }
      public long CaseId { get; set; }
   }
}
