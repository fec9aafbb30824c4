/*
 * Holds one outgoing email or text message, with its send statuses, errors, sender, attachment and
 * audit columns. Each stored column's setter goes through OnPropertyChanged. So building one with
 * CreateNew, copying into it with UpdateDomainEntity, or assigning through SetPropByName all leave
 * it marked Dirty until ClearDirty is called. Copy sends the stored columns through
 * NotificationDTO and back, and UpdateDBCopy keeps such a copy in DBSynch. GetPropByName and
 * SetPropByName reach public properties by name through reflection, turning any failure into an
 * empty string or a no-op. ToXML, SaveToXML and the two loaders move the entity to and from XML
 * through the shared Serializer.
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
    /// An email and/or text message queued to be sent, with its send status and error.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class Notification : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// Backing fields of the stored columns; each is written only through its property, so
        /// every write also passes through OnPropertyChanged.
        /// </summary>
        private long _id;
        private string _emailToName;
        private string _emailToEmail;
        private string _emailSubject;
        private string _emailBody;
        private bool? _emailBodyIsHtml;
        private string _textNumber;
        private string _textMessage;
        private int? _emailStatus;
        private int? _textStatus;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private byte[] _attachment;
        private string _attachmentName;
        private string _emailError;
        private string _textError;
        private string _emailFrom;
        private string _emailFromName;
        /// <summary>
        /// Set to true by OnPropertyChanged and set to false by ClearDirty; assigning the Dirty
        /// property directly raises no PropertyChanged event.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// Three states: ClearDirty puts it back to null, and within this class nothing else writes
        /// it except through its plain property.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised with the column's name by each stored-column setter. It is not raised for Dirty,
        /// ReallyDirty, InstanceID, PreventChildDeletes or DBSynch, whose setters skip
        /// OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// The constructor sets a fresh value; UpdateDomainEntity does not copy it, so two entities
        /// with the same Id can still be told apart in memory.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Null until UpdateDBCopy runs; afterwards it holds the copy taken at that call and does
        /// not follow later edits to this instance.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Notification DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            // Replaces any earlier snapshot; calling this again after edits moves the snapshot
            // forward to the current values.
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Copy through the DTO: the stored columns only.
        /// </summary>
        public Notification Copy()
        {
            // Step one of the round trip: the DTO carries the column values out of this entity.
            var dto = Jury.Domain.DTOs.NotificationDTO.GetDTOFromDomainEntity(this);

            // Step two builds a new entity from the DTO, so the result is a different object from
            // this one.
            var clone = Jury.Domain.DTOs.NotificationDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            // Any exception thrown by a getter, or by a property lookup that matches more than one
            // property, ends in the catch below.
            try
            {
                // The lookup is by exact, case-sensitive public name; "emailstatus" finds nothing
                // and returns an empty string.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                // A nullable column with no value comes back as null here. For example,
                // EmailStatus unset gives an empty string, while EmailStatus 1 gives "1".
                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                // ToString uses the current culture, so CreateDate and other dates come out in the
                // local date format, and EmailBodyIsHtml gives "True" or "False".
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
            // Failures are swallowed, so a caller cannot tell a refused assignment from a
            // successful one.
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                // SetValue does no conversion. Passing int 2 to EmailStatus (int?) works, but
                // passing the string "2" or a long 2 throws inside, is caught, and leaves the
                // value as it was. A successful assignment goes through the setter, which marks
                // Dirty.
                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Notification has no child collections, so only its own two flags are reset.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(Notification source, Notification destination)
        {
            // Each of the 20 assignments goes through a setter, so the destination raises 20
            // PropertyChanged events and ends with Dirty true even when every value was already
            // equal.
            destination.Id = source.Id;
            destination.EmailToName = source.EmailToName;
            destination.EmailToEmail = source.EmailToEmail;
            destination.EmailSubject = source.EmailSubject;
            destination.EmailBody = source.EmailBody;
            destination.EmailBodyIsHtml = source.EmailBodyIsHtml;
            destination.TextNumber = source.TextNumber;
            destination.TextMessage = source.TextMessage;
            destination.EmailStatus = source.EmailStatus;
            destination.TextStatus = source.TextStatus;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            // The byte array is assigned by reference, so source and destination share the same
            // attachment buffer.
            destination.Attachment = source.Attachment;
            destination.AttachmentName = source.AttachmentName;
            destination.EmailError = source.EmailError;
            destination.TextError = source.TextError;
            destination.EmailFrom = source.EmailFrom;
            destination.EmailFromName = source.EmailFromName;
        }

        /// <summary>
        /// Only InstanceID is set, and it is an auto-property, so a new instance starts with Dirty
        /// false and every column at its default.
        /// </summary>
        public Notification()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// An email waiting to be sent (EmailStatus 1: pending; 2 sent, 3 failed). It sends no text.
        /// Empty from address and name leave the sender to the mail settings.
        /// </summary>
        public static Notification CreateNew(string name, string email, string subject, string body, bool bodyIsHtml, byte[] attachment, string attachmentName = "", string fromEmail = "", string fromName = "")
        {
            // Every assignment below runs through a setter, so a notification made here starts
            // with Dirty true. Id, CreateDate and CreateByUserId keep their defaults (0,
            // DateTime.MinValue, 0).
            var newObject = new Notification();
            newObject.EmailToName = name;
            newObject.EmailToEmail = email;
            newObject.EmailSubject = subject;
            newObject.EmailBody = body;
            // The argument is a plain bool, so an email made here never has a null
            // EmailBodyIsHtml.
            newObject.EmailBodyIsHtml = bodyIsHtml;
            newObject.Attachment = attachment;
            newObject.AttachmentName = attachmentName;
            newObject.EmailFrom = fromEmail;
            newObject.EmailFromName = fromName;
            newObject.EmailStatus = 1;
            // 0 marks the text side as having nothing to do, unlike null.
            newObject.TextStatus = 0;
            return newObject;
        }

        /// <summary>
        /// A text message waiting to be sent (TextStatus 1: pending). It sends no email.
        /// </summary>
        public static Notification CreateNew(string textNumber, string message)
        {
            // The email fields stay null, including EmailBodyIsHtml; EmailStatus 0 below marks the
            // email side as having nothing to do.
            var newObject = new Notification();
            newObject.TextNumber = textNumber;
            newObject.TextMessage = message;
            newObject.TextStatus = 1;
            newObject.EmailStatus = 0;
            return newObject;
        }

        #region Properties

        /// <summary>
        /// 0 until a value is assigned, as with notifications from CreateNew.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailToName
        {
            get { return this._emailToName; }
            set { this._emailToName = value; this.OnPropertyChanged("EmailToName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailToEmail
        {
            get { return this._emailToEmail; }
            set { this._emailToEmail = value; this.OnPropertyChanged("EmailToEmail"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailSubject
        {
            get { return this._emailSubject; }
            set { this._emailSubject = value; this.OnPropertyChanged("EmailSubject"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailBody
        {
            get { return this._emailBody; }
            set { this._emailBody = value; this.OnPropertyChanged("EmailBody"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? EmailBodyIsHtml
        {
            get { return this._emailBodyIsHtml; }
            set { this._emailBodyIsHtml = value; this.OnPropertyChanged("EmailBodyIsHtml"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextNumber
        {
            get { return this._textNumber; }
            set { this._textNumber = value; this.OnPropertyChanged("TextNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextMessage
        {
            get { return this._textMessage; }
            set { this._textMessage = value; this.OnPropertyChanged("TextMessage"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? EmailStatus
        {
            get { return this._emailStatus; }
            set { this._emailStatus = value; this.OnPropertyChanged("EmailStatus"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? TextStatus
        {
            get { return this._textStatus; }
            set { this._textStatus = value; this.OnPropertyChanged("TextStatus"); }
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

        /// <summary>
        /// Get and set hand out the array reference itself; changing its bytes in place does not go
        /// through the setter and leaves Dirty unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Attachment
        {
            get { return this._attachment; }
            set { this._attachment = value; this.OnPropertyChanged("Attachment"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AttachmentName
        {
            get { return this._attachmentName; }
            set { this._attachmentName = value; this.OnPropertyChanged("AttachmentName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailError
        {
            get { return this._emailError; }
            set { this._emailError = value; this.OnPropertyChanged("EmailError"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextError
        {
            get { return this._textError; }
            set { this._textError = value; this.OnPropertyChanged("TextError"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailFrom
        {
            get { return this._emailFrom; }
            set { this._emailFrom = value; this.OnPropertyChanged("EmailFrom"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailFromName
        {
            get { return this._emailFromName; }
            set { this._emailFromName = value; this.OnPropertyChanged("EmailFromName"); }
        }

        /// <summary>
        /// A plain property: setting it neither raises PropertyChanged nor runs OnPropertyChanged.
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

        /// <summary>
        /// Runs on every setter call, even when the new value equals the old one.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event, so handlers already see it.
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Passes the runtime type, so a derived instance is serialized as its own type.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty file in the user's temp folder and returns its
            // path.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            // The true argument allows an existing target to be overwritten; the target's folder
            // must already exist.
            File.Copy(path, file, true);
            // Removes the temp file once the copy is in place.
            File.Delete(path);
        }

        /// <summary>
        /// Reverses ToXML, returning a new instance built from the XML text.
        /// </summary>
        public static Notification LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Notification>(xml);
        }

        public static Notification LoadXMLFromFile(string file)
        {
            // Reads the whole file as text and then parses it like LoadXML.
            return Serializer.DeserializeResponse<Notification>(File.ReadAllText(file));
        }
    }
}
