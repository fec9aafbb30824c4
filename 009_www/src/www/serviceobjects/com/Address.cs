namespace www.serviceobjects.com {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://www.serviceobjects.com")]
    public partial class Address : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Address1Field;
        
        private string Address2Field;
        
        private string CityField;
        
        private string StateField;
        
        private string ZipField;
        
        private string IsResidentialField;
        
        private string DPVField;
        
        private string DPVDescField;
        
        private string DPVNotesField;
        
        private string DPVNotesDescField;
        
        private string CorrectionsField;
        
        private string CorrectionsDescField;
        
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
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address1 {
            get {
                return this.Address1Field;
            }
            set {
                this.Address1Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2 {
            get {
                return this.Address2Field;
            }
            set {
                this.Address2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip {
            get {
                return this.ZipField;
            }
            set {
                this.ZipField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string IsResidential {
            get {
                return this.IsResidentialField;
            }
            set {
                this.IsResidentialField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string DPV {
            get {
                return this.DPVField;
            }
            set {
                this.DPVField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string DPVDesc {
            get {
                return this.DPVDescField;
            }
            set {
                this.DPVDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string DPVNotes {
            get {
                return this.DPVNotesField;
            }
            set {
                this.DPVNotesField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string DPVNotesDesc {
            get {
                return this.DPVNotesDescField;
            }
            set {
                this.DPVNotesDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string Corrections {
            get {
                return this.CorrectionsField;
            }
            set {
                this.CorrectionsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string CorrectionsDesc {
            get {
                return this.CorrectionsDescField;
            }
            set {
                this.CorrectionsDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string BarcodeDigits {
            get {
                return this.BarcodeDigitsField;
            }
            set {
                this.BarcodeDigitsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string CarrierRoute {
            get {
                return this.CarrierRouteField;
            }
            set {
                this.CarrierRouteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string CongressCode {
            get {
                return this.CongressCodeField;
            }
            set {
                this.CongressCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string CountyCode {
            get {
                return this.CountyCodeField;
            }
            set {
                this.CountyCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string CountyName {
            get {
                return this.CountyNameField;
            }
            set {
                this.CountyNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string FragmentHouse {
            get {
                return this.FragmentHouseField;
            }
            set {
                this.FragmentHouseField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string FragmentPreDir {
            get {
                return this.FragmentPreDirField;
            }
            set {
                this.FragmentPreDirField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string FragmentStreet {
            get {
                return this.FragmentStreetField;
            }
            set {
                this.FragmentStreetField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string FragmentSuffix {
            get {
                return this.FragmentSuffixField;
            }
            set {
                this.FragmentSuffixField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string FragmentPostDir {
            get {
                return this.FragmentPostDirField;
            }
            set {
                this.FragmentPostDirField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string FragmentUnit {
            get {
                return this.FragmentUnitField;
            }
            set {
                this.FragmentUnitField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string Fragment {
            get {
                return this.FragmentField;
            }
            set {
                this.FragmentField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string FragmentPMBPrefix {
            get {
                return this.FragmentPMBPrefixField;
            }
            set {
                this.FragmentPMBPrefixField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string FragmentPMBNumber {
            get {
                return this.FragmentPMBNumberField;
            }
            set {
                this.FragmentPMBNumberField = value;
            }
        }
    }
}
