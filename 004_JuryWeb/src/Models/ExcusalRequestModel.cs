/*
 * Data for the excusal request page: labels, whether email is required, allowed deferral days,
 * blackout dates and an optional postponement window, plus the reasons grouped for display. Each
 * group holds items and says whether a file must be uploaded; each item flags whether it needs
 * extra text, a date field or a permanent option.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;

namespace Jury.Web.Models
{
    public class ExcusalRequestModel : BaseModel
    {
        public string WebExecusalRequestPageUpload { get; set; }
        public string WebExecusalRequestPageSubmit { get; set; }
        public bool WebRequireEmailAddress { get; set; }
        public string AllowedDeferredDays { get; set; }
        public string WebExcuseSwearLabel { get; set; }
        public List<DateTime> BlackOutDates { get; set; }
        public DateTime? PostponeStartDate { get; set; }
        public DateTime? PostponeEndDate { get; set; }
        public List<ExcusalRequestGroupModel> Groups { get; set; }
    }

    public class ExcusalRequestGroupModel
    {
        public string WebGroupDescription { get; set; }
        public bool FileRequired { get; set; }
        public List<ExcusalRequestItemModel> Items { get; set; }
    }
    public class ExcusalRequestItemModel
    {
        public string ProgramControl { get; set; }
        public string WebItemDescription { get; set; }
        public bool WebRequireExtraInfo { get; set; }
        public bool DateField { get; set; }
        public bool ShowPerm { get; set; }
    }
}
