/*
 * Holds one attendance day of a jury panel together with its list of per-juror rows, and every
 * backed property setter marks the day Dirty and raises PropertyChanged. The two CreateNew
 * overloads build a day; the longer one also fills the rows through PanelAttendanceJuror.CreateNew
 * and adds the day to the panel's list. ClearDirty resets the flags on the day and then on each
 * row, while UpdateDBCopy keeps a DTO round-trip copy in DBSynch. GetPropByName and SetPropByName
 * reach properties by name through reflection, and the XML members write the day with its rows but
 * without the parent panel.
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
    public class PanelAttendance : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// _id defaults to 0 until set, so a day built by CreateNew keeps Id 0, and rows created
        /// for it copy that 0 into their PanelAttendanceId.
        /// </summary>
        private long _id;
        private long? _panelId;
        private DateTime? _attendanceDate;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool? _partialDay;
        private bool _dirty;
        /// <summary>
        /// Only ClearDirty and the public ReallyDirty setter write this in the class; ClearDirty
        /// returns it to null rather than false, and it is kept apart from _dirty.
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

        /// <summary>
        /// Snapshot set by UpdateDBCopy; being a data member itself, it is written into the XML
        /// alongside the live values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PanelAttendance DBSynch { get; set; }

        /// <summary>
        /// Replaces any earlier snapshot with a fresh Copy, so DBSynch holds the values as of this
        /// call and not any later edits.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Builds the copy by converting this day to PanelAttendanceDTO and back, so the copy
        /// carries exactly what those two conversions carry.
        /// </summary>
        public PanelAttendance Copy()
        {
            var dto = Jury.Domain.DTOs.PanelAttendanceDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PanelAttendanceDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Reads a public property by its exact name and returns its ToString text; an unknown
        /// name, an indexer, a null value or any exception all give string.Empty, so a caller
        /// cannot tell those cases apart. For example "PartialDay" gives "True", "False", or the
        /// empty string when it is unset.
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
        /// Writes a public property by name without converting value, so it must already suit the
        /// property type. Unknown names, indexers and any exception, such as a string passed for
        /// AttendanceDate or a write to the read-only IsPaid, are silently dropped. A successful
        /// write goes through the setter and so marks the day Dirty.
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
        /// Reads PanelAttendanceJurors with no null check, so it depends on the list the
        /// constructor creates; neither reset raises PropertyChanged.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            foreach (PanelAttendanceJuror item in this.PanelAttendanceJurors)
            {
                item.ClearDirty();
            }
        }

        /// <summary>
        /// Copies only the scalar columns; PanelAttendanceJurors, Panel, InstanceID, DBSynch,
        /// PreventChildDeletes and SkipSavePanelAttendanceJurors on destination are left as they
        /// were. Each assignment runs a setter, so destination ends up Dirty and raises one
        /// PropertyChanged per field even when the values were already equal.
        /// </summary>
        public static void UpdateDomainEntity(PanelAttendance source, PanelAttendance destination)
        {
            destination.Id = source.Id;
            destination.PanelId = source.PanelId;
            destination.AttendanceDate = source.AttendanceDate;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.PartialDay = source.PartialDay;
        }

        /// <summary>
        /// Each instance gets a new InstanceID and an empty row list, so rows can be added straight
        /// after construction.
        /// </summary>
        public PanelAttendance()
        {
            InstanceID = Guid.NewGuid();
            this.PanelAttendanceJurors = new ObservableCollection<PanelAttendanceJuror>();
        }

        /// <summary>
        /// A new attendance day for the panel. Only PanelId is set from the panel; the day is not
        /// added to panel.PanelAttendances.
        /// </summary>
        public static PanelAttendance CreateNew(Panel panel, DateTime attendanceDate, bool partialDay)
        {
            var newObject = new PanelAttendance();
            newObject.PanelId = panel.Id;
            newObject.AttendanceDate = attendanceDate;
            newObject.PartialDay = partialDay;
            return newObject;
        }

        /// <summary>
        /// A new attendance day added to the panel, with a row for each juror still on the panel
        /// (only the seated ones when seatedOnly is set). The excuse type leaves out jurors excused
        /// in the pool (Panel.UpdateExcuseStatusFromPool sets that): all of them, or those whose
        /// excuse is not paid; AddJurorsWithExcuse adds them, and any other type adds nobody (the
        /// jurors are then picked by hand).
        /// </summary>
        public static PanelAttendance CreateNew(Panel panel, DateTime attendanceDate, bool partialDay, bool seatedOnly, AttendanceExcuseType excuseType, Pool pool)
        {
            // The setters run by the short overload mark the new day Dirty before any rows exist.
            PanelAttendance newObject = CreateNew(panel, attendanceDate, partialDay);
            // Any excuse type other than these three makes addJurors false, so the Where below
            // yields nothing and the day is still added, with an empty row list.
            bool addJurors = excuseType == AttendanceExcuseType.DontAddJurorsWithAnyExcuse || excuseType == AttendanceExcuseType.DontAddJurorsWithNonPaidExcuse || excuseType == AttendanceExcuseType.AddJurorsWithExcuse;
            // Example with seatedOnly true: a seated juror who is not dismissed passes, while an
            // unseated or a dismissed juror is dropped before the excuse checks run.
            foreach (PanelJuror panelJuror in panel.PanelJurors.Where(t => addJurors && t.NotDismissed && (!seatedOnly || t.IsSeated)))
            {
                if (excuseType == AttendanceExcuseType.DontAddJurorsWithAnyExcuse && panelJuror.ExcusedInPool) continue;
                if (excuseType == AttendanceExcuseType.DontAddJurorsWithNonPaidExcuse && panelJuror.ExcusedNotPaidInPool) continue;
                // With a null pool, or no pool juror found for this panel juror, the row gets no
                // Miles; the day's list starts empty, so a row is reused only if two panel jurors
                // share an Id.
                PanelAttendanceJuror.CreateNew(newObject, panelJuror, partialDay, pool == null ? null : pool.GetPoolJurorByPanelJuror(panelJuror));
            }
            // The day goes into panel.PanelAttendances after its rows are built, but its Panel
            // reference is not set here.
            panel.PanelAttendances.Add(newObject);
            return newObject;
        }

        /// <summary>
        /// The parent panel (by PanelId). Left out of the XML so a panel graph has no cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual Panel Panel { get; set; }

        /// <summary>
        /// Paid when any juror's row of the day is on a payment check.
        /// </summary>
        public bool IsPaid
        {
            // An empty row list gives false; a single row with a PaymentCheckId above 0 makes the
            // whole day paid.
            get { return this.PanelAttendanceJurors.Any(t => t.IsPaid); }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelId
        {
            get { return this._panelId; }
            set { this._panelId = value; this.OnPropertyChanged("PanelId"); }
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
        public virtual ObservableCollection<PanelAttendanceJuror> PanelAttendanceJurors { get; set; }

        /// <summary>
        /// Plain auto-property with no change notification; UpdateDomainEntity does not copy it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSavePanelAttendanceJurors { get; set; }

        /// <summary>
        /// Dirty and ReallyDirty skip OnPropertyChanged, so setting them neither raises
        /// PropertyChanged nor feeds back into Dirty.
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

        /// <summary>
        /// Sets Dirty before notifying and never compares old and new values, so assigning the same
        /// value still marks the day changed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Serializes by runtime type; Panel is ignored, but the rows and any DBSynch snapshot are
        /// data members and are written too.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// Writes the XML to a temp file first and then copies it over file with overwrite, so file
        /// is replaced only once the whole text has been written; the temp file is deleted
        /// afterward.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PanelAttendance LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelAttendance>(xml);
        }

        /// <summary>
        /// Reads the whole file as text and hands it to the same deserializer that LoadXML uses.
        /// </summary>
        public static PanelAttendance LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelAttendance>(File.ReadAllText(file));
        }
    }
}
