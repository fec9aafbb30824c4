/*
 * Holds one attendance day of a jury pool together with that day's juror rows, and tracks edits to
 * the day. Every property setter goes through OnPropertyChanged, which sets Dirty and raises
 * PropertyChanged; ClearDirty resets the day's flags and then each row's. Copy rebuilds the day
 * through PoolAttendanceDTO, and UpdateDBCopy keeps that result in DBSynch. GetPropByName and
 * SetPropByName reach properties by name through reflection and swallow every error. ToXML,
 * SaveToXML and the LoadXML methods move the day through the shared Serializer; Pool is marked
 * IgnoreDataMember.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class PoolAttendance : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _poolId;
        private DateTime? _attendanceDate;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool? _partialDay;
        /// <summary>
        /// Set to true by every OnPropertyChanged call; only ClearDirty or the Dirty setter turns
        /// it off.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// ClearDirty puts this back to null; this class never assigns it any other value.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised by OnPropertyChanged for each setter and by OnInfoChanged; it is null when
        /// nothing has subscribed, which both callers check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Filled only by UpdateDBCopy; because it carries DataMember, the snapshot is written into
        /// the XML along with the day.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PoolAttendance DBSynch { get; set; }

        /// <summary>
        /// Each call replaces the previous snapshot with a new Copy of the current values.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Round-trips through PoolAttendanceDTO; which fields and child rows the result carries is
        /// decided by those two DTO methods.
        /// </summary>
        public PoolAttendance Copy()
        {
            var dto = Jury.Domain.DTOs.PoolAttendanceDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PoolAttendanceDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Looks up a public instance property by its exact, case-sensitive name. It returns an
        /// empty string for an unknown name, an indexer, a null value or any exception, and
        /// otherwise returns ToString: for example PartialDay null gives "" and PartialDay true
        /// gives "True".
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
        /// Uses the same lookup as GetPropByName. Any failure is swallowed and leaves the property
        /// unchanged, for example a string for Id or any value for the read-only ALL or IsPaid.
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
        /// Assigns the flags directly, so no PropertyChanged is raised. It relies on
        /// PoolAttendanceJurors being non-null, which the constructor ensures.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            foreach (PoolAttendanceJuror item in this.PoolAttendanceJurors)
            {
                item.ClearDirty();
            }
        }

        /// <summary>
        /// Copies the eight stored columns, but not InstanceID, DBSynch, the juror rows, Pool or
        /// the flags. Each assignment runs a setter, so destination ends up Dirty and raises one
        /// event per column.
        /// </summary>
        public static void UpdateDomainEntity(PoolAttendance source, PoolAttendance destination)
        {
            destination.Id = source.Id;
            destination.PoolId = source.PoolId;
            destination.AttendanceDate = source.AttendanceDate;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.PartialDay = source.PartialDay;
        }

        /// <summary>
        /// These assignments go to auto-properties and bypass OnPropertyChanged, so a new day
        /// starts with Dirty false. The empty list lets GetPoolAttendanceJuror, IsPaid and
        /// ClearDirty run at once.
        /// </summary>
        public PoolAttendance()
        {
            InstanceID = Guid.NewGuid();
            this.PoolAttendanceJurors = new ObservableCollection<PoolAttendanceJuror>();
        }

        /// <summary>
        /// A new attendance day for the pool. Only PoolId is set from the pool; the day is not
        /// added to pool.PoolAttendances.
        /// </summary>
        public static PoolAttendance CreateNew(Pool pool, DateTime attendanceDate, bool partialDay)
        {
            // Each of these setters marks the day Dirty; Id stays 0 until it is saved.
            var newObject = new PoolAttendance();
            newObject.PoolId = pool.Id;
            newObject.AttendanceDate = attendanceDate;
            newObject.PartialDay = partialDay;
            return newObject;
        }

        private bool _all;

        /// <summary>
        /// The entry that stands for every attendance day in a screen's list of days; it has no
        /// date.
        /// </summary>
        public bool ALL
        {
            get { return _all; }
        }

        /// <summary>
        /// Built without calling any setter, so this entry has Id 0, no PoolId and Dirty false.
        /// </summary>
        public static PoolAttendance GetItemForAllPoolAttendance()
        {
            var newObject = new PoolAttendance();
            newObject._all = true;
            return newObject;
        }

        /// <summary>
        /// The pool juror's row of this day, or null when the juror is not checked in that day.
        /// </summary>
        public PoolAttendanceJuror GetPoolAttendanceJuror(PoolJuror poolJuror)
        {
            // GetValueOrDefault turns a null PoolJurorId into 0, so such a row matches a pool
            // juror whose Id is 0. When rows are duplicated, only the first is returned.
            return this.PoolAttendanceJurors.FirstOrDefault(t => t.PoolJurorId.GetValueOrDefault() == poolJuror.Id);
        }

        /// <summary>
        /// Takes the pool juror's rows out of this day's list (not out of the database).
        /// </summary>
        public void RemovePoolAttendanceJuror(PoolJuror poolJuror)
        {
            // ToList takes a snapshot first, because removing items while enumerating the live
            // Where would throw InvalidOperationException. Every matching row is removed,
            // duplicates included.
            foreach (PoolAttendanceJuror item in this.PoolAttendanceJurors.Where(t => t.PoolJurorId.GetValueOrDefault() == poolJuror.Id).ToList())
            {
                this.PoolAttendanceJurors.Remove(item);
            }
        }

        /// <summary>
        /// Raises the events of the day's date and partial-day state without setting Dirty, for
        /// the lists that show the day.
        /// </summary>
        public void OnInfoChanged()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("AttendanceDate"));
                PropertyChanged(this, new PropertyChangedEventArgs("PartialDay"));
            }
        }

        /// <summary>
        /// The parent pool (by PoolId). Left out of the XML so a pool graph has no cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual Pool Pool { get; set; }

        /// <summary>
        /// Paid when any juror's row of the day is on a payment check.
        /// </summary>
        public bool IsPaid
        {
            // False for a day with no rows. For example, three rows of which one has
            // PaymentCheckId 12 make the day paid.
            get { return this.PoolAttendanceJurors.Any(t => t.IsPaid); }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // Each setter stores the value and then calls OnPropertyChanged, so the day becomes
            // Dirty even when the new value equals the old one.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolId
        {
            get { return this._poolId; }
            set { this._poolId = value; this.OnPropertyChanged("PoolId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? AttendanceDate
        {
            get { return this._attendanceDate; }
            set { this._attendanceDate = value; this.OnPropertyChanged("AttendanceDate"); }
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
        public bool? PartialDay
        {
            get { return this._partialDay; }
            set { this._partialDay = value; this.OnPropertyChanged("PartialDay"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<PoolAttendanceJuror> PoolAttendanceJurors { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePoolAttendanceJurors { get; set; }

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
        /// Dirty is set before the event is raised, so handlers already see the day as dirty.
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
        /// Writes the XML to a temporary file first, then copies it over the target with overwrite
        /// on, then deletes the temporary file; an existing target file is replaced.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PoolAttendance LoadXML(string xml)
        {
            // Pool is left out of the XML, so a loaded day does not have its parent set.
            return Serializer.DeserializeResponse<PoolAttendance>(xml);
        }

        public static PoolAttendance LoadXMLFromFile(string file)
        {
            // Reads the whole file into one string and then deserializes it the same way as
            // LoadXML.
            return Serializer.DeserializeResponse<PoolAttendance>(File.ReadAllText(file));
        }
    }
}
