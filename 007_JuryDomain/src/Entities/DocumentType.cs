/*
 * Holds a document type lookup record (code, description, program control value, active flag and
 * audit fields), with edit tracking, cloning, reflection access by name, and XML save and load.
 * Each data setter calls OnPropertyChanged, which marks Dirty and notifies listeners; ClearDirty
 * resets that state. Copy produces a distinct instance through a round trip via DocumentTypeDTO.
 * UpdateDBCopy stores such a copy in DBSynch as a snapshot at the time of the call, and
 * CopyWithoutIDs clears the Id of a copy. XML text is produced and parsed by the shared
 * Serializer.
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
    public class DocumentType : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _code;
        private string _description;
        private string _programControl;
        private bool? _active;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool _dirty;
        private bool? _reallyDirty;
        #endregion

        /// <summary>
        /// Setting Active runs OnPropertyChanged, so the returned object already reports Dirty as
        /// true while Id is still 0.
        /// </summary>
        public static DocumentType CreateNew()
        {
            var newObject = new DocumentType();
            newObject.Active = true;
            return newObject;
        }

        /// <summary>
        /// Only Id differs from a plain Copy. It is set to 0 through the setter, which also marks
        /// the clone Dirty.
        /// </summary>
        public DocumentType CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            return clone;
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Each constructor call assigns a fresh Guid, independent of Id, so separate objects for
        /// one record can still be told apart.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Null until UpdateDBCopy runs, and after that the copy stored by the most recent call.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocumentType DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate object, so later edits to this instance leave it unchanged.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        public DocumentType Copy()
        {
            var dto = Jury.Domain.DTOs.DocumentTypeDTO.GetDTOFromDomainEntity(this);
            var clone = Jury.Domain.DTOs.DocumentTypeDTO.GetDomainEntityFromDTO(dto);
            return clone;
        }

        /// <summary>
        /// An unknown name, an indexed property, a null value or any thrown exception all yield an
        /// empty string. Example: on a CreateNew instance, "Active" returns "True", while
        /// "ProgramControl" returns "" because it is null.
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
        /// PropertyInfo.SetValue does no type conversion, so the value must match the property
        /// type. A mismatch, such as a string for Id, throws inside the try, is swallowed, and
        /// leaves the property unchanged. A successful set marks Dirty through the setter.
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
        /// Sets ReallyDirty to null rather than false.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the nine stored fields, including ProgramControl. InstanceID,
        /// PreventChildDeletes, DBSynch and both flags on the destination are left alone. Every
        /// assignment runs a setter, so the destination becomes Dirty and raises one notification
        /// per field.
        /// </summary>
        public static void UpdateDomainEntity(DocumentType source, DocumentType destination)
        {
            destination.Id = source.Id;
            destination.Code = source.Code;
            destination.Description = source.Description;
            destination.ProgramControl = source.ProgramControl;
            destination.Active = source.Active;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public DocumentType()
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

        /// <summary>
        /// The Dirty and ReallyDirty setters skip OnPropertyChanged, so changing them sends no
        /// notification.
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
            // The flag is set before handlers run, so they observe the object as already changed.
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // Passing GetType() serializes a derived instance under its own runtime type.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The XML goes to a temp file first and is then copied over the target, replacing a file
        /// already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // GetTempFileName creates an empty temp file to write into.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static DocumentType LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentType>(xml);
        }

        public static DocumentType LoadXMLFromFile(string file)
        {
            // Reads the entire file into memory before parsing it, and returns a new instance.
            return Serializer.DeserializeResponse<DocumentType>(File.ReadAllText(file));
        }
    }
}
