namespace Jury.Domain.Entities
{
    /// <summary>
    /// Error text for a delivery-point validation result.
    /// </summary>
    public static class DPVReturnCodes
    {
        /// <summary>
        /// "Type: description" for an error that names its type; empty when there is no error or
        /// no type, so the caller falls back to the description alone.
        /// </summary>
        public static string ErrorDesc(DPVLookupResult.DPVError error)
        {
            if (!error.HasError || error.Type.IsEmpty())
            {
                return "";
            }
            return error.Type.NullSafeTrim() + ": " + error.Desc.NullSafeTrim();
        }
    }
}
