/*
 * One calendar entry for a judge and courtroom, with its date range, event type and flags.
 */
using System;

namespace Jury.Web.Models
{
    public class CalendarEvent
    {
        public long id { get; set; }
        public string judge { get; set; }
        public long judgeid { get; set; }
        public string casenumber { get; set; }
        public string description { get; set; }
        public string courtroom { get; set; }
        public long courtroomid { get; set; }
        public int requested { get; set; }
        public int supplied { get; set; }
        public bool cancelled { get; set; }
        /// <summary>
        /// Always true; the empty setter drops any incoming value, so deserialized input cannot
        /// clear it.
        /// </summary>
        public bool allDay { get { return true; } set { } }
        public DateTime start { get; set; }
        public DateTime end { get; set; }
        public string eventtype { get; set; }
        public bool editable { get; set; }
    }
}
