[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class GetCASSSummaryReportRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCASSSummaryReport", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.GetCASSSummaryReportRequestBody Body;
    
    public GetCASSSummaryReportRequest() {
    }
    
    public GetCASSSummaryReportRequest(www.serviceobjects.com.GetCASSSummaryReportRequestBody Body) {
        this.Body = Body;
    }
}
