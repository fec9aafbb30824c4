/*
 * Builds a SOAP client for the file access service at a given address, with transport security
 * when the address uses HTTPS.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using Jury.Domain.Entities;
using System.Linq.Expressions;


namespace Jury.Application.ImageServiceProxy
{
    /// <summary>
    /// proxy helper for the image access service
    /// </summary>
    public static class ImageProxyHelper
    {
        /// <summary>
        /// Gets the soap image service.
        /// </summary>
        /// <param name="endPoint">The end point.</param>
        /// <returns></returns>
        public static IFileAccess GetImageService(string endPoint)
        {
            BasicHttpBinding binding = endPoint.ToUpper().StartsWith("HTTPS") ? new BasicHttpBinding(BasicHttpSecurityMode.Transport) : new BasicHttpBinding();
            EndpointAddress endpointAddress = new EndpointAddress(endPoint);

            // Open, close, receive and send each allow five minutes.
            binding.CloseTimeout = new TimeSpan(0, 5, 0);
            binding.OpenTimeout = new TimeSpan(0, 5, 0);
            binding.ReceiveTimeout = new TimeSpan(0, 5, 0);
            binding.SendTimeout = new TimeSpan(0, 5, 0);
            // The buffer, message and reader-quota limits are raised to Int32.MaxValue, so the
            // binding's default size limits do not reject file byte arrays sent by SaveFile or
            // returned by GetFile.
            binding.MaxBufferPoolSize = System.Int32.MaxValue;
            binding.MaxBufferSize = System.Int32.MaxValue;
            binding.MaxReceivedMessageSize = System.Int32.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            binding.ReaderQuotas.MaxDepth = Int32.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = Int32.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            return new FileAccessClient(binding, endpointAddress);
        }
    }
}
