namespace Jury.Domain.Entities
{
    /// <summary>
    /// The database version the domain entities are written for. DBChangesRepository brings a
    /// database that is behind it up to date.
    /// </summary>
    public static class DomainDBVersion
    {
        public static long DomainEntitiesVersion()
        {
            return 1;
        }
    }
}
