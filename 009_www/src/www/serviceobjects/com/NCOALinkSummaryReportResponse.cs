namespace www.serviceobjects.com {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NCOALinkSummaryReportResponse", Namespace="http://www.serviceobjects.com")]
    public class NCOALinkSummaryReportResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string CustomerPAFIdField;
        
        private string MailerCompanyNameField;
        
        private string ListNameField;
        
        private string ProcessingCategoryField;
        
        private string PreProcessesPerformedFlagField;
        
        private string ConcurrentProcessesPerformedFlagField;
        
        private string PostProcessesPerformedFlagField;
        
        private string StandardOutputReturnedFlagField;
        
        private string MatchingLogicAppliedFlagField;
        
        private string DataReturnedFlagField;
        
        private string ClassOfMailField;
        
        private string DateProcessingCompletedField;
        
        private string DateListReturnedToCustomerField;
        
        private string TotalNumberOfRecordsProcessedField;
        
        private string TotalNumberOfRecordsMatchedNCOALinkField;
        
        private string TotalNumberOfRecordsMatchedANKLinkField;
        
        private string TotalNumberOfRecordsZip4CodedField;
        
        private string TotalNumberOfRecordsDPVConfirmedField;
        
        private string TotalNumberOfRecordsMatchedLACSLinkField;
        
        private string TotalNumberOfRecordsMatchedSuiteLinkField;
        
        private string MovedNewAddressProvided_00_03Field;
        
        private string MovedNewAddressProvided_04_06Field;
        
        private string MovedNewAddressProvided_07_12Field;
        
        private string MovedNewAddressProvided_13_18Field;
        
        private string MovedNewAddressProvided_19_OnField;
        
        private string MovedNoNewAddressProvided_00_03Field;
        
        private string MovedNoNewAddressProvided_04_06Field;
        
        private string MovedNoNewAddressProvided_07_12Field;
        
        private string MovedNoNewAddressProvided_13_18Field;
        
        private string MovedNoNewAddressProvided_19_OnField;
        
        private string MovedUnableToProvideNewAddress_00_03Field;
        
        private string MovedUnableToProvideNewAddress_04_06Field;
        
        private string MovedUnableToProvideNewAddress_07_12Field;
        
        private string MovedUnableToProvideNewAddress_13_18Field;
        
        private string MovedUnableToProvideNewAddress_19_OnField;
        
        private string PDFLinkField;
        
        private Error ErrorField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string CustomerPAFId {
            get {
                return this.CustomerPAFIdField;
            }
            set {
                this.CustomerPAFIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string MailerCompanyName {
            get {
                return this.MailerCompanyNameField;
            }
            set {
                this.MailerCompanyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string ListName {
            get {
                return this.ListNameField;
            }
            set {
                this.ListNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string ProcessingCategory {
            get {
                return this.ProcessingCategoryField;
            }
            set {
                this.ProcessingCategoryField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string PreProcessesPerformedFlag {
            get {
                return this.PreProcessesPerformedFlagField;
            }
            set {
                this.PreProcessesPerformedFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string ConcurrentProcessesPerformedFlag {
            get {
                return this.ConcurrentProcessesPerformedFlagField;
            }
            set {
                this.ConcurrentProcessesPerformedFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string PostProcessesPerformedFlag {
            get {
                return this.PostProcessesPerformedFlagField;
            }
            set {
                this.PostProcessesPerformedFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string StandardOutputReturnedFlag {
            get {
                return this.StandardOutputReturnedFlagField;
            }
            set {
                this.StandardOutputReturnedFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string MatchingLogicAppliedFlag {
            get {
                return this.MatchingLogicAppliedFlagField;
            }
            set {
                this.MatchingLogicAppliedFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string DataReturnedFlag {
            get {
                return this.DataReturnedFlagField;
            }
            set {
                this.DataReturnedFlagField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string ClassOfMail {
            get {
                return this.ClassOfMailField;
            }
            set {
                this.ClassOfMailField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string DateProcessingCompleted {
            get {
                return this.DateProcessingCompletedField;
            }
            set {
                this.DateProcessingCompletedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string DateListReturnedToCustomer {
            get {
                return this.DateListReturnedToCustomerField;
            }
            set {
                this.DateListReturnedToCustomerField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string TotalNumberOfRecordsProcessed {
            get {
                return this.TotalNumberOfRecordsProcessedField;
            }
            set {
                this.TotalNumberOfRecordsProcessedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string TotalNumberOfRecordsMatchedNCOALink {
            get {
                return this.TotalNumberOfRecordsMatchedNCOALinkField;
            }
            set {
                this.TotalNumberOfRecordsMatchedNCOALinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string TotalNumberOfRecordsMatchedANKLink {
            get {
                return this.TotalNumberOfRecordsMatchedANKLinkField;
            }
            set {
                this.TotalNumberOfRecordsMatchedANKLinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string TotalNumberOfRecordsZip4Coded {
            get {
                return this.TotalNumberOfRecordsZip4CodedField;
            }
            set {
                this.TotalNumberOfRecordsZip4CodedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string TotalNumberOfRecordsDPVConfirmed {
            get {
                return this.TotalNumberOfRecordsDPVConfirmedField;
            }
            set {
                this.TotalNumberOfRecordsDPVConfirmedField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string TotalNumberOfRecordsMatchedLACSLink {
            get {
                return this.TotalNumberOfRecordsMatchedLACSLinkField;
            }
            set {
                this.TotalNumberOfRecordsMatchedLACSLinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string TotalNumberOfRecordsMatchedSuiteLink {
            get {
                return this.TotalNumberOfRecordsMatchedSuiteLinkField;
            }
            set {
                this.TotalNumberOfRecordsMatchedSuiteLinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string MovedNewAddressProvided_00_03 {
            get {
                return this.MovedNewAddressProvided_00_03Field;
            }
            set {
                this.MovedNewAddressProvided_00_03Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string MovedNewAddressProvided_04_06 {
            get {
                return this.MovedNewAddressProvided_04_06Field;
            }
            set {
                this.MovedNewAddressProvided_04_06Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
        public string MovedNewAddressProvided_07_12 {
            get {
                return this.MovedNewAddressProvided_07_12Field;
            }
            set {
                this.MovedNewAddressProvided_07_12Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
        public string MovedNewAddressProvided_13_18 {
            get {
                return this.MovedNewAddressProvided_13_18Field;
            }
            set {
                this.MovedNewAddressProvided_13_18Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
        public string MovedNewAddressProvided_19_On {
            get {
                return this.MovedNewAddressProvided_19_OnField;
            }
            set {
                this.MovedNewAddressProvided_19_OnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string MovedNoNewAddressProvided_00_03 {
            get {
                return this.MovedNoNewAddressProvided_00_03Field;
            }
            set {
                this.MovedNoNewAddressProvided_00_03Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=26)]
        public string MovedNoNewAddressProvided_04_06 {
            get {
                return this.MovedNoNewAddressProvided_04_06Field;
            }
            set {
                this.MovedNoNewAddressProvided_04_06Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=27)]
        public string MovedNoNewAddressProvided_07_12 {
            get {
                return this.MovedNoNewAddressProvided_07_12Field;
            }
            set {
                this.MovedNoNewAddressProvided_07_12Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=28)]
        public string MovedNoNewAddressProvided_13_18 {
            get {
                return this.MovedNoNewAddressProvided_13_18Field;
            }
            set {
                this.MovedNoNewAddressProvided_13_18Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=29)]
        public string MovedNoNewAddressProvided_19_On {
            get {
                return this.MovedNoNewAddressProvided_19_OnField;
            }
            set {
                this.MovedNoNewAddressProvided_19_OnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=30)]
        public string MovedUnableToProvideNewAddress_00_03 {
            get {
                return this.MovedUnableToProvideNewAddress_00_03Field;
            }
            set {
                this.MovedUnableToProvideNewAddress_00_03Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=31)]
        public string MovedUnableToProvideNewAddress_04_06 {
            get {
                return this.MovedUnableToProvideNewAddress_04_06Field;
            }
            set {
                this.MovedUnableToProvideNewAddress_04_06Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=32)]
        public string MovedUnableToProvideNewAddress_07_12 {
            get {
                return this.MovedUnableToProvideNewAddress_07_12Field;
            }
            set {
                this.MovedUnableToProvideNewAddress_07_12Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=33)]
        public string MovedUnableToProvideNewAddress_13_18 {
            get {
                return this.MovedUnableToProvideNewAddress_13_18Field;
            }
            set {
                this.MovedUnableToProvideNewAddress_13_18Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=34)]
        public string MovedUnableToProvideNewAddress_19_On {
            get {
                return this.MovedUnableToProvideNewAddress_19_OnField;
            }
            set {
                this.MovedUnableToProvideNewAddress_19_OnField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=35)]
        public string PDFLink {
            get {
                return this.PDFLinkField;
            }
            set {
                this.PDFLinkField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=36)]
        public Error Error {
            get {
                return this.ErrorField;
            }
            set {
                this.ErrorField = value;
            }
        }
    }
}
