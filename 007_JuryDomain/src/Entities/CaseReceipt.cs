// Domain Logic
namespace Jury.Domain.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ComponentModel;	
    using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

    /// <summary>
    /// CaseReceipt represent the Domain Classes
     /// And convenient functions to create a copy and 
     /// update the object from another instance.
    /// </summary>
    public class CaseReceipt : INotifyPropertyChanged
    {
        #region Private Fields
        private long _id;
        private Nullable<long> _caseId;
        private Nullable<long> _receiptId;
        private long _createByUserId;
        private DateTime _createDate;
        private Nullable<long> _modifyByUserId;
        private Nullable<DateTime> _modifyDate;
        private Nullable<long> _partyId;
        #endregion

        #region Common Properties
        public Guid InstanceID { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The copy of this instance from database
        /// </summary>
        public CaseReceipt DBSynch { get; set; }

        /// <summary>
        /// Create database data synchronus copy, every time
        /// the object is loaded from database or updated
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = Copy();
        }
        
        /// <summary>
        /// Creates copy of an object
        /// </summary>
        /// <returns>Copy of current object</returns>
        public CaseReceipt Copy()
        {
            // Shallow copy: the CaseReceiptFees collection is shared, not duplicated, so a DBSynch
            // snapshot sees every later change to the child list and its items. Case and the
            // PropertyChanged handlers are shared the same way.
            return (CaseReceipt) (MemberwiseClone());
        }

        /// <summary>
        /// This method is used to update the main entity with input from client
        /// This is used when there is one to many relationship and need to update
        /// new values back in database.
        /// </summary>
        /// <param name="source">Contain the values that need to be updated</param>
        /// <param name="destination">Entity that will be updated</param>
        public static void UpdateDomainEntity(CaseReceipt source, CaseReceipt destination)
        {
            //Set the value according to input
            //If there is new value then this need to be updated.
            destination.Id = source.Id;
            // Case is not copied, and the scalar setters mark the destination Dirty even when the
            // values already match.
            destination.CaseId = source.CaseId;
            destination.ReceiptId = source.ReceiptId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.PartyId = source.PartyId;
    
            // Children are matched by Id. Each destination item is matched at most once, so source
            // children that share an Id, such as several unsaved ones all at 0, each get their own
            // destination item.
            CaseReceiptFee childCaseReceiptFees = null;
            List<CaseReceiptFee> matchedCaseReceiptFees = new List<CaseReceiptFee>();
            foreach (var existingCaseReceiptFees in source.CaseReceiptFees)
            {
                 childCaseReceiptFees = destination.CaseReceiptFees.FirstOrDefault(t => t.Id == existingCaseReceiptFees.Id && !matchedCaseReceiptFees.Any(m => ReferenceEquals(m, t)));
                if (childCaseReceiptFees == null || childCaseReceiptFees.Id != existingCaseReceiptFees.Id)
                {
                    // A new child gets its own InstanceID. Its CaseReceipt reference is not set
                    // here.
                    childCaseReceiptFees = new CaseReceiptFee();
                    destination.CaseReceiptFees.Add(childCaseReceiptFees);
                }
                
                matchedCaseReceiptFees.Add(childCaseReceiptFees);
                childCaseReceiptFees.Id = existingCaseReceiptFees.Id;
                childCaseReceiptFees.CaseReceiptId = existingCaseReceiptFees.CaseReceiptId;
                childCaseReceiptFees.CaseFeeId = existingCaseReceiptFees.CaseFeeId;
                childCaseReceiptFees.Amount = existingCaseReceiptFees.Amount;
                childCaseReceiptFees.CreateByUserId = existingCaseReceiptFees.CreateByUserId;
                childCaseReceiptFees.CreateDate = existingCaseReceiptFees.CreateDate;
                childCaseReceiptFees.ModifyByUserId = existingCaseReceiptFees.ModifyByUserId;
                childCaseReceiptFees.ModifyDate = existingCaseReceiptFees.ModifyDate;
            }
    
            // Removals are collected first because removing from the collection while the foreach
            // enumerates it throws InvalidOperationException.
            List<CaseReceiptFee> removedCaseReceiptFees = new List<CaseReceiptFee>();
            foreach (var existingCaseReceiptFees in destination.CaseReceiptFees)
            {
                // Children added above always match a source Id and stay. An empty source list
                // removes every destination child. A null source or destination collection throws
                // NullReferenceException.
                if(!source.CaseReceiptFees.Any(i => i.Id == existingCaseReceiptFees.Id))
                {
                    removedCaseReceiptFees.Add(existingCaseReceiptFees);
                }
            }
    
            foreach(var removableCaseReceiptFees in removedCaseReceiptFees)
            {
                destination.CaseReceiptFees.Remove(removableCaseReceiptFees);
            }        
        }

        public CaseReceipt()
        {
            this.InstanceID = Guid.NewGuid();
            // Starts empty rather than null so UpdateDomainEntity can enumerate it. The setter can
            // still replace it, including with null.
            CaseReceiptFees = new ObservableCollection<CaseReceiptFee>();
        }
        #endregion
	
        #region Public Properties

        [DataMember]
        public long Id
        {
            get { return _id; }
            set { _id = value; OnPropertyChanged("Id");  }
        }
    
        [DataMember]
        public Nullable<long> CaseId
        {
            get { return _caseId; }
            set { _caseId = value; OnPropertyChanged("CaseId");  }
        }
    
        [DataMember]
        public Nullable<long> ReceiptId
        {
            get { return _receiptId; }
            set { _receiptId = value; OnPropertyChanged("ReceiptId");  }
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
        public Nullable<long> PartyId
        {
            get { return _partyId; }
            set { _partyId = value; OnPropertyChanged("PartyId");  }
        }

        [IgnoreDataMember]
        [DataMember]
        public virtual Case Case { get; set; }
        /// <summary>
        /// Replacing or changing this collection raises no PropertyChanged and leaves Dirty
        /// unchanged.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<CaseReceiptFee> CaseReceiptFees { get; set; }
        #endregion

        #region Navigation Properties
        #endregion

        #region Dependent Properties
        #endregion

        #region Custom Properties
        private bool _dirty;
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }
        #endregion
        
        #region Private Methods
        private void OnPropertyChanged(string propertyName)
        {
            // Only scalar setters reach this, so changes inside CaseReceiptFees items do not mark
            // the parent Dirty.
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
            File.WriteAllText(temp, xml);
            // File.Copy replaces a file already at the target.
            File.Copy(temp, file, true);
            File.Delete(temp);
        }
        public static CaseReceipt LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<CaseReceipt>(xml);
        }
        public static CaseReceipt LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<CaseReceipt>(File.ReadAllText(file));
        }
        #endregion
    }
}
