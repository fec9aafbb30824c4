// Stand-in for Microsoft.Owin's app.Use(Func<IOwinContext, Func<Task>, Task>): inline middleware that
// gets the request's context and a function that runs the rest of the pipeline.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Owin;

namespace Owin
{
    using AppFunc = Func<IDictionary<string, object>, Task>;

    public static class AppBuilderUseExtensions
    {
        public static IAppBuilder Use(this IAppBuilder app, Func<IOwinContext, Func<Task>, Task> handler)
        {
            Func<AppFunc, AppFunc> middleware = next => environment => handler(new OwinContext(environment), () => next(environment));
            return app.Use(middleware);
        }
    }
}
