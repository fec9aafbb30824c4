// Domain Logic
namespace Jury.Domain.Entities
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ComponentModel;	
    using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

    /// <summary>
    /// ReceiptGL represent the Domain Classes
     /// And convenient functions to create a copy and 
     /// update the object from another instance.
    /// </summary>
    public class ReceiptGL : INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// Each field backs one public property below, and each setter writes its field first and
        /// then calls OnPropertyChanged. Only the id, the creating user and the create date are
        /// non-nullable, so a new instance holds 0, 0 and DateTime.MinValue there. The two string
        /// fields start as null.
        /// </summary>
        private long _id;
        private Nullable<long> _receiptId;
        private Nullable<long> _caseId;
        private Nullable<long> _caseFeeId;
        private Nullable<long> _caseFeeDisbursementId;
        private Nullable<long> _feeId;
        private Nullable<long> _feeDisbursementId;
        private Nullable<long> _feeGLId;
        private Nullable<long> _receiptPaymentId;
        private Nullable<long> _paymentTypeId;
        private string _paymentRefNum;
        private Nullable<long> _paymentGLId;
        private Nullable<decimal> _amount;
        private Nullable<DateTime> _receiptDate;
        private Nullable<long> _receiptByUserId;
        private Nullable<bool> _reverseEntry;
        private long _createByUserId;
        private DateTime _createDate;
        private Nullable<long> _modifyByUserId;
        private Nullable<DateTime> _modifyDate;
        private string _location;
        private Nullable<long> _checkRequestId;
        private Nullable<long> _partyLookupId;
        private Nullable<decimal> _escrowBalanceBefore;
        private Nullable<decimal> _escrowAmountApplied;
        private Nullable<decimal> _escrowBalanceAfter;
        #endregion

        #region Common Properties
        /// <summary>
        /// The constructor assigns a fresh Guid per instance, but Copy clones this value unchanged,
        /// so a snapshot in DBSynch shares its InstanceID with the live object.
        /// </summary>
        public Guid InstanceID { get; set; }
        /// <summary>
        /// Raised from OnPropertyChanged by every data property setter. The Dirty, DBSynch,
        /// InstanceID and Receipt setters never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The copy of this instance from database
        /// </summary>
        public ReceiptGL DBSynch { get; set; }

        /// <summary>
        /// Create database data synchronus copy, every time
        /// the object is loaded from database or updated
        /// </summary>
        public void UpdateDBCopy()
        {
            // The snapshot is a shallow clone taken at this moment. It also holds whatever DBSynch
            // referred to before the call, so each snapshot links to the previous one. Later
            // setter calls on this object do not change the snapshot's scalar values.
            DBSynch = Copy();
        }
        
        /// <summary>
        /// Creates copy of an object
        /// </summary>
        /// <returns>Copy of current object</returns>
        public ReceiptGL Copy()
        {
            // MemberwiseClone copies every field without running setters, so no event fires and
            // the clone keeps the current Dirty value. It also keeps the same Receipt reference
            // and the same PropertyChanged delegate list. Handlers attached to the original are
            // therefore also called when the clone's properties change, with the clone as sender.
            return (ReceiptGL) (MemberwiseClone());
        }

        /// <summary>
        /// This method is used to update the main entity with input from client
        /// This is used when there is one to many relationship and need to update
        /// new values back in database.
        /// </summary>
        /// <param name="source">Contain the values that need to be updated</param>
        /// <param name="destination">Entity that will be updated</param>
        public static void UpdateDomainEntity(ReceiptGL source, ReceiptGL destination)
        {
            //Set the value according to input
            //If there is new value then this need to be updated.
            destination.Id = source.Id;
            // Every assignment goes through a public setter, so all 26 copied properties raise
            // PropertyChanged on destination and mark it Dirty, even when the value is unchanged.
            // InstanceID, DBSynch, Dirty and the Receipt reference are not copied. A null source
            // or destination throws NullReferenceException at the first assignment.
            destination.ReceiptId = source.ReceiptId;
            destination.CaseId = source.CaseId;
            destination.CaseFeeId = source.CaseFeeId;
            destination.CaseFeeDisbursementId = source.CaseFeeDisbursementId;
            destination.FeeId = source.FeeId;
            destination.FeeDisbursementId = source.FeeDisbursementId;
            destination.FeeGLId = source.FeeGLId;
            destination.ReceiptPaymentId = source.ReceiptPaymentId;
            destination.PaymentTypeId = source.PaymentTypeId;
            destination.PaymentRefNum = source.PaymentRefNum;
            destination.PaymentGLId = source.PaymentGLId;
            destination.Amount = source.Amount;
            destination.ReceiptDate = source.ReceiptDate;
            destination.ReceiptByUserId = source.ReceiptByUserId;
            destination.ReverseEntry = source.ReverseEntry;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Location = source.Location;
            destination.CheckRequestId = source.CheckRequestId;
            destination.PartyLookupId = source.PartyLookupId;
            destination.EscrowBalanceBefore = source.EscrowBalanceBefore;
            destination.EscrowAmountApplied = source.EscrowAmountApplied;
            destination.EscrowBalanceAfter = source.EscrowBalanceAfter;
        }

        /// <summary>
        /// Only InstanceID is set. The private fields are not assigned through setters, so a new
        /// instance starts with Dirty false and no snapshot in DBSynch.
        /// </summary>
        public ReceiptGL()
        {
            this.InstanceID = Guid.NewGuid();
        }
        #endregion
	
        #region Public Properties

        /// <summary>
        /// A new, unsaved instance has Id 0 until something assigns it. UpdateDomainEntity copies
        /// it across like any other value.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged("Id");  }
        }
    
        [DataMember]
        public Nullable<long> ReceiptId
        {
            get { return _receiptId; }
            set { _receiptId = value; OnPropertyChanged("ReceiptId");  }
        }
    
        [DataMember]
        public Nullable<long> CaseId
        {
            get { return _caseId; }
            set { _caseId = value; OnPropertyChanged("CaseId");  }
        }
    
        [DataMember]
        public Nullable<long> CaseFeeId
        {
            get { return _caseFeeId; }
            set { _caseFeeId = value; OnPropertyChanged("CaseFeeId");  }
        }
    
        [DataMember]
        public Nullable<long> CaseFeeDisbursementId
        {
            get { return _caseFeeDisbursementId; }
            set { _caseFeeDisbursementId = value; OnPropertyChanged("CaseFeeDisbursementId");  }
        }
    
        [DataMember]
        public Nullable<long> FeeId
        {
            get { return _feeId; }
            set { _feeId = value; OnPropertyChanged("FeeId");  }
        }
    
        [DataMember]
        public Nullable<long> FeeDisbursementId
        {
            get { return _feeDisbursementId; }
            set { _feeDisbursementId = value; OnPropertyChanged("FeeDisbursementId");  }
        }
    
        [DataMember]
        public Nullable<long> FeeGLId
        {
            get { return _feeGLId; }
            set { _feeGLId = value; OnPropertyChanged("FeeGLId");  }
        }
    
        [DataMember]
        public Nullable<long> ReceiptPaymentId
        {
            get { return _receiptPaymentId; }
            set { _receiptPaymentId = value; OnPropertyChanged("ReceiptPaymentId");  }
        }
    
        [DataMember]
        public Nullable<long> PaymentTypeId
        {
            get { return _paymentTypeId; }
            set { _paymentTypeId = value; OnPropertyChanged("PaymentTypeId");  }
        }
    
        /// <summary>
        /// This may be null. UpdateDomainEntity copies the reference as given, including null.
        /// </summary>
        [DataMember]
        public string PaymentRefNum
        {
            get { return _paymentRefNum; }
            set { _paymentRefNum = value; OnPropertyChanged("PaymentRefNum");  }
        }
    
        [DataMember]
        public Nullable<long> PaymentGLId
        {
            get { return _paymentGLId; }
            set { _paymentGLId = value; OnPropertyChanged("PaymentGLId");  }
        }
    
        [DataMember]
        public Nullable<decimal> Amount
        {
            get { return _amount; }
            set { _amount = value; OnPropertyChanged("Amount");  }
        }
    
        [DataMember]
        public Nullable<System.DateTime> ReceiptDate
        {
            get { return _receiptDate; }
            set { _receiptDate = value; OnPropertyChanged("ReceiptDate");  }
        }
    
        [DataMember]
        public Nullable<long> ReceiptByUserId
        {
            get { return _receiptByUserId; }
            set { _receiptByUserId = value; OnPropertyChanged("ReceiptByUserId");  }
        }
    
        /// <summary>
        /// This has three states (null, true, false), and nothing in this class gives null a
        /// meaning. Code reading it must handle HasValue separately.
        /// </summary>
        [DataMember]
        public Nullable<bool> ReverseEntry
        {
            get { return _reverseEntry; }
            set { _reverseEntry = value; OnPropertyChanged("ReverseEntry");  }
        }
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set { _createByUserId = value; OnPropertyChanged("CreateByUserId");  }
        }
    
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; OnPropertyChanged("CreateDate");  }
        }
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set { _modifyByUserId = value; OnPropertyChanged("ModifyByUserId");  }
        }
    
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value; OnPropertyChanged("ModifyDate");  }
        }
    
        [DataMember]
        public string Location
        {
            get { return _location; }
            set { _location = value; OnPropertyChanged("Location");  }
        }
    
        [DataMember]
        public Nullable<long> CheckRequestId
        {
            get { return _checkRequestId; }
            set { _checkRequestId = value; OnPropertyChanged("CheckRequestId");  }
        }
    
        [DataMember]
        public Nullable<long> PartyLookupId
        {
            get { return _partyLookupId; }
            set { _partyLookupId = value; OnPropertyChanged("PartyLookupId");  }
        }
    
        /// <summary>
        /// The three escrow properties are independent. Nothing here computes After from Before and
        /// Applied, or checks that they agree, so setting one leaves the others as they were.
        /// </summary>
        [DataMember]
        public Nullable<decimal> EscrowBalanceBefore
        {
            get { return _escrowBalanceBefore; }
            set { _escrowBalanceBefore = value; OnPropertyChanged("EscrowBalanceBefore");  }
        }
    
        [DataMember]
        public Nullable<decimal> EscrowAmountApplied
        {
            get { return _escrowAmountApplied; }
            set { _escrowAmountApplied = value; OnPropertyChanged("EscrowAmountApplied");  }
        }
    
        [DataMember]
        public Nullable<decimal> EscrowBalanceAfter
        {
            get { return _escrowBalanceAfter; }
            set { _escrowBalanceAfter = value; OnPropertyChanged("EscrowBalanceAfter");  }
        }

        /// <summary>
        /// Receipt is not copied by UpdateDomainEntity and is shared, not cloned, by Copy. Setting
        /// it raises no event and does not mark the entity Dirty.
        /// </summary>
        [IgnoreDataMember]
        [DataMember]
        public virtual Receipt Receipt { get; set; }
        #endregion

        #region Navigation Properties
        #endregion

        #region Dependent Properties
        #endregion

        #region Custom Properties
        private bool _dirty;
        /// <summary>
        /// OnPropertyChanged sets this flag to true on every data property change, and nothing in
        /// this class clears it. A caller that wants to track only later edits must reset it, for
        /// example after saving or after UpdateDBCopy.
        /// </summary>
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }
        #endregion
        
        #region Private Methods
        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event is raised, so a handler that reads Dirty already sees
            // true. It is set even when no handler is attached.
            this.Dirty = true;
             if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));            
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The serializer gets the runtime type from GetType(), not the static type, so a derived
        /// instance is written with its own members.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            // Path.GetTempFileName creates an empty file and returns its path. It throws
            // IOException if no unique temporary name can be made.
            string temp = Path.GetTempFileName();
            try
            {
                // If this write throws, the target file is never touched, and the finally block
                // still removes the temporary file.
                File.WriteAllText(temp, xml);
                // The XML is fully written to the temp file before it is copied to the target
                // name. An existing file at the target is overwritten.
                File.Copy(temp, file, true);
            }
            finally
            {
                // This runs whether or not the write or the copy succeeded, so no temporary file
                // is left behind after a failure.
                File.Delete(temp);
            }
        }
        public static ReceiptGL LoadXML(string xml)
        {
            // No DBSynch snapshot is taken here. Call UpdateDBCopy on the result if a baseline is
            // needed to compare against later edits.
            return Serializer.DeserializeResponse<ReceiptGL>(xml);
        }
        public static ReceiptGL LoadXMLFromFile(string file)
        {
            // File.ReadAllText reads the whole file into memory before deserializing. It throws if
            // the file is missing, so this method adds no fallback.
            return Serializer.DeserializeResponse<ReceiptGL>(File.ReadAllText(file));
        }
        #endregion
    }
}
