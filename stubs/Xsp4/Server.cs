// Stand-in for Mono's xsp4 web server: takes requests on HttpListener and hands each to ASP.NET's
// HttpRuntime in the application's own domain (made by ApplicationHost.CreateApplicationHost, as xsp4 does).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace Xsp4
{
    public class Server : IDisposable
    {
        private readonly string _root;
        private readonly HttpListener _listener = new HttpListener();
        private ApplicationHostProxy _host;

        public Server(string root, string address, int port)
        {
            _root = root;
            _listener.Prefixes.Add("http://" + address + ":" + port + "/");
        }

        public void Start()
        {
            // The host type must load in the application's domain, whose base is the site folder:
            // a copy of this assembly goes into its bin/ beside the application's own.
            var bin = Path.Combine(_root, "bin");
            Directory.CreateDirectory(bin);
            var self = typeof(ApplicationHostProxy).Assembly.Location;
            var copy = Path.Combine(bin, Path.GetFileName(self));
            if (!File.Exists(copy) || File.GetLastWriteTimeUtc(copy) != File.GetLastWriteTimeUtc(self))
            {
                File.Copy(self, copy, true);
            }
            _host = (ApplicationHostProxy)ApplicationHost.CreateApplicationHost(typeof(ApplicationHostProxy), "/", _root);
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            try
            {
                var answer = _host.Process(RequestData.From(context.Request));

                var response = context.Response;
                response.StatusCode = answer.Status;
                response.StatusDescription = answer.StatusDescription;
                foreach (var header in answer.Headers)
                {
                    if (string.Equals(header[0], "Content-Length", StringComparison.OrdinalIgnoreCase)) continue;
                    if (string.Equals(header[0], "Content-Type", StringComparison.OrdinalIgnoreCase)) { response.ContentType = header[1]; continue; }
                    response.Headers.Add(header[0], header[1]);
                }
                response.ContentLength64 = answer.Body.Length;
                response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
                response.Close();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { context.Response.StatusCode = 500; context.Response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
            _listener.Close();
        }
    }

    [Serializable]
    public class RequestData
    {
        public string Verb;
        public string RawUrl;
        public string Protocol;
        public string LocalAddress;
        public int LocalPort;
        public string RemoteAddress;
        public int RemotePort;
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;

        /// <summary>A copy of the listener's request, body read whole (it crosses into the application's domain).</summary>
        public static RequestData From(HttpListenerRequest request)
        {
            var data = new RequestData
            {
                Verb = request.HttpMethod,
                RawUrl = request.RawUrl,
                Protocol = "HTTP/" + request.ProtocolVersion,
                LocalAddress = request.LocalEndPoint.Address.ToString(),
                LocalPort = request.LocalEndPoint.Port,
                RemoteAddress = request.RemoteEndPoint.Address.ToString(),
                RemotePort = request.RemoteEndPoint.Port,
            };
            foreach (string name in request.Headers.AllKeys)
            {
                data.Headers.Add(new[] { name, request.Headers[name] });
            }
            using (var body = new MemoryStream())
            {
                request.InputStream.CopyTo(body);
                data.Body = body.ToArray();
            }
            return data;
        }
    }

    [Serializable]
    public class ResponseData
    {
        public int Status = 200;
        public string StatusDescription = "OK";
        public List<string[]> Headers = new List<string[]>();
        public byte[] Body;
    }

    /// <summary>Lives in the application's domain and runs each request through HttpRuntime.</summary>
    public class ApplicationHostProxy : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public ResponseData Process(RequestData request)
        {
            var worker = new WorkerRequest(request);
            System.Web.HttpRuntime.ProcessRequest(worker);
            worker.Done.WaitOne();
            return worker.Response;
        }
    }
}
