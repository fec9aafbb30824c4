using System;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One excuse note waiting in the queue, with its juror and pool, as the excuse queue query
    /// returns it.
    /// </summary>
    public class ExcuseQueueItem
    {
        public string StatusDescription { get; set; }
        public DateTime? LockDate { get; set; }
        public long LockByUserId { get; set; }
        public DateTime ExcuseDate { get; set; }
        public int? ExcuseStatus { get; set; }
        public long NoteID { get; set; }
        public long PoolJurorID { get; set; }
        public string ExcuseDetails { get; set; }
        public long PoolID { get; set; }
        public string PoolDescription { get; set; }
        public long JurorID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Suffix { get; set; }
    }
}
