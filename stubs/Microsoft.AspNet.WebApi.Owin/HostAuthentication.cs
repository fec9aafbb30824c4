// Stand-in for Microsoft.AspNet.WebApi.Owin's HostAuthenticationFilter and
// config.SuppressDefaultHostAuthentication(): Web API ignores the principal the host found and takes
// the one an OWIN authentication middleware of the named type (for example "Bearer") finds.
using System.Net.Http;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Filters;
using System.Web.Http.Owin;
using Microsoft.Owin;

namespace System.Web.Http
{
    public class HostAuthenticationFilter : IAuthenticationFilter
    {
        private readonly string _authenticationType;

        public HostAuthenticationFilter(string authenticationType)
        {
            _authenticationType = authenticationType ?? throw new ArgumentNullException(nameof(authenticationType));
        }

        public bool AllowMultiple => true;

        public async Task AuthenticateAsync(HttpAuthenticationContext context, CancellationToken cancellationToken)
        {
            object value;
            var owinContext = context.Request.Properties.TryGetValue(HttpMessageHandlerAdapter.OwinContextKey, out value) ? value as IOwinContext : null;
            if (owinContext == null)
            {
                throw new InvalidOperationException("No OWIN context on the request: Web API must run through UseWebApi.");
            }
            var result = await owinContext.Authentication.AuthenticateAsync(_authenticationType);
            if (result?.Identity != null)
            {
                context.Principal = new ClaimsPrincipal(result.Identity);
            }
        }

        /// <summary>
        /// This stub does nothing here, while the library's filter adds its authentication type to
        /// the OWIN response challenge, so a 401 carries that middleware's challenge.
        /// </summary>
        public Task ChallengeAsync(HttpAuthenticationChallengeContext context, CancellationToken cancellationToken)
        {
            return Task.FromResult<object>(null);
        }
    }

    public static class OwinHttpConfigurationExtensions
    {
        public static void SuppressDefaultHostAuthentication(this HttpConfiguration configuration)
        {
            configuration.MessageHandlers.Insert(0, new SuppressHostPrincipalMessageHandler());
        }

        /// <summary>Starts every request with an anonymous principal.</summary>
        private class SuppressHostPrincipalMessageHandler : DelegatingHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var anonymous = new ClaimsPrincipal(new ClaimsIdentity());
                Thread.CurrentPrincipal = anonymous;
                var requestContext = request.GetRequestContext();
                if (requestContext != null)
                {
                    requestContext.Principal = anonymous;
                }
                return base.SendAsync(request, cancellationToken);
            }
        }
    }
}
