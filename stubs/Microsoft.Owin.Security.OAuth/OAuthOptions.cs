// Stand-in for Microsoft.Owin.Security.OAuth's OAuthAuthorizationServerOptions and
// OAuthBearerAuthenticationOptions.
using System;
using Microsoft.Owin.Security.Infrastructure;

namespace Microsoft.Owin.Security.OAuth
{
    public class OAuthAuthorizationServerOptions
    {
        /// <summary>When false, the token endpoint answers only requests that came over https.</summary>
        public bool AllowInsecureHttp { get; set; }
        public PathString TokenEndpointPath { get; set; }
        public TimeSpan AccessTokenExpireTimeSpan { get; set; } = TimeSpan.FromMinutes(20);
        public OAuthAuthorizationServerProvider Provider { get; set; } = new OAuthAuthorizationServerProvider();
        public IAuthenticationTokenProvider RefreshTokenProvider { get; set; }
        public string AuthenticationType { get; set; } = OAuthDefaults.AuthenticationType;
    }

    /// <summary>
    /// Katana's options also hold the provider, token format, realm and authentication mode, which
    /// this stub lacks.
    /// </summary>
    public class OAuthBearerAuthenticationOptions
    {
        public string AuthenticationType { get; set; } = OAuthDefaults.AuthenticationType;
    }

    public static class OAuthDefaults
    {
        public const string AuthenticationType = "Bearer";
    }
}
