/*
 * Carries the juror, pool-juror and pool ids, and an optional preselected document into the
 * document window.
 */
namespace Jury.WPF.ViewModels
{
    public class DocumentParms
    {
        public Domain.Entities.Juror Juror { get; set; }
        public long PoolJurorId { get; set; }
        public long PoolId { get; set; }
        public Domain.Entities.Document SelectedDocument { get; set; }
    }
}
