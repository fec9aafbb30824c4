namespace www.serviceobjects.com {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Namespace="http://www.serviceobjects.com")]
    public partial class GetNCOALinkSummaryReportResponseBody {
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public NCOALinkSummaryReportResponse GetNCOALinkSummaryReportResult;
        
        public GetNCOALinkSummaryReportResponseBody() {
        }
        
        public GetNCOALinkSummaryReportResponseBody(NCOALinkSummaryReportResponse GetNCOALinkSummaryReportResult) {
            this.GetNCOALinkSummaryReportResult = GetNCOALinkSummaryReportResult;
        }
    }
}
