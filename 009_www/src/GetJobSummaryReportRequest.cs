[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class GetJobSummaryReportRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GetJobSummaryReport", Namespace="http://www.serviceobjects.com", Order=0)]
    public www.serviceobjects.com.GetJobSummaryReportRequestBody Body;
    
    public GetJobSummaryReportRequest() {
    }
    
    public GetJobSummaryReportRequest(www.serviceobjects.com.GetJobSummaryReportRequestBody Body) {
        this.Body = Body;
    }
}
