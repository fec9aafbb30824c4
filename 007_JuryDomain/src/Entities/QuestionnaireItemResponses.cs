using System.Collections.Generic;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One juror's questionnaire answers, with the pool or panel record they were given for.
    /// </summary>
    public class QuestionnaireItemResponses
    {
        public PoolJuror PoolJuror { get; set; }

        public PanelJuror PanelJuror { get; set; }

        public List<QuestionnaireResponse> Responses { get; set; }

        /// <summary>
        /// The juror attached to the pool or panel record.
        /// </summary>
        public Juror Juror => PoolJuror?.Juror ?? PanelJuror?.Juror;
    }
}
