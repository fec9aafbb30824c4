// Stand-in for Microsoft.Practices.Unity's InjectionMember and InjectionConstructor: each carries
// the Unity 5 injection member (Unity.Injection) that the container applies.
namespace Microsoft.Practices.Unity
{
    public abstract class InjectionMember
    {
        internal global::Unity.Injection.InjectionMember Member { get; set; }
    }

    /// <summary>Builds the object with the constructor that takes these values.</summary>
    public class InjectionConstructor : InjectionMember
    {
        public InjectionConstructor(params object[] parameterValues)
        {
            Member = new global::Unity.Injection.InjectionConstructor(parameterValues);
        }
    }
}
