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
    /// One activity entry in a juror's history.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class History : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _jurorId;
        private DateTime? _activityDate;
        private string _description;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _notes;
        private long? _activityUserId;
        private long? _poolJurorId;
        private long? _paymentBatchId;
        private long? _jurorStatusId;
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
        public History DBSynch { get; set; }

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
        public History Copy()
        {
            var dto = Jury.Domain.DTOs.HistoryDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.HistoryDTO.GetDomainEntityFromDTO(dto);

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
        public static void UpdateDomainEntity(History source, History destination)
        {
            destination.Id = source.Id;
            destination.JurorId = source.JurorId;
            destination.ActivityDate = source.ActivityDate;
            destination.Description = source.Description;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Notes = source.Notes;
            destination.ActivityUserId = source.ActivityUserId;
            destination.PoolJurorId = source.PoolJurorId;
            destination.PaymentBatchId = source.PaymentBatchId;
            destination.JurorStatusId = source.JurorStatusId;
        }

        public History()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// A new entry dated now (local time), the time it is written.
        /// </summary>
        public static History CreateNew()
        {
            return new History { ActivityDate = DateTime.Now };
        }

        /// <summary>
        /// A new history entry for a juror that is saved on its own rather than through the
        /// juror's Histories (compare Juror.AddHistory). ActivityDate is local time.
        /// </summary>
        public static History AddHistory(long userID, string description, string notes, long poolJurorID, long paymentBatchID, long jurorID)
        {
            var jh = History.CreateNew();
            jh.JurorId = jurorID;
            jh.ActivityDate = DateTime.Now;
            jh.ActivityUserId = userID;
            jh.Description = description;
            jh.Notes = notes;
            jh.PoolJurorId = poolJurorID;
            jh.PaymentBatchId = paymentBatchID;
            return jh;
        }

        /// <summary>
        /// The pool of the entry's pool juror, stamped on when a pool's jurors are loaded. Not a
        /// stored column, and setting it does not mark the entry Dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PoolId { get; set; }

        /// <summary>
        /// Tells bindings that the entry's links changed: PoolId, which raises nothing when set,
        /// PoolJurorId and PaymentBatchId.
        /// </summary>
        public void OnPoolJurorIdChanged()
        {
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs("PoolId"));
            PropertyChanged(this, new PropertyChangedEventArgs("PoolJurorId"));
            PropertyChanged(this, new PropertyChangedEventArgs("PaymentBatchId"));
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorId
        {
            get { return this._jurorId; }
            set { this._jurorId = value; this.OnPropertyChanged("JurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ActivityDate
        {
            get { return this._activityDate; }
            set { this._activityDate = value; this.OnPropertyChanged("ActivityDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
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
        public string Notes
        {
            get { return this._notes; }
            set { this._notes = value; this.OnPropertyChanged("Notes"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ActivityUserId
        {
            get { return this._activityUserId; }
            set { this._activityUserId = value; this.OnPropertyChanged("ActivityUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PoolJurorId
        {
            get { return this._poolJurorId; }
            set { this._poolJurorId = value; this.OnPropertyChanged("PoolJurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PaymentBatchId
        {
            get { return this._paymentBatchId; }
            set { this._paymentBatchId = value; this.OnPropertyChanged("PaymentBatchId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorStatusId
        {
            get { return this._jurorStatusId; }
            set { this._jurorStatusId = value; this.OnPropertyChanged("JurorStatusId"); }
        }

        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public virtual Juror Juror { get; set; }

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

        public static History LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<History>(xml);
        }

        public static History LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<History>(File.ReadAllText(file));
        }
    }
}
