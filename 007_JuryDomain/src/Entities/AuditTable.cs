/*
 * Plain data shapes for showing audit history: a table name with its list of field changes, each
 * holding a field's old and new values.
 */
using System.Collections.Generic;

namespace Jury.Domain.Entities
{
    public class AuditTable
    {
        public string TableName { get; set; }
        public IEnumerable<AuditItem> Items { get; set; }
    }

    public class AuditItem
    {
        public long Id { get; set; }
        public string AuditDisplay { get; set; }
        public string Field { get; set; }
        public string From { get; set; }
        public string To { get; set; }
    }

    
}
