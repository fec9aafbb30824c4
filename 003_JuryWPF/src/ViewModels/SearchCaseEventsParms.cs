/*
 * Carries a pool and a panel in, and carries the chosen case event and a Changed flag out.
 */
using Jury.Domain.Entities;

namespace Jury.WPF.ViewModels
{
    public class SearchCaseEventsParms
    {
        public Pool Pool { get; set; }
        public Panel Panel { get; set; }
        public CaseEvent CaseEvent { get; set; }
        public bool Changed { get; set; }
    }
}
