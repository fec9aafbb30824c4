using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A parameter a report asks for before it runs.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class ReportParameter : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long? _reportId;
        private string _parameter;
        private string _prompt;
        private string _parameterType;
        private bool? _required;
        private string _comboListValue;
        private string _defaultValue;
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
        public ReportParameter DBSynch { get; set; }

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
        public ReportParameter Copy()
        {
            var dto = Jury.Domain.DTOs.ReportParameterDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.ReportParameterDTO.GetDomainEntityFromDTO(dto);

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
        public static void UpdateDomainEntity(ReportParameter source, ReportParameter destination)
        {
            destination.Id = source.Id;
            destination.ReportId = source.ReportId;
            destination.Parameter = source.Parameter;
            destination.Prompt = source.Prompt;
            destination.ParameterType = source.ParameterType;
            destination.Required = source.Required;
            destination.ComboListValue = source.ComboListValue;
            destination.DefaultValue = source.DefaultValue;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public ReportParameter()
        {
            InstanceID = Guid.NewGuid();
        }

        private string _paramValue;

        /// <summary>
        /// The value entered for this run; not a stored column. Setting it raises PropertyChanged
        /// but does not mark the parameter Dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParamValue
        {
            get { return this._paramValue; }
            set
            {
                this._paramValue = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("ParamValue"));
            }
        }

        /// <summary>
        /// The image given for a signature parameter; not a stored column.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ImageBytes { get; set; }

        /// <summary>
        /// Every value of the parameter's list, used when "ALL" is chosen; null when the parameter
        /// has no list. Not a stored column.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] AllSelect { get; set; }

        public bool HasValue
        {
            get { return !this.ParamValue.IsEmpty(); }
        }

        /// <summary>
        /// Signature parameters carry an image rather than text.
        /// </summary>
        public bool IsImage
        {
            get { return this.ParameterType.CompareValue() == "signature"; }
        }

        public string ImageBase64
        {
            get { return this.ImageBytes == null ? null : Convert.ToBase64String(this.ImageBytes); }
        }

        /// <summary>
        /// The rows of the parameter's list, run from ComboListValue and kept as the serialized
        /// data table, so the list is read once per report. Neither stored nor sent with the
        /// report.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public List<byte> ComboListData { get; set; }

        /// <summary>
        /// Shown among the report's parameters: those given a prompt. The e-mail and text
        /// parameters are added without one and stay hidden.
        /// </summary>
        public bool Visible
        {
            get { return !this.Prompt.IsEmpty(); }
        }

        internal void RaiseVisible()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Visible"));
        }

        /// <summary>
        /// What the parameter picks, by its name: jurorid a juror, poolid a pool, panelid a panel,
        /// paymentid a payment batch; null for any other parameter.
        /// </summary>
        public ReportParamType? ReportParamType
        {
            get
            {
                switch (this.Parameter.CompareValue())
                {
                    case "jurorid": return Entities.ReportParamType.Juror;
                    case "poolid": return Entities.ReportParamType.Pool;
                    case "panelid": return Entities.ReportParamType.Panel;
                    case "paymentid": return Entities.ReportParamType.Payment;
                    default: return null;
                }
            }
        }

        /// <summary>
        /// A copy that saves as a new parameter: Id and ReportId are cleared, and the value entered
        /// for a run is not copied.
        /// </summary>
        public ReportParameter CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            clone.ReportId = 0;
            return clone;
        }

        /// <summary>
        /// The value put in place of a parameter left empty, so the condition it sits in still
        /// parses (the runner adds "or 1=1" after it): 0 for numbers, 01/01/1900 for dates (written
        /// between quotes in the report text), and an empty text otherwise.
        /// </summary>
        public string GetDefaultEmptyValue()
        {
            switch (this.ParameterType.CompareValue())
            {
                case "integer":
                case "long":
                    return "0";
                case "date":
                case "datetime":
                    return "01/01/1900";
                default:
                    return "";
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
        public long? ReportId
        {
            get { return this._reportId; }
            set { this._reportId = value; this.OnPropertyChanged("ReportId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Parameter
        {
            get { return this._parameter; }
            set { this._parameter = value; this.OnPropertyChanged("Parameter"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prompt
        {
            get { return this._prompt; }
            set { this._prompt = value; this.OnPropertyChanged("Prompt"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ParameterType
        {
            get { return this._parameterType; }
            set { this._parameterType = value; this.OnPropertyChanged("ParameterType"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Required
        {
            get { return this._required; }
            set { this._required = value; this.OnPropertyChanged("Required"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboListValue
        {
            get { return this._comboListValue; }
            set { this._comboListValue = value; this.OnPropertyChanged("ComboListValue"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DefaultValue
        {
            get { return this._defaultValue; }
            set { this._defaultValue = value; this.OnPropertyChanged("DefaultValue"); }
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

        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public virtual Report Report { get; set; }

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

        public static ReportParameter LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReportParameter>(xml);
        }

        public static ReportParameter LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<ReportParameter>(File.ReadAllText(file));
        }
    }
}
