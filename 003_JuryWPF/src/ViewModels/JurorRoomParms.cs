/*
 * Pool ID, close flag and optional report that JurorRoomViewModel reads to drive its refresh loop.
 */
using Jury.Domain.Entities;

namespace Jury.WPF.ViewModels
{
    public class JurorRoomParms
    {
        public long PoolID { get; set; }
        public bool AllowClose { get; set; }
        public Report ScreenReport { get; set; }
    }
}
