/*
 * Checks Setting.Retriever, which reads typed values from setting rows. These include day letters,
 * numbers and flags with defaults, times of day, per-weekday lists, the selection-year date for a
 * pool, an enum read by number or name, and a list of kiosk restart times. The Settings helper
 * builds the retriever from alternating key and value strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Domain
{
    public class SettingRetrieverTests
    {
        /// <summary>
        /// Reads the strings two at a time as key then value, so it expects an even count.
        /// </summary>
        static Setting.Retriever Settings(params string[] keysAndValues)
        {
            var rows = new List<Setting>();
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                rows.Add(new Setting { SettingKey = keysAndValues[i], SettingValue = keysAndValues[i + 1] });
            }
            return new Setting.Retriever(rows);
        }

        /// <summary>
        /// Thursday is r in the global mr and the pool type gives no days, so Thursday is allowed.
        /// Monday is in mr, but the pool type's own t replaces the global list, so Monday is
        /// refused.
        /// </summary>
        [Theory]
        [InlineData(DayOfWeek.Thursday, "", true)]
        [InlineData(DayOfWeek.Monday, "t", false)]
        public void AllowDeferredDay_reads_day_letters_and_prefers_the_pool_types_own(DayOfWeek day, string poolTypeDays, bool allowed)
        {
            // The key is padded and differs in case from the name used for it, and it is still
            // matched.
            var settings = Settings(" allowedDeferredDays ", "mr");
            var poolType = new PoolType { AllowedDeferredDays = poolTypeDays };

            Assert.Equal(allowed, settings.AllowDeferredDay(day, poolType));
        }

        [Fact]
        public void Missing_or_unreadable_values_give_the_defaults()
        {
            // x and maybe don't parse, and FTACheckLastRunDate is never set, giving 0, false and
            // DateTime.MinValue.
            var settings = Settings("MaxPostponeCount", "x", "OneStepSummoning", "maybe");

            Assert.Equal(0, settings.MaxPostponeCount);
            Assert.False(settings.OneStepSummoning);
            Assert.Equal(DateTime.MinValue, settings.FTACheckLastRunDate);
        }

        [Fact]
        public void Office_times_are_read_as_times_of_day_and_written_short()
        {
            // Both the 24-hour and the 12-hour form are read. The short form drops :00 minutes but
            // keeps 8:30, and the unset grace time reads as null.
            var settings = Settings("OfficeOpenTime", "08:30", "OfficeCloseTime", "5:00 PM");

            Assert.Equal(new TimeSpan(8, 30, 0), settings.OfficeOpenTimeValue);
            Assert.Equal(new TimeSpan(17, 0, 0), settings.OfficeCloseTimeValue);
            Assert.Equal("5 PM", settings.ShortOfficeCloseTime);
            Assert.Equal("8:30 AM", settings.OfficeOpenTime);
            Assert.Null(settings.PanelGraceTimeValue);
        }

        /// <summary>
        /// Seven values run from Sunday, so Tuesday is the third, 12; a single value applies to
        /// every day.
        /// </summary>
        [Theory]
        [InlineData("0,10,12,10,10,8,0", DayOfWeek.Tuesday, 12)]
        [InlineData("5", DayOfWeek.Friday, 5)]
        public void MaxRescheduleCount_is_listed_per_weekday_from_Sunday(string value, DayOfWeek day, int max)
        {
            Assert.Equal(max, Settings("MaxRescheduleCountPerDayOfWeek", value).MaxRescheduleCountPerDayOfWeekForDay(day));
        }

        /// <summary>
        /// The setting's month and day mark the start of each selection year. The result is the
        /// latest such day not after the pool start, so a spring pool gets the previous year's date
        /// and a pool starting on that very day gets that day.
        /// </summary>
        [Theory]
        [InlineData("2024-03-10", "2023-07-01")]
        [InlineData("2024-07-01", "2024-07-01")]
        public void JurorSelectionDate_is_the_latest_start_of_the_selection_year_before_the_pool(string poolStart, string expected)
        {
            var settings = Settings("JurorSelectionDate", "07/01/2000");

            Assert.Equal(DateTime.Parse(expected), settings.JurorSelectionDateValueForPool(DateTime.Parse(poolStart)));
        }

        /// <summary>
        /// 1 maps to DriversLicense; a value that is neither a number nor a name gives NONE and 0.
        /// </summary>
        [Theory]
        [InlineData("1", JurorWebSiteValiationMethods.DriversLicense, 1)]
        [InlineData("bogus", JurorWebSiteValiationMethods.NONE, 0)]
        public void Web_juror_validation_method_is_read_by_number_or_name(string value, JurorWebSiteValiationMethods method, int number)
        {
            var settings = Settings("WebJurorValidation", value);

            Assert.Equal(method, settings.WebJurorValidationMethod);
            Assert.Equal(number, settings.WebJurorValidation);
        }

        [Fact]
        public void Kiosk_restart_times_are_a_list_of_times_of_day_and_none_when_unset()
        {
            // Pipe and comma both separate entries and spaces are trimmed. later and the empty
            // tail are dropped, which leaves 4:00 and 12:30 PM.
            var settings = Settings("KioskRestartTimeSpans", "4:00| 12:30 PM ,later,");

            Assert.Equal(new[] { new TimeSpan(4, 0, 0), new TimeSpan(12, 30, 0) }, settings.KioskRestartTimeSpans);
            Assert.Empty(Settings().KioskRestartTimeSpans);
        }
    }
}
