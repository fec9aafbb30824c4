namespace www.serviceobjects.com {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Diagnostics", Namespace="http://www.serviceobjects.com")]
    public partial class Diagnostics : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string ReliabilityField;
        
        private string ServiceFlagsField;
        
        private string DiscountCodeField;
        
        private string DiscountDescriptionField;
        
        private string StatusCodeField;
        
        private string StatusDescriptionField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string Reliability {
            get {
                return this.ReliabilityField;
            }
            set {
                this.ReliabilityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string ServiceFlags {
            get {
                return this.ServiceFlagsField;
            }
            set {
                this.ServiceFlagsField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string DiscountCode {
            get {
                return this.DiscountCodeField;
            }
            set {
                this.DiscountCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string DiscountDescription {
            get {
                return this.DiscountDescriptionField;
            }
            set {
                this.DiscountDescriptionField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string StatusCode {
            get {
                return this.StatusCodeField;
            }
            set {
                this.StatusCodeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string StatusDescription {
            get {
                return this.StatusDescriptionField;
            }
            set {
                this.StatusDescriptionField = value;
            }
        }
    }
}
