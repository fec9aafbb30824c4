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
    /// Audit record of one change to a row of another table: which table and row, the action, and the old and new values as serialized text.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class Audit : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _tableName;
        private long? _tableId;
        private string _fieldName;
        private string _action;
        private string _oldValue;
        private string _newValue;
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
        public Audit DBSynch { get; set; }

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
        public Audit Copy()
        {
            var dto = Jury.Domain.DTOs.AuditDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.AuditDTO.GetDomainEntityFromDTO(dto);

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
        public static void UpdateDomainEntity(Audit source, Audit destination)
        {
            destination.Id = source.Id;
            destination.TableName = source.TableName;
            destination.TableId = source.TableId;
            destination.FieldName = source.FieldName;
            destination.Action = source.Action;
            destination.OldValue = source.OldValue;
            destination.NewValue = source.NewValue;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public Audit()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// The row this audit is about while that row is still unsaved (audits of added rows).
        /// TableId is read before the save, when the row has no Id yet, so the context takes the
        /// Id from here once the row is saved. Not a stored column.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public ICoreLib NeedToSave { get; set; }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName
        {
            get { return this._tableName; }
            set { this._tableName = value; this.OnPropertyChanged("TableName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? TableId
        {
            get { return this._tableId; }
            set { this._tableId = value; this.OnPropertyChanged("TableId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FieldName
        {
            get { return this._fieldName; }
            set { this._fieldName = value; this.OnPropertyChanged("FieldName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Action
        {
            get { return this._action; }
            set { this._action = value; this.OnPropertyChanged("Action"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OldValue
        {
            get { return this._oldValue; }
            set { this._oldValue = value; this.OnPropertyChanged("OldValue"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NewValue
        {
            get { return this._newValue; }
            set { this._newValue = value; this.OnPropertyChanged("NewValue"); }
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

        public static Audit LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Audit>(xml);
        }

        public static Audit LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<Audit>(File.ReadAllText(file));
        }
    }
}
