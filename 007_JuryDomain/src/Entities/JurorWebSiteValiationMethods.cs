namespace Jury.Domain.Entities
{
  /// <summary>
  /// How a juror is identified on the website. NONE is the first member and therefore has value 0.
  /// </summary>
  public enum JurorWebSiteValiationMethods
  {
    NONE,
    DLNumber,
    Name,
    PoolStartDate,
    JurorIdAndName,
    /// <summary>
    /// Pool number, juror number and name.
    /// </summary>
    PoolNumber,
    DriversLicense = DLNumber,
    JurorNumber = JurorIdAndName
  }
}
