/*
 * Contract for background jury work: DoWork as the entry point, date-range queries for pools and
 * panels, reading notifications to send, and setters that record last-run dates for each kind of
 * check.
 */
using Jury.Domain.Entities;
using System;
using System.Collections.Generic;

namespace Jury.Domain.Repositories
{
    public interface IJuryServiceRepository
    {
        void Init(long loggedinUserId);
        void DoWork();

        void UpdateReportingTextLastRunDate(DateTime date);

        /// <summary>
        /// Pools come back as ids only, while the panel query below returns full Panel entities for
        /// the same date range.
        /// </summary>
        List<long> GetPoolsToSendReportingStatus(DateTime startDate, DateTime endDate);
        List<Panel> GetPanelsToSendReportingStatus(DateTime startDate, DateTime endDate);

        void UpdateFTACheckLastRunDate(DateTime date);
        List<long> GetPoolsToCheckForFTAs(DateTime startDate, DateTime endDate);

        void UpdateNCOACheckLastRunDate(DateTime date);

        List<Notification> GetNotificationsToSend();
        void UpdateNotificationCheckLastRunDate(DateTime date);
        void UpdateNotification(Notification notify);
    }
}
