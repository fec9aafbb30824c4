#pragma warning disable 1591

namespace www.serviceobjects.com {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddressCandidate", Namespace="http://www.serviceobjects.com")]
    public partial class DPVAddress : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AddressField;
        
        private string CityField;
        
        private string StateField;
        
        private string ZipField;
        
        private string Address2Field;
        
        private string BarcodeDigitsField;
        
        private string CarrierRouteField;
        
        private string CongressCodeField;
        
        private string CountyCodeField;
        
        private string CountyNameField;
        
        private string FragmentHouseField;
        
        private string FragmentPreDirField;
        
        private string FragmentStreetField;
        
        private string FragmentSuffixField;
        
        private string FragmentPostDirField;
        
        private string FragmentUnitField;
        
        private string FragmentField;
        
        private string FragmentPMBPrefixField;
        
        private string FragmentPMBNumberField;
        
        private string DPVField;
        
        private string DPVDescField;
        
        private string DPVNotesField;
        
        private string DPVNotesDescField;
        
        private string CorrectionsField;
        
        private string CorrectionsDescField;
        
        private string DebugField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip {
            get {
                return this.ZipField;
            }
            set {
                this.ZipField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Address2 {
            get {
                return this.Address2Field;
            }
            set {
                this.Address2Field = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string BarcodeDigits {
            get {
                return this.BarcodeDigitsField;
            }
            set {
                this.BarcodeDigitsField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string CarrierRoute {
            get {
                return this.CarrierRouteField;
            }
            set {
                this.CarrierRouteField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string CongressCode {
            get {
                return this.CongressCodeField;
            }
            set {
                this.CongressCodeField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string CountyCode {
            get {
                return this.CountyCodeField;
            }
            set {
                this.CountyCodeField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string CountyName {
            get {
                return this.CountyNameField;
            }
            set {
                this.CountyNameField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string FragmentHouse {
            get {
                return this.FragmentHouseField;
            }
            set {
                this.FragmentHouseField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string FragmentPreDir {
            get {
                return this.FragmentPreDirField;
            }
            set {
                this.FragmentPreDirField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string FragmentStreet {
            get {
                return this.FragmentStreetField;
            }
            set {
                this.FragmentStreetField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string FragmentSuffix {
            get {
                return this.FragmentSuffixField;
            }
            set {
                this.FragmentSuffixField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string FragmentPostDir {
            get {
                return this.FragmentPostDirField;
            }
            set {
                this.FragmentPostDirField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string FragmentUnit {
            get {
                return this.FragmentUnitField;
            }
            set {
                this.FragmentUnitField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string Fragment {
            get {
                return this.FragmentField;
            }
            set {
                this.FragmentField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string FragmentPMBPrefix {
            get {
                return this.FragmentPMBPrefixField;
            }
            set {
                this.FragmentPMBPrefixField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string FragmentPMBNumber {
            get {
                return this.FragmentPMBNumberField;
            }
            set {
                this.FragmentPMBNumberField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string DPV {
            get {
                return this.DPVField;
            }
            set {
                this.DPVField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string DPVDesc {
            get {
                return this.DPVDescField;
            }
            set {
                this.DPVDescField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string DPVNotes {
            get {
                return this.DPVNotesField;
            }
            set {
                this.DPVNotesField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string DPVNotesDesc {
            get {
                return this.DPVNotesDescField;
            }
            set {
                this.DPVNotesDescField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string Corrections {
            get {
                return this.CorrectionsField;
            }
            set {
                this.CorrectionsField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string CorrectionsDesc {
            get {
                return this.CorrectionsDescField;
            }
            set {
                this.CorrectionsDescField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=25)]
        public string Debug {
            get {
                return this.DebugField;
            }
            set {
                this.DebugField = value;
            }
        }
    }
		
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CityStateZipInfo", Namespace="http://www.serviceobjects.com")]
    public partial class CityStateZipInfo : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string CityField;
        
        private string StateField;
        
        private string ZipField;
        
        private string GeneralDeliveryServiceField;
        
        private string POBoxServiceField;
        
        private string StreetServiceField;
        
        private string RRHCServiceField;
        
        private string UrbanizationServiceField;
        
        private string POBoxRangeLowField;
        
        private string POBoxRangeHighField;
        
        private string IsUniqueZipCodeField;
        
        private string DebugField;
		
		[global::System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip {
            get {
                return this.ZipField;
            }
            set {
                this.ZipField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string GeneralDeliveryService {
            get {
                return this.GeneralDeliveryServiceField;
            }
            set {
                this.GeneralDeliveryServiceField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string POBoxService {
            get {
                return this.POBoxServiceField;
            }
            set {
                this.POBoxServiceField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string StreetService {
            get {
                return this.StreetServiceField;
            }
            set {
                this.StreetServiceField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string RRHCService {
            get {
                return this.RRHCServiceField;
            }
            set {
                this.RRHCServiceField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string UrbanizationService {
            get {
                return this.UrbanizationServiceField;
            }
            set {
                this.UrbanizationServiceField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string POBoxRangeLow {
            get {
                return this.POBoxRangeLowField;
            }
            set {
                this.POBoxRangeLowField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string POBoxRangeHigh {
            get {
                return this.POBoxRangeHighField;
            }
            set {
                this.POBoxRangeHighField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string IsUniqueZipCode {
            get {
                return this.IsUniqueZipCodeField;
            }
            set {
                this.IsUniqueZipCodeField = value;
            }
        }
		
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Debug {
            get {
                return this.DebugField;
            }
            set {
                this.DebugField = value;
            }
        }
    }
}

#pragma warning restore 1591
