// Stand-in for Microsoft.AspNet.WebApi.Owin's app.UseWebApi(HttpConfiguration): Web API as the
// application's last middleware.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Owin;

namespace Owin
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public static class WebApiAppBuilderExtensions
    {
        public static IAppBuilder UseWebApi(this IAppBuilder app, HttpConfiguration configuration)
        {
            var server = new HttpServer(configuration);
            Func<AppFunc, AppFunc> middleware = next => new HttpMessageHandlerAdapter(next, server).Invoke;
            return app.Use(middleware);
        }
    }
}
