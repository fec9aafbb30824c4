/*
 * Handles the OAuth password grant at the token endpoint. GrantResourceOwnerCredentials logs the
 * user on through the logon service and, on success, builds an identity with login, user id and
 * rights claims, plus properties carrying the user name and rights. TokenEndpoint copies those
 * properties into the token response, GrantRefreshToken reissues a ticket from an existing one,
 * and client authentication is accepted without a client id.
 */
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using DryIoc;
using DryIoc.WebApi;
using Jury.Domain.Entities;
using Microsoft.Owin.Security.OAuth;

namespace Jury.Web.Provider
	{
    using System;
    using System.Security.Principal;
    using Microsoft.Owin.Security;
    using Newtonsoft.Json.Linq;
    using ServiceAgent;

    public class SimpleAuthorizationServerProvider : OAuthAuthorizationServerProvider
	{
	    public override async Task GrantResourceOwnerCredentials(OAuthGrantResourceOwnerCredentialsContext context)
        {

			// Logins are refused before any credentials are checked when the active connection
			// hides web login.
			if (ConnectionSingleton.Instance.ActiveConnection.HideWebLogin)
            {
                context.SetError("invalid_grant", "This website does not allow logins.");
                return;
            }

            JuryConnection juryConnection = null;

            try
            {
                juryConnection = ServiceLocator.LogonService.Logon(
						new JuryConnection
						{
							UserName = context.UserName,
							Password = context.Password
						});
            }
            catch (System.Exception ex)
            {
                // Any logon exception is reported as server_error and the request is rejected.
                context.SetError("server_error");
                context.Rejected();
                return;
            }

            // A null connection, or a LoginAttempResult that is null or false, is treated as bad
            // credentials.
            if (juryConnection?.LoginAttempResult != true)
            {
				context.SetError("invalid_grant", "The user name or password is incorrect.");
				return;
			}

			var identity = new ClaimsIdentity(context.Options.AuthenticationType);
            AddClaims(identity, juryConnection.UserID);

            

            var props = new Microsoft.Owin.Security.AuthenticationProperties();
            
            AddProperties(props, juryConnection.UserName, juryConnection.UserID);

            var ticket = new AuthenticationTicket(identity, props);
            context.Validated(ticket);
		}

        public override Task TokenEndpoint(OAuthTokenEndpointContext context)
        {
            // Every property, including the rights added by AddProperties, becomes a field of the
            // token response JSON.
            foreach (var property in context.Properties.Dictionary)
            {
                context.AdditionalResponseParameters.Add(property.Key, property.Value);
            }

            return Task.FromResult<object>(null);
        }

        private static void AddClaims(ClaimsIdentity identity, long userid)
        {
            identity.AddClaim(new Claim("LoggedIn", "true"));
            identity.AddClaim(new Claim("UserId", userid.ToString()));

            Rights.AddClaims(identity, userid);
        }

        private static void AddProperties(AuthenticationProperties props, string username, long userid)
        {
            props.Dictionary.Add("loggedin", "true");
            props.Dictionary.Add("username", username);

            Rights.AddProperties(props, userid);
        }



        public override Task GrantRefreshToken(OAuthGrantRefreshTokenContext context)
        {
            // Keeps every existing claim and the original properties, adding one marker claim on
            // each refresh.
            var newIdentity = new ClaimsIdentity(context.Ticket.Identity);
            newIdentity.AddClaim(new Claim("newClaim", "refreshToken"));

            var newTicket = new AuthenticationTicket(newIdentity, context.Ticket.Properties);
            context.Validated(newTicket);
            return Task.FromResult<object>(null);
        }

        public override Task ValidateClientAuthentication(OAuthValidateClientAuthenticationContext context)
        {
            // Resource owner password credentials does not provide a client ID.

            context.Validated();
            return Task.FromResult<object>(null);
        }
    }
}
