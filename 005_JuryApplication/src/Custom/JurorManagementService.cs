/*
 * Coordinates juror work by delegating to a juror repository, a juror service, the image
 * management service and a report runner service, all of which Init prepares with the user id and,
 * for the image and report services, the endpoint. GetNextInExcuseQueue claims excuse-queue notes
 * for one user inside a transaction and asks again when the top juror has none to claim. SaveJuror
 * saves the juror before its document images. ReportWasEmailedorPrinted reads a report's data and
 * records one history entry for each distinct juror id in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Jury.Application.CRUD;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.Data;

namespace Jury.Application.Custom
{
    public class JurorManagementService : IJurorManagementService
    {
        private IJurorManagementServiceRepository _jurorManagementServiceRepository;
        private IJurorService _jurorService;
        private IImageManagementService _imageManagementService;
        private IReportRunnerService _reportRunnerService;
        private long _loggedinUserId;

        public JurorManagementService(IJurorManagementServiceRepository jurorManagementServiceRepository, IJurorService jurorService
            , IImageManagementService imageManagementService, IReportRunnerService reportRunnerService)
        {
            _jurorManagementServiceRepository = jurorManagementServiceRepository;
            _jurorService = jurorService;
            _imageManagementService = imageManagementService;
            _reportRunnerService = reportRunnerService;
        }

        public void Init(long loggedinUserId, string serviceEndPoint)
        {
            _loggedinUserId = loggedinUserId;
            _jurorManagementServiceRepository.Init(loggedinUserId);
            _jurorService.Init(loggedinUserId);
            _imageManagementService.Init(loggedinUserId, serviceEndPoint);
            _reportRunnerService.Init(loggedinUserId, serviceEndPoint);

        }


        public List<Juror> GetJurorsBySearchFilter(JurorSearchFilter filter)
        {
            return _jurorManagementServiceRepository.GetJurorsBySearchFilter(filter);
        }

        public List<ExcuseQueueItem> GetItemsInExcuseQueue(ExcuseQueueFilter filter)
        {
            // TakeOne switches to the locking path, which claims the top item's notes instead of
            // just listing items.
            if (filter.TakeOne)
            {
                return GetNextInExcuseQueue(filter);
            }
            return _jurorManagementServiceRepository.GetItemsInExcuseQueue(filter);
        }
        public List<ExcuseQueueItem> GetNextInExcuseQueue(ExcuseQueueFilter filter)
        {
            List<ExcuseQueueItem> result = null;
            bool returnNothing = false;
            // Required joins an existing ambient transaction if there is one; the 15-minute
            // timeout bounds the read and the lock updates.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
            {
                result = _jurorManagementServiceRepository.GetItemsInExcuseQueue(filter);
                if (result != null && result.Count > 0)
                {
                    // Records that the queue had items, so a null result below means the top juror
                    // could not be claimed, not that the queue is empty.
                    returnNothing = true;
                    //result[0] is top item in queue hoepfully
                    Juror juror = _jurorService.ById(result[0].JurorID);
                    bool hasASuitAbleNote = false;
                    //just lock--- excuse queue items
                    foreach (var Note in juror.Notes.Where(t => t.ExcuseQueue.GetValueOrDefault() && (t.LockByUserId.GetValueOrDefault() == 0 || t.LockByUserId.GetValueOrDefault() == filter.LockById)))
                    {
                        Note.LockDate = System.DateTime.Now;
                        Note.LockByUserId = filter.LockById;
                        hasASuitAbleNote = true;
                    }
                    if (!hasASuitAbleNote)
                    {
                        // Nothing was locked, so nothing is saved and the caller is not handed
                        // this juror.
                        result = null;
                    }
                    else
                    {
                        _jurorService.ModifyAndUpdateDBCopy(juror);
                    }
                }
                // Completed even when nothing was locked, so each attempt commits on its own
                // before any retry.
                scope.Complete();
            }
            // Calls itself after the transaction has closed, repeating until an item is claimed or
            // the queue comes back empty.
            if (returnNothing && result == null)
                return GetNextInExcuseQueue(filter);
            // Returns the whole list from the query, although only the juror of the first item had
            // notes locked.
            return result;
        }

        public List<PoolJuror> GetLastPoolJurorsForJuror(long jurorID)
        {
            //pull all records back
            return _jurorManagementServiceRepository.GetPoolJurorsForJuror(jurorID);
        }
        public List<PanelJuror> GetPaneJurorsForJuror(long jurorID)
        {
            //pull all records back
            return _jurorManagementServiceRepository.GetPaneJurorsForJuror(jurorID);
        }


        /// <summary>
        /// The juror is saved before its images, so image records are written after the juror's own
        /// changes.
        /// </summary>
        public Juror SaveJuror(Juror juror)
        {
            _jurorService.ModifyAndUpdateDBCopy(juror);
            _imageManagementService.SaveDocumentImages(juror);
            return juror;
        }
        public void AddHistory(Juror juror)
        {
            _jurorManagementServiceRepository.AddHistory(juror);
        }

        public void UpdateTextStatus(string MessageSid, string SmsStatus)
        {
            _jurorManagementServiceRepository.UpdateTextStatus(MessageSid, SmsStatus);
        }
        //will be used when report is printed or emailed to record in juror history that the juror was mailed particular report
        public void ReportWasEmailedorPrinted(Report report, bool emailed)
        {
            DataTable dt = DataTableConverter.ConvertByteArrayToDataTable(_reportRunnerService.GetReportDataTableAsBytes(report));
            // Reports without a JurorID column record no history.
            if (!dt.Columns.Contains("JurorID"))
                return;
            List<long> jurorsHit = new List<long>();
            long jurorID = 0;
            long tempPoolJurorID = 0;
            Juror juror = null;
            //juror history
            foreach (DataRow row in dt.Rows)
            {
                jurorID = 0;

                if (row["JurorID"] != null)
                {
                    // A DBNull or non-numeric value parses to 0, and the row is skipped.
                    long.TryParse(row["JurorID"].ToString(), out jurorID);
                    if (jurorID == 0)
                        continue;
                    tempPoolJurorID = 0;
                    // PoolJurorID is optional and stays 0 when the column is missing or
                    // unreadable.
                    if (dt.Columns.Contains("PoolJurorID") && row["PoolJurorID"] != null)
                    {
                        long.TryParse(row["PoolJurorID"].ToString(), out tempPoolJurorID);
                    }
                    // Only the first row for each juror counts: rows for jurors 5, 5 and 7 give
                    // two entries, and juror 5 gets the first row's PoolJurorID.
                    if (!jurorsHit.Contains(jurorID))
                    {
                        jurorsHit.Add(jurorID);
                        //save
                        juror = Juror.CreateNew();
                        juror.Id = jurorID;
                        // The action text is "Report Emailed" or "Report Printed", with the
                        // report's description as detail.
                        juror.AddHistory(_loggedinUserId, "Report " + (emailed ? "Emailed" : "Printed"), report.Description, tempPoolJurorID, report.PaymentParameter, 0);
                        AddHistory(juror);
                    }
                }
            }
        }
        public void UpdateLastSummonedDate(Pool pool)
        {
            _jurorManagementServiceRepository.UpdateLastSummonedDate(pool);
        }
        public void UpdateLastServedDate(Panel panel)
        {
            _jurorManagementServiceRepository.UpdateLastServedDate(panel);
        }

        public long GetCurrentPoolJuror(List<PoolJuror> pjs)
        {
            return _jurorManagementServiceRepository.GetCurrentPoolJuror(pjs);
        }
    }
}
