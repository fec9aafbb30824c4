[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.serviceobjects.com", ConfigurationName="DOTSNCOALiveSoap")]
public interface DOTSNCOALiveSoap {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/RunNCOALive", ReplyAction="*")]
    RunNCOALiveResponse RunNCOALive(RunNCOALiveRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/RunNCOALive", ReplyAction="*")]
    System.Threading.Tasks.Task<RunNCOALiveResponse> RunNCOALiveAsync(RunNCOALiveRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/GetCASSSummaryReport", ReplyAction="*")]
    GetCASSSummaryReportResponse GetCASSSummaryReport(GetCASSSummaryReportRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/GetCASSSummaryReport", ReplyAction="*")]
    System.Threading.Tasks.Task<GetCASSSummaryReportResponse> GetCASSSummaryReportAsync(GetCASSSummaryReportRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/GetNCOALinkSummaryReport", ReplyAction="*")]
    GetNCOALinkSummaryReportResponse GetNCOALinkSummaryReport(GetNCOALinkSummaryReportRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/GetNCOALinkSummaryReport", ReplyAction="*")]
    System.Threading.Tasks.Task<GetNCOALinkSummaryReportResponse> GetNCOALinkSummaryReportAsync(GetNCOALinkSummaryReportRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/GetJobSummaryReport", ReplyAction="*")]
    GetJobSummaryReportResponse GetJobSummaryReport(GetJobSummaryReportRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/GetJobSummaryReport", ReplyAction="*")]
    System.Threading.Tasks.Task<GetJobSummaryReportResponse> GetJobSummaryReportAsync(GetJobSummaryReportRequest request);
}
