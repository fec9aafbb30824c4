/*
 * Keeps the record of one client computer as a change-tracked entity: every stored-column setter
 * goes through OnPropertyChanged, which marks Dirty and raises PropertyChanged, and ClearDirty
 * alone resets the flags. GetCurrentUpdatedWorkStation picks this machine's entry from a list or
 * builds a new one, then hands it to UpdateInfo, which overwrites network and runtime fields from
 * Environment, AppDomain and Process, so the record it returns is dirty. Copy and UpdateDBCopy
 * detach a snapshot through the DTO, and UpdateDomainEntity pushes column values onto another
 * instance through its setters. The reflection and XML helpers read, write and persist properties
 * by name or as text.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Diagnostics;
using Jury.Infrastructure.CrossCutting.Utilities.OSVersion;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A computer the desktop client runs on: who is logged on there, and its system and program details.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class WorkStation : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _applicationLoginID;
        private string _applicationLoginUser;
        private string _applicationLoginFullName;
        private string _applicationVersion;
        private string _workstationName;
        private string _networkDomain;
        private string _networkLogin;
        private string _oSName;
        private string _oSEdition;
        private string _oSServicePack;
        private string _oSVersion;
        /// <summary>
        /// UpdateInfo fills _oSBits and _programBits with "64" or "32"; _processorBits is not set
        /// there and keeps whatever value was loaded.
        /// </summary>
        private string _oSBits;
        private string _processorBits;
        private string _programBits;
        private string _nETFrameWorkVersion;
        private string _screenResolution;
        private string _availableMemory;
        private string _totalMemory;
        private string _installPath;
        /// <summary>
        /// Whole megabytes of the process working set followed by " MB", written by UpdateInfo.
        /// </summary>
        private string _applicationMemoryUsage;
        private string _totalHardDriveSpace;
        private string _availableHardDriveSpace;
        private DateTime? _firstLogon;
        private DateTime? _lastLogon;
        private DateTime? _lastLogoff;
        /// <summary>
        /// Nullable, so a record can carry no logon state at all; UpdateInfo leaves it untouched.
        /// </summary>
        private bool? _loggedOn;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _crystalViewerVersion;
        private string _cPU;
        private string _graphicsCard;
        private bool _dirty;
        /// <summary>
        /// Three-state: ClearDirty resets it to null, and OnPropertyChanged never changes it, so
        /// only the ReallyDirty setter does.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised after the field is stored and Dirty is already true, once per setter call,
        /// whether or not the value actually changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Assigned a new Guid in the constructor; as an auto-property, setting it never marks the
        /// record dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Set by UpdateDBCopy; an auto-property, so replacing the snapshot does not mark the
        /// record dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WorkStation DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Copy through the DTO: the stored columns only.
        /// </summary>
        public WorkStation Copy()
        {
            var dto = Jury.Domain.DTOs.WorkStationDTO.GetDTOFromDomainEntity(this);

            // The clone gets only what the DTO carries; anything it does not hold keeps the
            // clone's own defaults.
            var clone = Jury.Domain.DTOs.WorkStationDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // Exact-case lookup of a public property on the runtime type: "OSName" is found,
                // "osname" yields "", and a null name throws into the catch.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                // Boxed values are turned into text with ToString, so LoggedOn true returns "True"
                // and a null FirstLogon returns "".
                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The value is assigned as given, with no type conversion; a failure leaves the property
        /// unchanged.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                // Runs the real setter, so a stored column turns dirty and notifies. Passing a
                // long where a string property such as OSBits is expected throws and is swallowed,
                // and null for Id sets it to 0, because reflection supplies a zero value for null.
                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The flag setters bypass OnPropertyChanged, which is why clearing them does not re-mark
        /// the record as dirty.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(WorkStation source, WorkStation destination)
        {
            // Each of the 34 assignments runs the destination's setter, so the destination ends
            // with Dirty true and raises 34 PropertyChanged events even when nothing differed; a
            // null argument throws NullReferenceException.
            destination.Id = source.Id;
            destination.ApplicationLoginID = source.ApplicationLoginID;
            destination.ApplicationLoginUser = source.ApplicationLoginUser;
            destination.ApplicationLoginFullName = source.ApplicationLoginFullName;
            destination.ApplicationVersion = source.ApplicationVersion;
            destination.WorkstationName = source.WorkstationName;
            destination.NetworkDomain = source.NetworkDomain;
            destination.NetworkLogin = source.NetworkLogin;
            destination.OSName = source.OSName;
            destination.OSEdition = source.OSEdition;
            destination.OSServicePack = source.OSServicePack;
            destination.OSVersion = source.OSVersion;
            destination.OSBits = source.OSBits;
            destination.ProcessorBits = source.ProcessorBits;
            destination.ProgramBits = source.ProgramBits;
            destination.NETFrameWorkVersion = source.NETFrameWorkVersion;
            destination.ScreenResolution = source.ScreenResolution;
            destination.AvailableMemory = source.AvailableMemory;
            destination.TotalMemory = source.TotalMemory;
            destination.InstallPath = source.InstallPath;
            destination.ApplicationMemoryUsage = source.ApplicationMemoryUsage;
            destination.TotalHardDriveSpace = source.TotalHardDriveSpace;
            destination.AvailableHardDriveSpace = source.AvailableHardDriveSpace;
            destination.FirstLogon = source.FirstLogon;
            destination.LastLogon = source.LastLogon;
            destination.LastLogoff = source.LastLogoff;
            destination.LoggedOn = source.LoggedOn;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.CrystalViewerVersion = source.CrystalViewerVersion;
            destination.CPU = source.CPU;
            destination.GraphicsCard = source.GraphicsCard;
        }

        public WorkStation()
        {
            // Stored columns keep their defaults here: Id 0, null strings, and null nullable dates
            // and flags.
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// The record of the computer this runs on: the one among workStations whose name matches
        /// the computer name (ignoring case), or a new one (Id 0) when there is none. Its network
        /// login and the system details that .NET reports are refreshed; the logon fields are left
        /// to the caller.
        /// </summary>
        public static WorkStation GetCurrentUpdatedWorkStation(List<WorkStation> workStations)
        {
            // Read once and used both to match an entry and to name a new record.
            string computerName = OSVersionInfo.ComputerName();
            WorkStation workStation = null;
            // A null list is handled like a list with no matching entry.
            if (workStations != null)
                workStation = workStations.FirstOrDefault(t => t.WorkstationName.CompareValue() == computerName.CompareValue());
            if (workStation == null)
            {
                // Only the name is set before UpdateInfo, so the login fields, logon dates and
                // LoggedOn stay null on a new record.
                workStation = new WorkStation();
                workStation.WorkstationName = computerName;
            }

            // A matched record is the list's own object, not a copy, so this refresh also changes
            // the entry inside workStations.
            UpdateInfo(workStation);
            return workStation;
        }

        /// <summary>
        /// Refreshes the network login and the system details that .NET reports; a record without
        /// a name gets the computer name.
        /// </summary>
        public static void UpdateInfo(WorkStation workStation)
        {
            // Checked first so that a nameless record passed in directly still gets a name; a
            // non-empty name is never replaced, even if it belongs to another computer.
            if (workStation.WorkstationName.IsEmpty())
                workStation.WorkstationName = OSVersionInfo.ComputerName();

            // Read once so that OSName, OSVersion and OSServicePack come from the same object.
            // OSEdition, ProcessorBits, ScreenResolution, the memory and disk fields,
            // CrystalViewerVersion, CPU, GraphicsCard, ApplicationVersion and the login fields are
            // not touched by this method.
            OperatingSystem os = Environment.OSVersion;
            workStation.NetworkDomain = Environment.UserDomainName;
            workStation.NetworkLogin = OSVersionInfo.NetworkLogin();
            workStation.OSName = os.VersionString;
            workStation.OSVersion = os.Version.ToString();
            workStation.OSServicePack = os.ServicePack;
            // Bitness is stored as text; a 32-bit process on a 64-bit system gives OSBits "64" and
            // ProgramBits "32".
            workStation.OSBits = Environment.Is64BitOperatingSystem ? "64" : "32";
            workStation.ProgramBits = Environment.Is64BitProcess ? "64" : "32";
            // Environment.Version reports the version of the common language runtime that is
            // running this code.
            workStation.NETFrameWorkVersion = Environment.Version.ToString();
            workStation.InstallPath = AppDomain.CurrentDomain.BaseDirectory;
            // The long division by 1,048,576 drops the remainder: a working set of 157,810,688
            // bytes (150.5 MB) is stored as "150 MB".
            workStation.ApplicationMemoryUsage = (Process.GetCurrentProcess().WorkingSet64 / (1024 * 1024)).ToString() + " MB";
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // Setters store and notify without comparing, so reassigning the same Id still sets
            // Dirty.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ApplicationLoginID
        {
            get { return this._applicationLoginID; }
            set { this._applicationLoginID = value; this.OnPropertyChanged("ApplicationLoginID"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationLoginUser
        {
            get { return this._applicationLoginUser; }
            set { this._applicationLoginUser = value; this.OnPropertyChanged("ApplicationLoginUser"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationLoginFullName
        {
            get { return this._applicationLoginFullName; }
            set { this._applicationLoginFullName = value; this.OnPropertyChanged("ApplicationLoginFullName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationVersion
        {
            get { return this._applicationVersion; }
            set { this._applicationVersion = value; this.OnPropertyChanged("ApplicationVersion"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkstationName
        {
            get { return this._workstationName; }
            // GetCurrentUpdatedWorkStation matches on this value, so changing it makes the record
            // stand for a different computer in later lookups.
            set { this._workstationName = value; this.OnPropertyChanged("WorkstationName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetworkDomain
        {
            get { return this._networkDomain; }
            set { this._networkDomain = value; this.OnPropertyChanged("NetworkDomain"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NetworkLogin
        {
            get { return this._networkLogin; }
            set { this._networkLogin = value; this.OnPropertyChanged("NetworkLogin"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSName
        {
            get { return this._oSName; }
            set { this._oSName = value; this.OnPropertyChanged("OSName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSEdition
        {
            get { return this._oSEdition; }
            set { this._oSEdition = value; this.OnPropertyChanged("OSEdition"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSServicePack
        {
            get { return this._oSServicePack; }
            set { this._oSServicePack = value; this.OnPropertyChanged("OSServicePack"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSVersion
        {
            get { return this._oSVersion; }
            set { this._oSVersion = value; this.OnPropertyChanged("OSVersion"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OSBits
        {
            get { return this._oSBits; }
            set { this._oSBits = value; this.OnPropertyChanged("OSBits"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProcessorBits
        {
            get { return this._processorBits; }
            set { this._processorBits = value; this.OnPropertyChanged("ProcessorBits"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramBits
        {
            get { return this._programBits; }
            set { this._programBits = value; this.OnPropertyChanged("ProgramBits"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NETFrameWorkVersion
        {
            get { return this._nETFrameWorkVersion; }
            set { this._nETFrameWorkVersion = value; this.OnPropertyChanged("NETFrameWorkVersion"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ScreenResolution
        {
            get { return this._screenResolution; }
            set { this._screenResolution = value; this.OnPropertyChanged("ScreenResolution"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvailableMemory
        {
            get { return this._availableMemory; }
            set { this._availableMemory = value; this.OnPropertyChanged("AvailableMemory"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalMemory
        {
            get { return this._totalMemory; }
            set { this._totalMemory = value; this.OnPropertyChanged("TotalMemory"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InstallPath
        {
            get { return this._installPath; }
            set { this._installPath = value; this.OnPropertyChanged("InstallPath"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationMemoryUsage
        {
            get { return this._applicationMemoryUsage; }
            set { this._applicationMemoryUsage = value; this.OnPropertyChanged("ApplicationMemoryUsage"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TotalHardDriveSpace
        {
            get { return this._totalHardDriveSpace; }
            set { this._totalHardDriveSpace = value; this.OnPropertyChanged("TotalHardDriveSpace"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvailableHardDriveSpace
        {
            get { return this._availableHardDriveSpace; }
            set { this._availableHardDriveSpace = value; this.OnPropertyChanged("AvailableHardDriveSpace"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? FirstLogon
        {
            get { return this._firstLogon; }
            set { this._firstLogon = value; this.OnPropertyChanged("FirstLogon"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? LastLogon
        {
            get { return this._lastLogon; }
            set { this._lastLogon = value; this.OnPropertyChanged("LastLogon"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? LastLogoff
        {
            get { return this._lastLogoff; }
            set { this._lastLogoff = value; this.OnPropertyChanged("LastLogoff"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? LoggedOn
        {
            get { return this._loggedOn; }
            // Setting it goes through OnPropertyChanged like any stored column, so recording a
            // logon or logoff marks the record dirty.
            set { this._loggedOn = value; this.OnPropertyChanged("LoggedOn"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set { this._createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set { this._modifyByUserId = value; this.OnPropertyChanged("ModifyByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set { this._modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CrystalViewerVersion
        {
            get { return this._crystalViewerVersion; }
            set { this._crystalViewerVersion = value; this.OnPropertyChanged("CrystalViewerVersion"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CPU
        {
            get { return this._cPU; }
            set { this._cPU = value; this.OnPropertyChanged("CPU"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GraphicsCard
        {
            get { return this._graphicsCard; }
            set { this._graphicsCard = value; this.OnPropertyChanged("GraphicsCard"); }
        }

        /// <summary>
        /// Plain setters: changing Dirty or ReallyDirty raises no event and leaves the other flag
        /// alone.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set { _reallyDirty = value; }
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event, so handlers already see it.
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // Uses the runtime type, so a subclass instance is serialized as its own type.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // The empty temp file receives the complete XML first, and the target file is changed
            // only by the overwriting copy that follows.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static WorkStation LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<WorkStation>(xml);
        }

        public static WorkStation LoadXMLFromFile(string file)
        {
            // Reads the whole file into one string first, so parsing is the same as in LoadXML.
            return Serializer.DeserializeResponse<WorkStation>(File.ReadAllText(file));
        }
    }
}
