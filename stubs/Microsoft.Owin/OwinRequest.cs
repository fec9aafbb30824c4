// Stand-in for Microsoft.Owin's IOwinRequest/OwinRequest: the request half of the OWIN environment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;

namespace Microsoft.Owin
{
    public interface IOwinRequest
    {
        string Method { get; }
        bool IsSecure { get; }
        PathString PathBase { get; }
        PathString Path { get; }
        IDictionary<string, string[]> Headers { get; }
        string ContentType { get; }
        Stream Body { get; }
        string RemoteIpAddress { get; }
        Uri Uri { get; }
        IPrincipal User { get; set; }
        string GetHeader(string name);
    }

    public class OwinRequest : IOwinRequest
    {
        public OwinRequest(IDictionary<string, object> environment)
        {
            Environment = environment;
        }

        private IDictionary<string, object> Environment { get; }

        public string Method => OwinContext.Get<string>(Environment, "owin.RequestMethod");
        private string Scheme => OwinContext.Get<string>(Environment, "owin.RequestScheme");
        public bool IsSecure => string.Equals(Scheme, "https", StringComparison.OrdinalIgnoreCase);
        public PathString PathBase => new PathString(OwinContext.Get<string>(Environment, "owin.RequestPathBase") ?? "");
        public PathString Path => new PathString(OwinContext.Get<string>(Environment, "owin.RequestPath") ?? "");
        /// <summary>The query string without the leading '?'.</summary>
        private string QueryString => OwinContext.Get<string>(Environment, "owin.RequestQueryString") ?? "";
        public IDictionary<string, string[]> Headers => OwinContext.Get<IDictionary<string, string[]>>(Environment, "owin.RequestHeaders");
        public string ContentType => GetHeader("Content-Type");
        public Stream Body => OwinContext.Get<Stream>(Environment, "owin.RequestBody");
        public string RemoteIpAddress => OwinContext.Get<string>(Environment, "server.RemoteIpAddress");

        public Uri Uri
        {
            get
            {
                var query = QueryString;
                // Without a Host header this stub uses "localhost", whereas Katana falls back to
                // the server's local IP address and port.
                return new Uri(Scheme + "://" + (GetHeader("Host") ?? "localhost") + PathBase.Value + Path.Value
                    + (query.Length > 0 ? "?" + query : ""));
            }
        }

        public IPrincipal User
        {
            get { return OwinContext.Get<IPrincipal>(Environment, "server.User"); }
            set { Environment["server.User"] = value; }
        }

        public string GetHeader(string name)
        {
            string[] values;
            return Headers != null && Headers.TryGetValue(name, out values) && values != null ? string.Join(",", values) : null;
        }
    }
}
