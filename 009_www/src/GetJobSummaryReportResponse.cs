[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class GetJobSummaryReportResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetJobSummaryReportResponse", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.GetJobSummaryReportResponseBody Body;
    
    public GetJobSummaryReportResponse() {
    }
    
    public GetJobSummaryReportResponse(www.serviceobjects.com.GetJobSummaryReportResponseBody Body) {
        this.Body = Body;
    }
}
