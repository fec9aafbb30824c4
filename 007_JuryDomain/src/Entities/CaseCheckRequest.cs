namespace Jury.Domain.Entities
{
    /// <summary>
    /// A check requested from a case's funds. Case only keeps a collection of these.
    /// </summary>
    public class CaseCheckRequest
    {
    }
}
