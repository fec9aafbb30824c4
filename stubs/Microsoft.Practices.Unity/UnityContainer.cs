// Stand-in for Microsoft.Practices.Unity's UnityContainer: the served Unity 5 container, with the
// register and resolve calls in the form the code makes them.
using System;
using System.Linq;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Unity
{
    public class UnityContainer : global::Unity.UnityContainer
    {
        public object Resolve(Type type)
        {
            return ((IUnityContainer)this).Resolve(type, null);
        }

        public IUnityContainer RegisterType(Type from, Type to, ITypeLifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            return ((IUnityContainer)this).RegisterType(from, to, null, lifetimeManager,
                injectionMembers.Select(t => t.Member).ToArray());
        }
    }
}
