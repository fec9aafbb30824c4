namespace Jury.Domain.Entities
{
    /// <summary>
    /// A party to a case. Case only keeps a collection of these.
    /// </summary>
    public class Party
    {
    }
}
