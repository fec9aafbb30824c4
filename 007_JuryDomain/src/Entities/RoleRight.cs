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
    /// Link of a role to a right it grants.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class RoleRight : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long _roleId;
        private long _rightId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public RoleRight DBSynch { get; set; }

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
        public RoleRight Copy()
        {
            var dto = Jury.Domain.DTOs.RoleRightDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.RoleRightDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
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

                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ReallyDirty goes back to null, its unset state, not to false.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(RoleRight source, RoleRight destination)
        {
            destination.Id = source.Id;
            destination.RoleId = source.RoleId;
            destination.RightId = source.RightId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public RoleRight()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Resets only Id; the link to its parent and the other values stay.
        /// </summary>
        public RoleRight CopyWithoutIDs()
        {
            var clone = Copy();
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
        public long RoleId
        {
            get { return this._roleId; }
            set { this._roleId = value; this.OnPropertyChanged("RoleId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long RightId
        {
            get { return this._rightId; }
            set { this._rightId = value; this.OnPropertyChanged("RightId"); }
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

        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public virtual Role Role { get; set; }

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
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static RoleRight LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<RoleRight>(xml);
        }

        public static RoleRight LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<RoleRight>(File.ReadAllText(file));
        }
    }
}
