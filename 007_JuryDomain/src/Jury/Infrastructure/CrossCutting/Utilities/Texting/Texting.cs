using System;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Twilio.Clients;
using Twilio.Rest.Api.V2010.Account;
using Twilio.Types;

namespace Jury.Infrastructure.CrossCutting.Utilities.Texting
{
    /// <summary>
    /// Text messages through Twilio's REST API. Init takes the account from the settings
    /// (user name = account SID, password = auth token, an optional sub-account SID that the
    /// messages are sent under, and the number they are sent from) and must run before a send.
    /// </summary>
    public static class Texting
    {
        /// <summary>
        /// Where the REST calls go instead of Twilio's own host, e.g. a stand-in on this machine
        /// ("http://127.0.0.1:8089/"). Read from the appSettings key TwilioApiBaseAddress; empty
        /// means Twilio itself.
        /// </summary>
        public static string ApiBaseAddress { get; set; } = ConfigurationManager.AppSettings["TwilioApiBaseAddress"];

        private static ITwilioRestClient _client;
        private static string _fromNumber;

        public static void Init(string userName, string password, string subAccountID, string phoneNumber)
        {
            string accountSid = string.IsNullOrWhiteSpace(subAccountID) ? null : subAccountID;
            Twilio.Http.HttpClient httpClient = null;
            if (!string.IsNullOrWhiteSpace(ApiBaseAddress))
            {
                var handler = new RebaseHandler(new Uri(ApiBaseAddress)) { InnerHandler = new HttpClientHandler() };
                httpClient = new Twilio.Http.SystemNetHttpClient(new HttpClient(handler));
            }
            _client = new TwilioRestClient(userName, password, accountSid, httpClient: httpClient);
            _fromNumber = phoneNumber;
        }

        /// <summary>
        /// Sends and returns the message SID, by which later status callbacks find the message.
        /// Optionally with pictures (their URLs) and a URL that Twilio tells the delivery status.
        /// </summary>
        public static string SendText(string phone, string message, string[] mediaUrl = null, string statusCallback = null)
        {
            return MessageResource.Create(CreateOptions(phone, message, mediaUrl, statusCallback), _client).Sid;
        }

        /// <summary>
        /// Starts the send and returns at once; the result is not waited for.
        /// </summary>
        public static Task<MessageResource> SendTextAsync(string phone, string message, string[] mediaUrl = null, string statusCallback = null)
        {
            return MessageResource.CreateAsync(CreateOptions(phone, message, mediaUrl, statusCallback), _client);
        }

        private static CreateMessageOptions CreateOptions(string phone, string message, string[] mediaUrl, string statusCallback)
        {
            var options = new CreateMessageOptions(new PhoneNumber(phone)) { From = new PhoneNumber(_fromNumber), Body = message };
            if (mediaUrl != null) options.MediaUrl = mediaUrl.Select(t => new Uri(t)).ToList();
            if (!string.IsNullOrWhiteSpace(statusCallback)) options.StatusCallback = new Uri(statusCallback);
            return options;
        }

        /// <summary>
        /// Sends each request to the same path and query on ApiBaseAddress.
        /// </summary>
        private class RebaseHandler : DelegatingHandler
        {
            private readonly Uri _baseAddress;

            public RebaseHandler(Uri baseAddress)
            {
                _baseAddress = baseAddress;
            }

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                request.RequestUri = new Uri(_baseAddress, request.RequestUri.PathAndQuery);
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
