// Stand-in host (see Program.cs): the part that runs inside the application's domain. It builds the
// application, then for each HttpListener request makes the OWIN environment (keys of the OWIN
// specification) and System.Web's HttpContext.Current, as IIS would for the same request, runs the
// pipeline and writes the response.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Owin;

namespace OwinHost
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class Server : MarshalByRefObject
    {
        /// <summary>Where HttpRequest.GetOwinContext() finds the request's OWIN environment.</summary>
        private const string EnvironmentItemKey = "owin.Environment";

        private AppFunc _app;

        public void Run(HostOptions options)
        {
            var assembly = Assembly.Load(AssemblyName.GetAssemblyName(options.AssemblyFile));
            var startupType = FindStartup(assembly);

            var builder = new AppBuilder();
            var startup = Activator.CreateInstance(startupType);
            startupType.GetMethod("Configuration", new[] { typeof(IAppBuilder) }).Invoke(startup, new object[] { builder });
            _app = (AppFunc)builder.Build(typeof(AppFunc));

            var scheme = options.CertificateFile == null ? "http" : "https";
            var listener = options.CertificateFile == null
                ? new HttpListener()
                : CreateTlsListener(new X509Certificate2(options.CertificateFile, options.CertificatePassword ?? "", X509KeyStorageFlags.Exportable));
            var prefix = $"{scheme}://127.0.0.1:{options.Port}/";
            listener.Prefixes.Add(prefix);
            listener.Start();
            Console.WriteLine($"OwinHost: {startupType.FullName} listening on {prefix}");

            while (listener.IsListening)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        /// <summary>
        /// Only a class named Startup with a Configuration(IAppBuilder) method is found, and there
        /// must be exactly one; Katana's startup loader also honors the OwinStartup attribute and
        /// the owin:AppStartup appSetting, which this host does not read.
        /// </summary>
        private static Type FindStartup(Assembly assembly)
        {
            var candidates = assembly.GetTypes()
                .Where(t => t.Name == "Startup" && t.GetMethod("Configuration", new[] { typeof(IAppBuilder) }) != null)
                .ToList();
            if (candidates.Count != 1)
            {
                throw new InvalidOperationException($"{assembly.GetName().Name} has {candidates.Count} Startup classes with Configuration(IAppBuilder).");
            }
            return candidates[0];
        }

        /// <summary>Mono makes an https listener with a server certificate through Mono.Security.</summary>
        private static HttpListener CreateTlsListener(X509Certificate2 certificate)
        {
            var factory = Type.GetType("Mono.Security.Interface.MonoTlsProviderFactory, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756", true);
            var create = factory.GetMethods().Single(m => m.Name == "CreateHttpListener");
            var arguments = create.GetParameters().Select((p, i) => i == 0 ? (object)certificate : null).ToArray();
            return (HttpListener)create.Invoke(null, arguments);
        }

        private async void Serve(HttpListenerContext listenerContext)
        {
            var request = listenerContext.Request;
            var response = listenerContext.Response;
            try
            {
                // The body is read whole first, as IIS buffers it, so the pipeline reads it without waiting.
                // System.Web's view of the request (what HttpContext.Current.Request reads) is the xsp4
                // stand-in's worker request; the response goes out through the OWIN environment.
                var data = Xsp4.RequestData.From(request);
                var body = new MemoryStream(data.Body);

                var httpContext = new HttpContext(new Xsp4.WorkerRequest(data));
                httpContext.User = new GenericPrincipal(new GenericIdentity(""), new string[0]);

                var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                foreach (var name in request.Headers.AllKeys)
                {
                    requestHeaders[name] = request.Headers.GetValues(name);
                }
                var responseBody = new MemoryStream();
                var responseHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                // Here owin.CallCancelled is CancellationToken.None, so it never fires when the
                // client goes away, unlike Katana's HttpListener and SystemWeb hosts, and no
                // server.OnSendingHeaders entry is supplied as those hosts do.
                var environment = new HostEnvironment(httpContext)
                {
                    ["owin.Version"] = "1.0",
                    ["owin.CallCancelled"] = CancellationToken.None,
                    ["owin.RequestMethod"] = request.HttpMethod,
                    ["owin.RequestScheme"] = request.Url.Scheme,
                    ["owin.RequestPathBase"] = "",
                    ["owin.RequestPath"] = request.Url.AbsolutePath,
                    ["owin.RequestQueryString"] = request.Url.Query.TrimStart('?'),
                    ["owin.RequestProtocol"] = "HTTP/" + request.ProtocolVersion,
                    ["owin.RequestHeaders"] = requestHeaders,
                    ["owin.RequestBody"] = body,
                    ["owin.ResponseHeaders"] = responseHeaders,
                    ["owin.ResponseBody"] = responseBody,
                    ["server.RemoteIpAddress"] = request.RemoteEndPoint.Address.ToString(),
                    ["server.RemotePort"] = request.RemoteEndPoint.Port.ToString(),
                    ["server.LocalIpAddress"] = request.LocalEndPoint.Address.ToString(),
                    ["server.LocalPort"] = request.LocalEndPoint.Port.ToString(),
                    ["server.IsLocal"] = IPAddress.IsLoopback(request.RemoteEndPoint.Address),
                    ["server.User"] = httpContext.User
                };
                httpContext.Items[EnvironmentItemKey] = environment;

                // Mono's HttpContext.Current is CallContext.GetData("c"), which looks at the logical call context
                // first: kept there, it follows the request through every await, as it does under ASP.NET.
                CallContext.LogicalSetData("c", httpContext);
                await _app(environment);

                object status, reason;
                response.StatusCode = environment.TryGetValue("owin.ResponseStatusCode", out status) && status is int ? (int)status : 200;
                if (environment.TryGetValue("owin.ResponseReasonPhrase", out reason) && reason is string && (string)reason != "")
                {
                    response.StatusDescription = (string)reason;
                }
                // The whole response is buffered and sent only after the pipeline finishes, so any
                // Content-Length or Transfer-Encoding the application sets is dropped and the
                // length is taken from the buffer, where a real host streams the body as it is
                // written.
                foreach (var header in responseHeaders)
                {
                    if (header.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)
                        || header.Key.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    if (header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        response.ContentType = header.Value.FirstOrDefault();
                        continue;
                    }
                    foreach (var value in header.Value)
                    {
                        response.AppendHeader(header.Key, value);
                    }
                }
                response.ContentLength64 = responseBody.Length;
                responseBody.Position = 0;
                responseBody.CopyTo(response.OutputStream);
                response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"OwinHost: {request.HttpMethod} {request.Url}: {ex}");
                try
                {
                    response.StatusCode = 500;
                    response.Close();
                }
                catch (Exception)
                {
                    response.Abort();
                }
            }
        }

        public override object InitializeLifetimeService() => null;
    }

    /// <summary>The OWIN environment; "server.User" is the request's HttpContext.User, as under IIS.</summary>
    internal class HostEnvironment : Dictionary<string, object>, IDictionary<string, object>
    {
        private const string UserKey = "server.User";
        private readonly HttpContext _httpContext;

        public HostEnvironment(HttpContext httpContext)
            : base(StringComparer.Ordinal)
        {
            _httpContext = httpContext;
        }

        object IDictionary<string, object>.this[string key]
        {
            get { return this[key]; }
            set { Set(key, value); }
        }

        void IDictionary<string, object>.Add(string key, object value)
        {
            Add(key, value);
            Set(key, value);
        }

        public new object this[string key]
        {
            get { return key == UserKey ? _httpContext.User : base[key]; }
            set { Set(key, value); }
        }

        bool IDictionary<string, object>.TryGetValue(string key, out object value)
        {
            if (key == UserKey)
            {
                value = _httpContext.User;
                return true;
            }
            return TryGetValue(key, out value);
        }

        private void Set(string key, object value)
        {
            base[key] = value;
            if (key == UserKey)
            {
                _httpContext.User = value as IPrincipal;
            }
        }
    }
}
