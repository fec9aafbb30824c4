// Stand-in for the outside address services' hosts: opens the address-validation service at
// <baseAddress>AddressValidation3 and the change-of-address service at <baseAddress>DOTSNCOALive,
// both as SOAP 1.1 (BasicHttpBinding), the binding the clients of NCOALookup build. A moves file (see
// MoveList) gives the change-of-address service the moves it answers.
using System;
using System.ServiceModel;

namespace AddressServices
{
    public class AddressServicesHost : IDisposable
    {
        private readonly ServiceHost _addressValidation;
        private readonly ServiceHost _ncoa;

        public AddressServicesHost(string baseAddress, string licenseKey, string movesFile = null)
        {
            if (!baseAddress.EndsWith("/")) baseAddress += "/";
            AddressValidationEndpoint = baseAddress + "AddressValidation3";
            NCOAEndpoint = baseAddress + "DOTSNCOALive";
            _addressValidation = new ServiceHost(new AddressValidation3Service(licenseKey));
            _addressValidation.AddServiceEndpoint(typeof(IAddressValidation3Service), Binding(), AddressValidationEndpoint);
            _ncoa = new ServiceHost(new DOTSNCOALiveService(licenseKey, string.IsNullOrEmpty(movesFile) ? null : new MoveList(movesFile)));
            _ncoa.AddServiceEndpoint(typeof(IDOTSNCOALiveService), Binding(), NCOAEndpoint);
        }

        public string AddressValidationEndpoint { get; }
        public string NCOAEndpoint { get; }

        public void Open()
        {
            _addressValidation.Open();
            _ncoa.Open();
        }

        public void Dispose()
        {
            foreach (var host in new[] { _addressValidation, _ncoa })
            {
                if (host.State == CommunicationState.Opened) host.Close(); else host.Abort();
            }
        }

        private static BasicHttpBinding Binding()
        {
            // a batch of up to 500 addresses is larger than the default 64 KB message limit
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return binding;
        }
    }
}
