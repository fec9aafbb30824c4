/*
 * Holds one payment belonging to a receipt. Every scalar property write sets a Dirty flag and
 * raises PropertyChanged. UpdateDomainEntity copies every scalar field from one payment onto
 * another in place, leaving InstanceID and the Receipt reference as they were on the destination.
 * ToXML and SaveToXML produce XML through the shared Serializer helper, and LoadXML and
 * LoadXMLFromFile read a payment back from text or a file.
 */
using System;
using System.ComponentModel;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.IO;
using System.Runtime.Serialization;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// Receipt.UpdateDomainEntity copies the same fields inline when merging a receipt's payment
    /// list, so the two field lists have to be kept in step.
    /// </summary>
    public class ReceiptPayment : INotifyPropertyChanged
    {

        /// <summary>
        /// A new Guid per constructed object, left untouched by UpdateDomainEntity, so it tells two
        /// in-memory payments with the same Id apart.
        /// </summary>
        public Guid InstanceID { get; set; }
        public ReceiptPayment DBSynch { get; set; }
        public void UpdateDBCopy()
        {
            DBSynch = Copy();
        }

        public ReceiptPayment Copy()
        {
            return null;

        }

        /// <summary>
        /// Both arguments must be non-null. Each of the assignments below fires the destination's
        /// PropertyChanged event and sets its Dirty flag, whether or not the value differs.
        /// </summary>
        public static void UpdateDomainEntity(ReceiptPayment source, ReceiptPayment destination)
        {
            destination.Id = source.Id;
            destination.ReceiptId = source.ReceiptId;
            destination.PaymentTypeId = source.PaymentTypeId;
            destination.PaymentAmountTendered = source.PaymentAmountTendered;
            destination.PaymentAmount = source.PaymentAmount;
            destination.Refund = source.Refund;
            destination.Change = source.Change;
            destination.Overage = source.Overage;
            destination.ReferenceNumber = source.ReferenceNumber;
            // The array reference is shared, not cloned, so a later change to its bytes shows
            // through both payments and raises no notification.
            destination.Signature = source.Signature;
            destination.Status = source.Status;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.GLNumberId = source.GLNumberId;
            destination.CloseOutId = source.CloseOutId;
            destination.UVPaymentAmount = source.UVPaymentAmount;
            destination.AuthorizationCode = source.AuthorizationCode;
            destination.Info = source.Info;
            destination.DLNumber = source.DLNumber;
            destination.OutsideCreditCardFee = source.OutsideCreditCardFee;
            destination.CreditCardFirstName = source.CreditCardFirstName;
            destination.CreditCardLastName = source.CreditCardLastName;
            destination.CreditCardPhoneNumber = source.CreditCardPhoneNumber;
            // The Receipt navigation property is not copied, so the destination keeps whatever
            // parent receipt it already had.
            destination.InvoiceOrderId = source.InvoiceOrderId;
        }

        /// <summary>
        /// Only InstanceID is set here. Receipt stays null and Id starts at 0 until assigned.
        /// </summary>
        public ReceiptPayment()
        {
            this.InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Long, not nullable, so a new payment has Id 0. That value is also what the merge in
        /// Receipt.UpdateDomainEntity matches on.
        /// </summary>
        [DataMember]
        public System.Int64 Id
        {
            get { return this._id; }
            set
            {
                this._id = value;
                OnPropertyChanged("Id");
            }
        }
        private System.Int64 _id;

        [DataMember]
        public Nullable<long> ReceiptId
        {
            get { return this._receiptId; }
            set
            {
                this._receiptId = value;
                OnPropertyChanged("ReceiptId");
            }
        }
        private Nullable<long> _receiptId;

        [DataMember]
        public Nullable<long> PaymentTypeId
        {
            get { return this._paymentTypeId; }
            set
            {
                this._paymentTypeId = value;
                OnPropertyChanged("PaymentTypeId");
            }
        }
        private Nullable<long> _paymentTypeId;

        /// <summary>
        /// Amount fields are nullable decimals, so a missing value stays null instead of being
        /// treated as 0.
        /// </summary>
        [DataMember]
        public Nullable<decimal> PaymentAmountTendered
        {
            get { return this._paymentAmountTendered; }
            set
            {
                this._paymentAmountTendered = value;
                OnPropertyChanged("PaymentAmountTendered");
            }
        }
        private Nullable<decimal> _paymentAmountTendered;

        [DataMember]
        public Nullable<decimal> PaymentAmount
        {
            get { return this._paymentAmount; }
            set
            {
                this._paymentAmount = value;
                OnPropertyChanged("PaymentAmount");
            }
        }
        private Nullable<decimal> _paymentAmount;

        [DataMember]
        public Nullable<decimal> Refund
        {
            get { return this._refund; }
            set
            {
                this._refund = value;
                OnPropertyChanged("Refund");
            }
        }
        private Nullable<decimal> _refund;

        [DataMember]
        public Nullable<decimal> Change
        {
            get { return this._change; }
            set
            {
                this._change = value;
                OnPropertyChanged("Change");
            }
        }
        private Nullable<decimal> _change;

        [DataMember]
        public Nullable<decimal> Overage
        {
            get { return this._overage; }
            set
            {
                this._overage = value;
                OnPropertyChanged("Overage");
            }
        }
        private Nullable<decimal> _overage;

        [DataMember]
        public string ReferenceNumber
        {
            get { return this._referenceNumber; }
            set
            {
                this._referenceNumber = value;
                OnPropertyChanged("ReferenceNumber");
            }
        }
        private string _referenceNumber;

        /// <summary>
        /// Only replacing the whole array goes through this setter. Writing into the existing array
        /// does not set Dirty or raise PropertyChanged.
        /// </summary>
        [DataMember]
        public byte[] Signature
        {
            get { return this._signature; }
            set
            {
                this._signature = value;
                OnPropertyChanged("Signature");
            }
        }
        private byte[] _signature;

        [DataMember]
        public string Status
        {
            get { return this._status; }
            set
            {
                this._status = value;
                OnPropertyChanged("Status");
            }
        }
        private string _status;

        /// <summary>
        /// Non-nullable, unlike ModifyByUserId, so an unset value reads as 0.
        /// </summary>
        [DataMember]
        public System.Int64 CreateByUserId
        {
            get { return this._createByUserId; }
            set
            {
                this._createByUserId = value;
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
                this._createDate = value;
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
                this._modifyByUserId = value;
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
                this._modifyDate = value;
                OnPropertyChanged("ModifyDate");
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        [DataMember]
        public Nullable<long> GLNumberId
        {
            get { return this._gLNumberId; }
            set
            {
                this._gLNumberId = value;
                OnPropertyChanged("GLNumberId");
            }
        }
        private Nullable<long> _gLNumberId;

        [DataMember]
        public Nullable<long> CloseOutId
        {
            get { return this._closeOutId; }
            set
            {
                this._closeOutId = value;
                OnPropertyChanged("CloseOutId");
            }
        }
        private Nullable<long> _closeOutId;

        [DataMember]
        public Nullable<decimal> UVPaymentAmount
        {
            get { return this._uVPaymentAmount; }
            set
            {
                this._uVPaymentAmount = value;
                OnPropertyChanged("UVPaymentAmount");
            }
        }
        private Nullable<decimal> _uVPaymentAmount;

        [DataMember]
        public string AuthorizationCode
        {
            get { return this._authorizationCode; }
            set
            {
                this._authorizationCode = value;
                OnPropertyChanged("AuthorizationCode");
            }
        }
        private string _authorizationCode;

        [DataMember]
        public string Info
        {
            get { return this._info; }
            set
            {
                this._info = value;
                OnPropertyChanged("Info");
            }
        }
        private string _info;

        [DataMember]
        public string DLNumber
        {
            get { return this._dLNumber; }
            set
            {
                this._dLNumber = value;
                OnPropertyChanged("DLNumber");
            }
        }
        private string _dLNumber;

        [DataMember]
        public Nullable<decimal> OutsideCreditCardFee
        {
            get { return this._outsideCreditCardFee; }
            set
            {
                this._outsideCreditCardFee = value;
                OnPropertyChanged("OutsideCreditCardFee");
            }
        }
        private Nullable<decimal> _outsideCreditCardFee;

        [DataMember]
        public string CreditCardFirstName
        {
            get { return this._creditCardFirstName; }
            set
            {
                this._creditCardFirstName = value;
                OnPropertyChanged("CreditCardFirstName");
            }
        }
        private string _creditCardFirstName;

        [DataMember]
        public string CreditCardLastName
        {
            get { return this._creditCardLastName; }
            set
            {
                this._creditCardLastName = value;
                OnPropertyChanged("CreditCardLastName");
            }
        }
        private string _creditCardLastName;

        [DataMember]
        public string CreditCardPhoneNumber
        {
            get { return this._creditCardPhoneNumber; }
            set
            {
                this._creditCardPhoneNumber = value;
                OnPropertyChanged("CreditCardPhoneNumber");
            }
        }
        private string _creditCardPhoneNumber;

        [DataMember]
        public Nullable<long> InvoiceOrderId
        {
            get { return this._invoiceOrderId; }
            set
            {
                this._invoiceOrderId = value;
                OnPropertyChanged("InvoiceOrderId");
            }
        }
        private Nullable<long> _invoiceOrderId;


        [IgnoreDataMember, DataMember]
        public virtual Receipt Receipt { get; set; }

        /// <summary>
        /// Raised only for the scalar properties, with the name passed as a string literal by each
        /// setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _dirty;

        /// <summary>
        /// Set to true by every scalar setter. Nothing in this class clears it, so it stays true
        /// until a caller writes false through this setter.
        /// </summary>
        public bool Dirty
        {
            get { return _dirty; }
             set { _dirty = value; }
        }

        /// <summary>
        /// Dirty is set first so handlers see the payment as changed. It is set even when no
        /// handler is attached.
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
            // GetType() gives the runtime type, so a derived instance is serialized as its own
            // class.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The XML is written to a temporary file first and then copied onto the target name,
        /// replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            // The XML is built before any file is created, so a serialization failure touches
            // nothing on disk.
            string xml = this.ToXML();

            // Path.GetTempFileName creates an empty file with a unique name in the temporary
            // folder and returns its path. The overwrite flag on the copy then replaces any
            // existing file at the target.
            var temp = Path.GetTempFileName();
            File.WriteAllText(temp, xml);
            File.Copy(temp, file, true);
            File.Delete(temp);
        }

        /// <summary>
        /// Expects XML text, not a file path. The result is whatever Serializer.DeserializeResponse
        /// returns for it.
        /// </summary>
        public static ReceiptPayment LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<ReceiptPayment>(xml);
        }

        public static ReceiptPayment LoadXMLFromFile(string file)
        {
            // The whole file is read into a string first. File.ReadAllText throws if the path does
            // not exist or cannot be read.
            return Serializer.DeserializeResponse<ReceiptPayment>(File.ReadAllText(file));
        }
    }
}
