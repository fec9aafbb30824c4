// Stand-in for Microsoft.Owin.Security.OAuth's OAuthAuthorizationServerProvider and the contexts it is
// handed: the application's say at each step of a /token request.
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Owin.Security.Infrastructure;

namespace Microsoft.Owin.Security.OAuth
{
    /// <summary>Each step does nothing unless overridden, so nothing is validated by default.</summary>
    public class OAuthAuthorizationServerProvider
    {
        public virtual Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context) => Task.FromResult<object>(null);
        public virtual Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context) => Task.FromResult<object>(null);
        /// <summary>
        /// Katana's default for this step validates the context when its ticket has an
        /// authenticated identity, so refresh tokens work there without an override; this stub
        /// leaves the context unvalidated.
        /// </summary>
        public virtual Task GrantRefreshToken(OAuthGrantRefreshTokenContext context) => Task.FromResult<object>(null);
        public virtual Task TokenEndpoint(OAuthTokenEndpointContext context) => Task.FromResult<object>(null);
    }

    public abstract class BaseValidatingContext : BaseContext
    {
        protected BaseValidatingContext(IOwinContext context, OAuthAuthorizationServerOptions options)
            : base(context)
        {
            Options = options;
        }

        public OAuthAuthorizationServerOptions Options { get; }
        public bool IsValidated { get; private set; }
        public bool HasError { get; private set; }
        public string Error { get; private set; }
        public string ErrorDescription { get; private set; }

        public virtual bool Validated()
        {
            IsValidated = true;
            HasError = false;
            return true;
        }

        /// <summary>Not validated; an error set before stays the answer.</summary>
        public void Rejected()
        {
            // Katana's Rejected also sets HasError to false; this stub leaves HasError and Error
            // as they were.
            IsValidated = false;
        }

        public void SetError(string error) => SetError(error, null);

        public void SetError(string error, string errorDescription)
        {
            Error = error;
            ErrorDescription = errorDescription;
            IsValidated = false;
            HasError = true;
        }
    }

    public abstract class BaseValidatingTicketContext : BaseValidatingContext
    {
        protected BaseValidatingTicketContext(IOwinContext context, OAuthAuthorizationServerOptions options, AuthenticationTicket ticket)
            : base(context, options)
        {
            Ticket = ticket;
        }

        public AuthenticationTicket Ticket { get; private set; }

        public bool Validated(AuthenticationTicket ticket)
        {
            Ticket = ticket;
            return Validated();
        }
    }

    public class OAuthValidateClientAuthenticationContext : BaseValidatingContext
    {
        public OAuthValidateClientAuthenticationContext(IOwinContext context, OAuthAuthorizationServerOptions options)
            : base(context, options)
        {
        }
    }

    public class OAuthGrantResourceOwnerCredentialsContext : BaseValidatingTicketContext
    {
        public OAuthGrantResourceOwnerCredentialsContext(IOwinContext context, OAuthAuthorizationServerOptions options,
            string userName, string password)
            : base(context, options, null)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; }
        public string Password { get; }
    }

    /// <summary>Ticket is the one the refresh token was made from until the provider validates another.</summary>
    public class OAuthGrantRefreshTokenContext : BaseValidatingTicketContext
    {
        public OAuthGrantRefreshTokenContext(IOwinContext context, OAuthAuthorizationServerOptions options, AuthenticationTicket ticket)
            : base(context, options, ticket)
        {
        }
    }

    /// <summary>The last step before the token response is written; AdditionalResponseParameters join its JSON.</summary>
    public class OAuthTokenEndpointContext : BaseContext
    {
        public OAuthTokenEndpointContext(IOwinContext context, AuthenticationTicket ticket)
            : base(context)
        {
            Properties = ticket.Properties;
            AdditionalResponseParameters = new Dictionary<string, object>();
        }

        public AuthenticationProperties Properties { get; }
        public IDictionary<string, object> AdditionalResponseParameters { get; }
    }
}
