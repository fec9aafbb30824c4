/*
 * Holds four plain values, three ids and a HasPanels flag, with no behavior.
 */
namespace Jury.Domain.Entities
{
    public class PJParm
    {
        public long PoolJurorID { get; set; }
        public long PoolID { get; set; }
        public long JurorID { get; set; }
        public bool HasPanels { get; set; }
    }
}
