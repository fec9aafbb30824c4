namespace Jury.Domain.Entities
{
  /// <summary>
  /// Kind of import record. The members have no explicit numbers, so reordering changes their
  /// integer values.
  /// </summary>
  public enum ImportStatusType
  {
    Regular,
    Felon,
    Death,
    Deceased = Death,
    CurrentAndReturning = Regular,
    /// <summary>
    /// The import screen's name for a regular load.
    /// </summary>
    None = Regular
  }
}
