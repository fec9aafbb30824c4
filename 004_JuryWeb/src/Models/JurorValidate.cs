/*
 * Presents a juror summoned either to a pool or to a panel through one set of properties. Each
 * property takes the panel branch when a panel juror was given and the pool branch otherwise, then
 * reads the matching navigation data, returning null where that data is absent.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Jury.Domain.Entities;

namespace Jury.Web.Models
{
    public class JurorValidate
    {
        private readonly PoolJuror _poolJuror;
        private readonly PanelJuror _panelJuror;

        /// <summary>
        /// At least one argument must be non-null: with both null, IsPanel is false and JurorId or
        /// Juror dereference a null pool juror.
        /// </summary>
        public JurorValidate(PoolJuror pj, PanelJuror pnj)
        {
            _poolJuror = pj;
            _panelJuror = pnj;
        }

        public bool IsPanel => _panelJuror != null;

        public long? JurorId => IsPanel ? _panelJuror.JurorId : _poolJuror.JurorId;

        public Juror Juror => IsPanel ? _panelJuror.Juror : _poolJuror.Juror;

        public PoolJuror PoolJuror => _poolJuror;
        public PanelJuror PanelJuror => _panelJuror;

        /// <summary>
        /// True when any attendance record of the juror's panel or pool lists this juror; the Panel
        /// or Pool navigation must be loaded.
        /// </summary>
        public bool? Attendance => IsPanel
            ? _panelJuror?.Panel.PanelAttendances.Any(x => x.PanelAttendanceJurors.Any(y => y.PanelJurorId == _panelJuror.Id))
            : _poolJuror?.Pool.PoolAttendances.Any(x => x.PoolAttendanceJurors.Any(y => y.PoolJurorId == _poolJuror.Id));

        public long? QuestionnaireId => IsPanel
            ? _panelJuror?.Panel?.QuestionnaireId
            : _poolJuror?.Pool?.QuestionnaireId;

        public System.DateTime? AppearanceDate => IsPanel
            ? _panelJuror?.Panel?.StartDate
            : _poolJuror?.PoolGroup?.AppearanceDate;

        public ObservableCollection<QuestionnaireResponse> QuestionnaireResponses => IsPanel
            ? _panelJuror?.QuestionnaireResponses
            : _poolJuror?.QuestionnaireResponses;
    }
}
