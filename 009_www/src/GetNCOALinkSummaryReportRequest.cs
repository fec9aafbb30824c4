[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class GetNCOALinkSummaryReportRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNCOALinkSummaryReport", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.GetNCOALinkSummaryReportRequestBody Body;
    
    public GetNCOALinkSummaryReportRequest() {
    }
    
    public GetNCOALinkSummaryReportRequest(www.serviceobjects.com.GetNCOALinkSummaryReportRequestBody Body) {
        this.Body = Body;
    }
}
