/*
 * Holds, as plain settable properties, a pool, a panel, the chosen panel jurors, an action type, a
 * new panel ID and a status flag in one object.
 */
using Jury.Domain.Entities;
using System.Collections.ObjectModel;

namespace Jury.WPF.ViewModels
{
    public class PanelJurorActionsParms
    {
        public Pool Pool { get; set; }
        public Panel Panel { get; set; }
        public ObservableCollection<PanelJuror> SelectedPanelJurors { get; set; }
        public PanelJurorActionType ActionPerformed { get; set; }
        public long NewPanelID { get; set; }
        public bool SetStatus { get; set; }
    }
}
