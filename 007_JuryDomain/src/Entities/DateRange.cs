/*
 * Holds an optional start date and an optional end date as a settable pair. Either may be null,
 * and nothing checks their order.
 */
using System;

namespace Jury.Domain.Entities
{
    public class DateRange
    {
        public DateRange()
        {
        }

        public DateRange(DateTime? start, DateTime? end)
        {
            StartDate = start;
            EndDate = end;
        }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
