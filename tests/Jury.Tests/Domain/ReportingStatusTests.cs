/*
 * Checks how a juror's panel reporting status is worked out from several inputs: the panel's
 * status, the juror's panel status, excusal, office close time, grace time and panel start. Also
 * checks how the message for a reporting source is taken from that source's lookup list with the
 * appearance date filled in, or from built-in text when the list has no entry. The status lists
 * are fixed, so the tests refer to statuses by id, and id 0 matches none of them.
 */
using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Domain
{
    public class ReportingStatusTests
    {
        /// <summary>
        /// Statuses are recognised by ProgramControl, whose mixed casing here is used exactly as
        /// written; the tests pass ids 1 to 4.
        /// </summary>
        static readonly List<PanelStatus> PanelStatuses = new List<PanelStatus>
        {
            new PanelStatus { Id = 1, ProgramControl = "REQUIRED" },
            new PanelStatus { Id = 2, ProgramControl = "NotRequired" },
            new PanelStatus { Id = 3, ProgramControl = "SEATED" },
            new PanelStatus { Id = 4, ProgramControl = "CANCELLED" },
        };

        /// <summary>
        /// Juror status id 0, used below, matches none of these.
        /// </summary>
        static readonly List<PanelJurorStatus> PanelJurorStatuses = new List<PanelJurorStatus>
        {
            new PanelJurorStatus { Id = 10, ProgramControl = "SEATED" },
            new PanelJurorStatus { Id = 11, ProgramControl = "NOSHOW" },
            new PanelJurorStatus { Id = 12, ProgramControl = "PeremptoryChallenged" },
        };

        /// <summary>
        /// The panel starts at 9 AM, startInDays from today, unless start is given. Office close
        /// and grace time pass straight through and are null by default.
        /// </summary>
        static PanelReportingStatus Status(int startInDays, long panelStatusId, long panelJurorStatusId, bool excused = false, TimeSpan? officeClose = null, TimeSpan? grace = null, DateTime? start = null)
        {
            var panel = new Panel { StartDate = start ?? DateTime.Today.AddDays(startInDays).AddHours(9), PanelStatusId = panelStatusId };
            var panelJuror = new PanelJuror { PanelJurorStatusId = panelJurorStatusId };
            var poolJuror = new PoolJuror { Excused = excused };
            return ReportingStatus.GetPanelReportingStatus(poolJuror, panelJuror, panel, PanelStatuses, PanelJurorStatuses, officeClose, grace);
        }

        /// <summary>
        /// Each row gives days to start, panel status id, juror status id, excused flag and
        /// expected result. A seated juror on a required panel must appear, and no juror status
        /// means check back. Excusal comes before the panel's state, while the panel's not
        /// required, seated and cancelled states map to not required, passed and cancelled. A
        /// no-show failed to appear, a challenged juror is not required, and a panel two days ago
        /// has passed.
        /// </summary>
        [Theory]
        [InlineData(7, 1, 10, false, PanelReportingStatus.RequiredToAppear)]
        [InlineData(7, 1, 0, false, PanelReportingStatus.CheckBack)]
        [InlineData(7, 1, 10, true, PanelReportingStatus.Excused)]
        [InlineData(7, 2, 10, false, PanelReportingStatus.NotRequired)]
        [InlineData(7, 3, 10, false, PanelReportingStatus.Passed)]
        [InlineData(7, 4, 10, false, PanelReportingStatus.Cancelled)]
        [InlineData(7, 1, 11, false, PanelReportingStatus.FailedToAppear)]
        [InlineData(7, 1, 12, false, PanelReportingStatus.NotRequired)]
        [InlineData(-2, 1, 10, false, PanelReportingStatus.Passed)]
        public void Panel_status_follows_the_juror_and_panel_statuses(int startInDays, long panelStatusId, long panelJurorStatusId, bool excused, PanelReportingStatus expected)
        {
            Assert.Equal(expected, Status(startInDays, panelStatusId, panelJurorStatusId, excused));
        }

        [Fact]
        public void An_undecided_panel_must_be_attended_from_office_close_of_the_weekday_before()
        {
            // Panel status 0 means the panel is undecided. A week out with a 5 PM close, the juror
            // checks back. Tomorrow with a close of 0:00, the office close of the day before has
            // already passed, so the juror must appear.
            Assert.Equal(PanelReportingStatus.CheckBack, Status(7, 0, 0, officeClose: new TimeSpan(17, 0, 0)));
            Assert.Equal(PanelReportingStatus.RequiredToAppear, Status(1, 0, 0, officeClose: TimeSpan.Zero));
        }

        [Fact]
        public void A_panel_under_way_longer_than_the_grace_time_has_passed()
        {
            // The panel started 90 minutes ago: past a one-hour grace it has passed, but within a
            // two-hour grace the juror checks back.
            var started = DateTime.Now.AddMinutes(-90);
            Assert.Equal(PanelReportingStatus.Passed, Status(0, 1, 0, grace: TimeSpan.FromHours(1), start: started));
            Assert.Equal(PanelReportingStatus.CheckBack, Status(0, 1, 0, grace: TimeSpan.FromHours(2), start: started));
        }

        [Theory]
        [InlineData(PanelReportingSource.Web, "WebReportingStatus")]
        [InlineData(PanelReportingSource.ivr, "IVR")]
        [InlineData(PanelReportingSource.EmailOK, "EmailSubJect")]
        [InlineData(PanelReportingSource.EmailFailed, "EmailBody")]
        [InlineData(PanelReportingSource.Text, "Text")]
        public void Message_comes_from_the_sources_lookup_list_with_the_date_filled_in(PanelReportingSource source, string listName)
        {
            // A fixed start keeps the formatted text predictable.
            var start = new DateTime(2031, 3, 21, 9, 0, 0);
            var panel = new Panel { StartDate = start, PanelStatusId = 1 };
            // The only entry sits in the source's list under RequiredToAppear, which panel status
            // 1 with juror status 10 produces.
            var lookups = new LookupListRetriever(new List<LookupList>
            {
                new LookupList { ListName = listName, ListValue = "RequiredToAppear", Description = "Come on {appearancedate}" },
            });
            var settings = new Setting.Retriever(new List<Setting>());

            var message = ReportingStatus.GetPanelReportingMessage(source, new PoolJuror(), new PanelJuror { PanelJurorStatusId = 10 }, panel, null, PanelStatuses, PanelJurorStatuses, settings, lookups);

            // {appearancedate} becomes the month name, an ordinal day, the year and a 12-hour
            // time.
            Assert.Equal("Come on March 21st 2031, 09:00 AM", message);
        }

        [Fact]
        public void Message_falls_back_to_the_built_in_text()
        {
            // Panel status 2 is NotRequired and there are no lookup rows, so the built-in text is
            // used; a Retriever over null settings is accepted.
            var panel = new Panel { StartDate = DateTime.Today.AddDays(7), PanelStatusId = 2 };
            var lookups = new LookupListRetriever(new List<LookupList>());

            var message = ReportingStatus.GetPanelReportingMessage(PanelReportingSource.Web, new PoolJuror(), new PanelJuror(), panel, null, PanelStatuses, PanelJurorStatuses, new Setting.Retriever(null), lookups);

            Assert.Equal("You are not required to report at this time.", message);
        }
    }
}
