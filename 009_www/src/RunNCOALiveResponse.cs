[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class RunNCOALiveResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="RunNCOALiveResponse", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.RunNCOALiveResponseBody Body;
    
    public RunNCOALiveResponse() {
    }
    
    public RunNCOALiveResponse(www.serviceobjects.com.RunNCOALiveResponseBody Body) {
        this.Body = Body;
    }
}
