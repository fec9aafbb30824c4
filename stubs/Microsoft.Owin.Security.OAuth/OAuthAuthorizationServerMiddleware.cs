// Stand-in for Microsoft.Owin.Security.OAuth's authorization server: the token endpoint
// (POST TokenEndpointPath, application/x-www-form-urlencoded) with the "password" and
// "refresh_token" grants. It asks the options' Provider at each step and the RefreshTokenProvider
// for refresh tokens, and answers with the JSON token response (access_token, token_type,
// expires_in, refresh_token and the provider's additional parameters) or a JSON error with 400.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Owin.Security.Infrastructure;
using Newtonsoft.Json.Linq;

namespace Microsoft.Owin.Security.OAuth
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class OAuthAuthorizationServerMiddleware
    {
        private readonly AppFunc _next;
        private readonly OAuthAuthorizationServerOptions _options;
        /// <summary>
        /// Tickets are always protected and read with this one fixed format, where the library's
        /// server uses the options' AccessTokenFormat and RefreshTokenFormat, by default built on
        /// the app's data protection.
        /// </summary>
        private readonly ISecureDataFormat<AuthenticationTicket> _format = TicketDataFormat.Default;

        public OAuthAuthorizationServerMiddleware(AppFunc next, OAuthAuthorizationServerOptions options)
        {
            _next = next;
            _options = options;
        }

        public Task Invoke(IDictionary<string, object> environment)
        {
            var context = new OwinContext(environment);
            var request = context.Request;
            if (!_options.TokenEndpointPath.HasValue
                || request.Path != _options.TokenEndpointPath
                || !string.Equals(request.Method, "POST", StringComparison.OrdinalIgnoreCase)
                || (!_options.AllowInsecureHttp && !request.IsSecure))
            {
                return _next(environment);
            }
            return InvokeTokenEndpoint(context);
        }

        private async Task InvokeTokenEndpoint(IOwinContext context)
        {
            var contentType = context.Request.ContentType ?? "";
            if (!contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
            {
                await WriteError(context, "invalid_request", null);
                return;
            }
            var form = await ReadForm(context.Request.Body);

            var clientContext = new OAuthValidateClientAuthenticationContext(context, _options);
            await _options.Provider.ValidateClientAuthentication(clientContext);
            if (!clientContext.IsValidated)
            {
                await WriteError(context, clientContext.HasError ? clientContext.Error : "invalid_client", clientContext.ErrorDescription);
                return;
            }

            // The library's server next asks the provider's ValidateTokenRequest and can refuse
            // the request there; this stub goes straight to the grant.
            AuthenticationTicket ticket;
            var grantType = Get(form, "grant_type");
            if (grantType == "password")
            {
                var grant = new OAuthGrantResourceOwnerCredentialsContext(context, _options, Get(form, "username"), Get(form, "password"));
                await _options.Provider.GrantResourceOwnerCredentials(grant);
                if (!grant.IsValidated || grant.Ticket == null)
                {
                    await WriteError(context, grant.HasError ? grant.Error : "invalid_grant", grant.ErrorDescription);
                    return;
                }
                ticket = grant.Ticket;
            }
            else if (grantType == "refresh_token")
            {
                var receive = new AuthenticationTokenReceiveContext(context, _format, Get(form, "refresh_token") ?? "");
                if (_options.RefreshTokenProvider != null)
                {
                    await _options.RefreshTokenProvider.ReceiveAsync(receive);
                }
                else
                {
                    receive.DeserializeTicket(receive.Token);
                }
                var received = receive.Ticket;
                if (received == null || received.Properties.ExpiresUtc < DateTimeOffset.UtcNow)
                {
                    await WriteError(context, "invalid_grant", null);
                    return;
                }
                var grant = new OAuthGrantRefreshTokenContext(context, _options, received);
                await _options.Provider.GrantRefreshToken(grant);
                if (!grant.IsValidated || grant.Ticket == null)
                {
                    await WriteError(context, grant.HasError ? grant.Error : "invalid_grant", grant.ErrorDescription);
                    return;
                }
                ticket = grant.Ticket;
            }
            else
            {
                // The library also grants authorization_code and client_credentials and passes
                // other grant types to the provider's GrantCustomExtension, which this stub
                // refuses here.
                await WriteError(context, "unsupported_grant_type", null);
                return;
            }

            var issued = DateTimeOffset.UtcNow;
            ticket.Properties.IssuedUtc = issued;
            ticket.Properties.ExpiresUtc = issued.Add(_options.AccessTokenExpireTimeSpan);

            var endpoint = new OAuthTokenEndpointContext(context, ticket);
            await _options.Provider.TokenEndpoint(endpoint);

            var accessToken = _format.Protect(ticket);

            string refreshToken = null;
            if (_options.RefreshTokenProvider != null)
            {
                // The refresh token gets its own copy of the properties, so its expiry leaves the access token's alone.
                var refreshTicket = new AuthenticationTicket(ticket.Identity,
                    new AuthenticationProperties(new Dictionary<string, string>(ticket.Properties.Dictionary, StringComparer.Ordinal)));
                var create = new AuthenticationTokenCreateContext(context, _format, refreshTicket);
                await _options.RefreshTokenProvider.CreateAsync(create);
                refreshToken = create.Token;
            }

            var json = new JObject
            {
                ["access_token"] = accessToken,
                ["token_type"] = "bearer",
                ["expires_in"] = (long)(ticket.Properties.ExpiresUtc.Value - issued).TotalSeconds
            };
            if (!string.IsNullOrEmpty(refreshToken))
            {
                json["refresh_token"] = refreshToken;
            }
            foreach (var parameter in endpoint.AdditionalResponseParameters)
            {
                json[parameter.Key] = parameter.Value == null ? JValue.CreateNull() : JToken.FromObject(parameter.Value);
            }
            await WriteJson(context, 200, json);
        }

        /// <summary>A status the provider already set (as a refresh token provider may) is kept; otherwise 400.</summary>
        private static Task WriteError(IOwinContext context, string error, string description)
        {
            var json = new JObject { ["error"] = error };
            if (description != null)
            {
                json["error_description"] = description;
            }
            return WriteJson(context, context.Response.StatusCode == 200 ? 400 : context.Response.StatusCode, json);
        }

        private static Task WriteJson(IOwinContext context, int statusCode, JObject json)
        {
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = "application/json;charset=UTF-8";
            context.Response.Headers["Cache-Control"] = new[] { "no-cache" };
            context.Response.Headers["Pragma"] = new[] { "no-cache" };
            return context.Response.WriteAsync(json.ToString(Newtonsoft.Json.Formatting.None));
        }

        private static async Task<Dictionary<string, string>> ReadForm(Stream body)
        {
            string text;
            using (var reader = new StreamReader(body, Encoding.UTF8, true, 4096, true))
            {
                text = await reader.ReadToEndAsync();
            }
            var form = new Dictionary<string, string>(StringComparer.Ordinal);
            foreach (var pair in text.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                var equals = pair.IndexOf('=');
                var name = Decode(equals < 0 ? pair : pair.Substring(0, equals));
                var value = equals < 0 ? "" : Decode(pair.Substring(equals + 1));
                if (!form.ContainsKey(name))
                {
                    form[name] = value;
                }
            }
            return form;
        }

        private static string Decode(string text) => Uri.UnescapeDataString(text.Replace('+', ' '));

        private static string Get(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : null;
        }
    }
}
