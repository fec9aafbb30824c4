namespace Jury.Domain.Entities
{
    /// <summary>
    /// An auction date set in a case. Case only keeps a collection of these.
    /// </summary>
    public class CaseAuctionDate
    {
    }
}
