// Stand-in for Microsoft.Owin's AppBuilder (Microsoft.Owin.Builder): collects the middleware that
// Startup.Configuration adds (Func<AppFunc, AppFunc>, or an inline Func<IOwinContext, Func<Task>, Task>)
// and chains them; a request that no middleware answers gets 404.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Owin;
using Owin;

namespace OwinHost
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public class AppBuilder : IAppBuilder
    {
        private readonly List<Func<AppFunc, AppFunc>> _middleware = new List<Func<AppFunc, AppFunc>>();

        public IAppBuilder Use(object middleware, params object[] args)
        {
            var factory = middleware as Func<AppFunc, AppFunc>;
            var handler = middleware as Func<IOwinContext, Func<Task>, Task>;
            if (handler != null)
            {
                // An inline handler such as app.Use(LogException), which C# 10 and later bind to this method.
                factory = next => environment => handler(new OwinContext(environment), () => next(environment));
            }
            if (factory == null || (args != null && args.Length > 0))
            {
                throw new NotSupportedException("This host takes middleware as Func<AppFunc, AppFunc> or Func<IOwinContext, Func<Task>, Task> only, not " + middleware?.GetType());
            }
            _middleware.Add(factory);
            return this;
        }

        public object Build(Type returnType)
        {
            AppFunc app = environment =>
            {
                environment["owin.ResponseStatusCode"] = 404;
                return Task.FromResult<object>(null);
            };
            for (var i = _middleware.Count - 1; i >= 0; i--)
            {
                app = _middleware[i](app);
            }
            return app;
        }
    }
}
