/*
 * Holds a court room lookup record (code, description, active flag and audit fields), with change
 * tracking, cloning, reflection access by name, and XML save and load. Every data property setter
 * goes through OnPropertyChanged, which sets Dirty and raises PropertyChanged; ClearDirty resets
 * the flags. Copy makes a separate instance by converting to CourtRoomDTO and back. UpdateDBCopy
 * keeps such a copy in DBSynch as a snapshot taken at that call, and CopyWithoutIDs zeroes the Id
 * of a copy. ToXML and LoadXML round-trip the object through the shared Serializer.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.Reflection;
using System.Web.UI.WebControls;
using System.Data;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class CourtRoom : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _code;
        private string _description;
        private bool? _active;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        /// <summary>
        /// Because the Active setter runs OnPropertyChanged, a new instance starts with Dirty true.
        /// Its Id stays 0.
        /// </summary>
        public static CourtRoom CreateNew()
        {
            var newObject = new CourtRoom();
            newObject.Active = true;
            return newObject;
        }

        /// <summary>
        /// The clone differs from the copy only in Id, which is reset to 0 through the setter, so
        /// the clone is also marked Dirty.
        /// </summary>
        public CourtRoom CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            return clone;
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// A new Guid is assigned on every constructor call, independent of Id, so two objects for
        /// the same record still differ here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Holds whatever UpdateDBCopy last stored. It stays null until that is called.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CourtRoom DBSynch { get; set; }

        /// <summary>
        /// Later edits to this object do not reach DBSynch, because Copy returns a distinct
        /// instance.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        public CourtRoom Copy()
        {
            var dto = Jury.Domain.DTOs.CourtRoomDTO.GetDTOFromDomainEntity(this);
            
            var clone = Jury.Domain.DTOs.CourtRoomDTO.GetDomainEntityFromDTO(dto);
            
            return clone;
        }

        /// <summary>
        /// Returns an empty string for an unknown name, an indexed property, a null value or any
        /// exception, so an empty result cannot be told apart from a property that really holds "".
        /// Example: on a CreateNew instance, "Active" gives "True".
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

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
        /// The value must already be of the property's type, because PropertyInfo.SetValue does not
        /// convert. Passing the string "5" for Id throws, the exception is swallowed, and Id keeps
        /// its old value. A successful set runs the setter, so Dirty becomes true.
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

                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ReallyDirty goes back to null, not false.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the eight stored fields only. InstanceID, PreventChildDeletes, DBSynch and the
        /// flags stay as they were on the destination. Each assignment goes through a setter, so
        /// the destination ends up Dirty and raises one PropertyChanged per field.
        /// </summary>
        public static void UpdateDomainEntity(CourtRoom source, CourtRoom destination)
        {
            destination.Id = source.Id;
            destination.Code = source.Code;
            destination.Description = source.Description;
            destination.Active = source.Active;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public CourtRoom()
        {
            InstanceID = Guid.NewGuid();
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get { return this._code; }
            set { this._code = value; this.OnPropertyChanged("Code"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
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

        /// <summary>
        /// Dirty and ReallyDirty bypass OnPropertyChanged, so changing them raises no event and
        /// does not feed back into Dirty.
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
            // Dirty is set before the event fires, so handlers already see the object as changed.
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // The runtime type is passed, so a derived instance is serialized as its own type.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty temp file. The copy with overwrite true then
            // replaces any existing target.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static CourtRoom LoadXML(string xml)
        {
            // Returns a new instance built from the XML, not an update of an existing one.
            return Serializer.DeserializeResponse<CourtRoom>(xml);
        }

        public static CourtRoom LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<CourtRoom>(File.ReadAllText(file));
        }
    }
}
