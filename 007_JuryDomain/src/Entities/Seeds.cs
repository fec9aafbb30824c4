namespace Jury.Domain.Entities
{
    /// <summary>
    /// Random seeds for a panel draw, comma separated.
    /// </summary>
    public class Seeds
    {
        public string SeedList { get; set; }
    }
}
