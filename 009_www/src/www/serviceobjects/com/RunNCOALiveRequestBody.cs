namespace www.serviceobjects.com {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Namespace="http://www.serviceobjects.com")]
    public partial class RunNCOALiveRequestBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public NCOAAddress[] Addresses;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string JobId;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string LicenseKey;
        
        public RunNCOALiveRequestBody() {
        }
        
        public RunNCOALiveRequestBody(NCOAAddress[] Addresses, string JobId, string LicenseKey) {
            this.Addresses = Addresses;
            this.JobId = JobId;
            this.LicenseKey = LicenseKey;
        }
    }
}
