// Stand-in for Microsoft.Owin's IAuthenticationManager, AuthenticateResult and AuthenticationProperties.
// Authentication middleware answer AuthenticateAsync through the environment key "security.Authenticate",
// which holds a Func<string, Task<AuthenticateResult>> (each middleware wraps the one before it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Microsoft.Owin.Security
{
    public interface IAuthenticationManager
    {
        ClaimsPrincipal User { get; }
        Task<AuthenticateResult> AuthenticateAsync(string authenticationType);
    }

    public class AuthenticationManager : IAuthenticationManager
    {
        public const string AuthenticateKey = "security.Authenticate";

        private readonly IOwinContext _context;

        public AuthenticationManager(IOwinContext context)
        {
            _context = context;
        }

        public ClaimsPrincipal User
        {
            get
            {
                var user = _context.Request.User;
                return user == null ? null : user as ClaimsPrincipal ?? new ClaimsPrincipal(user);
            }
        }

        /// <summary>Asks the authentication middleware of the given type; null when none of them knows the request.</summary>
        public Task<AuthenticateResult> AuthenticateAsync(string authenticationType)
        {
            // Katana keeps a different delegate shape under this key (an array of types and a
            // callback), so middleware from Katana and from these stubs cannot answer each other.
            var authenticate = OwinContext.Get<Func<string, Task<AuthenticateResult>>>(_context.Environment, AuthenticateKey);
            return authenticate == null ? Task.FromResult<AuthenticateResult>(null) : authenticate(authenticationType);
        }
    }

    public class AuthenticateResult
    {
        /// <summary>
        /// Katana's AuthenticateResult also carries the ticket's properties and a description; here
        /// only the identity comes back, so expiry and issue times are lost.
        /// </summary>
        public AuthenticateResult(ClaimsIdentity identity)
        {
            Identity = identity;
        }

        public ClaimsIdentity Identity { get; }
    }

    /// <summary>Name/value pairs that travel with a ticket; the issue and expiry times are kept among them.</summary>
    public class AuthenticationProperties
    {
        private const string IssuedKey = ".issued";
        private const string ExpiresKey = ".expires";

        public AuthenticationProperties()
            : this(null)
        {
        }

        public AuthenticationProperties(IDictionary<string, string> dictionary)
        {
            Dictionary = dictionary ?? new Dictionary<string, string>(StringComparer.Ordinal);
        }

        public IDictionary<string, string> Dictionary { get; }

        public DateTimeOffset? IssuedUtc
        {
            get { return GetDate(IssuedKey); }
            set { SetDate(IssuedKey, value); }
        }

        public DateTimeOffset? ExpiresUtc
        {
            get { return GetDate(ExpiresKey); }
            set { SetDate(ExpiresKey, value); }
        }

        private DateTimeOffset? GetDate(string key)
        {
            string text;
            DateTimeOffset value;
            if (Dictionary.TryGetValue(key, out text)
                && DateTimeOffset.TryParseExact(text, "r", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out value))
            {
                return value;
            }
            return null;
        }

        private void SetDate(string key, DateTimeOffset? value)
        {
            if (value.HasValue)
            {
                Dictionary[key] = value.Value.ToString("r", CultureInfo.InvariantCulture);
            }
            else
            {
                Dictionary.Remove(key);
            }
        }
    }
}
