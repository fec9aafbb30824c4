// Stand-in for Microsoft.Practices.Unity's PerResolveLifetimeManager: Unity 5's (Unity.Lifetime),
// which shares one instance within a single resolve.
namespace Microsoft.Practices.Unity
{
    public class PerResolveLifetimeManager : global::Unity.Lifetime.PerResolveLifetimeManager
    {
    }
}
