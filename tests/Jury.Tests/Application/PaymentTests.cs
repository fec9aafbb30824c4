/*
 * Tests the payment path. Attendance rows are saved straight to the database; the pool is loaded
 * through the panel management service; the pool and the venire service work out what is owed. A
 * batch built from that result is posted through the payment service. The tests then read back
 * checks and the check ids on attendance rows, and list payable jurors with their pool and panel
 * days. The last test sets the static PoolJuror.PoolAttendanceForCheckOutDate to choose the day
 * the check-in screen shows, and clears it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jury.Application.CRUD;
using Jury.Application.Custom;
using Jury.Domain.Entities;
using Xunit;

namespace Jury.Tests.Application
{
    [Collection("ServiceLocator")]
    public class PaymentTests : IDisposable
    {
        private readonly AppDatabase _db = new AppDatabase();

        public void Dispose() { _db.Dispose(); }

        /// <summary>
        /// Two full days in a pool whose type pays {PoolFullDays}*15: the pool lists its juror with
        /// both days, the venire service works out 30 through the fee engine, and posting the
        /// batch made from it writes the check and marks both attendance days paid by it; a second
        /// run pays nothing.
        /// </summary>
        [Fact]
        public void PaymentBatch_PaysTheFeeWorkedOutForTheAttendedDays()
        {
            long poolId;
            DateTime first = DateTime.Today.AddDays(-2);
            using (var context = _db.Context())
            {
                var fee = new Fee { Code = "JURY", Description = "Juror pay", Active = true, CreateDate = DateTime.Now };
                // PoolFullDays is an input variable. Total is worked out from it by the formula,
                // then added to the total and disbursed.
                fee.FeeDisbursements.Add(new FeeDisbursement { VariableName = "PoolFullDays", VariableType = FeeDisbursementVariableType.Decimal, CreateDate = DateTime.Now });
                fee.FeeDisbursements.Add(new FeeDisbursement { VariableName = "Total", FormulaFunction = "{PoolFullDays}*15", VariableType = FeeDisbursementVariableType.Decimal, AddToTotal = true, Disburse = true, CreateDate = DateTime.Now });
                context.Fees.Add(fee);
                context.Save();
                var type = new PoolType { Description = "Petit", Active = true, FeeId = fee.Id, CreateDate = DateTime.Now };
                context.PoolTypes.Add(type);
                var juror = Juror.CreateNew();
                juror.FirstName = "Di";
                juror.LastName = "Cole";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                context.Save();
                var pool = new Pool { Description = "Paid", PoolTypeId = type.Id, StartDate = first, EndDate = first.AddDays(1), CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                var poolJuror = PoolJuror.CreateNew(juror);
                poolJuror.PoolId = pool.Id;
                poolJuror.CheckedIn = true;
                poolJuror.CreateDate = DateTime.Now;
                context.PoolJurors.Add(poolJuror);
                context.Save();
                // Two full days, the day before yesterday and yesterday, both within the filter
                // used below.
                for (int day = 0; day < 2; day++)
                {
                    var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = first.AddDays(day), PartialDay = false, CreateDate = DateTime.Now };
                    attendance.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolJurorId = poolJuror.Id, PartialDay = false, CreateDate = DateTime.Now });
                    context.PoolAttendances.Add(attendance);
                }
                context.Save();
                poolId = pool.Id;
            }
            // Refresh runs after the fee rows are saved and before the fee service used here is
            // initialised.
            _db.Resolve<IFeeCalculationService>().Refresh();
            var fees = _db.Resolve<IFeeCalculationService>();
            fees.Init(4);

            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(4);
            var loaded = panels.GetPool(poolId, PoolLoadLevel.LoadJurors);
            var venire = _db.Resolve<IVenireService>();
            venire.Init(4);
            var filter = new OutstandingPaymentFilter { StartDate = first, EndDate = DateTime.Today };
            var calculated = venire.GetPoolJurorsForPayment(new PaymentCalculationParams
            {
                Pools = new List<Pool> { loaded },
                PoolJurors = loaded.GetPoolJurorsForPayment(filter, venire.JurorIsPaidPanelAttendance, venire.JurorIsPaidPoolAttendance),
                Filter = filter,
            }).PoolJurors.Single();
            Assert.Equal(2, calculated.PoolFullDays);
            // 2 full days times 15 gives 30.
            Assert.Equal(30m, calculated.Amount);

            var batch = PaymentBatch.CreateNew(new List<Pool> { loaded }, new List<PoolJuror> { calculated }, 0, filter, PaymentBatchType.CHECK);
            var payments = _db.Resolve<IPaymentService>();
            payments.Init(4);
            // Posting the batch writes the check and puts its id on the attendance rows it pays.
            payments.ProcessPaymentBatch(batch);

            using (var context = _db.Context())
            {
                var check = context.PaymentChecks.Single();
                Assert.Equal(30m, check.Amount);
                Assert.Equal(context.PaymentBatches.Single().Id, check.PaymentBatchId);
                // Both attendance rows carry the id of the single check.
                Assert.All(context.PoolAttendanceJurors.ToList(), t => Assert.Equal(check.Id, t.PaymentCheckId));
            }

            // Paid days are not paid again.
            loaded = panels.GetPool(poolId, PoolLoadLevel.LoadJurors);
            var again = venire.GetPoolJurorsForPayment(new PaymentCalculationParams
            {
                Pools = new List<Pool> { loaded },
                PoolJurors = loaded.GetPoolJurorsForPayment(filter, venire.JurorIsPaidPanelAttendance, venire.JurorIsPaidPoolAttendance),
                Filter = filter,
            }).PoolJurors.Single();
            Assert.Equal(0m, again.Amount);
            // Both days now count as paid, so nothing is owed.
            Assert.Equal(2, again.PoolFullDaysPaid);
        }

        /// <summary>
        /// The pool's payment list: a juror's pool and panel days, held when the panel holds its
        /// payments; a day paid through a panel makes the juror's pool day of that date paid too;
        /// a juror excused without pay, or whose day is already paid in another pool, is left out.
        /// </summary>
        [Fact]
        public void Pool_ListsThePayableJurorsWithTheirPoolAndPanelDays()
        {
            DateTime day = DateTime.Today;
            long poolId, heldPanelId, paidPanelId, checkId;
            var poolJurors = new Dictionary<string, PoolJuror>();
            using (var context = _db.Context())
            {
                var pool = new Pool { Description = "Main", StartDate = day, EndDate = day, CreateDate = DateTime.Now };
                var other = new Pool { Description = "Other", StartDate = day, EndDate = day, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Pools.Add(other);
                // One posted batch with one check. Its id marks the days already paid below.
                var batch = new PaymentBatch { BatchDate = day, Status = "POSTED", CreateDate = DateTime.Now };
                batch.PaymentChecks.Add(new PaymentCheck { Amount = 15m, CreateDate = DateTime.Now });
                context.PaymentBatches.Add(batch);
                context.Save();
                checkId = batch.PaymentChecks.Single().Id;
                var poolDay = new PoolAttendance { PoolId = pool.Id, AttendanceDate = day, PartialDay = false, CreateDate = DateTime.Now };
                var otherDay = new PoolAttendance { PoolId = other.Id, AttendanceDate = day, PartialDay = false, CreateDate = DateTime.Now };
                context.PoolAttendances.Add(poolDay);
                context.PoolAttendances.Add(otherDay);
                // Held sits on a panel that holds payments; Excused is excused without pay;
                // PaidElsewhere has its day paid in the other pool; PaidOnPanel has its day paid
                // through a panel.
                foreach (string name in new[] { "Held", "Excused", "PaidElsewhere", "PaidOnPanel" })
                {
                    var juror = Juror.CreateNew();
                    juror.FirstName = name;
                    juror.LastName = "Juror";
                    juror.CreateDate = DateTime.Now;
                    context.Jurors.Add(juror);
                    context.Save();
                    var poolJuror = PoolJuror.CreateNew(juror);
                    poolJuror.PoolId = pool.Id;
                    poolJuror.ExcusedNotPaid = name == "Excused";
                    poolJuror.CreateDate = DateTime.Now;
                    context.PoolJurors.Add(poolJuror);
                    context.Save();
                    poolDay.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolJurorId = poolJuror.Id, PartialDay = false, CreateDate = DateTime.Now });
                    poolJurors[name] = poolJuror;
                }
                // A second pool juror for the same juror, in the other pool, whose day there is
                // already on the check.
                var elsewhere = PoolJuror.CreateNew(null);
                elsewhere.JurorId = poolJurors["PaidElsewhere"].JurorId;
                elsewhere.PoolId = other.Id;
                elsewhere.CreateDate = DateTime.Now;
                context.PoolJurors.Add(elsewhere);
                context.Save();
                otherDay.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolJurorId = elsewhere.Id, PartialDay = false, PaymentCheckId = checkId, CreateDate = DateTime.Now });

                var panelIds = new List<long>();
                foreach (string name in new[] { "Held", "PaidOnPanel" })
                {
                    var panel = new Panel { PoolId = pool.Id, Description = name, HoldPayment = name == "Held", CreateDate = DateTime.Now };
                    var panelJuror = new PanelJuror { JurorId = poolJurors[name].JurorId, CreateDate = DateTime.Now };
                    panel.PanelJurors.Add(panelJuror);
                    var panelDay = new PanelAttendance { AttendanceDate = day, PartialDay = false, CreateDate = DateTime.Now };
                    panel.PanelAttendances.Add(panelDay);
                    context.Panels.Add(panel);
                    // The panel is saved first so panelJuror.Id exists before the attendance row
                    // refers to it.
                    context.Save();
                    panelDay.PanelAttendanceJurors.Add(new PanelAttendanceJuror { PanelJurorId = panelJuror.Id, PartialDay = false, PaymentCheckId = name == "PaidOnPanel" ? checkId : (long?)null, CreateDate = DateTime.Now });
                    context.Save();
                    panelIds.Add(panel.Id);
                }
                poolId = pool.Id;
                heldPanelId = panelIds[0];
                paidPanelId = panelIds[1];
            }

            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(4);
            var loaded = panels.GetPool(poolId, PoolLoadLevel.LoadJurors);
            var panelService = _db.Resolve<IPanelService>();
            panelService.Init(4);
            // The panels are attached by hand, loaded through the panel service, so the pool can
            // see their attendance days.
            loaded.Panels = new List<Panel> { panelService.ById(heldPanelId), panelService.ById(paidPanelId) };
            var venire = _db.Resolve<IVenireService>();
            venire.Init(4);

            // This runs before listing, so PaidOnPanel's pool day gets the panel day's check and
            // counts as paid.
            loaded.CheckToAddPaymentChecksForAlreadyPaidDates();
            var filter = new OutstandingPaymentFilter { StartDate = day, EndDate = day, SkipJurorsOnSkipPaymentPanel = true };
            var listed = loaded.GetPoolJurorsForPayment(filter, venire.JurorIsPaidPanelAttendance, venire.JurorIsPaidPoolAttendance);

            // Only Held and PaidOnPanel are listed; Excused and PaidElsewhere are left out.
            Assert.Equal(new[] { poolJurors["Held"].Id, poolJurors["PaidOnPanel"].Id }, listed.Select(t => t.Id).OrderBy(t => t));
            var held = listed.Single(t => t.Id == poolJurors["Held"].Id);
            Assert.True(held.HasPanelOnHold);
            Assert.Equal(day, held.PoolStartDate);
            // Held has two unpaid days, one from its panel and one from the pool, named by their
            // ids.
            Assert.Equal(new[] { "Panel ID " + heldPanelId, "Pool ID " + poolId }, held.CommonAttendances.Where(t => !t.IsPaid).Select(t => t.AttendanceType).OrderBy(t => t));
            var paidOnPanel = listed.Single(t => t.Id == poolJurors["PaidOnPanel"].Id);
            Assert.False(paidOnPanel.HasPanelOnHold);
            Assert.Equal(2, paidOnPanel.CommonAttendances.Count(t => t.IsPaid));
            // The pool day of PaidOnPanel now carries the check id of its paid panel day.
            Assert.Equal(checkId, paidOnPanel.CommonAttendances.Single(t => t.IsPoolAttendance).PoolAttendJuror.PaymentCheckId);
        }

        /// <summary>
        /// On the check-in screen a juror is paid for the day shown when that day's row is on a
        /// check, and a check-out time set for the day is written to that day's row.
        /// </summary>
        [Fact]
        public void CheckInDay_PaidStateAndCheckoutAreThoseOfTheDayShown()
        {
            DateTime first = DateTime.Today.AddDays(-1);
            long poolId;
            using (var context = _db.Context())
            {
                var juror = Juror.CreateNew();
                juror.FirstName = "Bo";
                juror.LastName = "Hart";
                juror.CreateDate = DateTime.Now;
                context.Jurors.Add(juror);
                var pool = new Pool { Description = "Week", StartDate = first, EndDate = DateTime.Today, CreateDate = DateTime.Now };
                context.Pools.Add(pool);
                context.Save();
                var poolJuror = PoolJuror.CreateNew(juror);
                poolJuror.PoolId = pool.Id;
                poolJuror.CreateDate = DateTime.Now;
                context.PoolJurors.Add(poolJuror);
                context.Save();
                for (int day = 0; day < 2; day++)
                {
                    var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = first.AddDays(day), PartialDay = false, CreateDate = DateTime.Now };
                    // Only the first day's row has a check id, so only that day reads as paid.
                    attendance.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolJurorId = poolJuror.Id, PartialDay = false, PaymentCheckId = day == 0 ? -1 : (long?)null, CreateDate = DateTime.Now });
                    context.PoolAttendances.Add(attendance);
                }
                context.Save();
                poolId = pool.Id;
            }
            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(4);
            var venire = _db.Resolve<IVenireService>();
            venire.Init(4);
            var poolJurors = _db.Resolve<IPoolJurorService>();
            poolJurors.Init(4);
            DateTime checkout = DateTime.Today.AddHours(16);
            try
            {
                var pool = panels.GetPool(poolId, PoolLoadLevel.LoadJurors);
                var juror = pool.PoolJurors.Single();
                // IsPaid follows the static day choice: the first day reads paid, today does not.
                PoolJuror.PoolAttendanceForCheckOutDate = pool.PoolAttendances.Single(t => t.AttendanceDate == first);
                Assert.True(juror.IsPaid);
                var today = pool.PoolAttendances.Single(t => t.AttendanceDate == DateTime.Today);
                PoolJuror.PoolAttendanceForCheckOutDate = today;
                Assert.False(juror.IsPaid);

                juror.CheckoutDatePerDay = checkout;
                // The per-day check-out time is written to today's attendance row before the pool
                // juror is saved.
                venire.UpdateCheckoutInfoOnJuror(today.PoolAttendanceJurors.Single());
                poolJurors.ModifyAndUpdateDBCopy(juror);
            }
            finally
            {
                // The static choice is cleared even on failure, so other tests do not read this
                // day.
                PoolJuror.PoolAttendanceForCheckOutDate = null;
            }
            using (var context = _db.Context())
            {
                // Only today's row gets the check-out time; the first day's row stays null.
                Assert.Equal(new DateTime?[] { null, checkout }, context.PoolAttendanceJurors.OrderBy(t => t.Id).Select(t => t.CheckoutDate).ToArray());
                Assert.Equal(checkout, context.PoolJurors.Single().CheckoutDate);
            }
        }
    }
}
