/*
 * Holds one juror's row for a panel attendance day: the ids linking it to the day and the panel
 * juror, the payment check ids, Miles, the Parking, Meals, Lodging and MiscFee amounts, and the
 * Perday0, Perday15 and Perday30 values. Every backed property setter marks the row Dirty and
 * raises PropertyChanged, whereas Dirty and ReallyDirty are plain and are reset by ClearDirty,
 * which PanelAttendance.ClearDirty calls for each row. CreateNew finds or adds the juror's row in
 * a day's list, and the PanelJuror property resolves lazily through the parent day and its panel.
 * The reflection accessors, the DBSynch copy and the XML load and save work as they do on
 * PanelAttendance.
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
    public class PanelAttendanceJuror : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _panelAttendanceId;
        private long? _panelJurorId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool? _partialDay;
        private long? _paymentCheckId;
        private int? _miles;
        private decimal? _parking;
        private decimal? _meals;
        private decimal? _lodging;
        private decimal? _miscFee;
        private bool? _seated;
        private long? _uVPaymentCheckId;
        private int? _perday0;
        private int? _perday15;
        private int? _perday30;
        private long? _uCFCheckId;
        private long? _origCheckId;
        private bool? _overridePay;
        private bool _dirty;
        /// <summary>
        /// Only ClearDirty and the public ReallyDirty setter write this; ClearDirty sets it back to
        /// null, not false.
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
        /// Snapshot taken by UpdateDBCopy; it is a data member, so once set it is written into the
        /// row's XML too.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PanelAttendanceJuror DBSynch { get; set; }

        /// <summary>
        /// Overwrites any earlier snapshot, so DBSynch shows the row as of this call and does not
        /// follow later edits.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Converts the row to PanelAttendanceJurorDTO and back, so the copy holds exactly what
        /// those two conversions carry.
        /// </summary>
        public PanelAttendanceJuror Copy()
        {
            var dto = Jury.Domain.DTOs.PanelAttendanceJurorDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PanelAttendanceJurorDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Returns the property's ToString text in the current culture, or string.Empty for an
        /// unknown name, an indexer, a null value or any exception. For example a Parking of 12.50
        /// gives "12.50" in an invariant-style culture, and an unset Parking gives the empty
        /// string, the same as a misspelled name.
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
        /// Sets a public property by exact name with no conversion of value; a mismatched type, a
        /// read-only target such as IsPaid, an indexer or an unknown name leaves the row unchanged
        /// and reports nothing. A successful write goes through the setter and marks the row Dirty.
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
        /// Resets only this row's own flags; it touches neither PanelJuror nor the parent day, and
        /// raises no PropertyChanged.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies all twenty-two backed columns from source; PanelAttendance, PanelJuror,
        /// InstanceID, DBSynch and the flags are not copied. Each assignment runs a setter, so
        /// destination becomes Dirty and raises one PropertyChanged per column.
        /// </summary>
        public static void UpdateDomainEntity(PanelAttendanceJuror source, PanelAttendanceJuror destination)
        {
            destination.Id = source.Id;
            destination.PanelAttendanceId = source.PanelAttendanceId;
            destination.PanelJurorId = source.PanelJurorId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.PartialDay = source.PartialDay;
            destination.PaymentCheckId = source.PaymentCheckId;
            destination.Miles = source.Miles;
            destination.Parking = source.Parking;
            destination.Meals = source.Meals;
            destination.Lodging = source.Lodging;
            destination.MiscFee = source.MiscFee;
            destination.Seated = source.Seated;
            destination.UVPaymentCheckId = source.UVPaymentCheckId;
            destination.Perday0 = source.Perday0;
            destination.Perday15 = source.Perday15;
            destination.Perday30 = source.Perday30;
            destination.UCFCheckId = source.UCFCheckId;
            destination.OrigCheckId = source.OrigCheckId;
            destination.OverridePay = source.OverridePay;
        }

        /// <summary>
        /// Only InstanceID is set; the row starts with both references null and every value column
        /// unset.
        /// </summary>
        public PanelAttendanceJuror()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Paid means the day is on a payment check. A voided check moves its id to
        /// UVPaymentCheckId, which makes the day unpaid again.
        /// </summary>
        public bool IsPaid
        {
            // A null or zero PaymentCheckId gives false, as does a negative one; an id of 57 gives
            // true.
            get { return this.PaymentCheckId.GetValueOrDefault() > 0; }
        }

        /// <summary>
        /// The parent attendance day (by PanelAttendanceId). Left out of the XML so the graph has
        /// no cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual PanelAttendance PanelAttendance { get; set; }

        /// <summary>
        /// The panel juror's row of the day, seated as the juror is now and with the pool juror's
        /// miles: the one already in the day's list (given the partial-day state), or a new one
        /// added to that list.
        /// </summary>
        public static PanelAttendanceJuror CreateNew(PanelAttendance panelAttendance, PanelJuror panelJuror, bool partialDay, PoolJuror poolJuror)
        {
            // A null PanelJurorId is read as 0 here, so such a row matches a panel juror whose Id
            // is 0.
            PanelAttendanceJuror newObject = panelAttendance.PanelAttendanceJurors.FirstOrDefault(t => t.PanelJurorId.GetValueOrDefault() == panelJuror.Id);
            // An existing row keeps its Seated and Miles; only PartialDay and the PanelJuror link
            // below are refreshed for it.
            if (newObject == null)
            {
                newObject = new PanelAttendanceJuror();
                // Takes the day's Id as it is now; for a day not yet saved that is 0.
                newObject.PanelAttendanceId = panelAttendance.Id;
                newObject.PanelJurorId = panelJuror.Id;
                newObject.Seated = panelJuror.IsSeated;
                // Miles stays null when no pool juror is given.
                if (poolJuror != null) newObject.Miles = poolJuror.MilesAway;
                // The row's PanelAttendance reference is not set here; the PanelJuror link
                // assigned below is what ties it to its juror.
                panelAttendance.PanelAttendanceJurors.Add(newObject);
            }
            // This setter runs for existing rows too, so even a reused row is marked Dirty.
            newObject.PartialDay = partialDay;
            newObject.PanelJuror = panelJuror;
            return newObject;
        }

        /// <summary>
        /// Cache behind PanelJuror, filled either directly by the setter or by the first successful
        /// lookup in the getter.
        /// </summary>
        private PanelJuror _panelJuror;

        /// <summary>
        /// The panel juror of the row (by PanelJurorId): the one given to CreateNew or set by
        /// Panel.SetPanelJurorOnAtendanceJurors, else found in the day's panel when that is loaded.
        /// </summary>
        [IgnoreDataMember]
        public PanelJuror PanelJuror
        {
            get
            {
                // Looks up only while the cache is null and both PanelAttendance and its Panel are
                // set; a failed lookup leaves null and is tried again on the next read, while a
                // found juror stays cached even if PanelJurorId changes later.
                if (_panelJuror == null && this.PanelAttendance != null && this.PanelAttendance.Panel != null)
                {
                    _panelJuror = this.PanelAttendance.Panel.PanelJurors.FirstOrDefault(t => t.Id == this.PanelJurorId.GetValueOrDefault());
                }
                return _panelJuror;
            }
            set { _panelJuror = value; }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        /// <summary>
        /// CreateNew fills this from the day's Id; the PanelAttendance reference is a separate link
        /// and is not kept in step with this id.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelAttendanceId
        {
            get { return this._panelAttendanceId; }
            set { this._panelAttendanceId = value; this.OnPropertyChanged("PanelAttendanceId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PanelJurorId
        {
            get { return this._panelJurorId; }
            set { this._panelJurorId = value; this.OnPropertyChanged("PanelJurorId"); }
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

        /// <summary>
        /// Any value above 0 makes IsPaid true, and through it PanelAttendance.IsPaid for the whole
        /// day.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PaymentCheckId
        {
            get { return this._paymentCheckId; }
            set { this._paymentCheckId = value; this.OnPropertyChanged("PaymentCheckId"); }
        }

        /// <summary>
        /// Filled from PoolJuror.MilesAway only when CreateNew adds a new row and a pool juror is
        /// given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Miles
        {
            get { return this._miles; }
            set { this._miles = value; this.OnPropertyChanged("Miles"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Parking
        {
            get { return this._parking; }
            set { this._parking = value; this.OnPropertyChanged("Parking"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Meals
        {
            get { return this._meals; }
            set { this._meals = value; this.OnPropertyChanged("Meals"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Lodging
        {
            get { return this._lodging; }
            set { this._lodging = value; this.OnPropertyChanged("Lodging"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? MiscFee
        {
            get { return this._miscFee; }
            set { this._miscFee = value; this.OnPropertyChanged("MiscFee"); }
        }

        /// <summary>
        /// Copied from PanelJuror.IsSeated when CreateNew adds the row and not refreshed for an
        /// existing row, so it can differ from the juror's present state.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Seated
        {
            get { return this._seated; }
            set { this._seated = value; this.OnPropertyChanged("Seated"); }
        }

        /// <summary>
        /// IsPaid does not read this; only PaymentCheckId decides whether the row counts as paid.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? UVPaymentCheckId
        {
            get { return this._uVPaymentCheckId; }
            set { this._uVPaymentCheckId = value; this.OnPropertyChanged("UVPaymentCheckId"); }
        }

        /// <summary>
        /// Perday0, Perday15 and Perday30 are stored as given; this class does no arithmetic on
        /// them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Perday0
        {
            get { return this._perday0; }
            set { this._perday0 = value; this.OnPropertyChanged("Perday0"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Perday15
        {
            get { return this._perday15; }
            set { this._perday15 = value; this.OnPropertyChanged("Perday15"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Perday30
        {
            get { return this._perday30; }
            set { this._perday30 = value; this.OnPropertyChanged("Perday30"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? UCFCheckId
        {
            get { return this._uCFCheckId; }
            set { this._uCFCheckId = value; this.OnPropertyChanged("UCFCheckId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? OrigCheckId
        {
            get { return this._origCheckId; }
            set { this._origCheckId = value; this.OnPropertyChanged("OrigCheckId"); }
        }

        /// <summary>
        /// Stored as given; IsPaid ignores it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? OverridePay
        {
            get { return this._overridePay; }
            set { this._overridePay = value; this.OnPropertyChanged("OverridePay"); }
        }

        /// <summary>
        /// Plain setter without OnPropertyChanged, so ClearDirty can reset it without raising
        /// PropertyChanged; as a data member the flag is written into the XML.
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
        /// Marks the row Dirty before notifying and does not compare old and new values, so
        /// reassigning an equal value still counts as a change.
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
        /// PanelAttendance and PanelJuror are ignored, so a row's XML holds its own values, the ids
        /// that link it, and the DBSynch snapshot if one was taken.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The target file is replaced only by copying a fully written temp file over it with
        /// overwrite, after which the temp file is deleted.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PanelAttendanceJuror LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<PanelAttendanceJuror>(xml);
        }

        /// <summary>
        /// Reads the whole file as text and passes it to the same deserializer that LoadXML uses.
        /// </summary>
        public static PanelAttendanceJuror LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<PanelAttendanceJuror>(File.ReadAllText(file));
        }
    }
}
