/*
 * Wraps Unity behind IIOCContainer, with one UnityContainer per string key, created the first time
 * something is registered under that key. Overloads without a key use the literal key "key", and
 * every Register overload ends in the four-argument Register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Unity;

namespace Jury.ServiceAgent.IOC
{
    public class UnityIOCContainer : IIOCContainer
    {
        private readonly IDictionary<string, UnityContainer> _ContainersDictionary;

        public UnityIOCContainer()
        {
            _ContainersDictionary = new Dictionary<string, UnityContainer>();
        }

        public TService Resolve<TService>(string key)
        {
            // Throws KeyNotFoundException if nothing was ever registered under the key; an
            // unmapped type in an existing key is left to Unity.
            return (TService) _ContainersDictionary[key].Resolve(typeof (TService));
        }

        public object Resolve(Type contract, string key)
        {
            return _ContainersDictionary[key].Resolve(contract);
        }


        public T Resolve<T>()
        {
            return (T) this.Resolve(typeof (T));
        }

        public object Resolve(Type contract)
        {
            return this.Resolve(contract, "key");
        }

        
        public void Register<TFrom, TTo>()
        {
            this.Register(typeof (TFrom), typeof (TTo));
        }

        public void Register(Type TFrom, Type TTo)
        {
            this.Register(TFrom, TTo, "key", new object[] {});
        }


        public void Register(Type TFrom, Type TTo, string key, params object[] injectors)
        {
            if (!_ContainersDictionary.ContainsKey(key))
            {
                var container = new UnityContainer();
                _ContainersDictionary.Add(key, container);
            }


            // Each mapping gets a fresh PerResolveLifetimeManager. One instance is reused within a
            // single Resolve call's object graph, and each new Resolve builds new ones.
            var lifetime = new PerResolveLifetimeManager();

            if (injectors == null || injectors.Count()==0)
            {
                _ContainersDictionary[key].RegisterType(TFrom, TTo, lifetime);
            }
            else
            {
                // Only the first injector is used, and it must be a Unity InjectionMember or the
                // cast throws InvalidCastException; any further injectors are ignored.
                Object injector = injectors[0];
                var injection = (InjectionMember) injector;
                _ContainersDictionary[key].RegisterType(TFrom, TTo, lifetime, injection);
            }
        }

        public void Register<TFrom, TTo>(string key)
        {
            this.Register(typeof (TFrom), typeof (TTo), key, new object[] {});
        }

        public void Register<TFrom, TTo>(params object[] injectors)
        {
            this.Register(typeof (TFrom), typeof (TTo), "key", injectors);
        }

        public void Register<TFrom, TTo>(string key, params object[] injectors)
        {
            this.Register(typeof (TFrom), typeof (TTo), key, injectors);
        }
    }
}
