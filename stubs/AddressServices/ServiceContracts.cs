// Stand-in for the outside address-validation and change-of-address services: the server side of
// the operations the clients of NCOALookup call, under the contract names, namespaces and actions of
// the generated client contracts (IAddressValidation3, DOTSNCOALiveSoap).
using System.ServiceModel;
using www.serviceobjects.com;

namespace AddressServices
{
    [ServiceContract(Namespace = "http://www.serviceobjects.com", Name = "IAddressValidation3")]
    public interface IAddressValidation3Service
    {
        [OperationContract(Action = "http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPV", ReplyAction = "http://www.serviceobjects.com/IAddressValidation3/ValidateAddressWithDPVResponse")]
        DPVAddressResponse ValidateAddressWithDPV(string Address, string Address2, string City, string State, string PostalCode, string LicenseKey);
    }

    [ServiceContract(Namespace = "http://www.serviceobjects.com", Name = "DOTSNCOALiveSoap")]
    public interface IDOTSNCOALiveService
    {
        [OperationContract(Action = "http://www.serviceobjects.com/RunNCOALive", ReplyAction = "http://www.serviceobjects.com/RunNCOALiveResponse")]
        RunNCOALiveResponse RunNCOALive(RunNCOALiveRequest request);
    }
}
