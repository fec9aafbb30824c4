using System;
using System.Collections.ObjectModel;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A fee definition with its disbursement lines, and the totals of its last calculation.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class Fee : INotifyPropertyChanged, ICoreLib, ExpressMath.IFeeHeader
    {
        #region Member Variables
        private long _id;
        private string _code;
        private string _description;
        private string _feeBasedOn;
        private int _roundToNearest;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private string _calcLog;
        private decimal _totalAmount;
        private decimal _disburseAmount;
        private decimal _receiptAmount;
        private string _programControl;
        private decimal? _sequence;
        private bool? _addWithNewCase;
        private bool? _active;
        private bool? _surplus;
        private bool? _paidOutofDeposit;
        private decimal? _newCaseAmount;
        private string _reportCategory;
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
        public Fee DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Deep copy through the DTO: the stored columns and the FeeDisbursements items (as new objects).
        /// </summary>
        public Fee Copy()
        {
            var dto = Jury.Domain.DTOs.FeeDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.FeeDTO.GetDomainEntityFromDTO(dto);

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
        public static void UpdateDomainEntity(Fee source, Fee destination)
        {
            destination.Id = source.Id;
            destination.Code = source.Code;
            destination.Description = source.Description;
            destination.FeeBasedOn = source.FeeBasedOn;
            destination.RoundToNearest = source.RoundToNearest;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.CalcLog = source.CalcLog;
            destination.TotalAmount = source.TotalAmount;
            destination.DisburseAmount = source.DisburseAmount;
            destination.ReceiptAmount = source.ReceiptAmount;
            destination.ProgramControl = source.ProgramControl;
            destination.Sequence = source.Sequence;
            destination.AddWithNewCase = source.AddWithNewCase;
            destination.Active = source.Active;
            destination.Surplus = source.Surplus;
            destination.PaidOutofDeposit = source.PaidOutofDeposit;
            destination.NewCaseAmount = source.NewCaseAmount;
            destination.ReportCategory = source.ReportCategory;
        }

        public Fee()
        {
            InstanceID = Guid.NewGuid();
            FeeDisbursements = new ObservableCollection<FeeDisbursement>();
        }

        /// <summary>
        /// Active is set through its setter, so the new object starts Dirty.
        /// </summary>
        public static Fee CreateNew()
        {
            var newObject = new Fee();
            newObject.Active = true;
            return newObject;
        }

        /// <summary>
        /// Id 0 lets the copy be stored as a new row; its disbursement lines become new rows of the copy too.
        /// </summary>
        public Fee CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            foreach (var child in clone.FeeDisbursements)
            {
                child.Id = 0;
                child.FeeId = null;
            }
            return clone;
        }

        private bool _selected;
        /// <summary>
        /// Ticked in a pick list. Not stored; raises PropertyChanged without setting Dirty.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        /// <summary>
        /// The export file's name: Code with the characters Windows forbids in file names made
        /// underscores, as FeeDTO builds it.
        /// </summary>
        public string FileSafeDescription
        {
            get { return new DTOs.FeeDTO { Code = this.Code }.FileSafeDescription; }
        }

        /// <summary>
        /// Raises the event of the disbursement lines, whose GL accounts show in the fee screen,
        /// without setting Dirty.
        /// </summary>
        public void OnGLChange()
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("FeeDisbursements"));
        }

        /// <summary>
        /// True when a disbursement line is calculated from pool adjusted days: a variable such as
        /// PoolFullAdjustedDays or PoolAdjustedDays, or one of the pool-and-panel totals
        /// (FullAdjustedDays, PartialAdjustedDays, AdjustedDays).
        /// </summary>
        public bool UsesAdjustedPoolDays
        {
            get
            {
                return this.FeeDisbursements.Any(t => t.VariableName.NullSafeTrim().Contains("AdjustedDays") && !t.VariableName.NullSafeTrim().StartsWith("Panel"));
            }
        }

        /// <summary>
        /// True when a disbursement line is calculated from panel adjusted days: a variable such as
        /// PanelFullAdjustedDays or PanelAdjustedDaysSeated, or one of the pool-and-panel totals.
        /// </summary>
        public bool UsesAdjustedPanelDays
        {
            get
            {
                return this.FeeDisbursements.Any(t => t.VariableName.NullSafeTrim().Contains("AdjustedDays") && !t.VariableName.NullSafeTrim().StartsWith("Pool"));
            }
        }

        /// <summary>
        /// The amount of the first line with this variable name (trimmed, any case) after the last
        /// calculation, or 0 when no line has it.
        /// </summary>
        public decimal GetFeeVariableAmount(string variableName)
        {
            FeeDisbursement line = this.FeeDisbursements.FirstOrDefault(t => t.VariableName.NullSafeTrim().ToLower() == variableName.NullSafeTrim().ToLower());
            return line == null ? 0 : line.OverridenAmount;
        }

        public int GetFeeVariableAmountAsInt(string variableName)
        {
            return Convert.ToInt32(GetFeeVariableAmount(variableName));
        }

        /// <summary>
        /// The fee engine's view of the disbursement lines; setting it does nothing.
        /// </summary>
        System.Collections.Generic.IEnumerable<ExpressMath.IFeeDetail> ExpressMath.IFeeHeader.FeeDetailLines
        {
            get { return this.FeeDisbursements.ToList(); }
            set { }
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
        public string FeeBasedOn
        {
            get { return this._feeBasedOn; }
            set { this._feeBasedOn = value; this.OnPropertyChanged("FeeBasedOn"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int RoundToNearest
        {
            get { return this._roundToNearest; }
            set { this._roundToNearest = value; this.OnPropertyChanged("RoundToNearest"); }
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
        public string CalcLog
        {
            get { return this._calcLog; }
            set { this._calcLog = value; this.OnPropertyChanged("CalcLog"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalAmount
        {
            get { return this._totalAmount; }
            set { this._totalAmount = value; this.OnPropertyChanged("TotalAmount"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal DisburseAmount
        {
            get { return this._disburseAmount; }
            set { this._disburseAmount = value; this.OnPropertyChanged("DisburseAmount"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal ReceiptAmount
        {
            get { return this._receiptAmount; }
            set { this._receiptAmount = value; this.OnPropertyChanged("ReceiptAmount"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProgramControl
        {
            get { return this._programControl; }
            set { this._programControl = value; this.OnPropertyChanged("ProgramControl"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? Sequence
        {
            get { return this._sequence; }
            set { this._sequence = value; this.OnPropertyChanged("Sequence"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? AddWithNewCase
        {
            get { return this._addWithNewCase; }
            set { this._addWithNewCase = value; this.OnPropertyChanged("AddWithNewCase"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Active
        {
            get { return this._active; }
            set { this._active = value; this.OnPropertyChanged("Active"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Surplus
        {
            get { return this._surplus; }
            set { this._surplus = value; this.OnPropertyChanged("Surplus"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? PaidOutofDeposit
        {
            get { return this._paidOutofDeposit; }
            set { this._paidOutofDeposit = value; this.OnPropertyChanged("PaidOutofDeposit"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal? NewCaseAmount
        {
            get { return this._newCaseAmount; }
            set { this._newCaseAmount = value; this.OnPropertyChanged("NewCaseAmount"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReportCategory
        {
            get { return this._reportCategory; }
            set { this._reportCategory = value; this.OnPropertyChanged("ReportCategory"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<FeeDisbursement> FeeDisbursements { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSaveFeeDisbursements { get; set; }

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

        public static Fee LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Fee>(xml);
        }

        public static Fee LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<Fee>(File.ReadAllText(file));
        }
    }
}
