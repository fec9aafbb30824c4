[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class AddressValidation3Client : System.ServiceModel.ClientBase<IAddressValidation3>, IAddressValidation3
{
    public AddressValidation3Client()
    {
    }

    public AddressValidation3Client(string endpointConfigurationName) : 
            base(endpointConfigurationName)
    {
    }

    public AddressValidation3Client(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public AddressValidation3Client(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public AddressValidation3Client(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress)
    {
    }

    public www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_GETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }

    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_GETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_QUERYGETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_QUERYGETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_GETJSON(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_GETJSONAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_POST(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_POST(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_POSTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_POSTAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_PUT(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_PUTAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_DELETE(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPV_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV_DELETEAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressWithDPV(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPV(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressWithDPVAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithDPVAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_GETXML(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_GETXML(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_GETXMLAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_GETXMLAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_QUERYGETXML(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_QUERYGETXML(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_QUERYGETXMLAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_QUERYGETXMLAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_GETJSON(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_GETJSON(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_GETJSONAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_GETJSONAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_POST(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_POST(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }

    public System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_POSTAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_POSTAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_PUT(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_PUT(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_PUTAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_PUTAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK_DELETE(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_DELETE(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLK_DELETEAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK_DELETEAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.SuiteLinkResponse ValidateAddressWithSLK(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLK(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.SuiteLinkResponse> ValidateAddressWithSLKAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithSLKAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_GETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_GETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_QUERYGETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_QUERYGETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_GETJSON(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_GETJSONAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_POST(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_POST(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_POSTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_POSTAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_PUT(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_PUTAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_DELETE(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDI_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI_DELETEAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.RDIAddressResponse ValidateAddressWithRDI(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDI(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.RDIAddressResponse> ValidateAddressWithRDIAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ValidateAddressWithRDIAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_GETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_GETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_QUERYGETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_QUERYGETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_GETJSON(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_GETJSONAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_POST(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_POST(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_POSTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_POSTAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_PUT(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_PUTAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_DELETE(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatches_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches_DELETEAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatches(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatches(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_GETXML(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_GETXML(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_GETXMLAsync(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_GETXMLAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_QUERYGETXML(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_QUERYGETXML(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_QUERYGETXMLAsync(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_QUERYGETXMLAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_GETJSON(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_GETJSON(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_GETJSONAsync(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_GETJSONAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_POST(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_POST(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_POSTAsync(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_POSTAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_PUT(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_PUT(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_PUTAsync(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_PUTAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine_DELETE(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_DELETE(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLine_DELETEAsync(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine_DELETEAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.PossibleMatchesResponse GetPossibleMatchesSingleLine(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLine(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.PossibleMatchesResponse> GetPossibleMatchesSingleLineAsync(string Address, string LicenseKey)
    {
        return base.Channel.GetPossibleMatchesSingleLineAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_GETXML(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_GETXML(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_GETXMLAsync(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_GETXMLAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_QUERYGETXML(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_QUERYGETXML(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_QUERYGETXMLAsync(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_QUERYGETXMLAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_GETJSON(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_GETJSON(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_GETJSONAsync(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_GETJSONAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_POST(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_POST(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_POSTAsync(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_POSTAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_PUT(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_PUT(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_PUTAsync(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_PUTAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine_DELETE(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_DELETE(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLine_DELETEAsync(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine_DELETEAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.DPVAddressResponse ValidateAddressSingleLine(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLine(Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.DPVAddressResponse> ValidateAddressSingleLineAsync(string Address, string LicenseKey)
    {
        return base.Channel.ValidateAddressSingleLineAsync(Address, LicenseKey);
    }
    
    public www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_GETXML(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_GETXML(City, State, Zip, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_GETXMLAsync(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_GETXMLAsync(City, State, Zip, LicenseKey);
    }
    
    public www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_QUERYGETXML(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_QUERYGETXML(City, State, Zip, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_QUERYGETXMLAsync(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_QUERYGETXMLAsync(City, State, Zip, LicenseKey);
    }
    
    public www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_GETJSON(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_GETJSON(City, State, Zip, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_GETJSONAsync(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_GETJSONAsync(City, State, Zip, LicenseKey);
    }
    
    public www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_POST(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_POST(City, State, Zip, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_POSTAsync(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_POSTAsync(City, State, Zip, LicenseKey);
    }
    
    public www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_PUT(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_PUT(City, State, Zip, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_PUTAsync(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_PUTAsync(City, State, Zip, LicenseKey);
    }
    
    public www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip_DELETE(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_DELETE(City, State, Zip, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZip_DELETEAsync(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip_DELETEAsync(City, State, Zip, LicenseKey);
    }
    
    public www.serviceobjects.com.CityStateZipResponse ValidateCityStateZip(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZip(City, State, Zip, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.CityStateZipResponse> ValidateCityStateZipAsync(string City, string State, string Zip, string LicenseKey)
    {
        return base.Channel.ValidateCityStateZipAsync(City, State, Zip, LicenseKey);
    }
    
    public www.serviceobjects.com.ParsedAddressResponse ParseAddress_GETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_GETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_GETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_GETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.ParsedAddressResponse ParseAddress_QUERYGETXML(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_QUERYGETXML(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_QUERYGETXMLAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_QUERYGETXMLAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.ParsedAddressResponse ParseAddress_GETJSON(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_GETJSON(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_GETJSONAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_GETJSONAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.ParsedAddressResponse ParseAddress_PUT(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_PUT(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_PUTAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_PUTAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.ParsedAddressResponse ParseAddress_DELETE(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_DELETE(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddress_DELETEAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress_DELETEAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.ParsedAddressResponse ParseAddress(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddress(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.ParsedAddressResponse> ParseAddressAsync(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.ParseAddressAsync(Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETXMLPath(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETXMLPath(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETXMLPathAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETXMLPathAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETJSONPath(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETJSONPath(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETJSONPathAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETJSONPathAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatches(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatchesAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatches_POSTJSON(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_POSTJSON(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_POSTJSONAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_POSTJSONAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETXMLQString(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETXMLQString(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETXMLQStringAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETXMLQStringAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatches_GETJSONQString(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETJSONQString(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatches_GETJSONQStringAsync(string BusinessName, string Address, string Address2, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.GetBestMatches_GETJSONQStringAsync(BusinessName, Address, Address2, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETXMLQString(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETXMLQString(BusinessName, Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETXMLQStringAsync(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETXMLQStringAsync(BusinessName, Address, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETJSONQString(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETJSONQString(BusinessName, Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETJSONQStringAsync(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETJSONQStringAsync(BusinessName, Address, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETXMLPath(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETXMLPath(BusinessName, Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETXMLPathAsync(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETXMLPathAsync(BusinessName, Address, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_GETJSONPath(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETJSONPath(BusinessName, Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_GETJSONPathAsync(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_GETJSONPathAsync(BusinessName, Address, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine(BusinessName, Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLineAsync(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLineAsync(BusinessName, Address, LicenseKey);
    }
    
    public www.serviceobjects.com.BestMatchesResponse GetBestMatchesSingleLine_POSTJSON(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_POSTJSON(BusinessName, Address, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.BestMatchesResponse> GetBestMatchesSingleLine_POSTJSONAsync(string BusinessName, string Address, string LicenseKey)
    {
        return base.Channel.GetBestMatchesSingleLine_POSTJSONAsync(BusinessName, Address, LicenseKey);
    }
    
    public www.serviceobjects.com.AddressLinesResponse FindAddressLines(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLinesAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLinesAsync(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.AddressLinesResponse FindAddressLines_GETXMLQString(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GETXMLQString(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GETXMLQStringAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GETXMLQStringAsync(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.AddressLinesResponse FindAddressLines_GetJSONQString(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GetJSONQString(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GetJSONQStringAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GetJSONQStringAsync(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.AddressLinesResponse FindAddressLines_GETXMLPath(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GETXMLPath(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GETXMLPathAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GETXMLPathAsync(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.AddressLinesResponse FindAddressLines_GETJSONPath(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GETJSONPath(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_GETJSONPathAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_GETJSONPathAsync(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public www.serviceobjects.com.AddressLinesResponse FindAddressLines_POSTJSON(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_POSTJSON(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
    
    public System.Threading.Tasks.Task<www.serviceobjects.com.AddressLinesResponse> FindAddressLines_POSTJSONAsync(string Address1, string Address2, string Address3, string Address4, string Address5, string Address6, string City, string State, string PostalCode, string LicenseKey)
    {
        return base.Channel.FindAddressLines_POSTJSONAsync(Address1, Address2, Address3, Address4, Address5, Address6, City, State, PostalCode, LicenseKey);
    }
}
