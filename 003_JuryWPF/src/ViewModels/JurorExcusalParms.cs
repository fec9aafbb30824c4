/*
 * A plain settings bag that carries a pool, a panel, the selected pool jurors, queue status,
 * postpone-date and permanence choices, and date-range and status flags between screens. It holds
 * no logic, so callers fill and read each property directly.
 */
using Jury.Domain.Entities;
using System;
using System.Collections.ObjectModel;

namespace Jury.WPF.ViewModels
{
    public class JurorExcusalParms
    {
        public Pool Pool { get; set; }
        public Panel Panel { get; set; }
        public ObservableCollection<PoolJuror> SelectedPoolJurors { get; set; }
        public bool AddedDocument { get; set; }
        public long? QueueStatusID { get; set; }
        public DateTime? QueuePostPoneDate { get; set; }
        public bool? QueuePermanant { get; set; }
        public bool UseMinAndMaxPoolDates { get; set; }
        public bool UseIndivPoolJurorDates { get; set; }
        public long DefaultJurorStatusForBarCodeStatusUpdate { get; set; }    
        public bool DefaultJurorStatusPermForBarCodeStatusUpdate { get; set; }     
    }
}
