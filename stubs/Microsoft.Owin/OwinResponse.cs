// Stand-in for Microsoft.Owin's IOwinResponse/OwinResponse: the response half of the OWIN environment.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Microsoft.Owin
{
    public interface IOwinResponse
    {
        int StatusCode { get; set; }
        string ReasonPhrase { get; set; }
        string ContentType { get; set; }
        IDictionary<string, string[]> Headers { get; }
        Stream Body { get; }
        Task WriteAsync(string text);
    }

    public class OwinResponse : IOwinResponse
    {
        private readonly IDictionary<string, object> _environment;

        public OwinResponse(IDictionary<string, object> environment)
        {
            _environment = environment;
        }

        public int StatusCode
        {
            get
            {
                object value;
                return _environment.TryGetValue("owin.ResponseStatusCode", out value) && value is int ? (int)value : 200;
            }
            set { _environment["owin.ResponseStatusCode"] = value; }
        }

        public string ReasonPhrase
        {
            get { return OwinContext.Get<string>(_environment, "owin.ResponseReasonPhrase"); }
            set { _environment["owin.ResponseReasonPhrase"] = value; }
        }

        public IDictionary<string, string[]> Headers => OwinContext.Get<IDictionary<string, string[]>>(_environment, "owin.ResponseHeaders");

        public string ContentType
        {
            get
            {
                string[] values;
                // Only the first value is returned here, whereas Katana joins all Content-Type
                // values with commas.
                return Headers.TryGetValue("Content-Type", out values) && values.Length > 0 ? values[0] : null;
            }
            set { Headers["Content-Type"] = new[] { value }; }
        }

        public Stream Body => OwinContext.Get<Stream>(_environment, "owin.ResponseBody");

        public Task WriteAsync(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            return Body.WriteAsync(bytes, 0, bytes.Length);
        }
    }
}
