// Stand-in for Microsoft.AspNet.WebApi.Owin's HttpMessageHandlerAdapter: the middleware that hands an
// OWIN request to Web API as an HttpRequestMessage (through an HttpServer) and writes the
// HttpResponseMessage back into the OWIN environment.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;
using Microsoft.Owin;

namespace System.Web.Http.Owin
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class HttpMessageHandlerAdapter
    {
        /// <summary>The request property under which the OWIN context travels with an HttpRequestMessage.</summary>
        public const string OwinContextKey = "MS_OwinContext";

        private readonly AppFunc _next;
        private readonly HttpMessageInvoker _invoker;

        public HttpMessageHandlerAdapter(AppFunc next, HttpMessageHandler handler)
        {
            _next = next;
            _invoker = new HttpMessageInvoker(handler, false);
        }

        public async Task Invoke(IDictionary<string, object> environment)
        {
            var owinContext = new OwinContext(environment);
            var owinRequest = owinContext.Request;

            using (var request = new HttpRequestMessage(new HttpMethod(owinRequest.Method), owinRequest.Uri))
            {
                var body = owinRequest.Body;
                if (body != null && (!body.CanSeek || body.Length > 0))
                {
                    request.Content = new StreamContent(body);
                }
                foreach (var header in owinRequest.Headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                    {
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                request.Properties[OwinContextKey] = owinContext;
                IPAddress remote;
                request.SetRequestContext(new HttpRequestContext
                {
                    Principal = owinRequest.User,
                    IsLocal = IPAddress.TryParse(owinRequest.RemoteIpAddress ?? "", out remote) && IPAddress.IsLoopback(remote),
                    VirtualPathRoot = owinRequest.PathBase.HasValue ? owinRequest.PathBase.Value : "/",
                    Url = new UrlHelper(request)
                });

                // Web API's answer is always written back and _next is never called, whereas the
                // library's adapter hands a request that matched no route on to the next
                // middleware.
                using (var response = await _invoker.SendAsync(request, owinContext.Environment.TryGetValue("owin.CallCancelled", out var cancel) && cancel is CancellationToken ? (CancellationToken)cancel : CancellationToken.None))
                {
                    var owinResponse = owinContext.Response;
                    owinResponse.StatusCode = (int)response.StatusCode;
                    owinResponse.ReasonPhrase = response.ReasonPhrase;
                    var headers = response.Headers.AsEnumerable();
                    if (response.Content != null)
                    {
                        headers = headers.Concat(response.Content.Headers);
                    }
                    foreach (var header in headers)
                    {
                        owinResponse.Headers[header.Key] = header.Value.ToArray();
                    }
                    if (response.Content != null)
                    {
                        await response.Content.CopyToAsync(owinResponse.Body);
                    }
                }
            }
        }
    }
}
