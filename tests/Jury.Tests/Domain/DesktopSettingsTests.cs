using System;
using System.Collections.Generic;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Domain
{
    /// <summary>
    /// The settings the desktop client computes from the Setting rows, read as it reads them: a
    /// Retriever over the rows of the table.
    /// </summary>
    public class DesktopSettingsTests
    {
        static Setting.Retriever Settings(params string[] keysAndValues)
        {
            var rows = new List<Setting>();
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                rows.Add(new Setting { SettingKey = keysAndValues[i], SettingValue = keysAndValues[i + 1] });
            }
            return new Setting.Retriever(rows);
        }

        [Fact]
        public void Kiosk_restart_times_are_a_list_of_times_of_day_and_none_when_unset()
        {
            var settings = Settings("KioskRestartTimeSpans", "4:00| 12:30 PM ,later,");

            Assert.Equal(new[] { new TimeSpan(4, 0, 0), new TimeSpan(12, 30, 0) }, settings.KioskRestartTimeSpans);
            Assert.Empty(Settings().KioskRestartTimeSpans);
        }

        [Fact]
        public void A_case_event_block_runs_from_office_open_to_office_close()
        {
            var settings = Settings("OfficeOpenTime", "08:30", "OfficeCloseTime", "5:00 PM");

            Assert.Equal(8.5, settings.OfficeOpenHours);
            Assert.Equal(8.5, settings.OfficeCloseLessOpenHours);
        }

        [Fact]
        public void Check_in_levels_are_read_by_number_or_name_and_off_when_unset()
        {
            var settings = Settings("CheckInCalledOffGroupValidation", "2", "CheckInExcuseValidationType", " warn ", "AttendanceExcuseType", "3");

            Assert.Equal(CheckInCalledOffGroupCheckType.Reject, settings.CheckInCalledOffGroupValidationType);
            Assert.Equal(2, settings.CheckInCalledOffGroupValidation);
            Assert.Equal(CheckInExcuseCheckType.Warn, settings.CheckInExcuseValidationType);
            Assert.Equal(CheckInMovedToCheckType.None, settings.CheckInMovedToValidationType);
            Assert.Equal(AttendanceExcuseType.ExcuseOnPay, settings.AttendanceExcuseTypeEnum);
            Assert.Equal(0, Settings().CheckInCalledOffGroupValidation);
        }

        [Fact]
        public void The_county_logo_is_read_back_as_the_preferences_screen_stores_it()
        {
            var logo = new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };

            Assert.Equal(logo, Settings("CountyLogo", Convert.ToBase64String(logo)).GetCountyLogoBytes());
            Assert.Null(Settings("CountyLogo", "").GetCountyLogoBytes());
            Assert.Null(Settings("CountyLogo", "not base64!").GetCountyLogoBytes());
        }

        [Theory]
        [InlineData(2022, 1, 1, 1)]
        [InlineData(2022, 1, 2, 2)]
        public void Description_weeks_start_on_sunday_with_week_one_holding_january_first(int year, int month, int day, int week)
        {
            Assert.Equal(week, Settings().GetWeekOfYear(new DateTime(year, month, day)));
        }
    }
}
