using System.Collections.Generic;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// What an unclaimed-funds batch works on: the uncashed checks and the juror record the
    /// unclaimed-funds check is written to.
    /// </summary>
    public class UnclaimedProcessParm
    {
        public Juror UnClaimedFundsJuror { get; set; }

        public List<UnclaimedCheck> UnclaimedChecks { get; set; }
    }
}
