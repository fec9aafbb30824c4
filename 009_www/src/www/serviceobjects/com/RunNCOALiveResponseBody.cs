namespace www.serviceobjects.com {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Namespace="http://www.serviceobjects.com")]
    public partial class RunNCOALiveResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public NCOAAddressResponse RunNCOALiveResult;
        
        public RunNCOALiveResponseBody() {
        }
        
        public RunNCOALiveResponseBody(NCOAAddressResponse RunNCOALiveResult) {
            this.RunNCOALiveResult = RunNCOALiveResult;
        }
    }
}
