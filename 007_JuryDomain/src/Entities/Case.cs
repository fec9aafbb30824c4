/*
 * Holds one case record as a bindable object. Every scalar property is a private field behind a
 * setter that stores the value and then calls OnPropertyChanged, which marks the instance dirty
 * and raises PropertyChanged for any subscribed listener. Related records live in eight
 * ObservableCollection properties that the constructor creates empty. ToXML hands the whole
 * instance to the shared Serializer, and SaveToXML writes that text to a file. The two static
 * loaders turn text or a file back into a Case through the same Serializer. A typical round trip
 * is SaveToXML on one instance, then LoadXMLFromFile with the same path to get a new instance.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.IO;


namespace Jury.Domain.Entities
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that bound views learn of each scalar change by
    /// property name. The same hook also drives the Dirty flag, so any change reported to listeners
    /// is also recorded in Dirty.
    /// </summary>
    public class Case : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until a listener subscribes, which is why OnPropertyChanged checks it before
        /// raising it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Set to a fresh Guid in the constructor, so two cases built in memory differ here even
        /// while both still have the default Id of zero. As an auto-property, its setter does not
        /// touch Dirty.
        /// </summary>
        public Guid InstanceID { get; set; }
        public Case DBSynch { get; set; }
        public void UpdateDBCopy()
        {
            this.DBSynch = Copy();
        }

        public Case Copy()
        {
            return null;
        }

        public static void UpdateDomainEntity(Case source, Case destination)
        {
        }

        /// <summary>
        /// Leaves every scalar property at its default and Dirty false: zero for Id and
        /// CreateByUserId, DateTime.MinValue for CreateDate, and null for the nullable fields. This
        /// holds because the constructor writes only auto-properties and never goes through
        /// OnPropertyChanged.
        /// </summary>
        public Case()
        {
            InstanceID = Guid.NewGuid();
            // Creating each collection here lets code add parties, documents and the rest at once
            // without a null check. The public setters still let a caller replace a collection
            // with another one or with null.
            Parties = new ObservableCollection<Party>();
            Documents = new ObservableCollection<Document>();
            Notes = new ObservableCollection<Note>();
            Tasks = new ObservableCollection<Task>();
            CaseFees = new ObservableCollection<CaseFee>();
            CaseAuctionDates = new ObservableCollection<CaseAuctionDate>();
            CaseReceipts = new ObservableCollection<CaseReceipt>();
            CaseCheckRequests = new ObservableCollection<CaseCheckRequest>();
        }


        #region Properties
        /// <summary>
        /// Each setter in this region follows one pattern: assign the field, then call
        /// OnPropertyChanged with the property's name as a literal string. The literal must match
        /// the property name exactly, or bound listeners are told about the wrong property, so
        /// renaming a property means renaming its string too.
        /// </summary>
        private Int64 _id;
        [DataMember]
        public Int64 Id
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
        /// String properties keep whatever they are given, including null or empty text, with no
        /// trimming or format check.
        /// </summary>
        private string _parcelID;
        [DataMember]
        public string ParcelID
        {
            get
            {
                return _parcelID;
            }
            set
            {
                _parcelID = value;
                OnPropertyChanged("ParcelID");
            }
        }
        private string _taxCollectorNumber;
        [DataMember]
        public string TaxCollectorNumber
        {
            get
            {
                return _taxCollectorNumber;
            }
            set
            {
                _taxCollectorNumber = value;
                OnPropertyChanged("TaxCollectorNumber");
            }
        }
        private Int64 _createByUserId;
        [DataMember]
        public Int64 CreateByUserId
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
        /// <summary>
        /// The modify fields are nullable while the create fields are not, so a case that has never
        /// been modified can hold null here. This class never sets them itself.
        /// </summary>
        private Int64? _modifyByUserId;
        [DataMember]
        public Int64? ModifyByUserId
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
        private DateTime? _modifyDate;
        [DataMember]
        public DateTime? ModifyDate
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
        private string _taxCertificateNumber;
        [DataMember]
        public string TaxCertificateNumber
        {
            get
            {
                return _taxCertificateNumber;
            }
            set
            {
                _taxCertificateNumber = value;
                OnPropertyChanged("TaxCertificateNumber");
            }
        }
        private DateTime? _saleDate;
        [DataMember]
        public DateTime? SaleDate
        {
            get
            {
                return _saleDate;
            }
            set
            {
                _saleDate = value;
                OnPropertyChanged("SaleDate");
            }
        }
        private DateTime? _applicationDate;
        [DataMember]
        public DateTime? ApplicationDate
        {
            get
            {
                return _applicationDate;
            }
            set
            {
                _applicationDate = value;
                OnPropertyChanged("ApplicationDate");
            }
        }
        private Int64? _statusId;
        [DataMember]
        public Int64? StatusId
        {
            get
            {
                return _statusId;
            }
            set
            {
                _statusId = value;
                OnPropertyChanged("StatusId");
            }
        }
        /// <summary>
        /// Money amounts use decimal? so that null can mean no value has been entered, which is
        /// different from a value of 0m. Setters accept any value, including negatives, without
        /// checks.
        /// </summary>
        private decimal? _baseBid;
        [DataMember]
        public decimal? BaseBid
        {
            get
            {
                return _baseBid;
            }
            set
            {
                _baseBid = value;
                OnPropertyChanged("BaseBid");
            }
        }
        private decimal? _highBid;
        [DataMember]
        public decimal? HighBid
        {
            get
            {
                return _highBid;
            }
            set
            {
                _highBid = value;
                OnPropertyChanged("HighBid");
            }
        }
        private decimal? _surplus;
        [DataMember]
        public decimal? Surplus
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
        private string _fullLegal;
        [DataMember]
        public string FullLegal
        {
            get
            {
                return _fullLegal;
            }
            set
            {
                _fullLegal = value;
                OnPropertyChanged("FullLegal");
            }
        }
        private Int64? _auctionDateId;
        [DataMember]
        public Int64? AuctionDateId
        {
            get
            {
                return _auctionDateId;
            }
            set
            {
                _auctionDateId = value;
                OnPropertyChanged("AuctionDateId");
            }
        }
        private DateTime? _issuedDate;
        [DataMember]
        public DateTime? IssuedDate
        {
            get
            {
                return _issuedDate;
            }
            set
            {
                _issuedDate = value;
                OnPropertyChanged("IssuedDate");
            }
        }
        private decimal? _assessedValue;
        [DataMember]
        public decimal? AssessedValue
        {
            get
            {
                return _assessedValue;
            }
            set
            {
                _assessedValue = value;
                OnPropertyChanged("AssessedValue");
            }
        }
        /// <summary>
        /// Flags use bool? so each has three states: true, false, and null for not set. Code that
        /// tests them has to decide how null counts, for example by comparing with == true.
        /// </summary>
        private bool? _vacantProperty;
        [DataMember]
        public bool? VacantProperty
        {
            get
            {
                return _vacantProperty;
            }
            set
            {
                _vacantProperty = value;
                OnPropertyChanged("VacantProperty");
            }
        }
        private string _propertyAddress1;
        [DataMember]
        public string PropertyAddress1
        {
            get
            {
                return _propertyAddress1;
            }
            set
            {
                _propertyAddress1 = value;
                OnPropertyChanged("PropertyAddress1");
            }
        }
        private string _propertyAddress2;
        [DataMember]
        public string PropertyAddress2
        {
            get
            {
                return _propertyAddress2;
            }
            set
            {
                _propertyAddress2 = value;
                OnPropertyChanged("PropertyAddress2");
            }
        }
        private string _propertyCity;
        [DataMember]
        public string PropertyCity
        {
            get
            {
                return _propertyCity;
            }
            set
            {
                _propertyCity = value;
                OnPropertyChanged("PropertyCity");
            }
        }
        private string _propertyState;
        [DataMember]
        public string PropertyState
        {
            get
            {
                return _propertyState;
            }
            set
            {
                _propertyState = value;
                OnPropertyChanged("PropertyState");
            }
        }
        private string _propertyZip;
        [DataMember]
        public string PropertyZip
        {
            get
            {
                return _propertyZip;
            }
            set
            {
                _propertyZip = value;
                OnPropertyChanged("PropertyZip");
            }
        }
        private bool? _homestead;
        [DataMember]
        public bool? Homestead
        {
            get
            {
                return _homestead;
            }
            set
            {
                _homestead = value;
                OnPropertyChanged("Homestead");
            }
        }
        private string _caseNumber;
        [DataMember]

        public string CaseNumber
        {
            get
            {
                return _caseNumber;
            }
            set
            {
                _caseNumber = value;
                OnPropertyChanged("CaseNumber");
            }
        }
        private bool? _sheriffPosting;
        [DataMember]

        public bool? SheriffPosting
        {
            get
            {
                return _sheriffPosting;
            }
            set
            {
                _sheriffPosting = value;
                OnPropertyChanged("SheriffPosting");
            }
        }
        private bool? _countyHeld;
        [DataMember]

        public bool? CountyHeld
        {
            get
            {
                return _countyHeld;
            }
            set
            {
                _countyHeld = value;
                OnPropertyChanged("CountyHeld");
            }
        }
        private decimal? _sheriffFee;
        [DataMember]

        public decimal? SheriffFee
        {
            get
            {
                return _sheriffFee;
            }
            set
            {
                _sheriffFee = value;
                OnPropertyChanged("SheriffFee");
            }
        }
        /// <summary>
        /// Holds a single nullable integer, not a list of dates. As with every setter here, any
        /// integer, including zero or a negative, is stored as given.
        /// </summary>
        private int? _advertisingDates;
        [DataMember]

        public int? AdvertisingDates
        {
            get
            {
                return _advertisingDates;
            }
            set
            {
                _advertisingDates = value;
                OnPropertyChanged("AdvertisingDates");
            }
        }
        private DateTime? _certificationDate;
        [DataMember]

        public DateTime? CertificationDate
        {
            get
            {
                return _certificationDate;
            }
            set
            {
                _certificationDate = value;
                OnPropertyChanged("CertificationDate");
            }
        }
        private DateTime? _receivedDate;
        [DataMember]

        public DateTime? ReceivedDate
        {
            get
            {
                return _receivedDate;
            }
            set
            {
                _receivedDate = value;
                OnPropertyChanged("ReceivedDate");
            }
        }
        private decimal? _totalCertified;
        [DataMember]
        public decimal? TotalCertified
        {
            get
            {
                return _totalCertified;
            }
            set
            {
                _totalCertified = value;
                OnPropertyChanged("TotalCertified");
            }
        }
        /// <summary>
        /// Line1 through Line7 are seven separate nullable decimals with identical setters. Nothing
        /// in this class sums them or relates them to TotalCertified.
        /// </summary>
        private decimal? _line1;
        [DataMember]
        public decimal? Line1
        {
            get
            {
                return _line1;
            }
            set
            {
                _line1 = value;
                OnPropertyChanged("Line1");
            }
        }
        private decimal? _line2;
        [DataMember]
        public decimal? Line2
        {
            get
            {
                return _line2;
            }
            set
            {
                _line2 = value;
                OnPropertyChanged("Line2");
            }
        }
        private decimal? _line3;
        [DataMember]
        public decimal? Line3
        {
            get
            {
                return _line3;
            }
            set
            {
                _line3 = value;
                OnPropertyChanged("Line3");
            }
        }
        private decimal? _line4;
        [DataMember]
        public decimal? Line4
        {
            get
            {
                return _line4;
            }
            set
            {
                _line4 = value;
                OnPropertyChanged("Line4");
            }
        }
        private decimal? _line5;
        [DataMember]
        public decimal? Line5
        {
            get
            {
                return _line5;
            }
            set
            {
                _line5 = value;
                OnPropertyChanged("Line5");
            }
        }
        private decimal? _line6;
        [DataMember]

        public decimal? Line6
        {
            get
            {
                return _line6;
            }
            set
            {
                _line6 = value;
                OnPropertyChanged("Line6");
            }
        }
        private decimal? _line7;
        [DataMember]
        public decimal? Line7
        {
            get
            {
                return _line7;
            }
            set
            {
                _line7 = value;
                OnPropertyChanged("Line7");
            }
        }
        private string _location;
        [DataMember]

        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
                OnPropertyChanged("Location");
            }
        }

        private bool? _showInSurplusList;
        [DataMember]

        public bool? ShowInSurplusList
        {
            get
            {
                return _showInSurplusList;
            }
            set
            {
                _showInSurplusList = value;
                OnPropertyChanged("ShowInSurplusList");
            }
        }
        private decimal? _bidCredit;
        [DataMember]

        public decimal? BidCredit
        {
            get
            {
                return _bidCredit;
            }
            set
            {
                _bidCredit = value;
                OnPropertyChanged("BidCredit");
            }
        }
        private decimal? _openingBid;
        [DataMember]

        public decimal? OpeningBid
        {
            get
            {
                return _openingBid;
            }
            set
            {
                _openingBid = value;
                OnPropertyChanged("OpeningBid");
            }
        }
        private string _onlineAuctionStatus;
        [DataMember]

        public string OnlineAuctionStatus
        {
            get
            {
                return _onlineAuctionStatus;
            }
            set
            {
                _onlineAuctionStatus = value;
                OnPropertyChanged("OnlineAuctionStatus");
            }
        }
        private string _onlineAuctionKey;
        [DataMember]

        public string OnlineAuctionKey
        {
            get
            {
                return _onlineAuctionKey;
            }
            set
            {
                _onlineAuctionKey = value;
                OnPropertyChanged("OnlineAuctionKey");
            }
        }
        private bool? _onlineAuctionNeedToSend;
        [DataMember]

        public bool? OnlineAuctionNeedToSend
        {
            get
            {
                return _onlineAuctionNeedToSend;
            }
            set
            {
                _onlineAuctionNeedToSend = value;
                OnPropertyChanged("OnlineAuctionNeedToSend");
            }
        }
        private int? _pagesToRecord;
        [DataMember]
        public int? PagesToRecord
        {
            get
            {
                return _pagesToRecord;
            }
            set
            {
                _pagesToRecord = value;
                OnPropertyChanged("PagesToRecord");
            }
        }
        /// <summary>
        /// Adding to or removing from these collections raises the collection's own
        /// CollectionChanged event but never passes through OnPropertyChanged. Assigning a new
        /// collection through these auto-property setters does not either, so neither action marks
        /// the case dirty.
        /// </summary>
        [DataMember]
        public virtual ObservableCollection<Party> Parties { get; set; }
        [DataMember]
        public virtual ObservableCollection<Document> Documents { get; set; }
        [DataMember]
        public virtual ObservableCollection<Note> Notes { get; set; }
        [DataMember]
        public virtual ObservableCollection<Task> Tasks { get; set; }
        [DataMember]
        public virtual ObservableCollection<CaseFee> CaseFees { get; set; }
        [DataMember]
        public virtual ObservableCollection<CaseAuctionDate> CaseAuctionDates { get; set; }
        [DataMember]
        public virtual ObservableCollection<CaseReceipt> CaseReceipts { get; set; }
        [DataMember]
        public virtual ObservableCollection<CaseCheckRequest> CaseCheckRequests { get; set; }
        #endregion
        /// <summary>
        /// Dirty becomes true on the first scalar setter call and stays true until some caller
        /// assigns false. Its own setter only stores the value and raises no event, so clearing it
        /// notifies nobody.
        /// </summary>
        private bool _dirty;
        public bool Dirty
        {
            get
            {
                return _dirty;
            }
            set
            {
                _dirty = value;
            }
        }
        /// <summary>
        /// Central notification step used by every scalar setter. It does not compare old and new
        /// values, so assigning the same value again still marks the case dirty and notifies
        /// listeners.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event is raised, so a handler that reads Dirty during
            // PropertyChanged already sees true.
            Dirty = true;
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException. The check skips only the raise and leaves the Dirty update
            // above in place.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }

        }
        /// <summary>
        /// Returns the text produced by Serializer.SerializeResponse for this instance. The exact
        /// layout of that text is decided by the Serializer, not by this method.
        /// </summary>
        public string ToXML()
        {
            string strXML;
            // GetType returns the runtime type, so an instance of a class derived from Case is
            // serialized as that derived type rather than as Case.
            Type type = GetType();

            strXML = Serializer.SerializeResponse(this, type);

            return strXML;
        }

        /// <summary>
        /// Writes the XML to a temp file first and then copies it to the target name. If the write
        /// fails, no partial file appears under that name.
        /// </summary>
        public void SaveToXML(string file)
        {
            string strXML = ToXML();
            // Path.GetTempFileName creates an empty file with a unique name in the temp folder and
            // returns its path. WriteAllText then replaces that file's contents with the XML.
            string tempFile = Path.GetTempFileName();
            File.WriteAllText(tempFile, strXML);
            // File.Copy replaces a file already at the target, so saving again overwrites it.
            File.Copy(tempFile, file, true);
            // This line runs only when both the write and the copy succeeded. If WriteAllText or
            // Copy throws, the exception leaves the method before this line is reached.
            File.Delete(tempFile);
        }
        /// <summary>
        /// Builds a new Case from XML text through the same Serializer that ToXML uses, so text
        /// produced by ToXML is the expected input. What happens on malformed or empty text is
        /// decided by Serializer.DeserializeResponse.
        /// </summary>
        public static Case LoadXML(string xml)
        {
            Case case_obj = Serializer.DeserializeResponse<Case>(xml);
            return case_obj;
        }
        /// <summary>
        /// Reads the whole file into memory with File.ReadAllText, then deserializes it the same
        /// way LoadXML does. A missing file surfaces as FileNotFoundException from ReadAllText
        /// before the Serializer is reached.
        /// </summary>
        public static Case LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<Case>(File.ReadAllText(file));
        }
    }
}
