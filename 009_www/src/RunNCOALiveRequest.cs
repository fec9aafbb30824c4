[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class RunNCOALiveRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="RunNCOALive", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.RunNCOALiveRequestBody Body;
    
    public RunNCOALiveRequest() {
    }
    
    public RunNCOALiveRequest(www.serviceobjects.com.RunNCOALiveRequestBody Body) {
        this.Body = Body;
    }
}
