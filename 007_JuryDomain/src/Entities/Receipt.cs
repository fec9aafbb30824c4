/*
 * Holds one receipt's header values plus two child lists, ledger entries and payments, and sets a
 * Dirty flag and raises PropertyChanged on every header property write. UpdateDomainEntity
 * overwrites an existing Receipt in place from another one. Header values are copied first, then
 * each child list is merged by Id: matched entries are updated, missing ones are appended and
 * entries the source no longer has are removed. The destination keeps its own object and
 * collection instances. ToXML and SaveToXML turn a receipt into XML text through the shared
 * Serializer helper, and LoadXML and LoadXMLFromFile read one back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.IO;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Change tracking covers the scalar properties only. Their setters go through
    /// OnPropertyChanged, while adding to or removing from the two child collections leaves Dirty
    /// unchanged.
    /// </summary>
    public class Receipt : INotifyPropertyChanged
    {

        /// <summary>
        /// Set to a fresh Guid by the constructor and never copied by UpdateDomainEntity, so two
        /// receipts with the same Id still have different InstanceID values.
        /// </summary>
        public Guid InstanceID { get; set; }
        public Receipt DBSynch { get; set; }
        public void UpdateDBCopy(){
            DBSynch = Copy();
        }

        public Receipt Copy(){
            return null;

        }

        /// <summary>
        /// Both arguments must be non-null and so must both child collections on each, or the first
        /// access throws NullReferenceException. Example for the ledger list: source Ids [5, 0, 0]
        /// against destination Ids [5, 7, 0]. Source 5 updates destination 5 and the first source 0
        /// updates destination 0. The second source 0 finds no unclaimed 0, so a new entry is
        /// appended. Destination 7 is never claimed and is removed, leaving [5, 0, new 0].
        /// </summary>
        public static void UpdateDomainEntity(Receipt source, Receipt destination)
        {
            // Each assignment raises PropertyChanged and sets destination.Dirty, even when the
            // value is unchanged, so any call marks the destination dirty.
            destination.Id=source.Id;
            destination.AgentId=source.AgentId;
            destination.ReceiptName=source.ReceiptName;
            destination.Address1=source.Address1;
            destination.Address2=source.Address2;
            destination.City=source.City;
            destination.State=source.State;
            destination.Zip=source.Zip;
            destination.Status=source.Status;
            destination.ReceiptNumber=source.ReceiptNumber;
            destination.CashierByUserId=source.CashierByUserId;
            destination.CashierDate=source.CashierDate;
            destination.VoidByUserId=source.VoidByUserId;
            destination.VoidDate=source.VoidDate;
            destination.VoidedReceiptId=source.VoidedReceiptId;
            destination.LockByUserId=source.LockByUserId;
            destination.LockDate=source.LockDate;
            destination.CreateByUserId=source.CreateByUserId;
            destination.CreateDate=source.CreateDate;
            destination.ModifyByUserId=source.ModifyByUserId;
            destination.ModifyDate=source.ModifyDate;
            destination.PriorCashierDate=source.PriorCashierDate;
            destination.AllowOneTimeOrigDayRevision=source.AllowOneTimeOrigDayRevision;
            destination.WillCall=source.WillCall;
            destination.AttentionTo=source.AttentionTo;
            destination.EscrowBalanceBefore=source.EscrowBalanceBefore;
            destination.EscrowAmountApplied=source.EscrowAmountApplied;
            destination.EscrowBalanceAfter=source.EscrowBalanceAfter;
            destination.Location=source.Location;
            destination.Note=source.Note;
            destination.ReceiptType=source.ReceiptType;
            destination.ReceiptTypeId=source.ReceiptTypeId;
            destination.PartyLookupId=source.PartyLookupId;

            // Reused across iterations; each pass reassigns it before use, so no value carries
            // from one child to the next.
            ReceiptGL existR = null;
            var matchedR = new HashSet<ReceiptGL>();
            // Source order decides which destination entry a duplicate Id claims, because matching
            // scans the destination from its start each time.
            foreach (ReceiptGL child in source.ReceiptGLs)
            {
                // Matching is by Id, and each destination entry is claimed by at most one source
                // child. Source children that share an Id, such as several unsaved ones still at
                // 0, each get their own destination entry.
                existR = destination.ReceiptGLs.FirstOrDefault(t => t.Id == child.Id && !matchedR.Contains(t));
                // The new entry is appended to the end of the destination list, so surviving
                // entries keep their relative order and new ones follow them.
                if (existR == null || existR.Id != child.Id)
                {
                    existR = new ReceiptGL();
                    destination.ReceiptGLs.Add(existR);
                }
                // The entry is marked claimed whether it was found or just created, so the delete
                // pass below keeps every entry made here.
                matchedR.Add(existR);
                // Fields are assigned one by one onto the existing object instead of replacing it,
                // so references that other code holds to this entry stay valid.
                existR.Id = child.Id;
                existR.ReceiptId = child.ReceiptId;
                existR.CaseId = child.CaseId;
                existR.CaseFeeId = child.CaseFeeId;
                existR.CaseFeeDisbursementId = child.CaseFeeDisbursementId;
                existR.FeeId = child.FeeId;
                existR.FeeDisbursementId = child.FeeDisbursementId;
                existR.FeeGLId = child.FeeGLId;
                existR.ReceiptPaymentId = child.ReceiptPaymentId;
                existR.PaymentTypeId = child.PaymentTypeId;
                existR.PaymentRefNum = child.PaymentRefNum;
                existR.PaymentGLId = child.PaymentGLId;
                existR.Amount = child.Amount;
                existR.ReceiptDate = child.ReceiptDate;
                existR.ReceiptByUserId = child.ReceiptByUserId;
                existR.ReverseEntry = child.ReverseEntry;
                existR.CreateByUserId = child.CreateByUserId;
                existR.CreateDate = child.CreateDate;
                existR.ModifyByUserId = child.ModifyByUserId;
                existR.ModifyDate = child.ModifyDate;
                existR.Location = child.Location;
                existR.CheckRequestId = child.CheckRequestId;
                existR.PartyLookupId = child.PartyLookupId;
                existR.EscrowBalanceBefore = child.EscrowBalanceBefore;
                existR.EscrowAmountApplied = child.EscrowAmountApplied;
                existR.EscrowBalanceAfter = child.EscrowBalanceAfter;
            }   
            //delete removed            
            var itemsToDeleteR = new List<ReceiptGL>();
            // Removals are gathered into a separate list first, because removing from an
            // ObservableCollection while a foreach walks it throws InvalidOperationException.
            foreach (var childD in destination.ReceiptGLs)
            {
                // Entries that no source child claimed in the pass above are removed.
                if (!matchedR.Contains(childD))
                    itemsToDeleteR.Add(childD);
            }

            // Each Remove raises the collection's CollectionChanged event once per deleted entry.
            foreach (var deletedR in itemsToDeleteR)
            {
                destination.ReceiptGLs.Remove(deletedR);
            }


            // Payments are merged after the ledger entries, using the same claim-and-delete rules
            // with their own set, so claims in one list never affect the other.
            ReceiptPayment existP = null;
            var matchedP = new HashSet<ReceiptPayment>();
            foreach (ReceiptPayment child in source.ReceiptPayments)
            {
                // Payments follow the same matching. Each destination payment is claimed by at
                // most one source payment, so duplicate source Ids each get their own.
                existP = destination.ReceiptPayments.FirstOrDefault(t => t.Id == child.Id && !matchedP.Contains(t));
                // A new payment is built with the parameterless constructor, so it gets its own
                // InstanceID and a null Receipt reference, since that property is not copied
                // below.
                if (existP == null || existP.Id != child.Id)
                {
                    existP = new ReceiptPayment();
                    destination.ReceiptPayments.Add(existP);
                }
                // Claimed before its fields are filled, so the delete pass keeps it even though
                // its Id is written only afterwards.
                matchedP.Add(existP);
                existP.Id = child.Id;
                existP.ReceiptId = child.ReceiptId;
                existP.PaymentTypeId = child.PaymentTypeId;
                existP.PaymentAmountTendered = child.PaymentAmountTendered;
                existP.PaymentAmount = child.PaymentAmount;
                existP.Refund = child.Refund;
                existP.Change = child.Change;
                existP.Overage = child.Overage;
                existP.ReferenceNumber = child.ReferenceNumber;
                // The byte array is assigned, not cloned, so source and destination payments share
                // one array instance afterwards.
                existP.Signature = child.Signature;
                existP.Status = child.Status;
                existP.CreateByUserId = child.CreateByUserId;
                existP.CreateDate = child.CreateDate;
                existP.ModifyByUserId = child.ModifyByUserId;
                existP.ModifyDate = child.ModifyDate;
                existP.GLNumberId = child.GLNumberId;
                existP.CloseOutId = child.CloseOutId;
                existP.UVPaymentAmount = child.UVPaymentAmount;
                existP.AuthorizationCode = child.AuthorizationCode;
                existP.Info = child.Info;
                existP.DLNumber = child.DLNumber;
                existP.OutsideCreditCardFee = child.OutsideCreditCardFee;
                existP.CreditCardFirstName = child.CreditCardFirstName;
                existP.CreditCardLastName = child.CreditCardLastName;
                existP.CreditCardPhoneNumber = child.CreditCardPhoneNumber;
                // This field list matches ReceiptPayment.UpdateDomainEntity field for field. A
                // payment field added in one place has to be added in the other to keep merged and
                // directly updated payments alike.
                existP.InvoiceOrderId = child.InvoiceOrderId;
            }   
            //delete removed            
            var itemsToDeleteP = new List<ReceiptPayment>();
            // Any destination payment not claimed above, including one whose Id no longer appears
            // in the source, goes on the removal list.
            foreach (var childD in destination.ReceiptPayments)
            {
                if (!matchedP.Contains(childD))
                    itemsToDeleteP.Add(childD);
            }

            // Removal happens only after the scan has finished, so the enumeration above is never
            // invalidated.
            foreach (var deletedP in itemsToDeleteP)
            {
                destination.ReceiptPayments.Remove(deletedP);
            }

        }

        /// <summary>
        /// The collections are created here, but their setters are public. A receipt only has
        /// non-null lists as long as no caller assigns null to them.
        /// </summary>
        public Receipt() { 
            this.InstanceID=Guid.NewGuid();  
            this.ReceiptGLs = new ObservableCollection<ReceiptGL>();
            this.ReceiptPayments = new ObservableCollection<ReceiptPayment>();
        }

        /// <summary>
        /// A non-nullable long, so a new receipt starts at 0. The merge in UpdateDomainEntity
        /// matches child entries by the same kind of Id.
        /// </summary>
        [DataMember]
        public System.Int64 Id
        {
            get { return this._id; }
            set
            {
                this._id=value;
                OnPropertyChanged("Id");
            }
        }
        private System.Int64 _id;
        
        [DataMember]
        public Nullable<long> AgentId
        {
            get { return this._agentId; }
            set
            {
                this._agentId=value;
                OnPropertyChanged("AgentId");
            }
        }
        private Nullable<long> _agentId;
        
        [DataMember]
        public string ReceiptName
        {
            get { return this._receiptName; }
            set
            {
                this._receiptName=value;
                OnPropertyChanged("ReceiptName");
            }
        }
        private string _receiptName;
        
        [DataMember]
        public string Address1
        {
            get { return this._address1; }
            set
            {
                this._address1=value;
                OnPropertyChanged("Address1");
            }
        }
        private string _address1;
        
        [DataMember]
        public string Address2
        {
            get { return this._address2; }
            set
            {
                this._address2=value;
                OnPropertyChanged("Address2");
            }
        }
        private string _address2;
        
        [DataMember]
        public string City
        {
            get { return this._city; }
            set
            {
                this._city=value;
                OnPropertyChanged("City");
            }
        }
        private string _city;
        
        [DataMember]
        public string State
        {
            get { return this._state; }
            set
            {
                this._state=value;
                OnPropertyChanged("State");
            }
        }
        private string _state;
        
        [DataMember]
        public string Zip
        {
            get { return this._zip; }
            set
            {
                this._zip=value;
                OnPropertyChanged("Zip");
            }
        }
        private string _zip;
        
        [DataMember]
        public string Status
        {
            get { return this._status; }
            set
            {
                this._status=value;
                OnPropertyChanged("Status");
            }
        }
        private string _status;
        
        [DataMember]
        public Nullable<long> ReceiptNumber
        {
            get { return this._receiptNumber; }
            set
            {
                this._receiptNumber=value;
                OnPropertyChanged("ReceiptNumber");
            }
        }
        private Nullable<long> _receiptNumber;
        
        [DataMember]
        public Nullable<long> CashierByUserId
        {
            get { return this._cashierByUserId; }
            set
            {
                this._cashierByUserId=value;
                OnPropertyChanged("CashierByUserId");
            }
        }
        private Nullable<long> _cashierByUserId;
        
        [DataMember]
        public Nullable<System.DateTime> CashierDate
        {
            get { return this._cashierDate; }
            set
            {
                this._cashierDate=value;
                OnPropertyChanged("CashierDate");
            }
        }
        private Nullable<System.DateTime> _cashierDate;
        
        [DataMember]
        public Nullable<long> VoidByUserId
        {
            get { return this._voidByUserId; }
            set
            {
                this._voidByUserId=value;
                OnPropertyChanged("VoidByUserId");
            }
        }
        private Nullable<long> _voidByUserId;
        
        [DataMember]
        public Nullable<System.DateTime> VoidDate
        {
            get { return this._voidDate; }
            set
            {
                this._voidDate=value;
                OnPropertyChanged("VoidDate");
            }
        }
        private Nullable<System.DateTime> _voidDate;
        
        [DataMember]
        public Nullable<long> VoidedReceiptId
        {
            get { return this._voidedReceiptId; }
            set
            {
                this._voidedReceiptId=value;
                OnPropertyChanged("VoidedReceiptId");
            }
        }
        private Nullable<long> _voidedReceiptId;
        
        [DataMember]
        public Nullable<long> LockByUserId
        {
            get { return this._lockByUserId; }
            set
            {
                this._lockByUserId=value;
                OnPropertyChanged("LockByUserId");
            }
        }
        private Nullable<long> _lockByUserId;
        
        [DataMember]
        public Nullable<System.DateTime> LockDate
        {
            get { return this._lockDate; }
            set
            {
                this._lockDate=value;
                OnPropertyChanged("LockDate");
            }
        }
        private Nullable<System.DateTime> _lockDate;
        
        /// <summary>
        /// Non-nullable, unlike ModifyByUserId, so an unset value reads as 0 rather than null.
        /// </summary>
        [DataMember]
        public System.Int64 CreateByUserId
        {
            get { return this._createByUserId; }
            set
            {
                this._createByUserId=value;
                OnPropertyChanged("CreateByUserId");
            }
        }
        private System.Int64 _createByUserId;
        
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return this._createDate; }
            set
            {
                this._createDate=value;
                OnPropertyChanged("CreateDate");
            }
        }
        private System.DateTime _createDate;
        
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set
            {
                this._modifyByUserId=value;
                OnPropertyChanged("ModifyByUserId");
            }
        }
        private Nullable<long> _modifyByUserId;
        
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return this._modifyDate; }
            set
            {
                this._modifyDate=value;
                OnPropertyChanged("ModifyDate");
            }
        }
        private Nullable<System.DateTime> _modifyDate;
        
        [DataMember]
        public Nullable<System.DateTime> PriorCashierDate
        {
            get { return this._priorCashierDate; }
            set
            {
                this._priorCashierDate=value;
                OnPropertyChanged("PriorCashierDate");
            }
        }
        private Nullable<System.DateTime> _priorCashierDate;
        
        /// <summary>
        /// Nullable bool with three states: true, false and null for not set.
        /// </summary>
        [DataMember]
        public Nullable<bool> AllowOneTimeOrigDayRevision
        {
            get { return this._allowOneTimeOrigDayRevision; }
            set
            {
                this._allowOneTimeOrigDayRevision=value;
                OnPropertyChanged("AllowOneTimeOrigDayRevision");
            }
        }
        private Nullable<bool> _allowOneTimeOrigDayRevision;
        
        [DataMember]
        public string WillCall
        {
            get { return this._willCall; }
            set
            {
                this._willCall=value;
                OnPropertyChanged("WillCall");
            }
        }
        private string _willCall;
        
        [DataMember]
        public string AttentionTo
        {
            get { return this._attentionTo; }
            set
            {
                this._attentionTo=value;
                OnPropertyChanged("AttentionTo");
            }
        }
        private string _attentionTo;
        
        [DataMember]
        public Nullable<decimal> EscrowBalanceBefore
        {
            get { return this._escrowBalanceBefore; }
            set
            {
                this._escrowBalanceBefore=value;
                OnPropertyChanged("EscrowBalanceBefore");
            }
        }
        private Nullable<decimal> _escrowBalanceBefore;
        
        [DataMember]
        public Nullable<decimal> EscrowAmountApplied
        {
            get { return this._escrowAmountApplied; }
            set
            {
                this._escrowAmountApplied=value;
                OnPropertyChanged("EscrowAmountApplied");
            }
        }
        private Nullable<decimal> _escrowAmountApplied;
        
        [DataMember]
        public Nullable<decimal> EscrowBalanceAfter
        {
            get { return this._escrowBalanceAfter; }
            set
            {
                this._escrowBalanceAfter=value;
                OnPropertyChanged("EscrowBalanceAfter");
            }
        }
        private Nullable<decimal> _escrowBalanceAfter;
        
        [DataMember]
        public string Location
        {
            get { return this._location; }
            set
            {
                this._location=value;
                OnPropertyChanged("Location");
            }
        }
        private string _location;
        
        [DataMember]
        public string Note
        {
            get { return this._note; }
            set
            {
                this._note=value;
                OnPropertyChanged("Note");
            }
        }
        private string _note;
        
        [DataMember]
        public string ReceiptType
        {
            get { return this._receiptType; }
            set
            {
                this._receiptType=value;
                OnPropertyChanged("ReceiptType");
            }
        }
        private string _receiptType;
        
        [DataMember]
        public Nullable<long> ReceiptTypeId
        {
            get { return this._receiptTypeId; }
            set
            {
                this._receiptTypeId=value;
                OnPropertyChanged("ReceiptTypeId");
            }
        }
        private Nullable<long> _receiptTypeId;
        
        [DataMember]
        public Nullable<long> PartyLookupId
        {
            get { return this._partyLookupId; }
            set
            {
                this._partyLookupId=value;
                OnPropertyChanged("PartyLookupId");
            }
        }
        private Nullable<long> _partyLookupId;


        /// <summary>
        /// A plain auto-property. Assigning a new collection does not call OnPropertyChanged or set
        /// Dirty.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<ReceiptGL> ReceiptGLs { get; set;}
        
        [DataMember]
        public virtual ObservableCollection<ReceiptPayment> ReceiptPayments { get; set;}

        /// <summary>
        /// Raised from OnPropertyChanged with the property name given as a string literal in each
        /// setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _dirty;
        
        /// <summary>
        /// Set to true by every scalar setter. Nothing in this class sets it back to false, so only
        /// a caller writing false through this setter clears it.
        /// </summary>
        public bool Dirty
        {
            get { return _dirty; }
             set { _dirty = value; }
        }
        
        /// <summary>
        /// Dirty is set before the event is raised, so handlers already see the receipt as dirty.
        /// It is set even when no handler is attached.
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
        /// The runtime type is passed, so an instance of a derived class is serialized as that
        /// class, not as Receipt.
        /// </summary>
        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The XML goes to a temporary file and is then copied onto the target, replacing a file
        /// already there.
        /// </summary>
        public void SaveToXML(string file)
        {
           // Serialization happens before any file is touched, so a failure here leaves both the
           // temporary location and the target unchanged.
           string xml = this.ToXML();

           // Path.GetTempFileName creates an empty file with a unique name in the user's temporary
           // folder and returns its path.
           var temp = Path.GetTempFileName();
           File.WriteAllText(temp, xml);
           // The overwrite flag is true, so an existing file at the target path is replaced. A
           // missing target directory makes this throw.
           File.Copy(temp, file, true);
           File.Delete(temp);
        }

        /// <summary>
        /// Takes XML text, not a path. The result comes straight from
        /// Serializer.DeserializeResponse.
        /// </summary>
        public static Receipt LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Receipt>(xml);
        }

        public static Receipt LoadXMLFromFile(string file)
        {
            // File.ReadAllText loads the whole file into memory and throws if the path does not
            // exist.
            return Serializer.DeserializeResponse<Receipt>(File.ReadAllText(file));
        }
    }
}
