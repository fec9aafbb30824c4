/*
 * Keeps one cashier close-out's stored columns behind setters that mark the object changed and
 * notify listeners, and works out the cash and check results from the counted and system amounts.
 * CreateNew starts an open close-out and callers fill in the amounts. UpdateTotals then computes
 * TotalCash, CashOverShort and ChecksOverShort through the same setters. Those results are stored
 * rather than computed on read, so UpdateTotals has to run again after any amount changes.
 * UpdateDBCopy keeps a DTO-built copy in DBSynch, UpdateDomainEntity copies the 25 stored columns
 * between instances, and the XML members pass the whole object to the shared Serializer.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A cashier close-out of a day: counted and system cash and checks, their differences, and the cashier and supervisor reconciliation.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class CloseOut : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// Each backing field is written only through its property setter. The decimal? amounts
        /// start null, and UpdateTotals reads null as 0.
        /// </summary>
        private long _id;
        private long? _cashierUserId;
        private DateTime? _closeoutDate;
        private int? _closeoutSequence;
        /// <summary>
        /// UpdateTotals subtracts this from _endingCash to get _totalCash.
        /// </summary>
        private decimal? _startingCash;
        private decimal? _endingCash;
        /// <summary>
        /// Derived by UpdateTotals but stored; it keeps its old value until UpdateTotals runs
        /// again.
        /// </summary>
        private decimal? _totalCash;
        private decimal? _systemCash;
        /// <summary>
        /// Positive means more was counted than the system recorded. Both over/short fields go
        /// stale whenever an amount changes without a call to UpdateTotals.
        /// </summary>
        private decimal? _cashOverShort;
        /// <summary>
        /// UpdateTotals does not use CheckCount, and nothing checks it against TotalChecks.
        /// </summary>
        private int? _checkCount;
        /// <summary>
        /// UpdateTotals reads this value but never writes it.
        /// </summary>
        private decimal? _totalChecks;
        private decimal? _systemChecks;
        private decimal? _checksOverShort;
        /// <summary>
        /// CreateNew sets both reconciled flags to false; the bare constructor leaves them null.
        /// </summary>
        private bool? _cashierReconciled;
        private DateTime? _cashierReconciledDate;
        private string _cashierComments;
        private long? _supervisorUserId;
        private bool? _supervisorReconciled;
        private DateTime? _supervisorReconciledDate;
        private string _supervisorComments;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _location;
        private bool _dirty;
        /// <summary>
        /// ClearDirty sets this to null, not false, so null is its cleared state.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised for every setter call, even when the value is unchanged. Dirty, ReallyDirty and
        /// the auto-properties do not raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Set to a fresh Guid by the constructor, so two in-memory instances that hold the same Id
        /// can be told apart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Null until UpdateDBCopy runs; ClearDirty leaves it as it is.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CloseOut DBSynch { get; set; }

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
        public CloseOut Copy()
        {
            var dto = Jury.Domain.DTOs.CloseOutDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.CloseOutDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // The property name must match exactly, including case, and must name a public
                // property. Any reflection failure ends in the catch below as an empty string.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                // Example: StartingCash 100.50m gives "100.50", because decimal keeps its scale
                // and uses the current culture's separator. An unset amount gives "", the same
                // result as an unknown name.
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

                // The value must already have the property's type. Setting "StartingCash" to 100m
                // works, but the string "100" throws ArgumentException, which is swallowed and
                // leaves the amount unchanged. A successful set raises PropertyChanged and marks
                // the object Dirty, so a call to UpdateTotals may be needed afterwards.
                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        public void ClearDirty()
        {
            // The amounts and DBSynch are kept; only the two flags are reset.
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(CloseOut source, CloseOut destination)
        {
            // Each assignment goes through a setter that compares nothing, so the destination
            // raises PropertyChanged 25 times and ends up Dirty even when nothing differed.
            // Derived totals are copied as they are, not recomputed. A null argument throws
            // NullReferenceException here.
            destination.Id = source.Id;
            destination.CashierUserId = source.CashierUserId;
            destination.CloseoutDate = source.CloseoutDate;
            destination.CloseoutSequence = source.CloseoutSequence;
            destination.StartingCash = source.StartingCash;
            destination.EndingCash = source.EndingCash;
            destination.TotalCash = source.TotalCash;
            destination.SystemCash = source.SystemCash;
            destination.CashOverShort = source.CashOverShort;
            destination.CheckCount = source.CheckCount;
            destination.TotalChecks = source.TotalChecks;
            destination.SystemChecks = source.SystemChecks;
            destination.ChecksOverShort = source.ChecksOverShort;
            destination.CashierReconciled = source.CashierReconciled;
            destination.CashierReconciledDate = source.CashierReconciledDate;
            destination.CashierComments = source.CashierComments;
            destination.SupervisorUserId = source.SupervisorUserId;
            destination.SupervisorReconciled = source.SupervisorReconciled;
            destination.SupervisorReconciledDate = source.SupervisorReconciledDate;
            destination.SupervisorComments = source.SupervisorComments;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Location = source.Location;
        }

        public CloseOut()
        {
            // InstanceID is an auto-property, so the bare constructor leaves Dirty false.
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// A new close-out starts open: neither the cashier nor the supervisor has reconciled it,
        /// which is how the open close-out of a cashier is found again. The defaults go through
        /// the setters, so the new object starts Dirty.
        /// </summary>
        public static CloseOut CreateNew()
        {
            var newObject = new CloseOut();
            // No handler can be attached yet, so these two events reach no one; only the Dirty
            // flag records them.
            newObject.CashierReconciled = false;
            newObject.SupervisorReconciled = false;
            return newObject;
        }

        /// <summary>
        /// Works out the totals from what the cashier counted and what the system recorded: the
        /// cash taken in is the ending cash less the starting cash (the float), and each over/short
        /// is the counted total less the system total (negative when short). Unset amounts count
        /// as 0.
        /// </summary>
        public void UpdateTotals()
        {
            // TotalCash is EndingCash minus StartingCash, so a call before the amounts are entered
            // stores 0. Example: StartingCash 100 and EndingCash 450.25 give TotalCash 350.25.
            this.TotalCash = this.EndingCash.GetValueOrDefault() - this.StartingCash.GetValueOrDefault();
            // This line must come after the TotalCash assignment, because it reads the value just
            // stored. Continuing the example, SystemCash 340 gives CashOverShort 10.25, meaning
            // 10.25 over.
            this.CashOverShort = this.TotalCash.GetValueOrDefault() - this.SystemCash.GetValueOrDefault();
            // Example: TotalChecks 1200 and SystemChecks 1225 give ChecksOverShort -25. Decimal
            // subtraction is exact. After the call all three results are non-null, and each setter
            // call raises PropertyChanged and leaves the object Dirty even if the value did not
            // change.
            this.ChecksOverShort = this.TotalChecks.GetValueOrDefault() - this.SystemChecks.GetValueOrDefault();
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? CashierUserId
        {
            get { return this._cashierUserId; }
            set { this._cashierUserId = value; this.OnPropertyChanged("CashierUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CloseoutDate
        {
            get { return this._closeoutDate; }
            set { this._closeoutDate = value; this.OnPropertyChanged("CloseoutDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? CloseoutSequence
        {
            get { return this._closeoutSequence; }
            set { this._closeoutSequence = value; this.OnPropertyChanged("CloseoutSequence"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? StartingCash
        {
            get { return this._startingCash; }
            set { this._startingCash = value; this.OnPropertyChanged("StartingCash"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? EndingCash
        {
            get { return this._endingCash; }
            set { this._endingCash = value; this.OnPropertyChanged("EndingCash"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? TotalCash
        {
            get { return this._totalCash; }
            set { this._totalCash = value; this.OnPropertyChanged("TotalCash"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? SystemCash
        {
            get { return this._systemCash; }
            set { this._systemCash = value; this.OnPropertyChanged("SystemCash"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? CashOverShort
        {
            get { return this._cashOverShort; }
            set { this._cashOverShort = value; this.OnPropertyChanged("CashOverShort"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? CheckCount
        {
            get { return this._checkCount; }
            set { this._checkCount = value; this.OnPropertyChanged("CheckCount"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? TotalChecks
        {
            get { return this._totalChecks; }
            set { this._totalChecks = value; this.OnPropertyChanged("TotalChecks"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? SystemChecks
        {
            get { return this._systemChecks; }
            set { this._systemChecks = value; this.OnPropertyChanged("SystemChecks"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? ChecksOverShort
        {
            get { return this._checksOverShort; }
            set { this._checksOverShort = value; this.OnPropertyChanged("ChecksOverShort"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CashierReconciled
        {
            get { return this._cashierReconciled; }
            // Setting this flag does not fill CashierReconciledDate; the two columns are set
            // independently.
            set { this._cashierReconciled = value; this.OnPropertyChanged("CashierReconciled"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CashierReconciledDate
        {
            get { return this._cashierReconciledDate; }
            set { this._cashierReconciledDate = value; this.OnPropertyChanged("CashierReconciledDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CashierComments
        {
            get { return this._cashierComments; }
            set { this._cashierComments = value; this.OnPropertyChanged("CashierComments"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? SupervisorUserId
        {
            get { return this._supervisorUserId; }
            set { this._supervisorUserId = value; this.OnPropertyChanged("SupervisorUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? SupervisorReconciled
        {
            get { return this._supervisorReconciled; }
            // Setting this flag does not fill SupervisorReconciledDate or SupervisorUserId.
            set { this._supervisorReconciled = value; this.OnPropertyChanged("SupervisorReconciled"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? SupervisorReconciledDate
        {
            get { return this._supervisorReconciledDate; }
            set { this._supervisorReconciledDate = value; this.OnPropertyChanged("SupervisorReconciledDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupervisorComments
        {
            get { return this._supervisorComments; }
            set { this._supervisorComments = value; this.OnPropertyChanged("SupervisorComments"); }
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
        public string Location
        {
            get { return this._location; }
            set { this._location = value; this.OnPropertyChanged("Location"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            // Changing this flag raises no PropertyChanged.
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
            // Dirty is already set by the time of this check, so changes are tracked even when no
            // handler is subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // The runtime type is passed, so a derived instance is serialized as its own class.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty, uniquely named file, which the next line
            // overwrites with the XML.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            // The copy overwrites an existing target. The target's folder must already exist, and
            // an exception from the write or the copy goes to the caller.
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static CloseOut LoadXML(string xml)
        {
            // Static: the caller gets whatever object the Serializer builds, and no existing
            // instance is updated.
            return Serializer.DeserializeResponse<CloseOut>(xml);
        }

        public static CloseOut LoadXMLFromFile(string file)
        {
            // ReadAllText loads the whole file, detecting the encoding from a byte-order mark and
            // otherwise using UTF-8; a missing file throws FileNotFoundException.
            return Serializer.DeserializeResponse<CloseOut>(File.ReadAllText(file));
        }
    }
}
