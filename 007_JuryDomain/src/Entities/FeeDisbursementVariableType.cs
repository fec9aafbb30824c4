namespace Jury.Domain.Entities
{
    /// <summary>
    /// Values of the Int32 VariableType of fee disbursements, matching ExpressMath.FeeVariableType.
    /// </summary>
    public static class FeeDisbursementVariableType
    {
        public const int Decimal = (int)ExpressMath.FeeVariableType.Decimal;
    }
}
