/*
 * Holds one user's stored setting as a change-tracked entity. Each stored-column setter goes
 * through OnPropertyChanged, which sets Dirty and raises PropertyChanged, and only ClearDirty
 * turns the flags back off. Copy and UpdateDBCopy make a separate instance by converting to the
 * DTO and back. UpdateDomainEntity copies column values onto an existing instance through those
 * same setters, so the destination ends up dirty. GetPropByName and SetPropByName reach public
 * properties by name through reflection and catch every failure, while the nested Retriever
 * answers key lookups and the XML methods go through the shared Serializer.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections.Generic;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One stored setting (key and value in a category) of a user.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class UserPreference : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long _userId;
        private string _settingKey;
        private string _settingValue;
        private string _category;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool _dirty;
        /// <summary>
        /// Three-state: ClearDirty sets it to null rather than false, and OnPropertyChanged never
        /// touches it, so only the ReallyDirty setter changes it.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised once per setter call after the field is stored and Dirty is set, even when the
        /// new value equals the old one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// A plain auto-property, so assigning the snapshot, here or in UpdateDBCopy, does not mark
        /// the entity dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UserPreference DBSynch { get; set; }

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
        public UserPreference Copy()
        {
            var dto = Jury.Domain.DTOs.UserPreferenceDTO.GetDTOFromDomainEntity(this);

            // The clone is built from the DTO alone, so anything the DTO does not hold keeps the
            // clone's own defaults rather than this instance's values.
            var clone = Jury.Domain.DTOs.UserPreferenceDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // GetProperty matches the public property name case-sensitively on the runtime
                // type, so "id" gives "" while "Id" works; a null or ambiguous name throws and
                // lands in the catch.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                // Value types come back boxed, so a stored Id of 42 returns "42"; a DateTime is
                // formatted by its ToString under the current culture.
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

                // Goes through the property setter, so a stored column becomes dirty and raises
                // PropertyChanged. A string "5" for Id throws and is swallowed, but null for a
                // value-type property such as Id sets it to 0, because reflection passes a zero
                // value for null.
                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the flag properties directly; their setters do not call OnPropertyChanged, so
        /// clearing does not set Dirty straight back to true.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(UserPreference source, UserPreference destination)
        {
            // Each assignment runs the destination's setter, so the destination ends with Dirty
            // true and raises nine PropertyChanged events even if every value was already equal; a
            // null source or destination throws NullReferenceException.
            destination.Id = source.Id;
            destination.UserId = source.UserId;
            destination.SettingKey = source.SettingKey;
            destination.SettingValue = source.SettingValue;
            destination.Category = source.Category;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public UserPreference()
        {
            // Every object made with this constructor gets a new Guid, while the stored columns
            // keep their defaults (Id 0, null strings).
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Answers preference look-ups from a user's preferences, given once.
        /// </summary>
        public class Retriever
        {
            /// <summary>
            /// Held by reference: preferences added to or removed from the caller's list later are
            /// seen by the next lookup.
            /// </summary>
            private List<UserPreference> _preferences;

            public Retriever(List<UserPreference> preferences)
            {
                // A null list is accepted here; the error appears only when GetPreference runs, as
                // FirstOrDefault throws ArgumentNullException on a null source.
                _preferences = preferences;
            }

            /// <summary>
            /// Keys match ignoring case and surrounding spaces, as when preferences are saved. An
            /// unknown key gives "".
            /// </summary>
            public string GetPreference(string key)
            {
                // When keys repeat, the first match in list order wins.
                var preference = _preferences.FirstOrDefault(t => t.SettingKey.CompareValue() == key.CompareValue());
                if (preference == null) return "";
                // Can still be null when the matching record stores no value, unlike the ""
                // returned for a missing key.
                return preference.SettingValue;
            }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // Setters store and notify without comparing, so assigning Id its current value still
            // sets Dirty.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UserId
        {
            get { return this._userId; }
            set { this._userId = value; this.OnPropertyChanged("UserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettingKey
        {
            get { return this._settingKey; }
            set { this._settingKey = value; this.OnPropertyChanged("SettingKey"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SettingValue
        {
            get { return this._settingValue; }
            set { this._settingValue = value; this.OnPropertyChanged("SettingValue"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Category
        {
            get { return this._category; }
            set { this._category = value; this.OnPropertyChanged("Category"); }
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
        /// Excluded from both serializers and has no notifying setter, so assigning User never sets
        /// Dirty.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public virtual User User { get; set; }

        /// <summary>
        /// Plain setters: changing Dirty or ReallyDirty raises no event and does not affect the
        /// other flag.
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
            // Passes the runtime type, so a subclass instance is written as its own type.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty file under a unique name; the full XML is written
            // there first, and the target is changed only by the copy that follows.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static UserPreference LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<UserPreference>(xml);
        }

        public static UserPreference LoadXMLFromFile(string file)
        {
            // Reads the whole file into one string, so parsing is the same as in LoadXML.
            return Serializer.DeserializeResponse<UserPreference>(File.ReadAllText(file));
        }
    }
}
