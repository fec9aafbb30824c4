// Stand-in for DryIoc.WebApi's DryIocWebApi.WithWebApi: registers the calling assembly's Web API
// controllers in the container and makes the container Web API's dependency resolver, so controllers
// and the services Web API asks for come from the container (null, Web API's own default, when the
// container has none).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;

namespace DryIoc.WebApi
{
    public static class DryIocWebApi
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IContainer WithWebApi(this IContainer container, HttpConfiguration config)
        {
            var controllerTypes = Assembly.GetCallingAssembly().GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && t.IsPublic && typeof(IHttpController).IsAssignableFrom(t));
            foreach (var controllerType in controllerTypes)
            {
                if (!container.IsRegistered(controllerType, null))
                {
                    container.Register(controllerType, controllerType, IfAlreadyRegistered.AppendNotKeyed, null);
                }
            }
            config.DependencyResolver = new DryIocDependencyResolver(container);
            return container;
        }
    }

    /// <summary>Web API's dependency resolver over a container; every scope is the container itself (transient registrations only).</summary>
    public class DryIocDependencyResolver : IDependencyResolver
    {
        private readonly IContainer _container;

        public DryIocDependencyResolver(IContainer container)
        {
            _container = container;
        }

        public object GetService(Type serviceType) => _container.Resolve(serviceType, null, IfUnresolved.ReturnDefault);

        public IEnumerable<object> GetServices(Type serviceType) => _container.ResolveMany(serviceType);

        public IDependencyScope BeginScope() => this;

        public void Dispose()
        {
        }
    }
}
