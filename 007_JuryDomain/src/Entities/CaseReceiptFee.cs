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
    /// CaseReceiptFee represent the Domain Classes
     /// And convenient functions to create a copy and 
     /// update the object from another instance.
    /// </summary>
    public class CaseReceiptFee : INotifyPropertyChanged
    {
        #region Private Fields
        private long _id;
        private Nullable<long> _caseReceiptId;
        private Nullable<long> _caseFeeId;
        private Nullable<decimal> _amount;
        private long _createByUserId;
        private DateTime _createDate;
        private Nullable<long> _modifyByUserId;
        private Nullable<DateTime> _modifyDate;
        #endregion

        #region Common Properties
        /// <summary>
        /// A new Guid is assigned for each constructed instance. Copy keeps it, so a snapshot
        /// shares the original's InstanceID.
        /// </summary>
        public Guid InstanceID { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The copy of this instance from database
        /// </summary>
        public CaseReceiptFee DBSynch { get; set; }

        /// <summary>
        /// Create database data synchronus copy, every time
        /// the object is loaded from database or updated
        /// </summary>
        public void UpdateDBCopy()
        {
            // The snapshot keeps the current Dirty value and the same CaseReceipt reference. Dirty
            // is not reset.
            DBSynch = Copy();
        }
        
        /// <summary>
        /// Creates copy of an object
        /// </summary>
        /// <returns>Copy of current object</returns>
        public CaseReceiptFee Copy()
        {
            // Shallow copy: CaseReceipt, DBSynch and the PropertyChanged handlers are shared with
            // the original.
            return (CaseReceiptFee) (MemberwiseClone());
        }

        /// <summary>
        /// This method is used to update the main entity with input from client
        /// This is used when there is one to many relationship and need to update
        /// new values back in database.
        /// </summary>
        /// <param name="source">Contain the values that need to be updated</param>
        /// <param name="destination">Entity that will be updated</param>
        public static void UpdateDomainEntity(CaseReceiptFee source, CaseReceiptFee destination)
        {
            //Set the value according to input
            //If there is new value then this need to be updated.
            destination.Id = source.Id;
            // Each setter raises PropertyChanged and sets Dirty on the destination even for equal
            // values. CaseReceipt, InstanceID, DBSynch and Dirty are left as they are.
            // CaseReceipt.UpdateDomainEntity copies the same fields inline instead of calling this
            // method.
            destination.CaseReceiptId = source.CaseReceiptId;
            destination.CaseFeeId = source.CaseFeeId;
            destination.Amount = source.Amount;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public CaseReceiptFee()
        {
            this.InstanceID = Guid.NewGuid();
        }
        #endregion
	
        #region Public Properties

        [DataMember]
        public long Id
        {
            get { return _id; }
            // There is no value comparison, so assigning the current value still marks the entity
            // Dirty. The other setters match.
            set { _id = value; OnPropertyChanged("Id");  }
        }
    
        [DataMember]
        public Nullable<long> CaseReceiptId
        {
            get { return _caseReceiptId; }
            set { _caseReceiptId = value; OnPropertyChanged("CaseReceiptId");  }
        }
    
        [DataMember]
        public Nullable<long> CaseFeeId
        {
            get { return _caseFeeId; }
            set { _caseFeeId = value; OnPropertyChanged("CaseFeeId");  }
        }
    
        [DataMember]
        public Nullable<decimal> Amount
        {
            get { return _amount; }
            set { _amount = value; OnPropertyChanged("Amount");  }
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
        [IgnoreDataMember]
        [DataMember]
        public virtual CaseReceipt CaseReceipt { get; set; }
        #endregion

        #region Navigation Properties
        #endregion

        #region Dependent Properties
        #endregion

        #region Custom Properties
        private bool _dirty;
        /// <summary>
        /// Only OnPropertyChanged sets this, and only to true.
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
            // Dirty is set before the handlers run, so they already see the change recorded.
            this.Dirty = true;
             if(PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));            
        }
        #endregion

        #region Public Methods
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();
            string temp = Path.GetTempFileName();
            try
            {
                File.WriteAllText(temp, xml);
                // The XML is written in full to a temporary file first. File.Copy overwrites
                // a file that already exists under the target name.
                File.Copy(temp, file, true);
            }
            finally
            {
                File.Delete(temp);
            }
        }
        public static CaseReceiptFee LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<CaseReceiptFee>(xml);
        }
        public static CaseReceiptFee LoadXMLFromFile(string file)
        {
            // ReadAllText detects the encoding from a byte order mark and otherwise reads UTF-8.
            return Serializer.DeserializeResponse<CaseReceiptFee>(File.ReadAllText(file));
        }
        #endregion
    }
}
