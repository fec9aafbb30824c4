/*
 * Editable FAQ content: named groups of question-and-answer items, each placed by DisplayOrder.
 * Groups and items keep a second copy of their name, question or order beside the editable value,
 * with flags for edit and show state; FAQNewItem carries the group and question for a new entry.
 */
using System.Collections.Generic;

namespace Jury.Web.Models
{

    public class FAQModel : BaseModel
    {
        public List<FAQGroup> Groups { get; set; }
    }

    public class FAQGroup
    {
        public string Name { get; set; }
        public string OriginalName { get; set; }
        public int DisplayOrder { get; set; }
        public List<FAQGroupItem> Items { get; set; }
        public bool edit { get; set; }
    }

    public class FAQGroupItem
    {
        public long Id { get; set; }
        public string Question { get; set; }
        public string OriginalQuestion { get; set; }
        public string Answer { get; set; }
        public int DisplayOrder { get; set; }
        public int OriginalDisplayOrder { get; set; }
        public bool show { get; set; }
        public bool edit { get; set; }
    }

    public class FAQNewItem
    {
        public string group { get; set; }
        public string question { get; set; }
    }
}
