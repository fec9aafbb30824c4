/*
 * A minimal container that maps each contract type to one implementation type and builds objects
 * by reflection, resolving constructor parameters recursively through the same map. Only the
 * unkeyed Register and Resolve work; every keyed or injector overload throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Jury.ServiceAgent.IOC
{
    public class SimpleIoCContaier : IIOCContainer
    {
        private readonly IDictionary<Type, Type> types = new Dictionary<Type, Type>();

        public void Register<TContract, TImplementation>()
        {
            // Registering a contract again replaces its implementation.
            this.types[typeof (TContract)] = typeof (TImplementation);
        }

        public T Resolve<T>()
        {
            return (T) this.Resolve(typeof (T));
        }

        public object Resolve(Type contract)
        {
            // An unregistered contract throws KeyNotFoundException, including one reached as a
            // constructor parameter.
            Type implementation = this.types[contract];
            // Uses the first public constructor that reflection returns. A new instance is made on
            // every call, so nothing is shared between resolves.
            ConstructorInfo constructor = implementation.GetConstructors()[0];
            ParameterInfo[] constructorParameters = constructor.GetParameters();

            if (constructorParameters.Length == 0)
                return Activator.CreateInstance(implementation);

            var parameters = new List<object>(constructorParameters.Length);
            foreach (ParameterInfo parameterInfo in constructorParameters)
            {
                parameters.Add(this.Resolve(parameterInfo.ParameterType));
            }

            return constructor.Invoke(parameters.ToArray());
        }

        public void Register<TContract, TImplementation>(string key)
        {
            throw new NotSupportedException();
        }

        public object Resolve(Type contract, string key)
        {
            throw new NotSupportedException();
        }

        public T Resolve<T>(string key)
        {
            throw new NotSupportedException();
        }

        public void Register<TContract, TImplementation>(params object[] injectors)
        {
            throw new NotSupportedException();
        }


        public void Register<TContract, TImplementation>(string key, params object[] injectors)
        {
            throw new NotSupportedException();
        }
    }
}
