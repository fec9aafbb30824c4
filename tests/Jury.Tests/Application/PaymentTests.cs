using System;
using System.Collections.Generic;
using System.Linq;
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
        /// Two full days in a pool whose type pays {PoolFullDays}*15: the venire service works out
        /// 30 through the fee engine, and posting the batch writes the check and marks both
        /// attendance days paid by it.
        /// </summary>
        [Fact]
        public void PaymentBatch_PaysTheFeeWorkedOutForTheAttendedDays()
        {
            long poolId;
            DateTime first = DateTime.Today.AddDays(-2);
            using (var context = _db.Context())
            {
                var fee = new Fee { Code = "JURY", Description = "Juror pay", Active = true, CreateDate = DateTime.Now };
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
                for (int day = 0; day < 2; day++)
                {
                    var attendance = new PoolAttendance { PoolId = pool.Id, AttendanceDate = first.AddDays(day), PartialDay = false, CreateDate = DateTime.Now };
                    attendance.PoolAttendanceJurors.Add(new PoolAttendanceJuror { PoolJurorId = poolJuror.Id, PartialDay = false, CreateDate = DateTime.Now });
                    context.PoolAttendances.Add(attendance);
                }
                context.Save();
                poolId = pool.Id;
            }
            _db.Resolve<IFeeCalculationService>().Refresh();
            var fees = _db.Resolve<IFeeCalculationService>();
            fees.Init(4);

            var panels = _db.Resolve<IPanelManagementService>();
            panels.Init(4);
            var loaded = panels.GetPool(poolId, PoolLoadLevel.LoadJurors);
            var payee = loaded.PoolJurors.Single();
            payee.PoolStartDate = loaded.StartDate;
            foreach (var attendance in loaded.PoolAttendances)
                foreach (var row in attendance.PoolAttendanceJurors)
                    payee.CommonAttendances.Add(new CommonAttendance(row, attendance));
            var venire = _db.Resolve<IVenireService>();
            venire.Init(4);
            var calculated = venire.GetPoolJurorsForPayment(new PaymentCalculationParams
            {
                Pools = new List<Pool> { loaded },
                PoolJurors = new List<PoolJuror> { payee },
                Filter = new OutstandingPaymentFilter { StartDate = first, EndDate = DateTime.Today },
            }).PoolJurors.Single();
            Assert.Equal(2, calculated.PoolFullDays);
            Assert.Equal(30m, calculated.Amount);

            var batch = new PaymentBatch { BatchDate = DateTime.Today, PoolId = poolId, Description = "Week pay", PaymentBatchOperation = PaymentBatchOperation.SavePayments };
            PaymentCheck.CreateNew(batch, calculated, 1);
            var payments = _db.Resolve<IPaymentService>();
            payments.Init(4);
            payments.ProcessPaymentBatch(batch);

            using (var context = _db.Context())
            {
                var check = context.PaymentChecks.Single();
                Assert.Equal(30m, check.Amount);
                Assert.Equal(context.PaymentBatches.Single().Id, check.PaymentBatchId);
                Assert.All(context.PoolAttendanceJurors.ToList(), t => Assert.Equal(check.Id, t.PaymentCheckId));
            }
        }
    }
}
