namespace Jury.Domain.Entities
{
    /// <summary>
    /// A way a receipt can be paid (cash, check, escrow, ...), found by ProgramControl.
    /// </summary>
    public class PaymentType
    {
        public long Id { get; set; }

        public string ProgramControl { get; set; }
    }
}
