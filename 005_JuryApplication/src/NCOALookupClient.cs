using Jury.Domain.Entities;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;

[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class NCOALookupClient : System.ServiceModel.ClientBase<INCOALookup>, INCOALookup
{
    public NCOALookupClient()
    {
    }

    public NCOALookupClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
    {
    }

    public NCOALookupClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public NCOALookupClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
    {
    }

    public NCOALookupClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
    {
    }

    public AddressLookupResult ValidateAddresses(Jury.Domain.Entities.AddressLookupResult result, string endpoint, string licensekey, string jobkey)
    {
        return base.Channel.ValidateAddresses(result, endpoint, licensekey, jobkey);
    }

    public Task<AddressLookupResult> ValidateAddressesAsync(Jury.Domain.Entities.AddressLookupResult result, string endpoint, string licensekey, string jobkey)
    {
        return base.Channel.ValidateAddressesAsync(result, endpoint, licensekey, jobkey);
    }

    public DPVLookupResult ValidateDPVAddress(Jury.Domain.Entities.DPVLookupResult result, string endpoint, string licensekey, string jobkey)
    {
        return base.Channel.ValidateDPVAddress(result, endpoint, licensekey, jobkey);
    }

    public Task<DPVLookupResult> ValidateDPVAddressAsync(Jury.Domain.Entities.DPVLookupResult result, string endpoint, string licensekey, string jobkey)
    {
        return base.Channel.ValidateDPVAddressAsync(result, endpoint, licensekey, jobkey);
    }
}
