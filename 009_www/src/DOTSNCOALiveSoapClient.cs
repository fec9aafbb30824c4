[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public partial class DOTSNCOALiveSoapClient : System.ServiceModel.ClientBase<DOTSNCOALiveSoap>, DOTSNCOALiveSoap {
    
    public DOTSNCOALiveSoapClient() {
    }
    
    public DOTSNCOALiveSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    RunNCOALiveResponse DOTSNCOALiveSoap.RunNCOALive(RunNCOALiveRequest request) {
        return base.Channel.RunNCOALive(request);
    }
    
    public www.serviceobjects.com.NCOAAddressResponse RunNCOALive(www.serviceobjects.com.NCOAAddress[] Addresses, string JobId, string LicenseKey) {
        RunNCOALiveRequest inValue = new RunNCOALiveRequest();
        inValue.Body = new www.serviceobjects.com.RunNCOALiveRequestBody();
        inValue.Body.Addresses = Addresses;
        inValue.Body.JobId = JobId;
        inValue.Body.LicenseKey = LicenseKey;
        RunNCOALiveResponse retVal = ((DOTSNCOALiveSoap)(this)).RunNCOALive(inValue);
        return retVal.Body.RunNCOALiveResult;
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<RunNCOALiveResponse> DOTSNCOALiveSoap.RunNCOALiveAsync(RunNCOALiveRequest request) {
        return base.Channel.RunNCOALiveAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetCASSSummaryReportResponse DOTSNCOALiveSoap.GetCASSSummaryReport(GetCASSSummaryReportRequest request) {
        return base.Channel.GetCASSSummaryReport(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetCASSSummaryReportResponse> DOTSNCOALiveSoap.GetCASSSummaryReportAsync(GetCASSSummaryReportRequest request) {
        return base.Channel.GetCASSSummaryReportAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetNCOALinkSummaryReportResponse DOTSNCOALiveSoap.GetNCOALinkSummaryReport(GetNCOALinkSummaryReportRequest request) {
        return base.Channel.GetNCOALinkSummaryReport(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetNCOALinkSummaryReportResponse> DOTSNCOALiveSoap.GetNCOALinkSummaryReportAsync(GetNCOALinkSummaryReportRequest request) {
        return base.Channel.GetNCOALinkSummaryReportAsync(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    GetJobSummaryReportResponse DOTSNCOALiveSoap.GetJobSummaryReport(GetJobSummaryReportRequest request) {
        return base.Channel.GetJobSummaryReport(request);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetJobSummaryReportResponse> DOTSNCOALiveSoap.GetJobSummaryReportAsync(GetJobSummaryReportRequest request) {
        return base.Channel.GetJobSummaryReportAsync(request);
    }
}
