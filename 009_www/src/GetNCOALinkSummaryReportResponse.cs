[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class GetNCOALinkSummaryReportResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNCOALinkSummaryReportResponse", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.GetNCOALinkSummaryReportResponseBody Body;
    
    public GetNCOALinkSummaryReportResponse() {
    }
    
    public GetNCOALinkSummaryReportResponse(www.serviceobjects.com.GetNCOALinkSummaryReportResponseBody Body) {
        this.Body = Body;
    }
}
