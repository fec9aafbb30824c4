// Stand-in for Microsoft.Owin.Security.OAuth's bearer authentication: reads "Authorization: Bearer <token>",
// turns a token that the authorization server issued and that has not expired back into its claims, makes
// them the request's user, and answers AuthenticateAsync for its authentication type ("Bearer").
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.OAuth
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class OAuthBearerAuthenticationMiddleware
    {
        private readonly AppFunc _next;
        private readonly OAuthBearerAuthenticationOptions _options;
        /// <summary>
        /// Katana builds this format from the application's data protection provider unless the
        /// options supply one; here every instance shares the domain-wide default.
        /// </summary>
        private readonly ISecureDataFormat<AuthenticationTicket> _format = TicketDataFormat.Default;

        public OAuthBearerAuthenticationMiddleware(AppFunc next, OAuthBearerAuthenticationOptions options)
        {
            _next = next;
            _options = options;
        }

        public Task Invoke(IDictionary<string, object> environment)
        {
            var context = new OwinContext(environment);

            object value;
            var prior = environment.TryGetValue(AuthenticationManager.AuthenticateKey, out value) ? value as Func<string, Task<AuthenticateResult>> : null;
            Func<string, Task<AuthenticateResult>> authenticate = authenticationType =>
                string.Equals(authenticationType, _options.AuthenticationType, StringComparison.Ordinal)
                    ? Task.FromResult(Authenticate(context.Request))
                    : prior == null ? Task.FromResult<AuthenticateResult>(null) : prior(authenticationType);
            environment[AuthenticationManager.AuthenticateKey] = authenticate;

            var result = Authenticate(context.Request);
            if (result != null)
            {
                // The user is replaced outright here, whereas Katana's active-mode handler adds
                // the identity to any user already set.
                context.Request.User = new ClaimsPrincipal(result.Identity);
            }
            return _next(environment);
        }

        private AuthenticateResult Authenticate(IOwinRequest request)
        {
            var authorization = request.GetHeader("Authorization");
            if (authorization == null || !authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            var ticket = _format.Unprotect(authorization.Substring(7).Trim());
            if (ticket?.Identity == null || ticket.Properties.ExpiresUtc < DateTimeOffset.UtcNow)
            {
                return null;
            }
            return new AuthenticateResult(ticket.Identity);
        }
    }
}
