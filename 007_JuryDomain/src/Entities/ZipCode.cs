/*
 * A ZIP code row that records its own edits: each stored-column setter goes through
 * OnPropertyChanged, which sets Dirty and then notifies listeners. Copy, CopyWithoutIDs and
 * UpdateDBCopy round-trip the entity through ZipCodeDTO, so each gives a separate instance, and
 * DBSynch holds one of these as a snapshot. GetPropByName and SetPropByName reach properties by
 * name through reflection and swallow every failure. The XML helpers serialize through the shared
 * Serializer, and the file helpers add temp-file handling around it.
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
    /// A zip code with its city, state and county, and the jurisdiction it belongs to.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class ZipCode : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _zipCode1;
        private string _city;
        private string _state;
        private string _county;
        private long? _jurisdictionId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool _dirty;
        /// <summary>
        /// A three-state flag: ClearDirty sets it to null, and only its public setter changes it
        /// otherwise.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised by OnPropertyChanged only after Dirty has already been set to true.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// The parameterless constructor gives this a new Guid, so two instances built that way
        /// differ even when their Id is the same.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Holds the snapshot UpdateDBCopy takes, for comparison with the live values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ZipCode DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            // The snapshot is a separate instance, so later edits to this object leave DBSynch
            // unchanged.
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Copy through the DTO: the stored columns only.
        /// </summary>
        public ZipCode Copy()
        {
            var dto = Jury.Domain.DTOs.ZipCodeDTO.GetDTOFromDomainEntity(this);

            // Builds a new ZipCode from the DTO rather than returning this one, so the clone and
            // the source share no instance.
            var clone = Jury.Domain.DTOs.ZipCodeDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // The lookup matches the name's case. "JurisdictionId" finds the property, but
                // "jurisdictionid" returns an empty string. An ambiguous match throws, and the
                // catch below turns that into an empty string too.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                // Null index arguments are right here, because indexers were turned away above.
                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                // For JurisdictionId = 5 this returns "5". The value is formatted by its own
                // ToString, so CreateDate comes back in the current culture's date format.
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

                // SetValue runs the property's own setter, so a stored column set here also sets
                // Dirty. A value of the wrong type, such as the string "5" for Id, throws, and the
                // catch below leaves Id as it was.
                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Both flags are set through setters that skip OnPropertyChanged, so clearing them does
        /// not set Dirty again.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(ZipCode source, ZipCode destination)
        {
            // Every assignment goes through a setter, so the destination ends with Dirty = true
            // and raises PropertyChanged ten times, even when the values were already equal.
            destination.Id = source.Id;
            destination.ZipCode1 = source.ZipCode1;
            destination.City = source.City;
            destination.State = source.State;
            destination.County = source.County;
            destination.JurisdictionId = source.JurisdictionId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public ZipCode()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// A plain new ZIP code; it has no Active flag.
        /// </summary>
        public static ZipCode CreateNew()
        {
            var newObject = new ZipCode();
            return newObject;
        }

        public ZipCode CopyWithoutIDs()
        {
            // The clone comes from Copy, so it is a separate instance with the stored columns
            // only.
            var clone = Copy();
            // Only Id is reset. JurisdictionId and the create and modify columns are kept, and
            // setting Id through its setter sets the clone's Dirty.
            clone.Id = 0;
            return clone;
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ZipCode1
        {
            get { return this._zipCode1; }
            set { this._zipCode1 = value; this.OnPropertyChanged("ZipCode1"); }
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
        public string County
        {
            get { return this._county; }
            set { this._county = value; this.OnPropertyChanged("County"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurisdictionId
        {
            get { return this._jurisdictionId; }
            set { this._jurisdictionId = value; this.OnPropertyChanged("JurisdictionId"); }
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
        public bool Dirty
        {
            // This setter does not call OnPropertyChanged, which itself assigns Dirty, so changing
            // the flag neither raises the event nor sets anything else.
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
            // With no subscribers the event field is null, and only the Dirty flag is set.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // Passing GetType() makes a subclass serialize as its runtime type rather than as
            // ZipCode.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty temp file and returns its path, and the XML is
            // written there first.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            // The overwrite flag is true, so an existing target file is replaced.
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static ZipCode LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ZipCode>(xml);
        }

        public static ZipCode LoadXMLFromFile(string file)
        {
            // Reads the whole file as text and parses it the same way LoadXML does.
            return Serializer.DeserializeResponse<ZipCode>(File.ReadAllText(file));
        }
    }
}
