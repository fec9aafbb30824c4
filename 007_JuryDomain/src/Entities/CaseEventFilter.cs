/*
 * Criteria for selecting case events: an optional date range plus judge, courtroom, panel and
 * approval-type selectors.
 */
using System;

namespace Jury.Domain.Entities
{
    public class CaseEventFilter
    {

        public DateTime? StartDate { get; set; }

        public DateTime? EndDate { get; set; }

        public long JudgeId { get; set; }

        public long CourtRoomId { get; set; }

        public CaseEventAppovedType ApprovedType { get; set; }

        public long PanelId { get; set; }
    }
}
