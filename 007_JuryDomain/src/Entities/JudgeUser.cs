/*
 * Represents one link between a judge Id and a user Id, with create and modify audit fields. Each
 * audited setter stores its value, then calls OnPropertyChanged, which sets Dirty and raises
 * PropertyChanged. Copy builds a new entity by round-tripping through JudgeUserDTO. UpdateDBCopy
 * and CopyWithoutIDs both build on Copy. GetPropByName and SetPropByName reach properties by name
 * through reflection and swallow every failure. The XML methods pass the entity through
 * Serializer, either as a string or via a file.
 */
#region Using
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel;
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Domain.DTOs;
using System.IO;
using System.Reflection;
#endregion
namespace Jury.Domain.Entities
{
    public class JudgeUser : INotifyPropertyChanged, ICoreLib
    {
        #region Ctor
        /// <summary>
        /// Only Id is reset to 0, while JudgeId and UserId keep their values. Because assignment
        /// goes through the Id setter, the returned copy has Dirty set to true.
        /// </summary>
        public JudgeUser CopyWithoutIDs() {
var result = Copy();
result.Id = 0;
            return result;
        }
        /// <summary>
        ///  Handler to notify PropertyChanged objects
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        ///  Used to identify instances
        /// </summary>
        [DataMember]
        public Guid InstanceID { get; set; }

        ///<summary>
        ///  Used to prevent Delete Child operations
        ///</summary>
        [DataMember]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        ///  Used to keep copy with original values
        /// </summary>
        [DataMember]
        public JudgeUser DBSynch { get; set; }
        public void UpdateDBCopy()
        {
            // Replaces the whole snapshot with the result of Copy at the moment of the call.
            // Changes made to this entity afterwards are not reflected in DBSynch until this
            // method is called again.
            DBSynch = Copy();
        }
        public JudgeUser Copy()
        {
            JudgeUserDTO dto = JudgeUserDTO.GetDTOFromDomainEntity(this);
            return JudgeUserDTO.GetDomainEntityFromDTO(dto);
        }
        /// <summary>
        /// Returns an empty string for an unknown name, an indexed property, a null value or any
        /// exception. A caller therefore cannot tell a missing property from a null one. For
        /// example, "JudgeId" holding 5 gives "5", while "ModifyDate" holding null gives "".
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                PropertyInfo pi = this.GetType().GetProperty(name);
                if (pi == null)
                    return string.Empty;
                ParameterInfo[] par = pi.GetIndexParameters();
                // Indexed properties are rejected here because GetValue with a null index list
                // cannot read them.
                if (par != null && par.Count() > 0)
                    return string.Empty;
                object obj = pi.GetValue(this, null);
                if (obj == null)
                    return string.Empty;
                else
                    return obj.ToString();
            }
            catch
            {
                return string.Empty;
            }

        }
        /// <summary>
        /// Does nothing for an unknown name or an indexed property. Any exception from SetValue,
        /// such as a value of the wrong type, is discarded, so the property silently keeps its old
        /// value. A successful set goes through the property setter, so audited properties also
        /// become Dirty.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo pi = GetType().GetProperty(name);
                if (pi == null)
                    return;
                ParameterInfo[] par = pi.GetIndexParameters();
                if (par != null && par.Count() > 0)
                    return;
                pi.SetValue(this, value);
            }
            catch
            {
            }

        }
        public void ClearDirty()
        {
            this.Dirty = false;
            // ReallyDirty returns to null rather than false, so after clearing it carries no value
            // at all.
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies only the seven mapped columns. Judge, InstanceID, DBSynch and the dirty flags are
        /// left untouched. Every assignment runs through a setter, so destination is marked Dirty
        /// even when the values were already equal.
        /// </summary>
        public static void UpdateDomainEntity(JudgeUser source, JudgeUser destination)
        {
            destination.Id = source.Id;
            destination.JudgeId = source.JudgeId;
            destination.UserId = source.UserId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }
        public JudgeUser()
        {
            // Each construction gets a fresh InstanceID, while Id stays 0 until something assigns
            // it.
            this.InstanceID = System.Guid.NewGuid();
					}
        #endregion
        #region Property Members

        /// <summary>
        /// Primary Key
        /// </summary>
        [DataMember]
        public Int64 Id
        {
            get { return _id; }
            // The change is raised even when the new value equals the old one, so assigning 7 over
            // 7 still marks the entity Dirty.
            set {
                _id = value;
            OnPropertyChanged("Id");
            }
        }
        private Int64 _id;
        /// <summary>
        /// No Description Available
        /// </summary>
        [DataMember]
        public Int64 JudgeId
        {
            get { return _judgeId; }
            set {
                _judgeId = value;
            OnPropertyChanged("JudgeId");
            }
        }
        private Int64 _judgeId = default(Int64);
        /// <summary>
        /// No Description Available
        /// </summary>
        [DataMember]
        public Int64 UserId
        {
            get { return _userId; }
            set {
                _userId = value;
            OnPropertyChanged("UserId");
            }
        }
        private Int64 _userId = default(Int64);
        /// <summary>
        /// No Description Available
        /// </summary>
        [DataMember]
        public Int64 CreateByUserId
        {
            get { return _createByUserId; }
            set {
                _createByUserId = value;
            OnPropertyChanged("CreateByUserId");
            }
        }
        private Int64 _createByUserId = default(Int64);
        /// <summary>
        /// No Description Available
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set {
                _createDate = value;
            OnPropertyChanged("CreateDate");
            }
        }
        private DateTime _createDate = default(DateTime);
        /// <summary>
        /// No Description Available
        /// </summary>
        [DataMember]
        public Nullable<Int64> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set {
                _modifyByUserId = value;
            OnPropertyChanged("ModifyByUserId");
            }
        }
        private Nullable<Int64> _modifyByUserId = default(Nullable<Int64>);
        /// <summary>
        /// No Description Available
        /// </summary>
        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get { return _modifyDate; }
            set {
                _modifyDate = value;
            OnPropertyChanged("ModifyDate");
            }
        }
        private Nullable<DateTime> _modifyDate = default(Nullable<DateTime>);

        [IgnoreDataMember]
        [DataMember]
        public virtual Judge Judge { get; set; }
        [DataMember]
				public bool SkipSaveJudge { get; set;}
        /// <summary>
        /// Unlike the audited properties, this setter raises no PropertyChanged, so
        /// OnPropertyChanged can set it without re-entering itself.
        /// </summary>
        [DataMember]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }
        private bool _dirty;
        [DataMember]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set { _reallyDirty = value; }
        }
        private bool? _reallyDirty = null;

        private void OnPropertyChanged(string propertyName)
        {

            // Dirty is set before the event is raised, so handlers already see it as true. The
            // event fires only when at least one handler is subscribed.
            this.Dirty = true;
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Save To/Load From file
        public string ToXML()
        {
            // Passes the runtime type rather than typeof(JudgeUser), so the serializer is given
            // the actual type of the instance.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // The XML is written to a temp file first and then copied to the target path.
            string tmpFile = System.IO.Path.GetTempFileName();
            File.WriteAllText(tmpFile, xml);
            // File.Copy replaces a file already at the target.
            File.Copy(tmpFile, file, true);
            // The temp file is removed only after File.Copy has finished without throwing.
            File.Delete(tmpFile);
        }
        public static JudgeUser LoadXML(string xml)
        {
            JudgeUser objRequest = Serializer.DeserializeResponse<JudgeUser>(xml);
            return objRequest;
        }

        /// <summary>
        /// Exceptions from reading the file, such as a missing path, are not caught here and reach
        /// the caller.
        /// </summary>
        public static JudgeUser LoadXMLFromFile(string file)
        {
            string xml = System.IO.File.ReadAllText(file);
            JudgeUser objRequest = Serializer.DeserializeResponse<JudgeUser>(xml);
            return objRequest;
        }
        #endregion
    }
}
