// Stand-in for Microsoft.Owin.Security.Infrastructure's IAuthenticationTokenProvider and its create and
// receive contexts: the hooks through which an application makes and reads tokens (the refresh token).
using System.Threading.Tasks;

namespace Microsoft.Owin.Security.Infrastructure
{
    public interface IAuthenticationTokenProvider
    {
        void Create(AuthenticationTokenCreateContext context);
        Task CreateAsync(AuthenticationTokenCreateContext context);
        void Receive(AuthenticationTokenReceiveContext context);
        Task ReceiveAsync(AuthenticationTokenReceiveContext context);
    }

    public abstract class BaseContext
    {
        protected BaseContext(IOwinContext context)
        {
            Response = context.Response;
        }

        public IOwinResponse Response { get; }
    }

    /// <summary>Asks the provider for the token of a ticket; the token stays null when the provider sets none.</summary>
    public class AuthenticationTokenCreateContext : BaseContext
    {
        private readonly ISecureDataFormat<AuthenticationTicket> _format;

        public AuthenticationTokenCreateContext(IOwinContext context, ISecureDataFormat<AuthenticationTicket> format, AuthenticationTicket ticket)
            : base(context)
        {
            _format = format;
            Ticket = ticket;
        }

        public AuthenticationTicket Ticket { get; }
        public string Token { get; private set; }

        public string SerializeTicket() => _format.Protect(Ticket);

        public void SetToken(string token)
        {
            Token = token;
        }
    }

    /// <summary>Hands the provider a token to turn back into a ticket; the ticket stays null when the provider sets none.</summary>
    public class AuthenticationTokenReceiveContext : BaseContext
    {
        private readonly ISecureDataFormat<AuthenticationTicket> _format;

        public AuthenticationTokenReceiveContext(IOwinContext context, ISecureDataFormat<AuthenticationTicket> format, string token)
            : base(context)
        {
            _format = format;
            Token = token;
        }

        public string Token { get; }
        public AuthenticationTicket Ticket { get; private set; }

        public void DeserializeTicket(string protectedData)
        {
            Ticket = _format.Unprotect(protectedData);
        }

        public void SetTicket(AuthenticationTicket ticket)
        {
            Ticket = ticket;
        }
    }
}
