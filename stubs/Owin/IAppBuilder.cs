// Stand-in for the Owin package's IAppBuilder: the object a host hands to Startup.Configuration
// to collect the middleware of the application's pipeline.
using System;

namespace Owin
{
    public interface IAppBuilder
    {
        /// <summary>
        /// Adds a middleware, given as a Func&lt;AppFunc, AppFunc&gt; where
        /// AppFunc is Func&lt;IDictionary&lt;string, object&gt;, Task&gt;.
        /// </summary>
        IAppBuilder Use(object middleware, params object[] args);

        /// <summary>Chains the middleware in the order they were added and returns the first one.</summary>
        object Build(Type returnType);
    }
}
