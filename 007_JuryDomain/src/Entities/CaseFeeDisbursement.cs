/*
 * Represents one disbursement line of a case fee as a change-tracking entity: each scalar property
 * setter stores its value, marks the object Dirty and raises PropertyChanged. The fee engine reads
 * the line through ExpressMath.IFeeDetail, which sees VariableType as a FeeVariableType cast from
 * the stored int. UpdateDomainEntity copies every stored field from one instance onto another.
 * ToXML, SaveToXML, LoadXML and LoadXMLFromFile round-trip an instance through the shared
 * Serializer. Instances sit in CaseFee.CaseFeeDisbursements, and the parent's merge copies the
 * same fields inline.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;


namespace Jury.Domain.Entities
{
    /// <summary>
    /// VariableType has to be implemented explicitly for IFeeDetail, because the public property of
    /// that name has type int while the interface needs FeeVariableType.
    /// </summary>
    public class CaseFeeDisbursement: INotifyPropertyChanged, ExpressMath.IFeeDetail
    {
        /// <summary>
        /// The fee engine's view of the stored Int32 VariableType, as on FeeDisbursement; writes
        /// through the interface are ignored.
        /// </summary>
        [IgnoreDataMember]
        ExpressMath.FeeVariableType ExpressMath.IFeeDetail.VariableType
        {
            // The int is cast with no range check, so a stored value that has no matching
            // FeeVariableType member passes through as an unnamed enum value instead of failing.
            get { return (ExpressMath.FeeVariableType)VariableType; }
            set { }
        }

        #region Public

        /// <summary>
        /// Raised by OnPropertyChanged from every scalar setter with the property's name. Assigning
        /// CaseFee or Dirty does not raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the instance ID of the object
        /// </summary>
        /// <value>The instance ID of the object</value>
        public Guid InstanceID { get; set; }

        /// <summary>
        /// Gets or sets the original state of the object
        /// </summary>
        /// <value>The original state of the object</value>
        public CaseFeeDisbursement DBSynch { get; set; }

        /// <summary>
        /// Update the instance of the DBSynch property
        /// </summary>
        public void UpdateDBCopy()
        {
            this.DBSynch = this.Copy();
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        public CaseFeeDisbursement Copy()
        {
            return null;            
        }

        /// <summary>
        /// Updates the domain entity.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void UpdateDomainEntity(CaseFeeDisbursement source, CaseFeeDisbursement destination)
        {
            // Copies every stored field except InstanceID, DBSynch, Dirty and the CaseFee
            // navigation property. Each assignment goes through the destination's setter, so it
            // raises PropertyChanged and sets Dirty even where the value is the same. A null
            // source or destination throws NullReferenceException on the first line. The same
            // field list appears in CaseFee.UpdateDomainEntity, and a new field must be added to
            // both.
            destination.Id = source.Id;
            destination.CaseFeeId = source.CaseFeeId;
            destination.FeeDisbursementId = source.FeeDisbursementId;
            destination.GLNumberId = source.GLNumberId;
            destination.TotalDisbursement = source.TotalDisbursement;
            destination.AmountPaid = source.AmountPaid;
            destination.AmountOutstanding = source.AmountOutstanding;
            destination.VariableName = source.VariableName;
            destination.BaseValue = source.BaseValue;
            destination.DateVariable = source.DateVariable;
            destination.FormulaFunction = source.FormulaFunction;
            destination.CalcBasedOn = source.CalcBasedOn;
            destination.VariableType = source.VariableType;
            destination.CalculatedAmount = source.CalculatedAmount;
            destination.OverridenAmount = source.OverridenAmount;
            destination.Overriden = source.Overriden;
            destination.MinAmount = source.MinAmount;
            destination.MaxAmount = source.MaxAmount;
            destination.AddToTotal = source.AddToTotal;
            destination.Disburse = source.Disburse;
            destination.ShowToUser = source.ShowToUser;
            destination.DisplayOrder = source.DisplayOrder;
            destination.CalculationDetail = source.CalculationDetail;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.AmountPaidCR = source.AmountPaidCR;
            destination.AmountOutstandingCR = source.AmountOutstandingCR;
        }
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CaseFeeDisbursement"/> class.
        /// </summary>
        public CaseFeeDisbursement()
        {
            // Only InstanceID is set here. The CaseFee navigation property stays null, and every
            // other value keeps its type's default until assigned: 0 for the numbers, false for
            // the flags, null for the strings and nullable fields, and DateTime.MinValue for
            // DateVariable and CreateDate.
            this.InstanceID = System.Guid.NewGuid();
        }


        #region Members
        /// <summary>
        /// Every scalar property below follows one pattern. The setter stores the value without
        /// comparing it to the old one and calls OnPropertyChanged, so any assignment, even of the
        /// same value, marks the object Dirty.
        /// </summary>
        private long _id;
        [DataMember]        
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// CaseFeeId is a plain stored value kept apart from the CaseFee navigation property, and
        /// setting one does not update the other.
        /// </summary>
        private Nullable<long> _caseFeeId;
        [DataMember]        
        public Nullable<long> CaseFeeId
        {
            get
            {
                return _caseFeeId;
            }
            set
            {
                _caseFeeId = value;
                OnPropertyChanged("CaseFeeId");
            }
        }

        private Nullable<long> _feeDisbursementId;
        [DataMember]        
        public Nullable<long> FeeDisbursementId
        {
            get
            {
                return _feeDisbursementId;
            }
            set
            {
                _feeDisbursementId = value;
                OnPropertyChanged("FeeDisbursementId");
            }
        }

        private Nullable<long> _gLNumberId;
        [DataMember]        
        public Nullable<long> GLNumberId
        {
            get
            {
                return _gLNumberId;
            }
            set
            {
                _gLNumberId = value;
                OnPropertyChanged("GLNumberId");
            }
        }

        /// <summary>
        /// TotalDisbursement, AmountPaid and AmountOutstanding are non-nullable here, unlike the
        /// nullable amounts on CaseFee. Nothing in this class derives one from the others.
        /// </summary>
        private decimal _totalDisbursement;
        [DataMember]        
        public decimal TotalDisbursement
        {
            get
            {
                return _totalDisbursement;
            }
            set
            {
                _totalDisbursement = value;
                OnPropertyChanged("TotalDisbursement");
            }
        }

        private decimal _amountPaid;
        [DataMember]        
        public decimal AmountPaid
        {
            get
            {
                return _amountPaid;
            }
            set
            {
                _amountPaid = value;
                OnPropertyChanged("AmountPaid");
            }
        }

        private decimal _amountOutstanding;
        [DataMember]        
        public decimal AmountOutstanding
        {
            get
            {
                return _amountOutstanding;
            }
            set
            {
                _amountOutstanding = value;
                OnPropertyChanged("AmountOutstanding");
            }
        }

        private string _variableName;
        [DataMember]        
        public string VariableName
        {
            get
            {
                return _variableName;
            }
            set
            {
                _variableName = value;
                OnPropertyChanged("VariableName");
            }
        }

        /// <summary>
        /// BaseValue, DateVariable, FormulaFunction and CalcBasedOn are stored as given. This class
        /// does not evaluate the formula or produce CalculatedAmount from them.
        /// </summary>
        private decimal _baseValue;
        [DataMember]        
        public decimal BaseValue
        {
            get
            {
                return _baseValue;
            }
            set
            {
                _baseValue = value;
                OnPropertyChanged("BaseValue");
            }
        }

        private DateTime _dateVariable;
        [DataMember]        
        public DateTime DateVariable
        {
            get
            {
                return _dateVariable;
            }
            set
            {
                _dateVariable = value;
                OnPropertyChanged("DateVariable");
            }
        }

        private string _formulaFunction;
        [DataMember]        
        public string FormulaFunction
        {
            get
            {
                return _formulaFunction;
            }
            set
            {
                _formulaFunction = value;
                OnPropertyChanged("FormulaFunction");
            }
        }

        private string _calcBasedOn;
        [DataMember]        
        public string CalcBasedOn
        {
            get
            {
                return _calcBasedOn;
            }
            set
            {
                _calcBasedOn = value;
                OnPropertyChanged("CalcBasedOn");
            }
        }

        /// <summary>
        /// Stored as a plain int. The fee engine reads it through the explicit
        /// IFeeDetail.VariableType cast above, and writes through the interface do not reach this
        /// field.
        /// </summary>
        private int _variableType;
        [DataMember]        
        public int VariableType
        {
            get
            {
                return _variableType;
            }
            set
            {
                _variableType = value;
                OnPropertyChanged("VariableType");
            }
        }

        private decimal _calculatedAmount;
        [DataMember]        
        public decimal CalculatedAmount
        {
            get
            {
                return _calculatedAmount;
            }
            set
            {
                _calculatedAmount = value;
                OnPropertyChanged("CalculatedAmount");
            }
        }

        /// <summary>
        /// OverridenAmount and Overriden are set independently. Changing the amount does not set
        /// the flag, and setting the flag does not touch CalculatedAmount.
        /// </summary>
        private decimal _overridenAmount;
        [DataMember]        
        public decimal OverridenAmount
        {
            get
            {
                return _overridenAmount;
            }
            set
            {
                _overridenAmount = value;
                OnPropertyChanged("OverridenAmount");
            }
        }

        private bool _overriden;
        [DataMember]        
        public bool Overriden
        {
            get
            {
                return _overriden;
            }
            set
            {
                _overriden = value;
                OnPropertyChanged("Overriden");
            }
        }

        /// <summary>
        /// MinAmount and MaxAmount are stored as given. Nothing here compares them with each other
        /// or clamps CalculatedAmount to them.
        /// </summary>
        private decimal _minAmount;
        [DataMember]        
        public decimal MinAmount
        {
            get
            {
                return _minAmount;
            }
            set
            {
                _minAmount = value;
                OnPropertyChanged("MinAmount");
            }
        }

        private decimal _maxAmount;
        [DataMember]        
        public decimal MaxAmount
        {
            get
            {
                return _maxAmount;
            }
            set
            {
                _maxAmount = value;
                OnPropertyChanged("MaxAmount");
            }
        }

        /// <summary>
        /// AddToTotal, Disburse and ShowToUser are separate flags with no link between them in this
        /// class, and all start false.
        /// </summary>
        private bool _addToTotal;
        [DataMember]        
        public bool AddToTotal
        {
            get
            {
                return _addToTotal;
            }
            set
            {
                _addToTotal = value;
                OnPropertyChanged("AddToTotal");
            }
        }

        private bool _disburse;
        [DataMember]        
        public bool Disburse
        {
            get
            {
                return _disburse;
            }
            set
            {
                _disburse = value;
                OnPropertyChanged("Disburse");
            }
        }

        private bool _showToUser;
        [DataMember]        
        public bool ShowToUser
        {
            get
            {
                return _showToUser;
            }
            set
            {
                _showToUser = value;
                OnPropertyChanged("ShowToUser");
            }
        }

        /// <summary>
        /// DisplayOrder is a plain int with no check for uniqueness among sibling lines.
        /// </summary>
        private int _displayOrder;
        [DataMember]        
        public int DisplayOrder
        {
            get
            {
                return _displayOrder;
            }
            set
            {
                _displayOrder = value;
                OnPropertyChanged("DisplayOrder");
            }
        }

        private string _calculationDetail;
        [DataMember]        
        public string CalculationDetail
        {
            get
            {
                return _calculationDetail;
            }
            set
            {
                _calculationDetail = value;
                OnPropertyChanged("CalculationDetail");
            }
        }

        private long _createByUserId;
        [DataMember]        
        public long CreateByUserId
        {
            get
            {
                return _createByUserId;
            }
            set
            {
                _createByUserId = value;
                OnPropertyChanged("CreateByUserId");
            }
        }

        private DateTime _createDate;
        [DataMember]        
        public DateTime CreateDate
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
                OnPropertyChanged("CreateDate");
            }
        }

        private Nullable<long> _modifyByUserId;
        [DataMember]        
        public Nullable<long> ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                _modifyByUserId = value;
                OnPropertyChanged("ModifyByUserId");
            }
        }

        private Nullable<DateTime> _modifyDate;
        [DataMember]        
        public Nullable<DateTime> ModifyDate
        {
            get
            {
                return _modifyDate;
            }
            set
            {
                _modifyDate = value;
                OnPropertyChanged("ModifyDate");
            }
        }

        /// <summary>
        /// The CR amounts are kept alongside AmountPaid and AmountOutstanding and are copied with
        /// them, but nothing here relates the two pairs.
        /// </summary>
        private decimal _amountPaidCR;
        [DataMember]        
        public decimal AmountPaidCR
        {
            get
            {
                return _amountPaidCR;
            }
            set
            {
                _amountPaidCR = value;
                OnPropertyChanged("AmountPaidCR");
            }
        }

        private decimal _amountOutstandingCR;
        [DataMember]        
        public decimal AmountOutstandingCR
        {
            get
            {
                return _amountOutstandingCR;
            }
            set
            {
                _amountOutstandingCR = value;
                OnPropertyChanged("AmountOutstandingCR");
            }
        }

        [IgnoreDataMember]
        [DataMember]
        public virtual CaseFee CaseFee { get; set; }
        #endregion

        
        #region Methods
        /// <summary>
        /// Set to true by every scalar setter through OnPropertyChanged. Nothing in this class
        /// clears it, and assigning it directly raises no event.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// If an entity is dirty, the value of this property will be true.
        /// </summary>
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        /// <summary>
        /// Dirty is set before the event is raised, so handlers already see the line as changed.
        /// When there are no subscribers, only Dirty is set.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            this.Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// To XML
        /// </summary>
        public string ToXML()
        {
            // Passes the runtime type rather than CaseFeeDisbursement, so an instance of a derived
            // type is serialized as that type.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        /// <summary>
        /// Save To XML
        /// </summary>
        public void SaveToXML(string file)
        {
                // Serialization runs before any file is touched, so an exception from ToXML leaves
                // the target file unchanged.
                string xml = this.ToXML();
                // GetTempFileName creates an empty file in the temp folder and returns its path.
                // The XML is written there first and then copied to the target.
                string tempFile = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllText(tempFile, xml);
                // File.Copy replaces a file already at the target.
                System.IO.File.Copy(tempFile, file, true);
                System.IO.File.Delete(tempFile);
        }
        /// <summary>
        /// Load To XML
        /// </summary>
        public static CaseFeeDisbursement LoadXML(string xml)
        {
            // Reverses ToXML and returns a new object. To apply its values onto an existing line,
            // pass it to UpdateDomainEntity.
            return Serializer.DeserializeResponse<CaseFeeDisbursement>(xml);
        }
        public static CaseFeeDisbursement LoadXMLFromFile(string file)
        {
            // Reads the whole file as text and parses it as LoadXML does. ReadAllText detects a
            // byte-order mark and otherwise reads UTF-8, which matches what SaveToXML writes.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<CaseFeeDisbursement>(xml);
        }
        #endregion
    }	
}
