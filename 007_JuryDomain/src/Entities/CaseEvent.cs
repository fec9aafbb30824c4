/*
 * Holds one court event's stored columns in private fields behind setters that mark the object
 * changed and notify listeners. It also gives the rest of the program uniform ways to snapshot,
 * copy, read or write by name, clear and serialize the object. Every stored-column setter goes
 * through OnPropertyChanged, so assignments made by UpdateDomainEntity, CreateNew, SetPropByName
 * or the IsApproved and IsCancelled wrappers all leave the object Dirty. UpdateDBCopy keeps a
 * DTO-built copy in DBSynch. The XML members pass the whole object to the shared Serializer, and
 * SaveToXML writes that text to a file.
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
    /// A court event (trial, hearing) that asks for jurors: when, which judge, courtroom and panel type, how many jurors are requested and supplied.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class CaseEvent : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// Each backing field is written only through its property setter. The nullable ones start
        /// null, so a fresh instance has no date, counts, ids or flags; _id starts at 0 and
        /// _createDate at DateTime.MinValue.
        /// </summary>
        private long _id;
        private string _eventType;
        private DateTime? _eventDate;
        private int? _jurorsRequested;
        private long? _panelTypeId;
        private long? _judgeId;
        private long? _courtRoomId;
        private string _caseNumber;
        private string _description;
        private bool? _cancelled;
        private long? _poolId;
        private long? _panelId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private int? _jurorsSupplied;
        private DateTime? _cancelledDate;
        private bool? _approved;
        private bool _dirty;
        /// <summary>
        /// ClearDirty sets this to null rather than false, so null is its cleared state.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised once per setter call with the property's name, even when the new value equals the
        /// old one. Dirty, ReallyDirty, InstanceID, PreventChildDeletes and DBSynch never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Set to a fresh Guid by the constructor, so two in-memory instances that hold the same Id
        /// can still be told apart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Stays null until UpdateDBCopy is called; ClearDirty leaves it as it is.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CaseEvent DBSynch { get; set; }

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
        public CaseEvent Copy()
        {
            var dto = Jury.Domain.DTOs.CaseEventDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.CaseEventDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // Type.GetProperty(string) matches a public property by exact, case-sensitive
                // name, so "jurorsrequested" returns an empty string. An ambiguous match throws,
                // and the catch also turns that into an empty string.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                // Example: JurorsRequested 12 gives "12", Cancelled true gives "True", and a date
                // is formatted in the current culture. An unset nullable also gives "", the same
                // as an unknown name, so the two cases cannot be told apart. IsCancelled can be
                // read by name too: with Cancelled unset it gives "False".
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

                // Example: SetPropByName("JurorsRequested", 12) works because a boxed int fits
                // int?, and null clears the value. Passing "12" or 12L makes SetValue throw
                // ArgumentException, which is swallowed. A successful set runs the real setter, so
                // it raises PropertyChanged and marks the object Dirty.
                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        public void ClearDirty()
        {
            // Only the two flags change; the column values and DBSynch are kept, and the next
            // setter call makes the object Dirty again.
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(CaseEvent source, CaseEvent destination)
        {
            // None of the setters compares old and new values, so the destination raises
            // PropertyChanged 19 times and ends up Dirty even when both objects already held the
            // same data. A null source or destination throws NullReferenceException here.
            destination.Id = source.Id;
            destination.EventType = source.EventType;
            destination.EventDate = source.EventDate;
            destination.JurorsRequested = source.JurorsRequested;
            destination.PanelTypeId = source.PanelTypeId;
            destination.JudgeId = source.JudgeId;
            destination.CourtRoomId = source.CourtRoomId;
            destination.CaseNumber = source.CaseNumber;
            destination.Description = source.Description;
            destination.Cancelled = source.Cancelled;
            destination.PoolId = source.PoolId;
            destination.PanelId = source.PanelId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.JurorsSupplied = source.JurorsSupplied;
            destination.CancelledDate = source.CancelledDate;
            destination.Approved = source.Approved;
        }

        public CaseEvent()
        {
            // InstanceID is an auto-property, so a plain new CaseEvent starts with Dirty false and
            // no events raised.
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// A new event, neither cancelled nor approved.
        /// </summary>
        public static CaseEvent CreateNew()
        {
            var newObject = new CaseEvent();
            // These two setters make the new object Dirty. No handler can be attached yet, so
            // nothing hears their events.
            newObject.Cancelled = false;
            newObject.Approved = false;
            return newObject;
        }

        /// <summary>
        /// An unset Approved reads as not approved; setting it sets Approved.
        /// </summary>
        public bool IsApproved
        {
            // Null and false both read as false, so this cannot tell an unset Approved from one
            // that was set to false.
            get { return this.Approved.GetValueOrDefault(); }
            set { this.Approved = value; }
        }

        /// <summary>
        /// An unset Cancelled reads as not cancelled; setting it sets Cancelled.
        /// </summary>
        public bool IsCancelled
        {
            get { return this.Cancelled.GetValueOrDefault(); }
            // The event raised is for "Cancelled", not "IsCancelled", and CancelledDate is not
            // touched.
            set { this.Cancelled = value; }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // Listeners receive the name literal passed here, so it has to match the property name
            // exactly; the compiler does not check it.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventType
        {
            get { return this._eventType; }
            set { this._eventType = value; this.OnPropertyChanged("EventType"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? EventDate
        {
            get { return this._eventDate; }
            set { this._eventDate = value; this.OnPropertyChanged("EventDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? JurorsRequested
        {
            get { return this._jurorsRequested; }
            // Nothing ties JurorsRequested to JurorsSupplied; either one may be null or any int.
            set { this._jurorsRequested = value; this.OnPropertyChanged("JurorsRequested"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelTypeId
        {
            get { return this._panelTypeId; }
            set { this._panelTypeId = value; this.OnPropertyChanged("PanelTypeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JudgeId
        {
            get { return this._judgeId; }
            set { this._judgeId = value; this.OnPropertyChanged("JudgeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? CourtRoomId
        {
            get { return this._courtRoomId; }
            set { this._courtRoomId = value; this.OnPropertyChanged("CourtRoomId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CaseNumber
        {
            get { return this._caseNumber; }
            set { this._caseNumber = value; this.OnPropertyChanged("CaseNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Cancelled
        {
            get { return this._cancelled; }
            set { this._cancelled = value; this.OnPropertyChanged("Cancelled"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolId
        {
            get { return this._poolId; }
            set { this._poolId = value; this.OnPropertyChanged("PoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelId
        {
            get { return this._panelId; }
            set { this._panelId = value; this.OnPropertyChanged("PanelId"); }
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
        public int? JurorsSupplied
        {
            get { return this._jurorsSupplied; }
            set { this._jurorsSupplied = value; this.OnPropertyChanged("JurorsSupplied"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CancelledDate
        {
            get { return this._cancelledDate; }
            set { this._cancelledDate = value; this.OnPropertyChanged("CancelledDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Approved
        {
            get { return this._approved; }
            set { this._approved = value; this.OnPropertyChanged("Approved"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            // Changing this flag raises no PropertyChanged.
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
            // When nothing is subscribed, notification is skipped, but Dirty has already been set,
            // so change tracking works without listeners.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // The runtime type is passed, so an instance of a derived class is serialized as that
            // class.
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
            // The target's folder must already exist. An exception from the write or the copy goes
            // to the caller.
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static CaseEvent LoadXML(string xml)
        {
            // Static: no existing instance is filled in. The caller gets whatever object the
            // Serializer builds from the text.
            return Serializer.DeserializeResponse<CaseEvent>(xml);
        }

        public static CaseEvent LoadXMLFromFile(string file)
        {
            // ReadAllText reads the whole file, detecting the encoding from a byte-order mark and
            // otherwise using UTF-8; a missing file throws FileNotFoundException.
            return Serializer.DeserializeResponse<CaseEvent>(File.ReadAllText(file));
        }
    }
}
