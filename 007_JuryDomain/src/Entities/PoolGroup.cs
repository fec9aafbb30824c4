/*
 * Holds one group of a pool: ten data fields, a change flag and a few derived values. Every data
 * setter goes through OnPropertyChanged, which sets Dirty and raises PropertyChanged; ClearDirty
 * resets the flag. Copy round-trips the entity through PoolGroupDTO, and UpdateDBCopy keeps that
 * copy in DBSynch. GetPropByName and SetPropByName reach properties by name through reflection.
 * The XML methods serialize and rebuild the entity with the shared Serializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class PoolGroup : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _poolId;
        private int? _groupNumber;
        private DateTime? _appearanceDate;
        private bool? _calledOffByPhone;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _description;
        /// <summary>
        /// Set by every data setter through OnPropertyChanged; cleared only by ClearDirty or the
        /// Dirty setter.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// No code here sets this to a value; ClearDirty resets it to null.
        /// </summary>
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
        public PoolGroup DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            // DBSynch holds whatever Copy returns, so the snapshot carries only the fields
            // PoolGroupDTO maps.
            DBSynch = this.Copy();
        }

        public PoolGroup Copy()
        {
            // Entity to DTO and back; any field the DTO does not map is left at its default in the
            // result.
            var dto = Jury.Domain.DTOs.PoolGroupDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PoolGroupDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Returns the property's ToString, e.g. "3" for GroupNumber 3. It returns "" for an
        /// unknown name, an indexer, a null value or any exception.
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
        /// Failures are swallowed: an unknown name, an indexer, a read-only property such as ALL,
        /// or a value of the wrong type, e.g. the string "3" for GroupNumber. A data property is
        /// set through its setter, so Dirty and PropertyChanged follow.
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

        public void ClearDirty()
        {
            // The Dirty setter raises no event, so clearing the flag does not mark the entity
            // changed again.
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the ten data fields through their setters, so the destination ends up Dirty and
        /// raises one event per field. InstanceID, DBSynch, Pool, JurorCount and ALL are not
        /// copied.
        /// </summary>
        public static void UpdateDomainEntity(PoolGroup source, PoolGroup destination)
        {
            destination.Id = source.Id;
            destination.PoolId = source.PoolId;
            destination.GroupNumber = source.GroupNumber;
            destination.AppearanceDate = source.AppearanceDate;
            destination.CalledOffByPhone = source.CalledOffByPhone;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Description = source.Description;
        }

        public PoolGroup()
        {
            // A fresh Guid on each construction, so two instances with the same Id still differ
            // here.
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// The parent pool (by PoolId). Left out of the XML so a pool graph has no cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual Pool Pool { get; set; }

        /// <summary>
        /// The Friday before the appearance date that is not a blackout date (holiday or closed
        /// date); null without an appearance date.
        /// </summary>
        public DateTime? GetFridayBeforeAppearenceDate(List<LookupList> blackOutDates)
        {
            // Only the calendar day counts. The search starts the day before, so an appearance on
            // a Friday gives the previous Friday.
            if (!this.AppearanceDate.HasValue) return null;
            DateTime date = this.AppearanceDate.Value.Date.AddDays(-1);
            // For an appearance on a Monday, this steps back to the Friday three days earlier. If
            // that Friday is a blackout date, it goes on to the Friday a week before. A blackout
            // entry with no DateValue is compared as DateTime.MinValue.
            while (date.DayOfWeek != DayOfWeek.Friday ||
                   (blackOutDates != null && blackOutDates.Any(t => t.DateValue.GetValueOrDefault().Date == date)))
            {
                date = date.AddDays(-1);
            }
            return date;
        }

        /// <summary>
        /// A new group, not yet saved; the caller sets its number.
        /// </summary>
        public static PoolGroup CreateNew()
        {
            var newObject = new PoolGroup();
            // Goes through the setter, so the new group starts Dirty.
            newObject.CalledOffByPhone = false;
            return newObject;
        }

        /// <summary>
        /// Set only by GetItemForAllPoolGroup.
        /// </summary>
        private bool _all;

        /// <summary>
        /// The entry that stands for every group in a screen's list of groups; it has no number.
        /// </summary>
        public bool ALL
        {
            get { return _all; }
        }

        public static PoolGroup GetItemForAllPoolGroup()
        {
            var newObject = new PoolGroup();
            // The fields are written directly, so this entry is not Dirty, raises no events and
            // has a null GroupNumber.
            newObject._all = true;
            newObject._description = "ALL";
            return newObject;
        }

        private int _jurorCount;

        /// <summary>
        /// The group's juror count, as Pool.UpdatePoolGroupCounts last counted it.
        /// </summary>
        public int JurorCount
        {
            get { return _jurorCount; }
        }

        /// <summary>
        /// Raises the event without touching Dirty, because a recount is not a change to save.
        /// </summary>
        internal void SetJurorCount(int count)
        {
            _jurorCount = count;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("JurorCount"));
            }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolId
        {
            get { return this._poolId; }
            set { this._poolId = value; this.OnPropertyChanged("PoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? GroupNumber
        {
            get { return this._groupNumber; }
            set { this._groupNumber = value; this.OnPropertyChanged("GroupNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? AppearanceDate
        {
            get { return this._appearanceDate; }
            set { this._appearanceDate = value; this.OnPropertyChanged("AppearanceDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? CalledOffByPhone
        {
            get { return this._calledOffByPhone; }
            set { this._calledOffByPhone = value; this.OnPropertyChanged("CalledOffByPhone"); }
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
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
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
        /// Dirty is set before the event, so handlers already see the entity as changed.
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

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // The text is written to a temp file first and then copied over the target with
            // overwrite. The target is therefore only replaced once the whole text exists on disk.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PoolGroup LoadXML(string xml)
        {
            // The result is a new entity built from the XML text.
            return Serializer.DeserializeResponse<PoolGroup>(xml);
        }

        public static PoolGroup LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PoolGroup>(File.ReadAllText(file));
        }
    }
}
