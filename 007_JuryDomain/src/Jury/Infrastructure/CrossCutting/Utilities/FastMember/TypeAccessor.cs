namespace Jury.Infrastructure.CrossCutting.Utilities.FastMember
{
    /// <summary>
    /// The FastMember package's TypeAccessor under the name the repositories use:
    /// TypeAccessor.Create(type) is the package's own factory and returns its accessor.
    /// </summary>
    public abstract class TypeAccessor : global::FastMember.TypeAccessor
    {
    }
}
