/*
 * Holds one pool juror's row for one attendance day: the links to the day and the juror, the
 * partial-day state, miles, expense amounts and the payment check ids that decide IsPaid. Every
 * setter goes through OnPropertyChanged, which sets Dirty and raises PropertyChanged; ClearDirty
 * resets only this row and is called for each row by PoolAttendance.ClearDirty. CreateNew ties a
 * row to a day: it reuses the row found by PoolAttendance.GetPoolAttendanceJuror or adds a new one
 * to the day's list. The PoolJuror getter resolves the juror lazily from
 * PoolAttendance.Pool.PoolJurors. Copy, reflection access and XML work as on the day, through
 * PoolAttendanceJurorDTO and the shared Serializer.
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
    public class PoolAttendanceJuror : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _poolAttendanceId;
        private long? _poolJurorId;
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
        private long? _uVPaymentCheckId;
        private int? _perday0;
        private int? _perday15;
        private int? _perday30;
        private long? _uCFCheckId;
        private long? _origCheckId;
        private DateTime? _checkoutDate;
        private bool? _overridePay;
        /// <summary>
        /// Set to true by every OnPropertyChanged call; only ClearDirty or the Dirty setter clears
        /// it.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// ClearDirty resets this to null; this class never assigns it any other value.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised once per setter through OnPropertyChanged; it is null when no handler is
        /// attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public PoolAttendanceJuror DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            // Each call replaces the previous snapshot with a new Copy.
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Round-trips through PoolAttendanceJurorDTO; which fields survive is decided by those two
        /// DTO methods.
        /// </summary>
        public PoolAttendanceJuror Copy()
        {
            var dto = Jury.Domain.DTOs.PoolAttendanceJurorDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.PoolAttendanceJurorDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Looks up a public instance property by its exact name. It returns an empty string for an
        /// unknown name, an indexer, a null value or any exception, and otherwise returns ToString
        /// in the current culture: for example, Parking 12.50 gives "12.50" where the culture uses
        /// a dot.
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
        /// Any failure is swallowed and leaves the property unchanged: for example, a double for
        /// the decimal Parking, or any value for the read-only IsPaid. PoolJuror has a public
        /// setter, so it can be set by name.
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
        /// Touches only this row; the row has no children to cascade to.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the 22 stored columns, but not InstanceID, DBSynch, PoolAttendance, PoolJuror or
        /// the flags. Each assignment runs a setter, so destination ends up Dirty.
        /// </summary>
        public static void UpdateDomainEntity(PoolAttendanceJuror source, PoolAttendanceJuror destination)
        {
            destination.Id = source.Id;
            destination.PoolAttendanceId = source.PoolAttendanceId;
            destination.PoolJurorId = source.PoolJurorId;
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
            destination.UVPaymentCheckId = source.UVPaymentCheckId;
            destination.Perday0 = source.Perday0;
            destination.Perday15 = source.Perday15;
            destination.Perday30 = source.Perday30;
            destination.UCFCheckId = source.UCFCheckId;
            destination.OrigCheckId = source.OrigCheckId;
            destination.CheckoutDate = source.CheckoutDate;
            destination.OverridePay = source.OverridePay;
        }

        /// <summary>
        /// InstanceID is an auto-property, so a new row starts with Dirty false.
        /// </summary>
        public PoolAttendanceJuror()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Paid means the day is on a payment check. A voided check moves its id to
        /// UVPaymentCheckId, which makes the day unpaid again.
        /// </summary>
        public bool IsPaid
        {
            // GetValueOrDefault turns null into 0, so both null and 0 count as unpaid; for
            // example, PaymentCheckId 57 gives true. UVPaymentCheckId is not read here.
            get { return this.PaymentCheckId.GetValueOrDefault() > 0; }
        }

        /// <summary>
        /// The parent attendance day (by PoolAttendanceId). Left out of the XML so the graph has
        /// no cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual PoolAttendance PoolAttendance { get; set; }

        /// <summary>
        /// The pool juror's row of the day, with the juror's miles: the one already in the day's
        /// list (given the partial-day state), or a new one added to that list.
        /// </summary>
        public static PoolAttendanceJuror CreateNew(PoolAttendance poolAttendance, PoolJuror poolJuror, bool partialDay)
        {
            // The lookup matches on PoolJurorId, so an existing row keeps its ids and Miles and
            // only has PartialDay and PoolJuror set below.
            PoolAttendanceJuror newObject = poolAttendance.GetPoolAttendanceJuror(poolJuror);
            if (newObject == null)
            {
                newObject = new PoolAttendanceJuror();
                // The day's Id is 0 until the day is saved, so a row added to a new day gets
                // PoolAttendanceId 0. The PoolAttendance navigation property is not set here.
                newObject.PoolAttendanceId = poolAttendance.Id;
                newObject.PoolJurorId = poolJuror.Id;
                // Miles is seeded from MilesAway only when the row is created; a reused row keeps
                // its own Miles.
                newObject.Miles = poolJuror.MilesAway;
                poolAttendance.PoolAttendanceJurors.Add(newObject);
            }
            // This setter runs OnPropertyChanged, so even a reused row with the same partial-day
            // state ends up Dirty.
            newObject.PartialDay = partialDay;
            // Filling the cache means the getter does not have to search the pool for this row.
            newObject.PoolJuror = poolJuror;
            return newObject;
        }

        /// <summary>
        /// A cache for the PoolJuror getter; it is not serialized and is not updated when
        /// PoolJurorId changes.
        /// </summary>
        private PoolJuror _poolJuror;

        /// <summary>
        /// The pool juror of the row (by PoolJurorId): the one given to CreateNew, else found in
        /// the day's pool when that is loaded.
        /// </summary>
        [IgnoreDataMember]
        public PoolJuror PoolJuror
        {
            get
            {
                // The search runs only while the cache is empty and both PoolAttendance and its
                // Pool are loaded. A miss leaves null and is tried again on the next get. A null
                // PoolJurorId matches a juror whose Id is 0.
                if (_poolJuror == null && this.PoolAttendance != null && this.PoolAttendance.Pool != null)
                {
                    _poolJuror = this.PoolAttendance.Pool.PoolJurors.FirstOrDefault(t => t.Id == this.PoolJurorId.GetValueOrDefault());
                }
                return _poolJuror;
            }
            set { _poolJuror = value; }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // Each setter stores the value and then calls OnPropertyChanged, so the row becomes
            // Dirty even when the value is unchanged.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolAttendanceId
        {
            get { return this._poolAttendanceId; }
            set { this._poolAttendanceId = value; this.OnPropertyChanged("PoolAttendanceId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolJurorId
        {
            get { return this._poolJurorId; }
            set { this._poolJurorId = value; this.OnPropertyChanged("PoolJurorId"); }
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
        public long? PaymentCheckId
        {
            get { return this._paymentCheckId; }
            // Changing this raises only "PaymentCheckId"; no IsPaid event is raised, either for
            // this row or for the day's IsPaid.
            set { this._paymentCheckId = value; this.OnPropertyChanged("PaymentCheckId"); }
        }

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? UVPaymentCheckId
        {
            get { return this._uVPaymentCheckId; }
            set { this._uVPaymentCheckId = value; this.OnPropertyChanged("UVPaymentCheckId"); }
        }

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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? CheckoutDate
        {
            get { return this._checkoutDate; }
            set { this._checkoutDate = value; this.OnPropertyChanged("CheckoutDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? OverridePay
        {
            get { return this._overridePay; }
            set { this._overridePay = value; this.OnPropertyChanged("OverridePay"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            // A plain flag: assigning it raises no PropertyChanged.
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
        /// Dirty is set before the event is raised, so handlers already see the row as dirty.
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

            // The XML goes to a temporary file first and is then copied over the target with
            // overwrite on, so an existing file is replaced.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static PoolAttendanceJuror LoadXML(string xml)
        {
            // PoolAttendance and PoolJuror are left out of the XML, so a loaded row has neither
            // set until PoolJuror is assigned or its day and pool are attached.
            return Serializer.DeserializeResponse<PoolAttendanceJuror>(xml);
        }

        public static PoolAttendanceJuror LoadXMLFromFile(string file)
        {
            // Reads the whole file into one string and then deserializes it the same way as
            // LoadXML.
            return Serializer.DeserializeResponse<PoolAttendanceJuror>(File.ReadAllText(file));
        }
    }
}
