[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="INCOALookup")]
public interface INCOALookup {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INCOALookup/ValidateAddresses", ReplyAction="http://tempuri.org/INCOALookup/ValidateAddressesResponse")]
    Jury.Domain.Entities.AddressLookupResult ValidateAddresses(Jury.Domain.Entities.AddressLookupResult result, string endpoint, string licensekey, string jobkey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INCOALookup/ValidateAddresses", ReplyAction="http://tempuri.org/INCOALookup/ValidateAddressesResponse")]
    System.Threading.Tasks.Task<Jury.Domain.Entities.AddressLookupResult> ValidateAddressesAsync(Jury.Domain.Entities.AddressLookupResult result, string endpoint, string licensekey, string jobkey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INCOALookup/ValidateDPVAddress", ReplyAction="http://tempuri.org/INCOALookup/ValidateDPVAddressResponse")]
    Jury.Domain.Entities.DPVLookupResult ValidateDPVAddress(Jury.Domain.Entities.DPVLookupResult result, string endpoint, string licensekey, string jobkey);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/INCOALookup/ValidateDPVAddress", ReplyAction="http://tempuri.org/INCOALookup/ValidateDPVAddressResponse")]
    System.Threading.Tasks.Task<Jury.Domain.Entities.DPVLookupResult> ValidateDPVAddressAsync(Jury.Domain.Entities.DPVLookupResult result, string endpoint, string licensekey, string jobkey);
}
