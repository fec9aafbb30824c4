// Stand-in for DryIoc's Container: registrations of implementation types per service type, with or
// without a service key, resolved by making a new instance each time (transient) through the public
// constructor with the most parameters, whose arguments are resolved in turn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DryIoc
{
    /// <summary>How a registration of a service that already has one is handled. Only appending is offered.</summary>
    public enum IfAlreadyRegistered
    {
        /// <summary>A registration without key is added beside the others; a key may be used once per service.</summary>
        AppendNotKeyed
    }

    public enum IfUnresolved
    {
        Throw,
        ReturnDefault
    }

    /// <summary>A reuse (lifetime) of a registration. Only transient registrations (reuse null) are offered.</summary>
    public interface IReuse
    {
    }

    /// <summary>How a registration is made. Only the default (null) is offered.</summary>
    public sealed class Made
    {
        private Made()
        {
        }
    }

    /// <summary>Setup of a registration. Only the default (null) is offered.</summary>
    public abstract class Setup
    {
        private Setup()
        {
        }
    }

    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message)
            : base(message)
        {
        }
    }

    public interface IRegistrator
    {
        void Register(Type serviceType, Type implementationType, IfAlreadyRegistered ifAlreadyRegistered, object serviceKey);
        bool IsRegistered(Type serviceType, object serviceKey);
    }

    public interface IResolver
    {
        object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved);
        IEnumerable<object> ResolveMany(Type serviceType);
    }

    public interface IContainer : IRegistrator, IResolver
    {
    }

    public class Container : IContainer
    {
        private class Registration
        {
            public Type ImplementationType;
            public object ServiceKey;
        }

        private readonly Dictionary<Type, List<Registration>> _registrations = new Dictionary<Type, List<Registration>>();
        private readonly object _lock = new object();

        public void Register(Type serviceType, Type implementationType, IfAlreadyRegistered ifAlreadyRegistered, object serviceKey)
        {
            if (implementationType.IsAbstract || implementationType.IsInterface || !serviceType.IsAssignableFrom(implementationType))
            {
                throw new ContainerException($"{implementationType} cannot be registered as {serviceType}.");
            }
            lock (_lock)
            {
                List<Registration> registrations;
                if (!_registrations.TryGetValue(serviceType, out registrations))
                {
                    _registrations[serviceType] = registrations = new List<Registration>();
                }
                if (serviceKey != null && registrations.Any(r => Equals(r.ServiceKey, serviceKey)))
                {
                    throw new ContainerException($"{serviceType} is already registered with the key {serviceKey}.");
                }
                registrations.Add(new Registration { ImplementationType = implementationType, ServiceKey = serviceKey });
            }
        }

        public bool IsRegistered(Type serviceType, object serviceKey)
        {
            lock (_lock)
            {
                List<Registration> registrations;
                return _registrations.TryGetValue(serviceType, out registrations)
                    && registrations.Any(r => Equals(r.ServiceKey, serviceKey));
            }
        }

        /// <summary>
        /// With a key, the registration of that key; without, the only registration that has no key
        /// (several of them cannot be told apart and throw).
        /// </summary>
        public object Resolve(Type serviceType, object serviceKey, IfUnresolved ifUnresolved)
        {
            List<Registration> candidates;
            lock (_lock)
            {
                List<Registration> registrations;
                candidates = _registrations.TryGetValue(serviceType, out registrations)
                    ? registrations.Where(r => Equals(r.ServiceKey, serviceKey)).ToList()
                    : new List<Registration>();
            }
            if (candidates.Count == 1)
            {
                return Create(candidates[0].ImplementationType);
            }
            if (candidates.Count > 1)
            {
                throw new ContainerException($"{serviceType} has {candidates.Count} registrations without key; use a key.");
            }
            if (ifUnresolved == IfUnresolved.ReturnDefault)
            {
                return null;
            }
            throw new ContainerException(serviceKey == null
                ? $"{serviceType} is not registered."
                : $"{serviceType} is not registered with the key {serviceKey}.");
        }

        /// <summary>An instance of every registration of the service, keyed or not.</summary>
        public IEnumerable<object> ResolveMany(Type serviceType)
        {
            List<Registration> registrations;
            lock (_lock)
            {
                registrations = _registrations.TryGetValue(serviceType, out registrations) ? registrations.ToList() : new List<Registration>();
            }
            return registrations.Select(r => Create(r.ImplementationType)).ToList();
        }

        private object Create(Type implementationType)
        {
            var constructor = implementationType.GetConstructors()
                .OrderByDescending(c => c.GetParameters().Length)
                .FirstOrDefault(c => c.GetParameters().All(p => IsRegistered(p.ParameterType, null)))
                ?? throw new ContainerException($"{implementationType} has no public constructor whose parameters are all registered.");
            var arguments = constructor.GetParameters()
                .Select(p => Resolve(p.ParameterType, null, IfUnresolved.Throw))
                .ToArray();
            return constructor.Invoke(arguments);
        }
    }

    public static class Registrator
    {
        /// <summary>Registers TImplementation as TService; reuse, made and setup must be null (transient, default).</summary>
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null, Made made = null,
            Setup setup = null, IfAlreadyRegistered? ifAlreadyRegistered = null, object serviceKey = null)
            where TImplementation : TService
        {
            if (reuse != null || made != null || setup != null)
            {
                throw new NotSupportedException("Only transient registrations with the default setup are offered.");
            }
            registrator.Register(typeof(TService), typeof(TImplementation), ifAlreadyRegistered ?? IfAlreadyRegistered.AppendNotKeyed, serviceKey);
        }
    }

    public static class Resolver
    {
        public static TService Resolve<TService>(this IResolver resolver, object serviceKey, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            return (TService)resolver.Resolve(typeof(TService), serviceKey, ifUnresolved);
        }
    }
}
