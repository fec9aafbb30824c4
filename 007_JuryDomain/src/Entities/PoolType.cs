/*
 * Holds one pool type record: the common lookup fields plus many text and id settings, among them
 * titles, signer and contact fields, default times, description formats, end-date defaults and
 * allowed deferral days. Each data property setter marks the object Dirty and raises
 * PropertyChanged, and ClearDirty undoes the flags. Copy sends the entity through PoolTypeDTO and
 * back; UpdateDBCopy keeps that result in DBSynch, and CopyWithoutIDs zeroes the result's Id.
 * Reflection helpers read and write properties by name and swallow failures. The XML methods
 * serialize the whole object, with SaveToXML writing through a temp file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class PoolType : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// Within this class each data field is written only by its property setter, including from
        /// UpdateDomainEntity and CopyWithoutIDs, so every change to a stored value passes through
        /// OnPropertyChanged.
        /// </summary>
        private long _id;
        private string _description;
        private string _programControl;
        private bool? _active;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private long? _feeId;
        private long? _jurisdictionId;
        private string _title1;
        private string _title2;
        private string _title3;
        private string _title4;
        private string _juryCommisioner;
        private string _juryCommisionerTitle;
        private string _signer;
        private string _signerTitle;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private string _phone;
        private string _fax;
        private string _email;
        /// <summary>
        /// The default times and the end-date defaults are plain strings; nothing in this class
        /// parses or checks their content, so any text is accepted.
        /// </summary>
        private string _defaultEndTime;
        private string _defaultStartTime;
        private string _poolDescriptionFormat;
        private string _panelDescriptionFormat;
        private string _masterPoolEndDateDefault;
        private string _servicePoolEndDateDefault;
        private string _panelEndDateDefault;
        private string _district;
        private long? _defaultQuestionaireId;
        /// <summary>
        /// HasDeferredDays reads only this field.
        /// </summary>
        private string _allowedDeferredDays;
        /// <summary>
        /// _dirty and _reallyDirty are written by plain setters, so changing them never raises
        /// PropertyChanged.
        /// </summary>
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Null until UpdateDBCopy or a caller assigns it; it is serialized with the object because
        /// it carries DataMemberAttribute.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PoolType DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            // Each call replaces any earlier DBSynch with a copy of the current values.
            DBSynch = this.Copy();
        }

        public PoolType Copy()
        {
            // The copy is built in two steps, from entity to PoolTypeDTO and back, so only what
            // those two conversions carry reaches the new object.
            var dto = Jury.Domain.DTOs.PoolTypeDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PoolTypeDTO.GetDomainEntityFromDTO(dto);
        }

        public string GetPropByName(string name)
        {
            try
            {
                // GetProperty matches a public property by exact, case-sensitive name: "feeid"
                // finds nothing and gives "". A null name throws, and the catch turns that into ""
                // as well.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                // An indexed property would need arguments for GetValue, so it is refused with ""
                // rather than read.
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                // The result is the value's own ToString: on a new object GetPropByName("FeeId")
                // gives "" because FeeId is null, and after CreateNew GetPropByName("Active")
                // gives "True".
                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public void SetPropByName(string name, object value)
        {
            try
            {
                // A name with no public property leaves the object unchanged and raises nothing.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                // HasDeferredDays has no setter, so SetPropByName("HasDeferredDays", true) throws
                // inside SetValue and the empty catch hides it. The same happens when the value's
                // type doesn't fit the property. A successful call runs the setter, which marks
                // Dirty.
                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        public void ClearDirty()
        {
            // The plain setters skip OnPropertyChanged, so clearing raises no event and leaves
            // Dirty false; ReallyDirty returns to null, not false.
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        public static void UpdateDomainEntity(PoolType source, PoolType destination)
        {
            // Each assignment goes through a setter, so destination ends Dirty and raises one
            // PropertyChanged per property, even where the value was already equal. InstanceID,
            // DBSynch, PreventChildDeletes, Dirty and ReallyDirty are not copied, and both
            // arguments must be non-null.
            destination.Id = source.Id;
            destination.Description = source.Description;
            destination.ProgramControl = source.ProgramControl;
            destination.Active = source.Active;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.FeeId = source.FeeId;
            destination.JurisdictionId = source.JurisdictionId;
            destination.Title1 = source.Title1;
            destination.Title2 = source.Title2;
            destination.Title3 = source.Title3;
            destination.Title4 = source.Title4;
            destination.JuryCommisioner = source.JuryCommisioner;
            destination.JuryCommisionerTitle = source.JuryCommisionerTitle;
            destination.Signer = source.Signer;
            destination.SignerTitle = source.SignerTitle;
            destination.Address1 = source.Address1;
            destination.Address2 = source.Address2;
            destination.City = source.City;
            destination.State = source.State;
            destination.Zip = source.Zip;
            destination.Phone = source.Phone;
            destination.Fax = source.Fax;
            destination.Email = source.Email;
            destination.DefaultEndTime = source.DefaultEndTime;
            destination.DefaultStartTime = source.DefaultStartTime;
            destination.PoolDescriptionFormat = source.PoolDescriptionFormat;
            destination.PanelDescriptionFormat = source.PanelDescriptionFormat;
            destination.MasterPoolEndDateDefault = source.MasterPoolEndDateDefault;
            destination.ServicePoolEndDateDefault = source.ServicePoolEndDateDefault;
            destination.PanelEndDateDefault = source.PanelEndDateDefault;
            destination.District = source.District;
            destination.DefaultQuestionaireId = source.DefaultQuestionaireId;
            destination.AllowedDeferredDays = source.AllowedDeferredDays;
        }

        public PoolType()
        {
            // Each constructed object gets a fresh InstanceID; UpdateDomainEntity never copies it
            // across.
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Active is set through its setter, so the new object starts Dirty.
        /// </summary>
        public static PoolType CreateNew()
        {
            var newObject = new PoolType();
            newObject.Active = true;
            return newObject;
        }

        public PoolType CopyWithoutIDs()
        {
            // Setting Id goes through its setter, so the clone is Dirty afterwards. FeeId,
            // JurisdictionId and DefaultQuestionaireId keep the source's values; only Id is reset
            // to 0.
            var clone = Copy();
            clone.Id = 0;
            return clone;
        }

        /// <summary>
        /// True when the pool type has its own deferral days (day letters such as "mwf"), which
        /// then replace the AllowedDeferredDays setting.
        /// </summary>
        public bool HasDeferredDays
        {
            get { return !this.AllowedDeferredDays.IsEmpty(); }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // No old-to-new comparison is made, so assigning Id its current value still sets Dirty
            // and raises PropertyChanged; every data property below works the same way.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramControl
        {
            get { return this._programControl; }
            set { this._programControl = value; this.OnPropertyChanged("ProgramControl"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Active
        {
            get { return this._active; }
            set { this._active = value; this.OnPropertyChanged("Active"); }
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
        public long? FeeId
        {
            get { return this._feeId; }
            set { this._feeId = value; this.OnPropertyChanged("FeeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurisdictionId
        {
            get { return this._jurisdictionId; }
            set { this._jurisdictionId = value; this.OnPropertyChanged("JurisdictionId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title1
        {
            get { return this._title1; }
            set { this._title1 = value; this.OnPropertyChanged("Title1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title2
        {
            get { return this._title2; }
            set { this._title2 = value; this.OnPropertyChanged("Title2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title3
        {
            get { return this._title3; }
            set { this._title3 = value; this.OnPropertyChanged("Title3"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Title4
        {
            get { return this._title4; }
            set { this._title4 = value; this.OnPropertyChanged("Title4"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JuryCommisioner
        {
            get { return this._juryCommisioner; }
            set { this._juryCommisioner = value; this.OnPropertyChanged("JuryCommisioner"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JuryCommisionerTitle
        {
            get { return this._juryCommisionerTitle; }
            set { this._juryCommisionerTitle = value; this.OnPropertyChanged("JuryCommisionerTitle"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Signer
        {
            get { return this._signer; }
            set { this._signer = value; this.OnPropertyChanged("Signer"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SignerTitle
        {
            get { return this._signerTitle; }
            set { this._signerTitle = value; this.OnPropertyChanged("SignerTitle"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address1
        {
            get { return this._address1; }
            set { this._address1 = value; this.OnPropertyChanged("Address1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2
        {
            get { return this._address2; }
            set { this._address2 = value; this.OnPropertyChanged("Address2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City
        {
            get { return this._city; }
            set { this._city = value; this.OnPropertyChanged("City"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State
        {
            get { return this._state; }
            set { this._state = value; this.OnPropertyChanged("State"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip
        {
            get { return this._zip; }
            set { this._zip = value; this.OnPropertyChanged("Zip"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone
        {
            get { return this._phone; }
            set { this._phone = value; this.OnPropertyChanged("Phone"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Fax
        {
            get { return this._fax; }
            set { this._fax = value; this.OnPropertyChanged("Fax"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get { return this._email; }
            set { this._email = value; this.OnPropertyChanged("Email"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultEndTime
        {
            get { return this._defaultEndTime; }
            set { this._defaultEndTime = value; this.OnPropertyChanged("DefaultEndTime"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultStartTime
        {
            get { return this._defaultStartTime; }
            set { this._defaultStartTime = value; this.OnPropertyChanged("DefaultStartTime"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PoolDescriptionFormat
        {
            get { return this._poolDescriptionFormat; }
            set { this._poolDescriptionFormat = value; this.OnPropertyChanged("PoolDescriptionFormat"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PanelDescriptionFormat
        {
            get { return this._panelDescriptionFormat; }
            set { this._panelDescriptionFormat = value; this.OnPropertyChanged("PanelDescriptionFormat"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterPoolEndDateDefault
        {
            get { return this._masterPoolEndDateDefault; }
            set { this._masterPoolEndDateDefault = value; this.OnPropertyChanged("MasterPoolEndDateDefault"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServicePoolEndDateDefault
        {
            get { return this._servicePoolEndDateDefault; }
            set { this._servicePoolEndDateDefault = value; this.OnPropertyChanged("ServicePoolEndDateDefault"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PanelEndDateDefault
        {
            get { return this._panelEndDateDefault; }
            set { this._panelEndDateDefault = value; this.OnPropertyChanged("PanelEndDateDefault"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string District
        {
            get { return this._district; }
            set { this._district = value; this.OnPropertyChanged("District"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? DefaultQuestionaireId
        {
            get { return this._defaultQuestionaireId; }
            set { this._defaultQuestionaireId = value; this.OnPropertyChanged("DefaultQuestionaireId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AllowedDeferredDays
        {
            get { return this._allowedDeferredDays; }
            set { this._allowedDeferredDays = value; this.OnPropertyChanged("AllowedDeferredDays"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            // Assigning Dirty raises no PropertyChanged, so code that only watches the event won't
            // see this flag change.
            set { _dirty = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            // Within this class only ClearDirty writes ReallyDirty, and it writes null.
            set { _reallyDirty = value; }
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event fires, so handlers already see the object as changed;
            // with no subscribers only Dirty is set.
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // GetType() passes the runtime type to the serializer rather than a fixed one.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty file in the temp folder, and the XML is written
            // there first. File.Copy then replaces file with overwrite on, so the target is only
            // touched once the full text exists. The temp file is deleted afterwards.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PoolType LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PoolType>(xml);
        }

        public static PoolType LoadXMLFromFile(string file)
        {
            // File.ReadAllText loads the whole file as text before deserializing, so a missing
            // file throws there and Serializer is never called.
            return Serializer.DeserializeResponse<PoolType>(File.ReadAllText(file));
        }
    }
}
