[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.serviceobjects.com", ConfigurationName="IAddressValidation3")]
public interface IAddressValidation3 {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETXMLRespons" +
        "e")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETXMLRespons" +
        "e")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_QUERYGETXML" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_QUERYGETXML" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETJSONRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_GETJSONRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_POSTRespo" +
        "nse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_POST(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_POSTRespo" +
        "nse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_POSTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_PUTRespo" +
        "nse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_PUTRespo" +
        "nse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_DELETE" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV_DELETE" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPVResponse" +
        "")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPVResponse" +
        "")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPVAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETXML" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_GETXML(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETXML" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_GETXMLAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_QUERYGET" +
        "XMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_QUERYGETXML(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_QUERYGET" +
        "XMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_QUERYGETXMLAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETJSONRe" +
        "sponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_GETJSON(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_GETJSONRe" +
        "sponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_GETJSONAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_POSTResp" +
        "onse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_POST(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_POSTResp" +
        "onse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_POSTAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_PUTResp" +
        "onse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_PUT(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_PUTResp" +
        "onse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_PUTAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_DELE" +
        "TEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_DELETE(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK_DELE" +
        "TEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="SuiteLinkResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_DELETEAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLKRespon" +
        "se")]
    www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLK", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithSLKRespon" +
        "se")]
    System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLKAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETXML" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETXML" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_QUERYGETX" +
        "MLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_QUERYGETX" +
        "MLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETJSON" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_GETJSON" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_POSTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_POST(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_POSTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_POSTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_PUTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_PUTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_DELE" +
        "TEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI_DELE" +
        "TEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="RDIAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDIRespons" +
        "e")]
    www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDI", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithRDIRespons" +
        "e")]
    System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDIAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETXMLRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETXMLRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_QUERYGET" +
        "XMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_QUERYGET" +
        "XMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETJSON" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_GETJSON" +
        "Response")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_POSTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_POST(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_POSTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_POSTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_PUTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_PUTRes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_DELE" +
        "TEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches_DELE" +
        "TEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesResponse" +
        "")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatches", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesResponse" +
        "")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_GETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_GETXML(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_GETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_GETXMLAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_QUERYGETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_QUERYGETXML(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_QUERYGETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_QUERYGETXMLAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_GETJSONResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_GETJSON(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_GETJSONResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_GETJSONAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_POSTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_POST(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_POSTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_POSTAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_PUTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_PUT(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_PUTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_PUTAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_DELETEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_DELETE(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLi" +
        "ne_DELETEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="PossibleMatchesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_DELETEAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLineR" +
        "esponse")]
    www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLine", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetPossibleMatchesSingleLineR" +
        "esponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLineAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_GETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_GETXML(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_GETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_GETXMLAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_QUERYGETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_QUERYGETXML(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_QUERYGETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_QUERYGETXMLAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_GETJSONResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_GETJSON(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_GETJSONResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_GETJSONAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_POSTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_POST(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_POSTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_POSTAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_PUTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_PUT(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_PUTResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_PUTAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_DELETEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_DELETE(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine" +
        "_DELETEResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="DPVAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_DELETEAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLineRes" +
        "ponse")]
    www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLine", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateAddressSingleLineRes" +
        "ponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLineAsync(string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETXMLR" +
        "esponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_GETXML(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETXMLR" +
        "esponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_GETXMLAsync(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_QUER" +
        "YGETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_QUERYGETXML(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_QUER" +
        "YGETXMLResponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_QUERYGETXMLAsync(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETJSONRe" +
        "sponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_GETJSON(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_GETJSONRe" +
        "sponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_GETJSONAsync(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_POSTRespon" +
        "se")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_POST(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_POST", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_POSTRespon" +
        "se")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_POSTAsync(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_PUTRespon" +
        "se")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_PUT(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_PUTRespon" +
        "se")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_PUTAsync(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_DELETER" +
        "esponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_DELETE(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip_DELETER" +
        "esponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="CityStateZipResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_DELETEAsync(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZipResponse" +
        "")]
    www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZip", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ValidateCityStateZipResponse" +
        "")]
    System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZipAsync(string City, string State, string Zip, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETXMLResponse" +
        "")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    www.serviceobjects.com.ParsedAddressResponse ParseAddress_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETXMLResponse" +
        "")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_QUERYGETXMLRespo" +
        "nse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    www.serviceobjects.com.ParsedAddressResponse ParseAddress_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_QUERYGETXML", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_QUERYGETXMLRespo" +
        "nse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETJSONRespons" +
        "e")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    www.serviceobjects.com.ParsedAddressResponse ParseAddress_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_GETJSONRespons" +
        "e")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_PUTRespons" +
        "e")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    www.serviceobjects.com.ParsedAddressResponse ParseAddress_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_PUT", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_PUTRespons" +
        "e")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_DELETERes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    www.serviceobjects.com.ParsedAddressResponse ParseAddress_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_DELETE", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddress_DELETERes" +
        "ponse")]
    [return: System.ServiceModel.MessageParameterAttribute(Name="ParseAddressResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddressResponse" +
        "")]
    www.serviceobjects.com.ParsedAddressResponse ParseAddress(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/ParseAddress", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/ParseAddressResponse" +
        "")]
    System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddressAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLPathRes" +
        "ponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETXMLPath(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLPathRes" +
        "ponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETXMLPathAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONPathR" +
        "esponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETJSONPath(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONPathR" +
        "esponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETJSONPathAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesResponse" +
        "")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatches(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesResponse" +
        "")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_POSTJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_POSTJSONResp" +
        "onse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatches_POSTJSON(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_POSTJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_POSTJSONResp" +
        "onse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_POSTJSONAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLQStringR" +
        "esponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETXMLQString(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETXMLQStringR" +
        "esponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETXMLQStringAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONQStri" +
        "ngResponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETJSONQString(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatches_GETJSONQStri" +
        "ngResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETJSONQStringAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETXMLQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine" +
        "_GETXMLQStringResponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETXMLQString(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETXMLQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine" +
        "_GETXMLQStringResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETXMLQStringAsync(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETJSONQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine" +
        "_GETJSONQStringResponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETJSONQString(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETJSONQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine" +
        "_GETJSONQStringResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETJSONQStringAsync(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETXMLPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_G" +
        "ETXMLPathResponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETXMLPath(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETXMLPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_G" +
        "ETXMLPathResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETXMLPathAsync(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETJSONPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_G" +
        "ETJSONPathResponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETJSONPath(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_GETJSONPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_G" +
        "ETJSONPathResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETJSONPathAsync(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLineRes" +
        "ponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLineRes" +
        "ponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLineAsync(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_POSTJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine" +
        "_POSTJSONResponse")]
    www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_POSTJSON(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine_POSTJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/GetBestMatchesSingleLine" +
        "_POSTJSONResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_POSTJSONAsync(string BusinessName, string Address, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLinesResponse")]
    www.serviceobjects.com.AddressLinesResponse FindAddressLines(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLinesResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLinesAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLQStringRe" +
        "sponse")]
    www.serviceobjects.com.AddressLinesResponse FindAddressLines_GETXMLQString(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLQStringRe" +
        "sponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GETXMLQStringAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GetJSONQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GetJSONQStri" +
        "ngResponse")]
    www.serviceobjects.com.AddressLinesResponse FindAddressLines_GetJSONQString(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GetJSONQString", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GetJSONQStri" +
        "ngResponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GetJSONQStringAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLPathRe" +
        "sponse")]
    www.serviceobjects.com.AddressLinesResponse FindAddressLines_GETXMLPath(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETXMLPathRe" +
        "sponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GETXMLPathAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETJSONPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETJSONPathRe" +
        "sponse")]
    www.serviceobjects.com.AddressLinesResponse FindAddressLines_GETJSONPath(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETJSONPath", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_GETJSONPathRe" +
        "sponse")]
    System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GETJSONPathAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_POSTJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_POSTJSONRespons" +
        "e")]
    www.serviceobjects.com.AddressLinesResponse FindAddressLines_POSTJSON(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_POSTJSON", ReplyAction="http://www.serviceobjects.com/IAddressValidation3/FindAddressLines_POSTJSONRespons" +
        "e")]
    System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_POSTJSONAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey);
}
