// Stand-in for Microsoft.Owin's IOwinContext/OwinContext: a typed view of one request's OWIN
// environment dictionary (keys as in the OWIN specification: "owin.RequestPath", ...).
using System.Collections.Generic;
using Microsoft.Owin.Security;

namespace Microsoft.Owin
{
    public interface IOwinContext
    {
        IDictionary<string, object> Environment { get; }
        IOwinRequest Request { get; }
        IOwinResponse Response { get; }
        IAuthenticationManager Authentication { get; }
    }

    public class OwinContext : IOwinContext
    {
        public OwinContext(IDictionary<string, object> environment)
        {
            Environment = environment;
            Request = new OwinRequest(environment);
            Response = new OwinResponse(environment);
            Authentication = new AuthenticationManager(this);
        }

        public IDictionary<string, object> Environment { get; }
        public IOwinRequest Request { get; }
        public IOwinResponse Response { get; }
        public IAuthenticationManager Authentication { get; }

        internal static T Get<T>(IDictionary<string, object> environment, string key)
        {
            object value;
            // A value of another type gives default here, whereas Katana's Get casts it and so
            // throws InvalidCastException.
            return environment.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }
    }
}
