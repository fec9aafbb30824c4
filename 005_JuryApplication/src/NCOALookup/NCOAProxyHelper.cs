/*
 * Builds a client for the address lookup service, using the same five-minute timeouts and maximum
 * size limits as the image service binding. It chooses transport security for HTTPS addresses and
 * retries building the client when that fails.
 */
using Jury.Domain.Entities;
using System;
using System.ServiceModel;


namespace NCOALookup
{
    public class NCOAProxyHelper
    {
        public static global::NCOALookupClient GetNCOAService(string endpoint)
        {

            EndpointAddress endpointAddress = new EndpointAddress(endpoint);
            BasicHttpBinding binding;
            // The address goes through NullSafeTrimToLower before it is compared with "https", so
            // an address written in upper case still selects transport security.
            if (endpoint.NullSafeTrimToLower().StartsWith("https"))
            {
                binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
            }
            else
            {
                binding = new BasicHttpBinding();
            }
            binding.CloseTimeout = new TimeSpan(0, 5, 0);
            binding.OpenTimeout = new TimeSpan(0, 5, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 5, 0);
            binding.SendTimeout = new TimeSpan(0, 5, 0);
            binding.MaxBufferPoolSize = System.Int32.MaxValue;
            binding.MaxBufferSize = System.Int32.MaxValue;
            binding.MaxReceivedMessageSize = System.Int32.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            // Building the client is tried up to four times. Each failure raises the counter, and
            // the fourth failure is thrown again inside a new exception with the same message.
            int counter = 0;
            while (true)
            {
                try
                {
                    return new NCOALookupClient(binding, endpointAddress);
                }
                catch (Exception ex)
                {
                    counter++; if (counter > 3) throw new Exception(ex.Message, ex);
                }
            }
        }
    }
}
