// Stand-in for Microsoft.Owin.Security.OAuth's app.UseOAuthAuthorizationServer and app.UseOAuthBearerAuthentication.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Owin.Security.OAuth;

namespace Owin
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public static class OAuthAppBuilderExtensions
    {
        public static IAppBuilder UseOAuthAuthorizationServer(this IAppBuilder app, OAuthAuthorizationServerOptions options)
        {
            Func<AppFunc, AppFunc> middleware = next => new OAuthAuthorizationServerMiddleware(next, options).Invoke;
            return app.Use(middleware);
        }

        public static IAppBuilder UseOAuthBearerAuthentication(this IAppBuilder app, OAuthBearerAuthenticationOptions options)
        {
            Func<AppFunc, AppFunc> middleware = next => new OAuthBearerAuthenticationMiddleware(next, options).Invoke;
            return app.Use(middleware);
        }
    }
}
