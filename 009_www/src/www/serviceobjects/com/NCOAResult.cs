namespace www.serviceobjects.com {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="NCOAResult", Namespace="http://www.serviceobjects.com")]
    public partial class NCOAResult : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string NameInField;
        
        private NCOAAddress RawInputAddressField;
        
        private CASSAddress CASSInputAddressField;
        
        private NCOAMatch NCOAMatchField;
        
        private Diagnostics DiagnosticsField;
        
        private string JobIdField;
        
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
        public string NameIn {
            get {
                return this.NameInField;
            }
            set {
                this.NameInField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public NCOAAddress RawInputAddress {
            get {
                return this.RawInputAddressField;
            }
            set {
                this.RawInputAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public CASSAddress CASSInputAddress {
            get {
                return this.CASSInputAddressField;
            }
            set {
                this.CASSInputAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public NCOAMatch NCOAMatch {
            get {
                return this.NCOAMatchField;
            }
            set {
                this.NCOAMatchField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public Diagnostics Diagnostics {
            get {
                return this.DiagnosticsField;
            }
            set {
                this.DiagnosticsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string JobId {
            get {
                return this.JobIdField;
            }
            set {
                this.JobIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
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
