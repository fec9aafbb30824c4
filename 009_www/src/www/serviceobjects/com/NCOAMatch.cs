namespace www.serviceobjects.com {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NCOAMatch", Namespace="http://www.serviceobjects.com")]
    public partial class NCOAMatch : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameMatchField;
        
        private string AddressField;
        
        private string Address2Field;
        
        private string CityField;
        
        private string StateField;
        
        private string ZipField;
        
        private string CarrierRouteField;
        
        private string BarcodeDigitsField;
        
        private string COAFoundField;
        
        private string NCOAReturnCodeField;
        
        private string NCOAReturnCodeDescField;
        
        private string ExtendedNCOAReturnCodeField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string NameMatch {
            get {
                return this.NameMatchField;
            }
            set {
                this.NameMatchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string Address2 {
            get {
                return this.Address2Field;
            }
            set {
                this.Address2Field = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string City {
            get {
                return this.CityField;
            }
            set {
                this.CityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string State {
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string Zip {
            get {
                return this.ZipField;
            }
            set {
                this.ZipField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string CarrierRoute {
            get {
                return this.CarrierRouteField;
            }
            set {
                this.CarrierRouteField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string BarcodeDigits {
            get {
                return this.BarcodeDigitsField;
            }
            set {
                this.BarcodeDigitsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string COAFound {
            get {
                return this.COAFoundField;
            }
            set {
                this.COAFoundField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string NCOAReturnCode {
            get {
                return this.NCOAReturnCodeField;
            }
            set {
                this.NCOAReturnCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string NCOAReturnCodeDesc {
            get {
                return this.NCOAReturnCodeDescField;
            }
            set {
                this.NCOAReturnCodeDescField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string ExtendedNCOAReturnCode {
            get {
                return this.ExtendedNCOAReturnCodeField;
            }
            set {
                this.ExtendedNCOAReturnCodeField = value;
            }
        }
    }
}
