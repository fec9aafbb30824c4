/*
 * Represents one panel type record as a bindable object, with the same change tracking, copying
 * and XML handling as PanelStatus plus an optional DefaultQuestionaireId. Each persisted setter
 * routes through OnPropertyChanged, which sets Dirty before raising PropertyChanged. Assignments
 * made by UpdateDomainEntity, CopyWithoutIDs or SetPropByName therefore all leave the object Dirty
 * until ClearDirty. Copy goes out to a PanelTypeDTO and back, and UpdateDBCopy keeps such a copy
 * in DBSynch. The static Items list belongs to the class, not to any instance, and has no
 * initializer, so it stays null until something assigns it.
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
    public class PanelType : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _description;
        private string _programControl;
        private bool? _active;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        /// <summary>
        /// Nullable, so null means none is set; CopyWithoutIDs keeps this value, since only Id is
        /// reset there.
        /// </summary>
        private long? _defaultQuestionaireId;
        /// <summary>
        /// Dirty and ReallyDirty have plain setters, so these two fields change without
        /// PropertyChanged and without marking the object.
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public PanelType DBSynch { get; set; }

        /// <summary>
        /// Each call overwrites DBSynch with a new result of Copy.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// The copy is whatever PanelTypeDTO.GetDomainEntityFromDTO builds from this object's DTO,
        /// so a value the DTO does not map is not carried over.
        /// </summary>
        public PanelType Copy()
        {
            var dto = Jury.Domain.DTOs.PanelTypeDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PanelTypeDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Looks up a public, non-indexed property by its exact, case-sensitive name and returns
        /// value.ToString(). A missing property, a null value or any exception yields string.Empty.
        /// For a DefaultQuestionaireId of null the result is empty; for 12 it is "12".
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
        /// Sets the value through the setter, so a tracked property marks the object Dirty. The
        /// value's runtime type must fit the property. A boxed long works for DefaultQuestionaireId
        /// (long?), but an int throws an ArgumentException, which the empty catch swallows.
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

                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the flags without any PropertyChanged event; ReallyDirty becomes null.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the nine persisted values one by one through the setters, so destination raises
        /// one PropertyChanged each and ends Dirty. InstanceID, DBSynch, Dirty, ReallyDirty and
        /// PreventChildDeletes are not copied, and Items is static. Both arguments must be
        /// non-null.
        /// </summary>
        public static void UpdateDomainEntity(PanelType source, PanelType destination)
        {
            destination.Id = source.Id;
            destination.Description = source.Description;
            destination.ProgramControl = source.ProgramControl;
            destination.Active = source.Active;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.DefaultQuestionaireId = source.DefaultQuestionaireId;
        }

        /// <summary>
        /// No tracked setter runs here, so Dirty starts false.
        /// </summary>
        public PanelType()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Active is set through its setter, so the new object starts Dirty.
        /// </summary>
        public static PanelType CreateNew()
        {
            var newObject = new PanelType();
            newObject.Active = true;
            return newObject;
        }

        /// <summary>
        /// The clone keeps every value except Id, which is set to 0 through its setter and so makes
        /// the clone Dirty.
        /// </summary>
        public PanelType CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            return clone;
        }

        /// <summary>
        /// Static and shared by every caller in the process, like PanelJurorStatus.Items.
        /// </summary>
        public static System.Collections.Generic.List<PanelType> Items { get; set; }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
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
        public long? DefaultQuestionaireId
        {
            get { return this._defaultQuestionaireId; }
            set { this._defaultQuestionaireId = value; this.OnPropertyChanged("DefaultQuestionaireId"); }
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

        /// <summary>
        /// Sets Dirty first, then raises PropertyChanged only when a handler is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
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
        /// Writing a temporary file first means a failure in ToXML or in that write leaves an
        /// existing target file as it was. File.Copy then overwrites the target, and the temporary
        /// file is deleted.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PanelType LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelType>(xml);
        }

        /// <summary>
        /// Reads the whole file as text and deserializes it the same way LoadXML does.
        /// </summary>
        public static PanelType LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelType>(File.ReadAllText(file));
        }
    }
}
