/*
 * A juror note record whose stored-column setters all funnel through OnPropertyChanged, which
 * marks the note Dirty and then raises PropertyChanged. Copy round-trips the note through NoteDTO,
 * and UpdateDBCopy keeps that copy in DBSynch as a snapshot of the stored values. GetPropByName
 * and SetPropByName reach properties by name through reflection and swallow every failure. ToXML,
 * SaveToXML and the two Load methods move a note to and from XML through the shared Serializer.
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
    /// A note on a juror; notes with ExcuseQueue set are excuse requests waiting in the excuse queue.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class Note : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// Backing fields for the stored columns. Code in this class that writes a field directly
        /// bypasses both the Dirty flag and the PropertyChanged event, so assignments should go
        /// through the properties.
        /// </summary>
        private long _id;
        private long? _jurorId;
        private DateTime? _noteDate;
        private string _description;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private long? _poolJurorId;
        private bool? _excuseQueue;
        private int? _excuseStatus;
        private DateTime? _lockDate;
        private long? _lockByUserId;
        private long? _paymentBatchId;
        private long? _jurorStatusId;
        private DateTime? _postponeDate;
        private bool? _excusePermanent;
        private string _excuseSource;
        private string _comment;
        /// <summary>
        /// Only the Dirty and ReallyDirty properties read or write these two fields, and neither of
        /// those setters raises PropertyChanged.
        /// </summary>
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// The constructor assigns a new Guid to each instance, and UpdateDomainEntity never copies
        /// it, so two notes with the same Id can still be told apart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Holds the snapshot taken by UpdateDBCopy. It is a data member itself, so it is
        /// serialized along with the note.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Note DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            // Each call replaces the previous snapshot. Later edits to this note do not reach the
            // snapshot, and taking it leaves Dirty as it was.
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Copy through the DTO: the stored columns only.
        /// </summary>
        public Note Copy()
        {
            // The DTO carries the stored columns, so the copy gets no InstanceID, DBSynch, Juror
            // or flags from this note.
            var dto = Jury.Domain.DTOs.NoteDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.NoteDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // GetType gives the runtime type, so properties of a subclass are found too. The
                // name match is case-sensitive, and a name that matches more than one property
                // throws, which the catch turns into an empty string.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                // Indexers would need arguments to read, so they are refused rather than called.
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                // For example, with ExcuseStatus set to 3, GetPropByName("ExcuseStatus") returns
                // "3", and with it unset it returns an empty string. Dates come back in the
                // current culture's ToString format.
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

                // A value the property's type cannot take makes SetValue throw, and the empty
                // catch below leaves the property unchanged without any sign. A successful set
                // runs the normal setter, so it marks the note Dirty and raises PropertyChanged.
                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        public void ClearDirty()
        {
            // Raises no PropertyChanged, so bindings are not told that the flags were cleared.
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(Note source, Note destination)
        {
            // Each assignment goes through a property setter, so the destination ends up Dirty and
            // raises one PropertyChanged per column, even where the value was the same.
            destination.Id = source.Id;
            destination.JurorId = source.JurorId;
            destination.NoteDate = source.NoteDate;
            destination.Description = source.Description;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.PoolJurorId = source.PoolJurorId;
            destination.ExcuseQueue = source.ExcuseQueue;
            destination.ExcuseStatus = source.ExcuseStatus;
            destination.LockDate = source.LockDate;
            destination.LockByUserId = source.LockByUserId;
            destination.PaymentBatchId = source.PaymentBatchId;
            destination.JurorStatusId = source.JurorStatusId;
            destination.PostponeDate = source.PostponeDate;
            destination.ExcusePermanent = source.ExcusePermanent;
            destination.ExcuseSource = source.ExcuseSource;
            destination.Comment = source.Comment;
        }

        public Note()
        {
            // Gives each new note its own InstanceID.
            InstanceID = Guid.NewGuid();
        }

        public static Note CreateNew()
        {
            return new Note();
        }

        /// <summary>
        /// The pool of the note's pool juror, set by the screens that link the note to a pool. Not
        /// a stored column, and setting it does not mark the note Dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PoolId { get; set; }

        /// <summary>
        /// Tells bindings that the note's links changed: PoolId, which raises nothing when set,
        /// PoolJurorId and PaymentBatchId.
        /// </summary>
        public void OnPoolJurorIdChanged()
        {
            // Without subscribers this does nothing. Dirty is never touched, because the events
            // are raised here directly and not through OnPropertyChanged.
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs("PoolId"));
            PropertyChanged(this, new PropertyChangedEventArgs("PoolJurorId"));
            PropertyChanged(this, new PropertyChangedEventArgs("PaymentBatchId"));
        }

        /// <summary>
        /// ExcuseStatus as an ExcuseStatusType; an unset status reads as NA. Not a stored column.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public ExcuseStatusType ExcuseStatusState
        {
            // An unset status becomes 0 through GetValueOrDefault before the cast. A stored number
            // with no matching enum member is returned as that bare number cast to the enum.
            get { return (ExcuseStatusType)this.ExcuseStatus.GetValueOrDefault(); }
            // Convert.ToInt32 stores the enum's underlying number. Going through ExcuseStatus
            // marks the note Dirty and raises a change for "ExcuseStatus", not for
            // "ExcuseStatusState".
            set { this.ExcuseStatus = Convert.ToInt32(value); }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // Like every column setter below, this assigns and raises without comparing, so
            // setting a property to the value it already holds still marks the note Dirty.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorId
        {
            get { return this._jurorId; }
            set { this._jurorId = value; this.OnPropertyChanged("JurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? NoteDate
        {
            get { return this._noteDate; }
            set { this._noteDate = value; this.OnPropertyChanged("NoteDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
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
        public long? PoolJurorId
        {
            get { return this._poolJurorId; }
            set { this._poolJurorId = value; this.OnPropertyChanged("PoolJurorId"); }
        }

        /// <summary>
        /// Together with ExcuseStatus, LockDate, LockByUserId, PostponeDate, ExcusePermanent and
        /// ExcuseSource, this is a nullable column, so null here means the column holds no value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ExcuseQueue
        {
            get { return this._excuseQueue; }
            set { this._excuseQueue = value; this.OnPropertyChanged("ExcuseQueue"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ExcuseStatus
        {
            get { return this._excuseStatus; }
            set { this._excuseStatus = value; this.OnPropertyChanged("ExcuseStatus"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? LockDate
        {
            get { return this._lockDate; }
            set { this._lockDate = value; this.OnPropertyChanged("LockDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? LockByUserId
        {
            get { return this._lockByUserId; }
            set { this._lockByUserId = value; this.OnPropertyChanged("LockByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PaymentBatchId
        {
            get { return this._paymentBatchId; }
            set { this._paymentBatchId = value; this.OnPropertyChanged("PaymentBatchId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorStatusId
        {
            get { return this._jurorStatusId; }
            set { this._jurorStatusId = value; this.OnPropertyChanged("JurorStatusId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? PostponeDate
        {
            get { return this._postponeDate; }
            set { this._postponeDate = value; this.OnPropertyChanged("PostponeDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ExcusePermanent
        {
            get { return this._excusePermanent; }
            set { this._excusePermanent = value; this.OnPropertyChanged("ExcusePermanent"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExcuseSource
        {
            get { return this._excuseSource; }
            set { this._excuseSource = value; this.OnPropertyChanged("ExcuseSource"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment
        {
            get { return this._comment; }
            set { this._comment = value; this.OnPropertyChanged("Comment"); }
        }

        /// <summary>
        /// Navigation to the owning juror. It is left out of both data-contract and XML
        /// serialization, so a note that has been serialized and read back arrives without it.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public virtual Juror Juror { get; set; }

        /// <summary>
        /// A data member, so the flag travels with the note when it is serialized. Assigning it
        /// here raises no event.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        /// <summary>
        /// A nullable flag: ClearDirty sets it back to null, and nothing else in this class assigns
        /// it.
        /// </summary>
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
            // Checked so that a note with no subscribers can still be edited without a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // Passes the runtime type, so a subclass is serialized as itself.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty file with a unique name. The XML is written there
            // first, so the target is not opened for writing until the full text is on disk.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            // Overwrite is true, so an existing target is replaced rather than causing an
            // exception.
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static Note LoadXML(string xml)
        {
            // The Serializer builds the note. Because this path does not go through CreateNew, the
            // Dirty and ReallyDirty values are whatever the XML carried.
            return Serializer.DeserializeResponse<Note>(xml);
        }

        public static Note LoadXMLFromFile(string file)
        {
            // Reads the whole file as text and parses it the same way as LoadXML. A missing file
            // throws from File.ReadAllText.
            return Serializer.DeserializeResponse<Note>(File.ReadAllText(file));
        }
    }
}
