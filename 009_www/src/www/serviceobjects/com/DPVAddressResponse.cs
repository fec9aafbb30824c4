namespace www.serviceobjects.com {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DPVAddressResponse", Namespace="http://www.serviceobjects.com")]
    public partial class DPVAddressResponse : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private DPVAddress DPVAddressField;
        
        private AV3Error ErrorField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DPVAddress DPVAddress {
            get {
                return this.DPVAddressField;
            }
            set {
                this.DPVAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AV3Error Error {
            get {
                return this.ErrorField;
            }
            set {
                this.ErrorField = value;
            }
        }
    }
}
