/*
 * Holds application-wide static state for the WPF client. This includes lists fetched once from
 * ServiceLocator services and cached in private fields, the ids of the selected pool, panel, juror
 * and report, and the logged-in user. Clear resets nearly all of it so the next read refetches,
 * while RefreshSettings and RefreshFees drop only the settings or fee-related caches. InitClasses
 * and InitFeeCalculation push cached lists into static members of other classes, so they must run
 * after a connection exists and again after Clear. Prompt, date-wording, blackout-date,
 * juror-rescheduling and email or text helpers all build on these caches.
 */
using Accusoft.BarcodeXpressSdk;
using CrystalDecisions.CrystalReports.Engine;
using Jury.Domain.Entities;
using static Jury.Domain.Entities.Setting;
using Jury.Infrastructure.CrossCutting.Utilities.EMail;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.Infrastructure.CrossCutting.Utilities.Texting;
using Jury.ServiceAgent;
using Jury.WPF.HelperClasses;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace Jury.WPF
{
    public static class Singleton
    {

        /// <summary>
        /// Read by StartKioskManager to require at least 30 minutes of uptime before a restart; if
        /// never assigned it stays DateTime.MinValue and that check always passes.
        /// </summary>
        public static DateTime StartupTime;
        public static bool CheckToStartKioskManager = false;//Dont start up getting ready to restart the calendar from 4am-8am
        public static bool StartedKioskManager;//Meaning we initiated through another jurymark instance starting up an instance of jurymark
        public static bool KioskWasStarted;//Meaning the KiosK was started during the calendar running and need to restart this jurymark when closed.

        /// <summary>
        /// Restarts the application with a "kiosk" argument when the current time of day falls
        /// inside a 20-minute window that starts at any configured restart time. Example: with a
        /// restart time of 04:00, a call at 04:00 through 04:20 inclusive qualifies, provided the
        /// process has been up 30 minutes. It returns without action when the feature flag is off,
        /// a restart was already started, or no restart times are configured.
        /// </summary>
        public static void StartKioskManager()
        {
            if (CheckToStartKioskManager == false)
            {
                return;
            }

            if (StartedKioskManager)
            {
                return;
            }

            if (Setting.KioskRestartTimeSpans.Count == 0)
            {
                return;
            }

            // Only the time of day is compared, so the windows repeat each day; a window starting
            // at 23:50 ends at a TimeSpan of 24:10, which TimeOfDay never reaches after midnight.
            TimeSpan curTS = DateTime.Now.TimeOfDay;

            bool needToRestart = false;
            foreach(TimeSpan ts in Setting.KioskRestartTimeSpans)
            {
                // Both ends of the window are inclusive, and the first matching restart time stops
                // the loop.
                TimeSpan ts2 = ts.Add(new TimeSpan(0,20,0));
                if (curTS >= ts && curTS <= ts2)
                {
                    needToRestart = true;
                    break;
                }
            }

            if (needToRestart == false)
            {
                return;
            }

            // With a 20-minute window and a 30-minute uptime minimum, an instance whose
            // StartupTime falls inside a window cannot restart again within that same window.
            if (DateTime.Now.Subtract(StartupTime).TotalMinutes < 30)//I need at least 30 minutes in I will keep doing this restart for a few days.
            {
                return;
            }

            TraceLogging.LogInfo("%%% RESTART Jurymark for KIOSK %%%");

            // Builds the path of the executable in the directory of the running assembly, adding a
            // trailing backslash only when the directory lacks one.
            var exeFileDir = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            if (exeFileDir.EndsWith("\\") == false)
            {
                exeFileDir += "\\";
            }

            exeFileDir += "Jury.WPF.exe";

            // The new process is launched before this one is asked to shut down, and receives
            // "kiosk" as its command-line argument.
            Process.Start(exeFileDir, "kiosk");
            System.Windows.Application.Current.Shutdown();

            // Marks the restart as started so any further call returns at the second check.
            StartedKioskManager = true;

        }
        
        /// <summary>
        /// Returns the product name from the application assembly's AssemblyProductAttribute, using
        /// only the first attribute found; it falls back to the fixed default when the attribute is
        /// missing or any reflection step throws.
        /// </summary>
        public static string SystemName
        {
            get
            {
                string systemName = "Jurymark";
                try
                {
                    Assembly app = GetAppAssembly();

                    //https://msdn.microsoft.com/en-us/library/system.reflection.assemblyproductattribute(v=vs.110).aspx
                    object[] arr_ass_prodc_attr = app.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                    if (arr_ass_prodc_attr != null && arr_ass_prodc_attr.Length > 0)
                    {
                        AssemblyProductAttribute ass_prodc_attr = ((AssemblyProductAttribute)arr_ass_prodc_attr[0]);
                        systemName = ass_prodc_attr.Product;
                    }
                }
                catch { }

                return systemName;
            }
        }

        /// <summary>
        /// Prefers the assembly defining the main window's type, then the entry assembly, then the
        /// executing assembly; the empty catch covers a missing Application.Current or MainWindow,
        /// for example before the main window exists.
        /// </summary>
        private static Assembly GetAppAssembly()
        {
            System.Reflection.Assembly app = null;

            //Target a custom attribute compiled into the executable
            try
            {
                app = Application.Current.MainWindow.GetType().Assembly;
            }
            catch { }

            //No executable target found. target calling or entry assembly
            if (app == null)
                app = Assembly.GetEntryAssembly();
            
            if (app == null)
                app = Assembly.GetExecutingAssembly();

            return app;
        }
        /// <summary>
        /// Backing fields for the lazily loaded lists below: null means not yet loaded, and Clear
        /// or the Refresh methods set them back to null so the next read fetches again.
        /// </summary>
        private static List<GLNumber> _glNumbers;
        private static List<User> _users;
        private static List<Role> _roles;
        private static List<LookupList> _lookups;
        private static List<Jurisdiction> _jurisdictions;
        private static List<PoolType> _poolTypes;
        private static List<Report> _reports;
        private static List<PanelType> _panelTypes;
        private static List<Judge> _judges;
        private static List<CourtRoom> _courtRooms;
        private static List<DocumentType> _documentTypes;
        private static List<PanelStatus> _panelStatuses;
        private static List<PoolJurorStatus> _poolJurorStatuses;
        private static List<PanelJurorStatus> _panelJurorStatuses;
        private static List<JurorStatus> _jurorStatuses;
        private static List<WorkStation> _workStations;
        private static List<Fee> _fees;
        /// <summary>
        /// Both retrievers are rebuilt on their next read once nulled; _retriever is dropped by
        /// RefreshSettings, RefreshFees and Clear, _lookupRetriever only by Clear.
        /// </summary>
        private static Retriever _retriever;
        private static LookupListRetriever _lookupRetriever;


        /// <summary>
        /// Session state shared across screens; Clear resets each of these, through
        /// PanelAttendanceID, to false, an empty string, null or 0.
        /// </summary>
        public static bool LoggedIn { get; set; }
        public static string ConnectionInfo { get; set; }
        public static long SelectedReportId { get; set; }
        public static ReportDocument ReportSource { get; set; }
        public static DataTable ReportData { get; set; }
        public static DataTable ReportData2 { get; set; }
        public static DataTable ReportData3 { get; set; }
        public static bool AllowPreferencesView { get; set; }
        public static long PoolID { get; set; }
        public static int PoolGroupNumber { get; set; }
        public static long PanelID { get; set; }
        public static long JurorID { get; set; }
        public static long PaymentID { get; set; }
        public static long CloseOutID { get; set; }


        public static long PanelAttendanceID { get; set; }



        private static User _loggedInUser { get; set; }
        /// <summary>
        /// Loads the user for the active connection's UserID on first read and caches it. If that
        /// load returns null, an empty User is cached instead, so callers never get null but may
        /// get a user with default values.
        /// </summary>
        public static User LoggedInUser
        {
            get
            {
                ///If you dont use Userservice.ById you will get exceptions that the service is in a fault state
                if (_loggedInUser == null)
                {
                    _loggedInUser = ServiceLocator.UserService.ById(ConnectionSingleton.Instance.ActiveConnection.UserID);
                }

                if (_loggedInUser == null)
                {
                    // Once this empty User is cached, later reads return it without asking the
                    // service again, even after the connection becomes active, until the setter or
                    // Clear replaces it.
                    _loggedInUser = new User();
                    //Not sure why, but the login is happening before the connection is active sometimes.            
                }

                return _loggedInUser;
            }
            set
            {
                _loggedInUser = value;
            }
        }

        /// <summary>
        /// Returns the DLSwipe application setting after NullSafeTrimToLower, or an empty string
        /// when that result is empty or equals "usb".
        /// </summary>
        public static string DLSwipe
        {
            get
            {
                string skip = Jury.Domain.Entities.StringExtensions.NullSafeTrimToLower(Properties.Settings.Default.DLSwipe);
                if (Jury.Domain.Entities.StringExtensions.IsEmpty(skip) || skip == "usb")
                {
                    return "";
                }
                
                return skip;
            }
        }


        /// <summary>
        /// Built once from Users keyed by Id; Dictionary.Add throws ArgumentException if two users
        /// share an Id. Clear nulls this and _users together, so both are rebuilt on the next read.
        /// </summary>
        private static Dictionary<long, User> _usersDictionary = null;
        public static Dictionary<long, User> UsersDictionary
        {
            get
            {
                if (_usersDictionary == null)
                {
                    _usersDictionary = new Dictionary<long, User>();
                    foreach(var user in Users)
                    {
                        _usersDictionary.Add(user.Id, user);
                    }
                }

                return _usersDictionary;
            }
        }
        /// <summary>
        /// Returns null instead of throwing for an id missing from the cached users, for example 0.
        /// </summary>
        public static User GetUserByID(long id)
        {
            if (UsersDictionary.ContainsKey(id))
            {
                return UsersDictionary[id];
            }

            return null;
        }

        /// <summary>
        /// Zero means not yet looked up; the found id is cached until Clear resets it to 0.
        /// </summary>
        private static long _panelJurorStatusSeatedAltID = 0;
        public static long PanelJurorStatusSeatedAltID
        {
            get 
            {
                if (_panelJurorStatusSeatedAltID == 0)
                {
                    // Queries PanelJurorStatusService directly instead of the cached
                    // PanelJurorStatuses list, taking the first status whose ProgramControl,
                    // passed through CompareValue, equals the lower-cased text. Because 0 marks
                    // "not loaded", a status whose Id is 0 would be looked up again on every read.
                    _panelJurorStatusSeatedAltID = ServiceLocator.PanelJurorStatusService.GetAll().Where(t => t.ProgramControl.CompareValue() == "SEATED (ALTERNATE)".ToLower()).FirstOrDefault().Id;
                }
                return _panelJurorStatusSeatedAltID; 
            }

        }

        /// <summary>
        /// Every list property below follows the same pattern: fetch all rows from the matching
        /// service on first read, then return the same cached list instance until the field is
        /// nulled. A caller that adds to or removes from the returned list changes the cache seen
        /// by everyone.
        /// </summary>
        public static List<GLNumber> GLNumbers
        {
            get
            {
                if (_glNumbers == null)
                {
                    _glNumbers = ServiceLocator.GLNumberService.GetAll();
                }
                return _glNumbers;
            }
        }

        public static List<User> Users
        {
            get
            {
                if (_users == null)
                {
                    _users = ServiceLocator.UserService.GetAll();
                }
                return _users;
            }
        }

        public static List<Role> Roles
        {
            get
            {
                if (_roles == null)
                {
                    _roles = ServiceLocator.RoleService.GetAll();
                }
                return _roles;
            }
        }

        public static List<LookupList> Lookups
        {
            get
            {
                if (_lookups == null)
                {
                    _lookups = ServiceLocator.LookupListService.GetAll();
                }
                return _lookups;
            }
        }

        /// <summary>
        /// Builds a new list on every read, filtering the cached Lookups to entries whose ListName
        /// compares as "holiday" or "closeddate"; IsBackOutDate and BackOutDateType rebuild it once
        /// per call.
        /// </summary>
        public static List<LookupList> BlackOutDates
        {
            get
            {
                List<LookupList> items = new List<LookupList>();
                items.AddRange(Lookups.Where(t => t.ListName.CompareValue() == "holiday" || t.ListName.CompareValue() == "closeddate"));
                return items;
            }
        }


        /// <summary>
        /// Steps forward one day at a time until IsBackOutDate is false. Example: if days D and D+1
        /// are both listed, passing D returns D+2 with its time of day unchanged; a date that is
        /// not blacked out is returned as given.
        /// </summary>
        public static DateTime GetNextNonBlackOutDate(DateTime date)
        {
            DateTime ndate = date;
            while(IsBackOutDate(ndate))
            {
                ndate = ndate.AddDays(1);
            }

            return ndate;
        }
        /// <summary>
        /// Compares calendar dates only. An entry with no DateValue becomes DateTime.MinValue
        /// through GetValueOrDefault, so it matches only that minimum date.
        /// </summary>
        public static bool IsBackOutDate(DateTime date)
        {
            foreach(LookupList ll in BlackOutDates)
            {
                if (ll.DateValue.GetValueOrDefault().Date == date.Date)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the ListName of the first matching blackout entry in Lookups order, as stored,
        /// or an empty string when the date is not blacked out.
        /// </summary>
        public static string BackOutDateType(DateTime date)
        {
            foreach (LookupList ll in BlackOutDates)
            {
                if (ll.DateValue.GetValueOrDefault().Date == date.Date)
                {
                    return ll.ListName;
                }
            }

            return "";
        }


        public static List<Jurisdiction> Jurisdictions
        {
            get
            {
                if (_jurisdictions == null)
                {
                    _jurisdictions = ServiceLocator.JurisdictionService.GetAll();
                }
                return _jurisdictions;
            }
        }

        public static List<PoolType> PoolTypes
        {
            get
            {
                if (_poolTypes == null)
                {
                    _poolTypes = ServiceLocator.PoolTypeService.GetAll();
                }
                return _poolTypes;
            }
        }

        /// <summary>
        /// Returns the ProgramControl of the cached pool type with this id, or an empty string when
        /// no pool type has that id.
        /// </summary>
        public static string GetPoolTypeProgramControl(long poolTypeId)
        {
            PoolType plt = PoolTypes.Where(t => t.Id == poolTypeId).FirstOrDefault();
            if (plt != null && plt.Id == poolTypeId)
            {
                return plt.ProgramControl;
            }

            return "";
        }

        /// <summary>
        /// A null pool, or one whose PoolTypeId is null or 0, yields an empty string without
        /// reading the pool-type cache.
        /// </summary>
        public static string GetPoolTypeProgramControl(Pool pool)
        {
            if (pool == null || pool.PoolTypeId.GetValueOrDefault() == 0)
            {
                return "";
            }

            return GetPoolTypeProgramControl(pool.PoolTypeId.GetValueOrDefault());
        }

        /// <summary>
        /// Unlike the other lists this one has a setter, which Clear uses to null the cache;
        /// assigning a list replaces what later reads return.
        /// </summary>
        public static List<Report> Reports
        {
            get
            {
                if (_reports == null)
                {
                    _reports = ServiceLocator.ReportRunnerService.GetReports();
                }
                return _reports;
            }
            set
            {
                _reports = value;
            }
        }

        /// <summary>
        /// A null pool or one without a pool type returns reportProgramControl unchanged.
        /// </summary>
        public static string GetReportProgramControlForPoolType(Pool pool, string reportProgramControl)
        {
            if(pool == null || pool.PoolTypeId.GetValueOrDefault() == 0)
            {
                return reportProgramControl;
            }

            return GetReportProgramControlForPoolType(pool.PoolTypeId.GetValueOrDefault(), reportProgramControl);
        }

        /// <summary>
        /// Appends the pool type's ProgramControl to the report code and returns the combined code
        /// only when Reports holds a report with that code and a positive Id. Example: report code
        /// "ABC" with pool type code "GJ" returns "ABCGJ" if such a report exists, else "ABC"; a
        /// pool type with an empty code returns "ABC" without searching.
        /// </summary>
        public static string GetReportProgramControlForPoolType(long poolTypeId, string reportProgramControl)
        {
            string ptProgramControl = GetPoolTypeProgramControl(poolTypeId);
            if (ptProgramControl.IsEmpty())
            {
                return reportProgramControl;
            }

            Report rpt = Reports.Where(t => t.ProgramControl.CompareValue() == (reportProgramControl + ptProgramControl).CompareValue()).FirstOrDefault();
            if (rpt != null && rpt.Id > 0)
            {
                return reportProgramControl + ptProgramControl;
            }
            return reportProgramControl;
        }

        public static List<PanelType> PanelTypes
        {
            get
            {
                if (_panelTypes == null)
                {
                    _panelTypes = ServiceLocator.PanelTypeService.GetAll();
                }
                return _panelTypes;
            }
        }

        public static List<Judge> Judges
        {
            get
            {
                if (_judges == null)
                {
                    _judges = ServiceLocator.JudgeService.GetAll();
                }
                return _judges;
            }
        }

        public static List<CourtRoom> CourtRooms
        {
            get
            {
                if (_courtRooms == null)
                {
                    _courtRooms = ServiceLocator.CourtRoomService.GetAll();
                }
                return _courtRooms;
            }
        }

        public static List<DocumentType> DocumentTypes
        {
            get
            {
                if (_documentTypes == null)
                {
                    _documentTypes = ServiceLocator.DocumentTypeService.GetAll();
                }
                return _documentTypes;
            }
        }

        public static List<PanelStatus> PanelStatuses
        {
            get
            {
                if (_panelStatuses == null)
                {
                    _panelStatuses = ServiceLocator.PanelStatusService.GetAll();
                }
                return _panelStatuses;
            }
        }

        public static List<PoolJurorStatus> PoolJurorStatuses
        {
            get
            {
                if (_poolJurorStatuses == null)
                {
                    _poolJurorStatuses = ServiceLocator.PoolJurorStatusService.GetAll();
                }
                return _poolJurorStatuses;
            }
        }

        public static List<PanelJurorStatus> PanelJurorStatuses
        {
            get
            {
                if (_panelJurorStatuses == null)
                {
                    _panelJurorStatuses = ServiceLocator.PanelJurorStatusService.GetAll();
                }
                return _panelJurorStatuses;
            }
        }

        public static List<JurorStatus> JurorStatuses
        {
            get
            {
                if (_jurorStatuses == null)
                {
                    _jurorStatuses = ServiceLocator.JurorStatusService.GetAll();
                }
                return _jurorStatuses;
            }
        }

        public static List<WorkStation> WorkStations
        {
            get
            {
                if (_workStations == null)
                {
                    _workStations = ServiceLocator.WorkStationService.GetAll();
                }
                return _workStations;
            }
        }

        public static List<Fee> Fees
        {
            get
            {
                if (_fees == null)
                {
                    _fees = ServiceLocator.FeeService.GetAll();
                }
                return _fees;
            }
        }

        /// <summary>
        /// Flags shared with other screens; Clear does not reset either of them.
        /// </summary>
        public static bool PreventClose { get; set; }
        public static bool ImportRunning { get; set; }

        /// <summary>
        /// Every setting read in this class, such as kiosk restart times, SMTP and texting options
        /// and fee preferences, goes through this Retriever. It is built from all settings rows on
        /// first read, and dropping _retriever makes the next read fetch settings again.
        /// </summary>
        public static Retriever Setting
        {
            get
            {
                if (_retriever == null)
                {
                    _retriever = new Retriever(ServiceLocator.SettingService.GetAll());
                }
                return _retriever;
            }
        }

        /// <summary>
        /// Built from the cached Lookups list on first read, so email and text footers come from
        /// that cache until Clear nulls both.
        /// </summary>
        public static LookupListRetriever LookupRetriever
        {
            get
            {
                if (_lookupRetriever == null)
                {
                    _lookupRetriever = new LookupListRetriever(Lookups);
                }
                return _lookupRetriever;
            }
        }

        private static ObservableCollection<string> _states;
        /// <summary>
        /// Fills a fixed list of two-letter codes once and returns the same ObservableCollection on
        /// every later call. Clear does not reset it, so changes made by callers last for the life
        /// of the process.
        /// </summary>
        public static ObservableCollection<string> GetStates()
        {
            if (_states == null)
            {
                _states = new ObservableCollection<string>();
                _states.Add("AA"); _states.Add("AB"); _states.Add("AE"); _states.Add("AK"); _states.Add("AL"); _states.Add("AP"); _states.Add("AR"); _states.Add("AS"); _states.Add("AZ"); _states.Add("BC"); _states.Add("CA"); _states.Add("CO");
                _states.Add("CT"); _states.Add("DC"); _states.Add("DE"); _states.Add("FL"); _states.Add("FM"); _states.Add("GA"); _states.Add("GU"); _states.Add("HI"); _states.Add("ID"); _states.Add("IL"); _states.Add("IN");
                _states.Add("IA"); _states.Add("KS"); _states.Add("KY"); _states.Add("LA"); _states.Add("MA"); _states.Add("MB"); _states.Add("MD"); _states.Add("ME"); _states.Add("MH"); _states.Add("MI"); _states.Add("MN"); _states.Add("MP");
                _states.Add("MS"); _states.Add("MO"); _states.Add("MT"); _states.Add("NB"); _states.Add("NC"); _states.Add("NE"); _states.Add("NH"); _states.Add("NJ"); _states.Add("NL"); _states.Add("NM"); _states.Add("NS"); _states.Add("NT");
                _states.Add("NU"); _states.Add("NV"); _states.Add("NY"); _states.Add("ND"); _states.Add("OH");_states.Add("OK"); _states.Add("ON"); _states.Add("OR"); _states.Add("PA"); _states.Add("PE"); _states.Add("PR");
                _states.Add("PW"); _states.Add("QC"); _states.Add("RI"); _states.Add("SC"); _states.Add("SD"); _states.Add("SK"); _states.Add("TN"); _states.Add("TX"); _states.Add("UT"); _states.Add("VT"); _states.Add("VA"); _states.Add("VI");
                _states.Add("WA"); _states.Add("WV"); _states.Add("WI"); _states.Add("WY");
            }
            return _states;
        }

        /// <summary>
        /// Only the settings cache is dropped; FeeCalculation.Settings keeps the earlier
        /// preferences until InitFeeCalculation runs with reload set.
        /// </summary>
        public static void RefreshSettings()
        {
            _retriever = null;
        }

        /// <summary>
        /// Drops fees, pool types and settings, then InitFeeCalculation(true) reads Fees, PoolTypes
        /// and Setting, which refetch all three and push them into FeeCalculation. Clearing after
        /// the call instead would leave FeeCalculation holding the old lists.
        /// </summary>
        public static void RefreshFees()
        {
            _fees = null;
            _poolTypes = null;
            _retriever = null;
            InitFeeCalculation(true);
        }

        /// <summary>
        /// Resets session state and every cached list except the state codes, and nulls the static
        /// lists handed to FeeCalculation, JurorStatus, PanelJurorStatus and User. The kiosk
        /// fields, prompt fields, PreventClose and ImportRunning keep their values. Nothing here
        /// repopulates those entity lists, so InitClasses and InitFeeCalculation must run again
        /// afterwards.
        /// </summary>
        public static void Clear()
        {
            _loggedInUser = null;
            LoggedIn = false;
            ConnectionInfo = "";
            SelectedReportId = 0;
            // Uses the Reports setter to null the cached report list.
            Reports = null;
            ReportSource = null;
            ReportData = null;
            ReportData2 = null;
            ReportData3 = null;
            AllowPreferencesView = false;
            PoolID = 0;
            PoolGroupNumber = 0;
            PanelID = 0;
            JurorID = 0;
            PaymentID = 0;
            CloseOutID = 0;
            PanelAttendanceID = 0;
            _usersDictionary = null;
            _users = null;
            _roles = null;
            _poolTypes = null;
            _jurisdictions = null;
            _panelTypes = null;
            _judges = null;
            _courtRooms = null;
            _documentTypes = null;
            _panelStatuses = null;
            _poolJurorStatuses = null;
            _panelJurorStatuses = null;
            _jurorStatuses = null;
            _workStations = null;
            _fees = null;
            _retriever = null;
            _glNumbers = null;
            _lookups = null;
            _lookupRetriever = null;
            _panelJurorStatusSeatedAltID = 0;
            FeeCalculation.Fees = null;
            FeeCalculation.Settings = null;
            FeeCalculation.PoolTypes = null;
            JurorStatus.Items = null;
            PanelJurorStatus.Items = null;
            User.Items = null;
        }

        /// <summary>
        /// Hands the cached status and user lists to the entity classes' static Items members,
        /// triggering the service fetches on first use. The same list instances are shared, so a
        /// change through either side is visible to both.
        /// </summary>
        public static void InitClasses()
        {
            JurorStatus.Items = JurorStatuses;
            PanelJurorStatus.Items = PanelJurorStatuses;
            User.Items = Users;
        }

        /// <summary>
        /// Copies fees, pool types and setting preferences into FeeCalculation when each is null or
        /// empty, or always when reload is true, then sets FeeCalculation.Refresh to false.
        /// Example: after RefreshSettings alone, calling this without reload keeps
        /// FeeCalculation.Settings unchanged as long as it already holds entries.
        /// </summary>
        public static void InitFeeCalculation(bool reload = false)
        {
            if ((FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0) | reload)
            {
                FeeCalculation.Fees = Fees;
            }

            if ((FeeCalculation.PoolTypes == null || FeeCalculation.PoolTypes.Count == 0) | reload)
            {
                FeeCalculation.PoolTypes = PoolTypes;
            }

            if ((FeeCalculation.Settings == null || FeeCalculation.Settings.Count == 0) | reload)
            {
                FeeCalculation.Settings = Setting.Prefs;
            }

            FeeCalculation.Refresh = false;
        }

        /// <summary>
        /// Shows a themed RadWindow prompt and returns the trimmed text the user entered, or an
        /// empty string. The answer arrives through OnPromptClosed writing the shared _inputResult
        /// field, so the return statement depends on that handler having run first.
        /// </summary>
        public static string InputBox(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            // Reset first because OnPromptClosed leaves _inputResult untouched for blank input or
            // a cancelled prompt, which would otherwise return an earlier answer.
            _inputResult = "";
            ClearedInputBox = false;

            // configure the dialog
            DialogParameters parameters = new DialogParameters();
            parameters.Content = message;
            parameters.Header = title;
            parameters.DefaultPromptResultValue = defaultValue;
            parameters.Closed = OnPromptClosed;
            // Without an owner, the prompt is attached to the application's main window.
            if (owner == null)
            {
                parameters.Owner = Application.Current.MainWindow;
            }
            else
            {
                parameters.Owner = owner;
            }

            parameters.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(parameters);

            return _inputResult;
        }

        /// <summary>
        /// Same prompt as InputBox, but parses the answer with double.TryParse under the current
        /// culture. Empty, unparsable or cancelled input returns 0, so a typed zero cannot be told
        /// apart from no answer.
        /// </summary>
        public static double InputBoxAsDouble(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            ClearedInputBox = false;

            // configure the dialog
            DialogParameters parameters = new DialogParameters();
            parameters.Content = message;
            parameters.Header = title;
            parameters.DefaultPromptResultValue = defaultValue;
            parameters.Closed = OnPromptClosed;
            if (owner == null)
            {
                parameters.Owner = Application.Current.MainWindow;
            }
            else
            {
                parameters.Owner = owner;
            }

            parameters.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(parameters);

            double result = 0;
            double.TryParse(_inputResult, out result);
            return result;
        }

        /// <summary>
        /// Parses with long.TryParse, so text such as "12.5", a number beyond the long range, or no
        /// answer all return 0.
        /// </summary>
        public static long InputBoxAsLong(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            ClearedInputBox = false;

            // configure the dialog
            DialogParameters parameters = new DialogParameters();
            parameters.Content = message;
            parameters.Header = title;
            parameters.DefaultPromptResultValue = defaultValue;
            parameters.Closed = OnPromptClosed;
            if (owner == null)
            {
                parameters.Owner = Application.Current.MainWindow;
            }
            else
            {
                parameters.Owner = owner;
            }

            parameters.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(parameters);

            long result = 0;
            long.TryParse(_inputResult, out result);
            return result;
        }

        /// <summary>
        /// Parses with int.TryParse, so overflow beyond the Int32 range, non-numeric text or no
        /// answer returns 0; the overload with zeroEntered tells a typed zero apart from these.
        /// </summary>
        public static int InputBoxAsInt(string title, string message, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            ClearedInputBox = false;

            // configure the dialog
            DialogParameters parameters = new DialogParameters();
            parameters.Content = message;
            parameters.Header = title;
            parameters.DefaultPromptResultValue = defaultValue;
            parameters.Closed = OnPromptClosed;
            if (owner == null)
            {
                parameters.Owner = Application.Current.MainWindow;
            }
            else
            {
                parameters.Owner = owner;
            }

            parameters.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(parameters);

            int result = 0;
            int.TryParse(_inputResult, out result);
            return result;
        }

        /// <summary>
        /// Also reports through zeroEntered whether the user typed only zeros. Example: "0" or
        /// "000" returns 0 with zeroEntered true; "", "abc" or a cancelled prompt returns 0 with it
        /// false.
        /// </summary>
        public static int InputBoxAsInt(string title, string message, out bool zeroEntered, string defaultValue = "", ContentControl owner = null)
        {
            _inputResult = "";
            ClearedInputBox = false;

            // configure the dialog
            DialogParameters parameters = new DialogParameters();
            parameters.Content = message;
            parameters.Header = title;
            parameters.DefaultPromptResultValue = defaultValue;
            parameters.Closed = OnPromptClosed;
            if (owner == null)
            {
                parameters.Owner = Application.Current.MainWindow;
            }
            else
            {
                parameters.Owner = owner;
            }

            parameters.Theme = new Expression_DarkTheme();
            RadWindow.Prompt(parameters);

            int result = 0;
            int.TryParse(_inputResult, out result);
            zeroEntered = false;

            // Requires non-empty text made only of '0' characters: "-0" parses to 0 but still
            // holds '-' after the zeros are removed, so it does not count as a typed zero.
            if (result == 0 && _inputResult.IsEmpty() == false && _inputResult.Contains("0") && _inputResult.Replace("0","").IsEmpty())
            {
                zeroEntered = true;
            }
            return result;
        }

        /// <summary>
        /// Shared by every InputBox variant and OnPromptClosed, so it holds only one prompt's
        /// answer at a time.
        /// </summary>
        private static string _inputResult = "";
        /// <summary>
        /// True when the prompt was confirmed with no text, letting callers tell an OK with nothing
        /// typed from a cancel; each InputBox variant resets it before showing its prompt.
        /// </summary>
        public static bool ClearedInputBox = false;
        /// <summary>
        /// Stores the trimmed prompt text only when it is not blank, so whitespace-only input
        /// leaves _inputResult empty. An empty result together with a true DialogResult sets
        /// ClearedInputBox.
        /// </summary>
        private static void OnPromptClosed(object sender, WindowClosedEventArgs e)
        {
            if (e.PromptResult != null && e.PromptResult.NullSafeTrim() != string.Empty)
            {
                _inputResult = e.PromptResult.NullSafeTrim();
            }

            if (_inputResult.IsEmpty() && e.DialogResult == true)
            {
                ClearedInputBox = true;
            }

        }


        /// <summary>
        /// Searches by pool start date with both bounds set to the given date and returns a pool
        /// only when exactly one matches; no match, several matches or a null result give null.
        /// </summary>
        public static Pool GetPoolByStartDate(DateTime poolStartDate)
        {
            PoolSearchFilter filter = new PoolSearchFilter();
            filter.SearchStartDateInsteadofCreateDate = true;
            filter.StartDate = poolStartDate;
            filter.EndDate = poolStartDate;
            List<Pool> pools = ServiceLocator.VenireService.SearchPools(filter);
            if(pools != null && pools.Count == 1)
            {
                return pools[0];
            }

            return null;
        }


        /// <summary>
        /// Joins the culture's day name, month name and day number, the ordinal suffix from
        /// GetDaySuffix, ", at ", and the 12-hour time with its AM/PM designator. The two variants
        /// below drop the time part or the day name; a null date formats as DateTime.MinValue.
        /// </summary>
        public static string GetDateFormat(DateTime? date)
        {
            string result = "";
            result = date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date) + ", at " + date.GetValueOrDefault().ToString("h:mm tt");
            return result;
        }

        public static string GetDateFormatLessTime(DateTime? date)
        {
            string result = "";
            result = date.GetValueOrDefault().ToString("dddd, MMMM d") + GetDaySuffix(date);
            return result;
        }

        public static string GetDateFormatLessDayOfWeek(DateTime? date)
        {
            string result = "";
            result = date.GetValueOrDefault().ToString("MMMM d") + GetDaySuffix(date) + ", at " + date.GetValueOrDefault().ToString("h:mm tt");
            return result;
        }

        /// <summary>
        /// Chooses the ordinal suffix from the day of the month: a last digit of 1, 2 or 3 gives
        /// "st", "nd" or "rd", except days 11, 12 and 13, which fall through to "th". Example: 21 %
        /// 10 = 1 and 21 is not 11, so "st"; 12 % 10 = 2 but the day is 12, so "th".
        /// </summary>
        public static string GetDaySuffix(DateTime? date)
        {
            if (date.GetValueOrDefault().Day % 10 == 1 && date.GetValueOrDefault().Day != 11)
            {
                return "st";
            }

            if (date.GetValueOrDefault().Day % 10 == 2 && date.GetValueOrDefault().Day != 12)
            {
                return "nd";
            }

            if (date.GetValueOrDefault().Day % 10 == 3 && date.GetValueOrDefault().Day != 13)
            {
                return "rd";
            }

            return "th";
        }

        /// <summary>
        /// Returns false without calling the service for a null, unsaved or juror-less record.
        /// Otherwise it passes the pool juror, pool and juror ids to VenireService.GetPJInfo and
        /// returns the HasPanels flag of the result.
        /// </summary>
        public static bool JurorExistsOnPanel(PoolJuror pj)
        {
            //the juror was moved to a new pool so the original record just was marked as in active
            if (pj == null || pj.Id == 0 || pj.JurorId.GetValueOrDefault() == 0)
            {
                return false;
            }

            PJParm info = new PJParm();
   
            info.PoolJurorID = pj.Id;
            info.PoolID = pj.PoolId.GetValueOrDefault();
            info.JurorID = pj.JurorId.GetValueOrDefault();
            info = ServiceLocator.VenireService.GetPJInfo(info);

            return info.HasPanels;
        }

        /// <summary>
        /// When auto-moving is enabled and the juror has a postponed date and a reschedule status
        /// that is not FTA, finds a pool starting on that date that fits the juror's jurisdiction
        /// and district and moves the juror into it. Without a record in that pool a new PoolJuror
        /// is created and numbered; with another record there, that record is reactivated. Either
        /// way pj is deactivated and pointed at the new pool, history is added, and each change is
        /// saved through ModifyAndUpdateDBCopy. If the matching record is pj itself, nothing
        /// changes.
        /// </summary>
        public static void CheckForRescheduleExistingPool(PoolJuror pj)
        {
            //first check to see if the juror should be moved because of the new postponement date
            if (Setting.AutoMoveRescheduleJurorsWhenPoolExists == false)
            {
                return;
            }

            // A postponed date equal to DateTime.MinValue, which is also what GetValueOrDefault
            // returns for null, is treated as no postponement.
            if (pj == null || pj.Juror == null || pj.Juror.JurorStatusId.GetValueOrDefault() == 0 || pj.Juror.PostPonedDate.GetValueOrDefault() == System.DateTime.MinValue)
            {
                return;
            }

            JurorStatus status = JurorStatuses.Where(t => t.Id == pj.Juror.JurorStatusId.GetValueOrDefault()).FirstOrDefault();
            // The status comes from the cached JurorStatuses list; an unknown id, an FTA status or
            // one without Reschedule set leaves the juror where it is.
            if (status == null || status.Id == 0 || status.IsFTA || status.Reschedule.GetValueOrDefault() == false)
            {
                return;
            }

            // Zero goes into the filter as the pool type unless postponements must keep the same
            // pool type, in which case the type of the juror's current pool is used.
            long poolTypeID = 0;
            if (Setting.KeepPostponementsInSamePoolType)
            {
                poolTypeID = ServiceLocator.VenireService.GetPoolTypeFromPoolJurorID(pj.Id);
            }

            PoolSearchFilter filter = new PoolSearchFilter();
            filter.StartDate = pj.Juror.PostPonedDate.GetValueOrDefault();
            filter.EndDate = pj.Juror.PostPonedDate.GetValueOrDefault();
            filter.SearchStartDateInsteadofCreateDate = true;
            filter.PoolTypeId = poolTypeID;
            List<Pool> pools = ServiceLocator.VenireService.SearchPools(filter);
            if (pools == null || pools.Count == 0)
            {
                return;
            }

            Pool existingPool = null;
            // A single candidate is used only if it fits the juror's jurisdiction and district;
            // among several, the one with the highest Id that fits wins, since they are tried in
            // descending Id order.
            if (pools.Count == 1)
            {
                existingPool = pools[0];
                if (ServiceLocator.VenireService.IsPoolInJurorsJurisdictionAndDistrict(existingPool, pj.Juror) == false)
                {
                    return;//NOt a pool that the juror could select in a district so we cant use it.
                }
            }
            else
            {
                foreach (Pool pool in pools.OrderByDescending(t => t.Id))
                {
                    if (ServiceLocator.VenireService.IsPoolInJurorsJurisdictionAndDistrict(pool, pj.Juror))
                    {
                        existingPool = pool;
                        break;
                    }
                }

                if (existingPool == null)
                {
                    return;
                }
            }

            // Reloads the chosen pool by id and reads PoolJurors from that copy for the membership
            // check below.
            existingPool = ServiceLocator.PoolService.ById(existingPool.Id);

            PoolJuror juror = existingPool.PoolJurors.Where(t => t.JurorId.GetValueOrDefault() == pj.JurorId.GetValueOrDefault()).FirstOrDefault();
            // A match with JurorId 0 is treated as no match; this can only occur when pj has no
            // JurorId, since the filter compares against pj's JurorId.
            if (juror != null && juror.JurorId.GetValueOrDefault() == 0)
            {
                juror = null;
            }

            if (juror == null)
            {
                // The new record copies the employer-paid and donation choices from pj, using the
                // default employer-paid days when pj has none.
                juror = PoolJuror.CreateNew(pj.Juror);
                juror.Juror = pj.Juror;
                juror.PoolStartDate = existingPool.StartDate;
                juror.PoolEndDate = existingPool.EndDate;
                juror.JurorId = pj.JurorId.GetValueOrDefault();
                juror.EmployeerPaidDays = pj.EmployeerPaidDays;
                if (juror.EmployeerPaidDays.HasValue == false)
                {
                    juror.EmployeerPaidDays = Setting.DefaultEmployerPaidDays;
                }
                juror.EmployeerPaid = pj.EmployeerPaid;
                juror.DonatePay = pj.DonatePay;
                juror.DonatePayToId = pj.DonatePayToId;
                juror.DoesNotWantToReceivePayment = pj.DoesNotWantToReceivePayment;
                juror.MovedFromPoolId = pj.PoolId.GetValueOrDefault();
                // Excuse fields are computed on the new record, and an excused record takes its
                // StatusId as the pool juror status.
                juror.Excused = juror.IsExcused;
                juror.ExcusedNotPaid = juror.IsExcusedAndNotPaid;
                juror.ExcuseDesc = juror.GetExcuseDesc();

                if (juror.Excused.GetValueOrDefault())
                {
                    juror.PoolJurorStatusId = juror.StatusId;
                }

                // OrigPoolId keeps the first pool the juror came from. Example: a juror moved from
                // pool 10 to 20 gets OrigPoolId 10, and a later move from 20 to 30 copies that 10
                // instead of 20.
                if (pj.OrigPoolId.GetValueOrDefault() == 0)
                {
                    juror.OrigPoolId = juror.MovedFromPoolId;
                }
                else
                {
                    juror.OrigPoolId = pj.OrigPoolId.GetValueOrDefault();
                }

                existingPool.PoolJurors.Add(juror);

                // The juror number is one past the highest the service reports for the pool, for
                // example a maximum of 57 gives 58.
                int currentMaxJurorNumberInPool = ServiceLocator.VenireService.GetMaxJurorNumberForPool(existingPool);
                currentMaxJurorNumberInPool += 1;
                juror.JurorNumber = currentMaxJurorNumberInPool;
                juror.PoolId = existingPool.Id;
                juror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(juror);

                // History is added to the juror entity and persisted by the juror save on the next
                // line; the pool description is included only when the grid setting asks for it.
                pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + pj.PoolId.GetValueOrDefault().ToString() + " To Pool " + existingPool.Id.ToString() + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + existingPool.Description.NullSafeTrim() : "") + "; Juror Number " + juror.JurorNumber.GetValueOrDefault().ToString(), juror.Id, 0, 0);
                juror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);

                // The source record is deactivated and given MovedToPoolId only after the new
                // record and the history have been saved.
                pj.Active = false;
                pj.MovedToPoolId = existingPool.Id;
                pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                return;
            }
                //reactivate the existing record that was marked as inactive when the juror was moved to a new pool
            else if (juror.Id != pj.Id)//The pool juraors dont match, but the juror then might have more than one record in pooljuror.
            {
                // Reactivation clears MovedToPoolId and refreshes the pool dates and excuse fields
                // before saving.
                juror.Active = true;
                juror.MovedToPoolId = null;
                juror.PoolStartDate = existingPool.StartDate;
                juror.PoolEndDate = existingPool.EndDate;
                juror.Excused = juror.IsExcused;
                juror.ExcusedNotPaid = juror.IsExcusedAndNotPaid;
                juror.ExcuseDesc = juror.GetExcuseDesc();
                if (juror.Excused.GetValueOrDefault())//Reason for excused makes sure that only codes that we give a reason have a value else it can be if the zip code or district code are invalid
                {
                    juror.PoolJurorStatusId = juror.StatusId;//Keep this status, yup
                }
                else
                {
                    juror.PoolJurorStatusId = 0;//Not excused, so move the junk status off the juror.
                }

                juror = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(juror);
                pj.Juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "Juror Moved Pools", "Changed From PoolID: " + pj.PoolId.GetValueOrDefault().ToString() + " To Pool " + existingPool.Id.ToString() + (Singleton.Setting.ShowPoolDescriptionInGrid ? " " + existingPool.Description.NullSafeTrim() : "") + "; Juror Number " + juror.JurorNumber.GetValueOrDefault().ToString(), juror.Id, 0, 0);
                juror.Juror = ServiceLocator.JurorService.ModifyAndUpdateDBCopy(pj.Juror);
                // Raised only after both the pool juror record and the juror have been saved.
                juror.OnIsExcusedChanged();

                pj.Active = false;
                pj.MovedToPoolId = existingPool.Id;
                pj = ServiceLocator.PoolJurorService.ModifyAndUpdateDBCopy(pj);
                return;
            }

            
        }

        /// <summary>
        /// Sends to the juror's address and name, then writes the subject and body into the juror's
        /// history and saves the juror. The history entry is written even when the overload below
        /// returns early for a missing SMTP server.
        /// </summary>
        public static void SendEmail(Juror juror, string subject, string body, long poolJurorID, bool htmlBodyisHTML = false)
        {
            SendEmail(juror.Email, juror.FullName, subject, body, htmlBodyisHTML);
            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "EMAIL SENT", subject + " - " + body, poolJurorID, 0, 0);
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
        }

        /// <summary>
        /// Returns without sending when no SMTP server is configured, a check that also applies
        /// when messages go through the service. Otherwise it appends the footer, if one exists and
        /// skipFooter is false, after two HTML breaks or two CRLF pairs depending on
        /// htmlBodyisHTML. With SendEmailsUsingService the message and any attachment bytes are
        /// queued as a Notification; otherwise EmailClient sends it directly.
        /// </summary>
        public static void SendEmail(string email, string name, string subject, string body, bool htmlBodyisHTML = false, bool skipFooter = false, byte[] ba = null, string attachmentName = "", string fromEmailAddress = "", string fromEmailName = "")
        {
            Jury.Infrastructure.CrossCutting.Utilities.EMail.SMTPSettings server = Setting.GetSMTPSettings();
            if (server == null || server.Server.IsEmpty())
            {
                return;
            }

            body = body.NullSafeTrim();
            if (Singleton.LookupRetriever.GetEmailMessage(EmailMessages.Footer).IsEmpty() == false && skipFooter == false)
            {
                if (htmlBodyisHTML)
                {
                    body += "<br></br>" +
                        "<br></br>";
                }
                else
                { 
                    body += "\r\n" + "\r\n";
                }

                body += Singleton.LookupRetriever.GetEmailMessage(EmailMessages.Footer);
            }

            if (Jury.WPF.Singleton.Setting.SendEmailsUsingService)
            {
                Notification n = Notification.CreateNew(name, email, subject, body, htmlBodyisHTML, ba, attachmentName, fromEmailAddress, fromEmailName);
                ServiceLocator.NotificationService.Add(n);
            }
            else
            {
                if (ba == null)
                {
                    EmailClient.SendEmail(email, name, subject, body, server, htmlBodyisHTML, fromEmailAddress, fromEmailName);
                }
                else
                {
                    // The attachment bytes are wrapped in a MemoryStream under attachmentName.
                    System.Net.Mail.Attachment[] attachmentsAry = new System.Net.Mail.Attachment[] { new System.Net.Mail.Attachment(new MemoryStream(ba), attachmentName) };
                    // The attachment path passes the same HTML flag as the plain path.
                    EmailClient.SendEmail(email, name, subject, body, attachmentsAry, server, htmlBodyisHTML, fromEmailAddress, fromEmailName);
                }
            }
        }

        /// <summary>
        /// Sends to the juror's texting number and puts the overload's result text into the history
        /// title; that text is empty when the message was queued, sent asynchronously or skipped
        /// for missing settings.
        /// </summary>
        public static void SendText(Juror juror, string message, long poolJurorId, bool async)
        {
            string result = SendText(juror.TextingNumber, message, async);
            juror.AddHistory(ConnectionSingleton.Instance.ActiveConnection.UserID, "TEXT SENT: " + result, message, poolJurorId, 0, 0);
            ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
        }

        /// <summary>
        /// Returns an empty string without sending when the texting phone number or user name
        /// setting is empty. Otherwise it appends the footer after making sure the message ends
        /// with a period, so "See you" becomes "See you." followed by a space and the footer.
        /// SendEmailsUsingService also routes texts to the notification queue. Otherwise Texting is
        /// initialised with the account settings on each call, then sends synchronously and returns
        /// its result, or asynchronously and returns empty.
        /// </summary>
        public static string SendText(string phone, string message, bool async = false)
        {
            if (Setting.TextingPhoneNumber.IsEmpty() || Setting.TextingUserName.IsEmpty() || Setting.TextingPhoneNumber.IsEmpty())
            {
                return "";
            }

            message = message.NullSafeTrim();
            if (Singleton.LookupRetriever.GetTextMessage(TextMessages.Footer).IsEmpty() == false)
            {
                if (message.EndsWith(".") == false)
                {
                    message += ".";
                }

                message += " " + Singleton.LookupRetriever.GetTextMessage(TextMessages.Footer);
            }

            if (Singleton.Setting.SendEmailsUsingService)
            {
                Notification n = Notification.CreateNew(phone, message);
                ServiceLocator.NotificationService.Add(n);
                return "";
            }
            else
            {
                Texting.Init(Setting.TextingUserName, Setting.TextingPassword, Setting.TextingSubAccountID, Setting.TextingPhoneNumber);
                if (async)
                {
                    Texting.SendTextAsync(phone, message, null);
                    return "";
                }
                else
                {
                    // The IVR service URL is passed only when UpdateTextStatus is on; otherwise
                    // null is passed.
                    return Texting.SendText(phone, message,null,Setting.UpdateTextStatus?Setting.IVRServiceURL:null);
                }
            }            
        }
    }
}
