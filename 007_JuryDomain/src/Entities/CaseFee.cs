/*
 * Holds one fee charged on a case, with its disbursement lines, as a change-tracking entity. Every
 * scalar property setter stores its value, marks the object Dirty and raises PropertyChanged. The
 * fee engine reads the object through ExpressMath.IFeeHeader, which sees the disbursement
 * collection as a sequence of IFeeDetail. UpdateDomainEntity copies one CaseFee onto another and
 * merges the child disbursements by Id, so an object graph already in use can be refreshed from
 * another instance without being replaced. ToXML, SaveToXML, LoadXML and LoadXMLFromFile
 * round-trip the object through the shared Serializer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;


namespace Jury.Domain.Entities
{
    /// <summary>
    /// FeeDetailLines is implemented explicitly, so it is reachable only when the object is used as
    /// an IFeeHeader and does not appear on the public surface of CaseFee.
    /// </summary>
    public class CaseFee: INotifyPropertyChanged, ExpressMath.IFeeHeader
    {
        /// <summary>
        /// The fee engine's view of the disbursement lines; setting it does nothing.
        /// </summary>
        System.Collections.Generic.IEnumerable<ExpressMath.IFeeDetail> ExpressMath.IFeeHeader.FeeDetailLines
        {
            // ToList builds a new List<CaseFeeDisbursement> on every read, returned as
            // IEnumerable<IFeeDetail> through interface covariance. The engine therefore gets a
            // snapshot: lines added to or removed from CaseFeeDisbursements afterwards do not show
            // up in a sequence it already holds.
            get { return this.CaseFeeDisbursements.ToList(); }
            set { }
        }

        #region Public

        /// <summary>
        /// Raised by OnPropertyChanged from every scalar setter with the property's name. Assigning
        /// Case, CaseFeeDisbursements or Dirty does not raise it.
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
        public CaseFee DBSynch { get; set; }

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
        public CaseFee Copy()
        {
            return null;            
        }

        /// <summary>
        /// Updates the domain entity.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public static void UpdateDomainEntity(CaseFee source, CaseFee destination)
        {
            // Each assignment goes through the destination's setter, which raises PropertyChanged
            // and sets Dirty even when the value is unchanged, so destination.Dirty is true after
            // this call. InstanceID, DBSynch, Dirty and Case are not copied, and the destination
            // keeps its own values for them.
            destination.Id = source.Id;
            destination.CaseId = source.CaseId;
            destination.FeeId = source.FeeId;
            destination.TotalFee = source.TotalFee;
            destination.AmountPaid = source.AmountPaid;
            destination.AmountOutstanding = source.AmountOutstanding;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Description = source.Description;
            destination.CalcLog = source.CalcLog;
            destination.TotalAmount = source.TotalAmount;
            destination.DisburseAmount = source.DisburseAmount;
            destination.ReceiptAmount = source.ReceiptAmount;
            destination.ProgramControl = source.ProgramControl;
            destination.Sequence = source.Sequence;
            destination.FeeDate = source.FeeDate;
            destination.Surplus = source.Surplus;
            destination.PaidOutofDeposit = source.PaidOutofDeposit;

            // _matched holds the destination children already paired with a source child during
            // this call. List.Contains compares them by reference, because CaseFeeDisbursement
            // does not override Equals.
            CaseFeeDisbursement _child1 = null;
            var _matched = new List<CaseFeeDisbursement>();

            // Matches on Id: a source payout whose Id is found in destination updates that child
            // in place, and any other gets a new child appended. Example: with source Ids {1, 2,
            // 0, 0} and destination {1, 3}, 1 is updated, 2 is added and the first 0 is added. The
            // second 0 is added as well, since each destination child is matched at most once.
            // Then 3 is removed below, leaving {1, 2, 0, 0}.
            foreach (CaseFeeDisbursement _child in source.CaseFeeDisbursements)
            {
                // Newly appended children are also put in _matched, so a later source child with
                // the same Id cannot land on one of them and gets its own new child instead.
                _child1 = destination.CaseFeeDisbursements.FirstOrDefault(t => t.Id == _child.Id && !_matched.Contains(t));

                if (_child1 == null || _child1.Id != _child.Id)
                {
                    _child1 = new CaseFeeDisbursement();
                    // The new child is added to the collection before its fields are set, so
                    // CollectionChanged subscribers see it with default values. Its CaseFee
                    // navigation property is not assigned here.
                    destination.CaseFeeDisbursements.Add(_child1);
                }
                _matched.Add(_child1);

                // This field list mirrors CaseFeeDisbursement.UpdateDomainEntity. A field added to
                // CaseFeeDisbursement must be copied in both places for the merge to carry it.
                _child1.Id = _child.Id;
                _child1.CaseFeeId = _child.CaseFeeId;
                _child1.FeeDisbursementId = _child.FeeDisbursementId;
                _child1.GLNumberId = _child.GLNumberId;
                _child1.TotalDisbursement = _child.TotalDisbursement;
                _child1.AmountPaid = _child.AmountPaid;
                _child1.AmountOutstanding = _child.AmountOutstanding;
                _child1.VariableName = _child.VariableName;
                _child1.BaseValue = _child.BaseValue;
                _child1.DateVariable = _child.DateVariable;
                _child1.FormulaFunction = _child.FormulaFunction;
                _child1.CalcBasedOn = _child.CalcBasedOn;
                _child1.VariableType = _child.VariableType;
                _child1.CalculatedAmount = _child.CalculatedAmount;
                _child1.OverridenAmount = _child.OverridenAmount;
                _child1.Overriden = _child.Overriden;
                _child1.MinAmount = _child.MinAmount;
                _child1.MaxAmount = _child.MaxAmount;
                _child1.AddToTotal = _child.AddToTotal;
                _child1.Disburse = _child.Disburse;
                _child1.ShowToUser = _child.ShowToUser;
                _child1.DisplayOrder = _child.DisplayOrder;
                _child1.CalculationDetail = _child.CalculationDetail;
                _child1.CreateByUserId = _child.CreateByUserId;
                _child1.CreateDate = _child.CreateDate;
                _child1.ModifyByUserId = _child.ModifyByUserId;
                _child1.ModifyDate = _child.ModifyDate;
                _child1.AmountPaidCR = _child.AmountPaidCR;
                _child1.AmountOutstandingCR = _child.AmountOutstandingCR;
            }

            // Children to drop are collected first and removed after the loop, because removing
            // from the ObservableCollection while enumerating it throws InvalidOperationException.
            var _itemList = new List<CaseFeeDisbursement>();
            foreach (var _childD in destination.CaseFeeDisbursements)
            {
                // A destination child is kept if any source child has its Id, whether or not it
                // was paired. Example: with destination {5, 5} and source {5}, the first 5 is
                // updated and the second 5 is left as it was, because Id 5 exists in source.
                if (!source.CaseFeeDisbursements.Any(i => i.Id == _childD.Id))
                {
                    _itemList.Add(_childD);
                }
            }

            foreach (var item in _itemList)
            {
                // Each Remove raises its own CollectionChanged notification.
                destination.CaseFeeDisbursements.Remove(item);
            }
        }
        #endregion
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CaseFee"/> class.
        /// </summary>
        public CaseFee()
        {
            // Each instance gets its own GUID here, and UpdateDomainEntity never overwrites it.
            this.InstanceID = System.Guid.NewGuid();
            // The collection starts empty rather than null, so FeeDetailLines and
            // UpdateDomainEntity can enumerate it on a newly constructed object.
            this.CaseFeeDisbursements = new System.Collections.ObjectModel.ObservableCollection<CaseFeeDisbursement>();
        }


        #region Members
        /// <summary>
        /// Every scalar property below follows one pattern. The setter stores the value without
        /// comparing it to the old one and calls OnPropertyChanged with the property's name, so any
        /// assignment, even of the same value, marks the object Dirty.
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

        private Nullable<long> _caseId;
        [DataMember]        
        public Nullable<long> CaseId
        {
            get
            {
                return _caseId;
            }
            set
            {
                _caseId = value;
                OnPropertyChanged("CaseId");
            }
        }

        private Nullable<long> _feeId;
        [DataMember]        
        public Nullable<long> FeeId
        {
            get
            {
                return _feeId;
            }
            set
            {
                _feeId = value;
                OnPropertyChanged("FeeId");
            }
        }

        /// <summary>
        /// TotalFee, AmountPaid and AmountOutstanding are independent stored values. Nothing in
        /// this class derives one from the others or keeps them consistent.
        /// </summary>
        private Nullable<decimal> _totalFee;
        [DataMember]        
        public Nullable<decimal> TotalFee
        {
            get
            {
                return _totalFee;
            }
            set
            {
                _totalFee = value;
                OnPropertyChanged("TotalFee");
            }
        }

        private Nullable<decimal> _amountPaid;
        [DataMember]        
        public Nullable<decimal> AmountPaid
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

        private Nullable<decimal> _amountOutstanding;
        [DataMember]        
        public Nullable<decimal> AmountOutstanding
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

        /// <summary>
        /// This is non-nullable, so an unset value reads as 0, while ModifyByUserId and ModifyDate
        /// stay null until assigned.
        /// </summary>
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

        /// <summary>
        /// Reads as DateTime.MinValue when it has never been set.
        /// </summary>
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

        private string _description;
        [DataMember]        
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        private string _calcLog;
        [DataMember]        
        public string CalcLog
        {
            get
            {
                return _calcLog;
            }
            set
            {
                _calcLog = value;
                OnPropertyChanged("CalcLog");
            }
        }

        /// <summary>
        /// TotalAmount, DisburseAmount and ReceiptAmount are non-nullable and start at 0, unlike
        /// the nullable TotalFee group above.
        /// </summary>
        private decimal _totalAmount;
        [DataMember]        
        public decimal TotalAmount
        {
            get
            {
                return _totalAmount;
            }
            set
            {
                _totalAmount = value;
                OnPropertyChanged("TotalAmount");
            }
        }

        private decimal _disburseAmount;
        [DataMember]        
        public decimal DisburseAmount
        {
            get
            {
                return _disburseAmount;
            }
            set
            {
                _disburseAmount = value;
                OnPropertyChanged("DisburseAmount");
            }
        }

        private decimal _receiptAmount;
        [DataMember]        
        public decimal ReceiptAmount
        {
            get
            {
                return _receiptAmount;
            }
            set
            {
                _receiptAmount = value;
                OnPropertyChanged("ReceiptAmount");
            }
        }

        private string _programControl;
        [DataMember]        
        public string ProgramControl
        {
            get
            {
                return _programControl;
            }
            set
            {
                _programControl = value;
                OnPropertyChanged("ProgramControl");
            }
        }

        private Nullable<decimal> _sequence;
        [DataMember]        
        public Nullable<decimal> Sequence
        {
            get
            {
                return _sequence;
            }
            set
            {
                _sequence = value;
                OnPropertyChanged("Sequence");
            }
        }

        private Nullable<DateTime> _feeDate;
        [DataMember]        
        public Nullable<DateTime> FeeDate
        {
            get
            {
                return _feeDate;
            }
            set
            {
                _feeDate = value;
                OnPropertyChanged("FeeDate");
            }
        }

        private Nullable<bool> _surplus;
        [DataMember]        
        public Nullable<bool> Surplus
        {
            get
            {
                return _surplus;
            }
            set
            {
                _surplus = value;
                OnPropertyChanged("Surplus");
            }
        }

        private Nullable<bool> _paidOutofDeposit;
        [DataMember]        
        public Nullable<bool> PaidOutofDeposit
        {
            get
            {
                return _paidOutofDeposit;
            }
            set
            {
                _paidOutofDeposit = value;
                OnPropertyChanged("PaidOutofDeposit");
            }
        }

        [IgnoreDataMember]
        [DataMember]
        public virtual Case Case { get; set; }
        /// <summary>
        /// Replacing the whole collection through this setter raises no PropertyChanged and does
        /// not set Dirty. Only changes inside the collection raise its own CollectionChanged.
        /// Editing a child sets that child's Dirty, not this object's.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<CaseFeeDisbursement> CaseFeeDisbursements { get; set; }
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
        /// Dirty is set before the event is raised, so handlers already see the object as changed.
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
            // Passes the runtime type rather than CaseFee, so an instance of a derived type is
            // serialized as that type.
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
        public static CaseFee LoadXML(string xml)
        {
            // Reverses ToXML and returns a new object rather than filling an existing one. To
            // apply the result onto a graph already in use, pass it to UpdateDomainEntity.
            return Serializer.DeserializeResponse<CaseFee>(xml);
        }
        public static CaseFee LoadXMLFromFile(string file)
        {
            // Reads the whole file as text and parses it as LoadXML does. ReadAllText detects a
            // byte-order mark and otherwise reads UTF-8, which matches what WriteAllText in
            // SaveToXML writes.
            string xml = System.IO.File.ReadAllText(file);
            return Serializer.DeserializeResponse<CaseFee>(xml);
        }
        #endregion
    }	
}
