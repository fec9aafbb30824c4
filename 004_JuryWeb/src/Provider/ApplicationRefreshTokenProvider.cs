/*
 * Issues and redeems refresh tokens that are the serialized authentication ticket itself, with a
 * 30-minute sliding lifetime.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Owin.Security.Infrastructure;

namespace Jury.Web.Provider
{
    // refresh token provider
    public class ApplicationRefreshTokenProvider : IAuthenticationTokenProvider
    {
        /// <summary>
        /// The synchronous members block on the async versions, which contain no awaits and so
        /// finish before returning.
        /// </summary>
        public void Create(AuthenticationTokenCreateContext context)
        {
            CreateAsync(context).GetAwaiter().GetResult();
        }


        public async Task CreateAsync(AuthenticationTokenCreateContext context)
        {
            context.Ticket.Properties.ExpiresUtc = DateTime.UtcNow.AddMinutes(30);

            context.SetToken(context.SerializeTicket());
        }


        public void Receive(AuthenticationTokenReceiveContext context)
        {
            ReceiveAsync(context).GetAwaiter().GetResult();
        }


        public async Task ReceiveAsync(AuthenticationTokenReceiveContext context)
        {
            context.DeserializeTicket(context.Token);
            // An unreadable token leaves Ticket null and gets 403 "Invalid Token"; an expired one
            // gets 403 "Unauthorized".
            if (context.Ticket == null)
            {
                context.Response.StatusCode = 403;
                context.Response.ContentType = "application/json";
                context.Response.ReasonPhrase = "Invalid Token";
                return;
            }

            // A ticket without ExpiresUtc passes this check, because comparing a null
            // DateTimeOffset? gives false, and then receives an expiry below.
            if (context.Ticket.Properties.ExpiresUtc <= DateTime.UtcNow)
            {
                context.Response.StatusCode = 403;
                context.Response.ContentType = "application/json";
                context.Response.ReasonPhrase = "Unauthorized";
                return;
            }

            // Each redemption pushes expiry 30 minutes past now: redeemed at 10:00, the ticket is
            // valid until 10:30.
            context.Ticket.Properties.ExpiresUtc = DateTime.UtcNow.AddMinutes(30);

            context.SetTicket(context.Ticket);

        }

    }
}
