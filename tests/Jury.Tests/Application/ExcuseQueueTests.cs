/*
 * Tests the excuse queue through the juror management service. A juror is saved directly, then
 * loaded through the CRUD juror service. A request is added and saved through the management
 * service. The queue is then read with different filters, by two clerks whose user ids are 5 and
 * 6.
 */
using System;
using System.Linq;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class ExcuseQueueTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// Each call resolves a service and initialises it with the given user id, so clerks 5 and
        /// 6 act through separate services.
        /// </summary>
        private IJurorManagementService Service(long userId)
        {
            var service = _db.Resolve<IJurorManagementService>();
            service.Init(userId, "");
            return service;
        }

        /// <summary>
        /// A request queued as the web portal queues it is listed as submitted, handed to the
        /// first clerk who takes one (and locked to that clerk), and then to no other clerk.
        /// </summary>
        [Fact]
        public void ExcuseQueue_QueuedRequestIsListedAndLockedToTheClerkWhoTakesIt()
        {
            long jurorId;
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.FirstName = "Bo";
                juror.LastName = "Ray";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                context.Save();
                jurorId = juror.Id;
            }
            var clerk = Service(5);
            var stored = _db.Resolve<Jury.Application.CRUD.IJurorService>();
            stored.Init(5);
            var toQueue = stored.ById(jurorId);
            // The request is added to the loaded juror and takes effect only when SaveJuror stores
            // that juror.
            toQueue.AddToExcuseQueue("Medical appointment", 0);
            clerk.SaveJuror(toQueue);

            // An empty filter lists the whole queue, and here that is exactly one item.
            var listed = clerk.GetItemsInExcuseQueue(new ExcuseQueueFilter()).Single();
            Assert.Equal("Submitted", listed.StatusDescription);
            Assert.Equal(jurorId, listed.JurorID);
            // StartsWith is used because the details only need to begin with the reason given.
            Assert.StartsWith("Medical appointment", listed.ExcuseDetails);

            // TakeOne with LockById hands one item to clerk 5 and locks it to that clerk.
            var taken = clerk.GetItemsInExcuseQueue(new ExcuseQueueFilter { TakeOne = true, LockById = 5 });
            Assert.Equal(jurorId, taken.Single().JurorID);
            // Clerk 6 asks in the same way and gets nothing, because the only item is already
            // locked.
            Assert.Empty(Service(6).GetItemsInExcuseQueue(new ExcuseQueueFilter { TakeOne = true, LockById = 6 }));
            // The lock is kept: the full list still shows clerk 5 as the holder.
            Assert.Equal(5, clerk.GetItemsInExcuseQueue(new ExcuseQueueFilter()).Single().LockByUserId);
        }
    }
}
