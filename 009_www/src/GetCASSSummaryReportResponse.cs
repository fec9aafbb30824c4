[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class GetCASSSummaryReportResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCASSSummaryReportResponse", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.GetCASSSummaryReportResponseBody Body;
    
    public GetCASSSummaryReportResponse() {
    }
    
    public GetCASSSummaryReportResponse(www.serviceobjects.com.GetCASSSummaryReportResponseBody Body) {
        this.Body = Body;
    }
}
