/*
 * Reads and writes payment batches, payment checks, unclaimed-check transfers, reconciliation data
 * and cashier close-outs by building SQL text, running it through the context's DataBase object
 * and mapping the rows onto domain types. Search methods grow a base query step by step from
 * filter fields, choosing between 'where' and 'and' by what was already appended. The UCF methods
 * form a cycle on the same rows: UpdateCheckIDsforUCFCheck moves unclaimed checks onto a new
 * check, VoidUCFCheck puts them back, and UnVoidUCFCheck moves them onto it again, all keyed by
 * the first check in the batch. Count and maximum methods each read one scalar and fall back to
 * zero. The only state is the injected context, also exposed as the unit of work, and a user id
 * set by Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Data.SqlClient;
using Jury.Domain;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Domain.UnitofWork;
using Jury.Infrastructure.DBContext;

namespace Jury.Infrastructure.Repositories
{
    public class PaymentServiceRepository : IPaymentServiceRepository
    {
        /// <summary>
        /// Shared by every method; all SQL here runs through its DataBase member.
        /// </summary>
        private IDBContext _dbContext;
        private long _loggedinUserId;

        public PaymentServiceRepository(IDBContext dbContext)
        {
            // Keeps the context for every later query; nothing in this class opens or disposes it.
            _dbContext = dbContext;
        }

        /// <summary>
        /// Returns the injected context itself as the unit of work, so callers and these queries
        /// share one object.
        /// </summary>
        public IUnitofWork UnitofWork
        {
            get
            {
                return _dbContext;
            }
        }

        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
        }

        /// <summary>
        /// Filters are applied by priority: juror, then panel, then pool, and only when none of
        /// these is set do the date bounds, payment type and ordering apply. Check number and
        /// prefix can be combined with any of them.
        /// </summary>
        public List<PaymentBatch> SearchPaymentBatches ( PaymentBatchSearchFilter filter)
        {
            string qrySql = "select p.* from PaymentBatch p WITH(NOLOCK) ";
            List<object> parameters = new List<object>();

            // Ensures PaymentCheck is joined at most once even when check number, prefix and juror
            // all need it; their conditions then extend the join's ON clause with 'and'.
            bool tableJoined = false;

            // Both check conditions need a non-empty CheckNumber; the stripped number and the
            // prefix are then tested separately, so either may apply alone.
            if (!filter.CheckNumber.IsEmpty())
            {
                if ( !filter.CheckNumberLessPrefixAndLeadingZeros.IsEmpty())
                {
                    if (!tableJoined)
                    {
                        qrySql += "  inner join PaymentCheck pc  WITH(NOLOCK) on p.id=pc.paymentBatchid ";
                        tableJoined = true;
                    }
                    // Compares against the number with prefix and leading zeros removed; a null
                    // stored number counts as 0.
                    qrySql += "    and isnull(pc.checknumber,0) = @checkNumber";
                    parameters.Add(new SqlParameter("@checkNumber", filter.CheckNumberLessPrefixAndLeadingZeros));


                }

                if (!filter.CheckPrefix.IsEmpty())
                {
                    if (!tableJoined)
                    {
                        qrySql += "  inner join PaymentCheck pc  WITH(NOLOCK) on p.id=pc.paymentBatchid ";
                        tableJoined = true;
                    }

                    qrySql += "   and pc.checkprefix = @checkPrefix ";
                    parameters.Add(new SqlParameter("@checkPrefix", filter.CheckPrefix));


                }



            }

            // A positive juror id wins, and the panel, pool, date and payment type fields are then
            // ignored, as is the ordering.
            if (filter.JurorID > 0)
            {
                if (!tableJoined)
                {
                    qrySql += "  inner join PaymentCheck pc  WITH(NOLOCK) on p.id=pc.paymentBatchid ";
                    tableJoined = true;
                }
                qrySql += "   and pc.jurorid=" + filter.JurorID.ToString();
            }
            else
            if (filter.PanelID > 0)
            {
                // If a check-number join was added above, this where clause follows it, so both
                // restrictions apply.
                qrySql += " where p.panelid=" + filter.PanelID.ToString();
            }
            else
            if (filter.PoolID > 0)
            {
                qrySql += " where p.poolid=" + filter.PoolID.ToString();
            }
            else
            {
                // DateTime.MinValue means no bound. The start day is widened to midnight and the
                // end day to 23:59:59, so both days are covered whole.
                if (filter.StartDate != DateTime.MinValue)
                {
                    qrySql += " where p.batchdate >='" + filter.StartDate.ToString("MM/dd/yyyy 00:00:00") + "' ";
                }
                if (filter.EndDate != DateTime.MinValue)
                {
                    if (filter.StartDate != DateTime.MinValue)
                    {
                        qrySql += " and p.batchdate <='" + filter.EndDate.ToString("MM/dd/yyyy 23:59:59") + "' ";
                    }
                    else
                    {
                        qrySql += " where p.batchdate <='" + filter.EndDate.ToString("MM/dd/yyyy 23:59:59") + "' ";
                    }

                }

                if (filter.PaymentType != null)
                {
                    // A date bound may already have opened the where clause, so the query text is
                    // searched for ' where ' to pick 'and' or 'where'.
                    if (qrySql.NullSafeTrimToLower().IndexOf(" where ")>-1)
                    {
                        qrySql += " and ";
                    }
                    else
                    {
                        qrySql += " where ";
                    }

                    // A null stored payment type counts as 0; GetValueOrDefault cannot fall back
                    // here because null was excluded above.
                    qrySql += " isnull(paymenttype,0) = " + filter.PaymentType.GetValueOrDefault().ToString();
                }
                // Only this branch orders results, newest batch date first.
                qrySql += " order by p.batchdate desc"; 
            }

            // Only the check number and prefix travel as parameters; every other value is already
            // written into the text.
            IEnumerable<PaymentBatch> result = _dbContext.DataBase.SqlQuery<PaymentBatch>(qrySql, parameters.ToArray());
            return result.ToList();
        }

        /// <summary>
        /// A positive JurorID replaces the whole query, dropping date bounds and ordering;
        /// otherwise createdate is bounded by the whole start and end days and rows come newest id
        /// first.
        /// </summary>
        public List<PaymentCheck> SearchPaymentChecks(PaymentBatchSearchFilter filter)
        {
            string qrySql = "select * from PaymentCheck WITH(NOLOCK) ";

            if (filter.JurorID > 0)
            {
                qrySql = "select * from PaymentCheck  WITH(NOLOCK) where JurorID=" + filter.JurorID.ToString();
            }
            else
            {
                if (filter.StartDate != DateTime.MinValue)
                {
                    qrySql += " where createdate >='" + filter.StartDate.ToString("MM/dd/yyyy 00:00:00") + "' ";
                }
                if (filter.EndDate != DateTime.MinValue)
                {
                    if (filter.StartDate != DateTime.MinValue)
                    {
                        qrySql += " and createdate <='" + filter.EndDate.ToString("MM/dd/yyyy 23:59:59") + "' ";
                    }
                    else
                    {
                        qrySql += " where createdate <='" + filter.EndDate.ToString("MM/dd/yyyy 23:59:59") + "' ";
                    }

                }
                qrySql += " order by Id desc";
            }

            IEnumerable<PaymentCheck> result = _dbContext.DataBase.SqlQuery<PaymentCheck>(qrySql);
            return result.ToList();
        }

        /// <summary>
        /// Both branches share one select over checks in batches whose payment type is 0 or null,
        /// joined to pool juror and juror, with the donation target description taken from GLNumber
        /// when present. A positive UCFCheckId lists the checks already moved onto that UCF check,
        /// whatever their cashed or void state; otherwise it lists checks neither cashed nor
        /// voided, optionally bounded by payment date.
        /// </summary>
        public List<UnclaimedCheck> SearchUnclaimedChecks(UnclaimedChecksFilter filter)
        {
            string qrySql = "";

            if (filter.UCFCheckId > 0)
            {
                qrySql = String.Format(@"
                        select j.FirstName,j.LastName,j.id as JurorId,
                               pj.PoolId,pj.JurorNumber, isnull(pj.DonatePay,0) as DonatePay,isnull(pj.DonatePayToId,0) as DonatePayToId ,pj.id as PoolJurorId,
	                           gl.Description as DonatePayTo,
                               pc.Amount,pc.PaymentDate,pc.PaymentBatchId, isnull(pc.Cashed,0) as Cashed, pc.Id as PaymentCheckId, isnull(pc.checknumber, 0) as CheckNumber, isnull(pc.vouchernumber, 0) as VoucherNumber,
	                           isnull(DATEDIFF(d, pc.PaymentDate, getdate()),0) as DaysSinceCheckIssued

                        from             paymentcheck pc
                              inner join PaymentBatch pb  on  pb.id = pc.PaymentBatchId and isnull(pb.PaymentType,0)=0
                              inner join PoolJuror pj     on  pj.id = pc.PoolJurorId
                              inner join juror j          on   j.id = pc.JurorId
                         left outer join GLNumber gl      on  gl.Id = pj.DonatePayToId

                        where pc.UCFCheckId = {0}
                   ", filter.UCFCheckId);
            }
            else
            {
                // DaysSinceCheckIssued counts day boundaries from payment date to now, giving 0
                // when the payment date is null; null cashed, check and voucher numbers also come
                // back as 0.
                qrySql = @"
                        select j.FirstName,j.LastName,j.id as JurorId,
                               pj.PoolId,pj.JurorNumber, isnull(pj.DonatePay,0) as DonatePay,isnull(pj.DonatePayToId,0) as DonatePayToId ,pj.id as PoolJurorId,
	                           gl.Description as DonatePayTo,
                               pc.Amount,pc.PaymentDate,pc.PaymentBatchId, isnull(pc.Cashed,0) as Cashed, pc.Id as PaymentCheckId, isnull(pc.checknumber, 0) as CheckNumber, isnull(pc.vouchernumber, 0) as VoucherNumber,
	                           isnull(DATEDIFF(d, pc.PaymentDate, getdate()),0) as DaysSinceCheckIssued

                        from             paymentcheck pc
                              inner join PaymentBatch pb  on  pb.id = pc.PaymentBatchId and isnull(pb.PaymentType,0)=0
                              inner join PoolJuror pj     on  pj.id = pc.PoolJurorId
                              inner join juror j          on   j.id = pc.JurorId
                         left outer join GLNumber gl      on  gl.Id = pj.DonatePayToId

                        where isnull(pc.cashed,0)=0 and pc.voiddate is null ";

                // A null FromDate or ToDate becomes MinValue through GetValueOrDefault and so adds
                // no bound.
                if (filter.FromDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    qrySql += " and  pc.paymentdate>='" + filter.FromDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " 00:00:00' ";
                }

                if (filter.ToDate.GetValueOrDefault() != DateTime.MinValue)
                {
                    qrySql += " and pc.paymentdate<='" + filter.ToDate.GetValueOrDefault().ToString("MM/dd/yyyy") + " 23:59:59' ";
                }
            }
            IEnumerable<UnclaimedCheck> result = _dbContext.DataBase.SqlQuery<UnclaimedCheck>(qrySql);
            List<UnclaimedCheck> lstChecks = result.ToList();

            return result.ToList();
        }

        /// <summary>
        /// Needs at least one entry in batch.PaymentChecks; its first check is the new check that
        /// every listed unclaimed check is moved onto. Three statements run per unclaimed check.
        /// </summary>
        public void UpdateCheckIDsforUCFCheck(PaymentBatch batch)
        {
            string qrySql = "";

            foreach (UnclaimedCheck unclaimedChk in batch.UnclaimedChecksParm.UnclaimedChecks)
            {
                // The old amount is parked in UVAmount and Amount zeroed, and the check is marked
                // void by the cashier at the batch date, so VoidUCFCheck can later restore it from
                // UVAmount.
                qrySql = String.Format("Update PaymentCheck set UCFCheckId = {0}, UVAmount = Amount,  Amount = 0, VoidDate = '{1}', VoidByUserId = {2} Where Id = {3}",
                                        batch.PaymentChecks[0].Id, batch.BatchDate, batch.CashierID, unclaimedChk.PaymentCheckId);
                _dbContext.DataBase.ExecuteSqlCommand(qrySql);

                // In an UPDATE every right-hand side reads the pre-update row, so OrigCheckId
                // receives the old check id before PaymentCheckId is redirected. For example, a
                // row with PaymentCheckId 7 and new check 20 ends with OrigCheckId 7, UCFCheckId
                // 20 and PaymentCheckId 20.
                qrySql = String.Format("Update PoolAttendanceJuror set OrigCheckId = PaymentCheckId, UCFCheckId = {0}, PaymentCheckId = {1} Where PaymentCheckId = {2}", 
                                        batch.PaymentChecks[0].Id, batch.PaymentChecks[0].Id, unclaimedChk.PaymentCheckId);
                _dbContext.DataBase.ExecuteSqlCommand(qrySql);

                // Panel attendance rows get the same redirection as pool attendance rows.
                qrySql = String.Format("Update PanelAttendanceJuror set OrigCheckId = PaymentCheckId, UCFCheckId = {0}, PaymentCheckId = {1} Where PaymentCheckId = {2}",
                                        batch.PaymentChecks[0].Id, batch.PaymentChecks[0].Id, unclaimedChk.PaymentCheckId);
                _dbContext.DataBase.ExecuteSqlCommand(qrySql);
            }
        }

        /// <summary>
        /// Undoes UpdateCheckIDsforUCFCheck for every check carrying the batch's first check as
        /// UCFCheckId: amounts come back from UVAmount and the void marks are cleared, but
        /// UCFCheckId stays set.
        /// </summary>
        public void VoidUCFCheck(PaymentBatch batch)
        {
            string qrySql = "";

            qrySql = String.Format("Update PaymentCheck set Amount = UVAmount,  UVAmount = 0, VoidDate = null, VoidByUserId = 0 Where UCFCheckId = {0}", batch.PaymentChecks[0].Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);

            // Attendance rows point back at OrigCheckId yet keep UCFCheckId, which is how
            // UnVoidUCFCheck finds them again; in the example PaymentCheckId returns from 20 to 7.
            qrySql = String.Format("Update PoolAttendanceJuror set PaymentCheckId = OrigCheckId  Where UCFCheckId = {0}", batch.PaymentChecks[0].Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);

            qrySql = String.Format("Update PanelAttendanceJuror set PaymentCheckId = OrigCheckId  Where UCFCheckId = {0}", batch.PaymentChecks[0].Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);
        }

        /// <summary>
        /// Repeats the move after VoidUCFCheck: amounts go back into UVAmount, the old checks are
        /// marked void again, and attendance rows point at the UCF check once more.
        /// </summary>
        public void UnVoidUCFCheck(PaymentBatch batch)
        {
            string qrySql = "";

            qrySql = String.Format("Update PaymentCheck set UVAmount = Amount,  Amount = 0, VoidDate = '{0}', VoidByUserId = {1} Where UCFCheckId = {2}", batch.BatchDate, batch.CashierID, batch.PaymentChecks[0].Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);

            // UCFCheckId was left in place by VoidUCFCheck, so copying it into PaymentCheckId
            // turns 7 back into 20 in the example.
            qrySql = String.Format("Update PoolAttendanceJuror set PaymentCheckId = UCFCheckId  Where UCFCheckId = {0}", batch.PaymentChecks[0].Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);

            qrySql = String.Format("Update PanelAttendanceJuror set PaymentCheckId = UCFCheckId  Where UCFCheckId = {0}", batch.PaymentChecks[0].Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);
        }

        /// <summary>
        /// The pool and panel counts are added in SQL, so the query yields a single row; an empty
        /// result gives 0.
        /// </summary>
        public long GetCheckCountOnAttendanceRecords(long checkID)
        {
            string qrySql = String.Format(@"select (select count(*) from PoolAttendanceJuror WITH(NOLOCK) where PaymentCheckId ={0}) +
                                   (select count(*) from PanelAttendanceJuror WITH(NOLOCK) where PaymentCheckId ={1})", checkID, checkID);

            IEnumerable<int> result = _dbContext.DataBase.SqlQuery<int>(qrySql);
            long checkCount = 0;           

            List<int> lstCounts = null;
            if (result != null)
            {
                if (result.Count() > 0)
                {
                    lstCounts = result.ToList();
                }
            }

            if ((lstCounts != null) && (lstCounts.Count > 0))
            {
                checkCount = lstCounts[0];
            }

            return checkCount;
        }

        /// <summary>
        /// Counts attendance rows tied to the UCF check that point back at their own original
        /// check, as after VoidUCFCheck, and whose check is not cashed; a null cashed flag counts
        /// as not cashed. Because PaymentCheckId equals OrigCheckId in these rows, the join tests
        /// the original check.
        /// </summary>
        public long GetUCFCheckCountOnAttendanceRecords(long checkID)
        {
            string qrySql = String.Format(@"select
	                           (select count(paj.id) 
	                           from            PoolAttendanceJuror paj WITH(NOLOCK) 
	                               inner join  PaymentCheck pc with(nolock) on pc.id=paj.paymentcheckid
	                           where  paj.UCFCheckId ={0} and paj.PaymentCheckId=OrigCheckId and isnull(pc.cashed,0)=0)
	                           +
	                           (select count(paj.id) 
	                           from            PanelAttendanceJuror paj WITH(NOLOCK) 
	                               inner join  PaymentCheck pc with(nolock) on pc.id=paj.paymentcheckid
	                           where  paj.UCFCheckId ={1} and paj.PaymentCheckId=OrigCheckId and isnull(pc.cashed,0)=0)"
	                , checkID, checkID);

            IEnumerable<int> result = _dbContext.DataBase.SqlQuery<int>(qrySql);
            long checkCount = 0;

            List<int> lstCounts = null;
            if (result != null)
            {
                if (result.Count() > 0)
                {
                    lstCounts = result.ToList();
                }
            }

            if ((lstCounts != null) && (lstCounts.Count > 0))
            {
                checkCount = lstCounts[0];
            }

            return checkCount;
        }

        /// <summary>
        /// Same shape as GetCheckCountOnAttendanceRecords, but matching rows by UVPaymentCheckId
        /// instead of PaymentCheckId.
        /// </summary>
        public long GetRegularUVCheckCountOnAttendanceRecords(long checkID)
        {
            string qrySql = String.Format(@"select (select count(*) from PoolAttendanceJuror WITH(NOLOCK) where UVPaymentCheckId ={0}) +
                                   (select count(*) from PanelAttendanceJuror WITH(NOLOCK) where UVPaymentCheckId ={1})", checkID, checkID);

            IEnumerable<int> result = _dbContext.DataBase.SqlQuery<int>(qrySql);
            long checkCount = 0;

            List<int> lstCounts = null;
            if (result != null)
            {
                if (result.Count() > 0)
                {
                    lstCounts = result.ToList();
                }
            }

            if ((lstCounts != null) && (lstCounts.Count > 0))
            {
                checkCount = lstCounts[0];
            }

            return checkCount;
        }

        /// <summary>
        /// The inner isnull treats null voucher numbers as 0 and the outer one turns the null max
        /// of an empty table into 0.
        /// </summary>
        public long GetMaxVoucherNumber()
        {
            string qrySql = "select isnull(max(isnull(vouchernumber,0)),0) from paymentcheck WITH(NOLOCK) ";
            IEnumerable<long> result = _dbContext.DataBase.SqlQuery<long>(qrySql);
            long lastVoucherNumber = 0;

            List<long> lstVouchers = null;
            if (result != null)
            {
                if (result.Count() > 0)
                {
                    lstVouchers = result.ToList();
                }
            }

            if ((lstVouchers != null) && (lstVouchers.Count > 0))
            {
                lastVoucherNumber = lstVouchers[0];
            }

            return lastVoucherNumber;
        }

        /// <summary>
        /// Same as GetMaxVoucherNumber, over checknumber.
        /// </summary>
        public long GetMaxCheckNumber()
        {
            string qrySql = "select isnull(max(isnull(checknumber,0)),0) from paymentcheck WITH(NOLOCK) ";
            IEnumerable<long> result = _dbContext.DataBase.SqlQuery<long>(qrySql);
            long lastCheckNumber = 0;

            List<long> lstChecks = null;
            if (result != null)
            {
                if (result.Count() > 0)
                {
                    lstChecks = result.ToList();
                }
            }

            if ((lstChecks != null) && (lstChecks.Count > 0))
            {
                lastCheckNumber = lstChecks[0];
            }

            return lastCheckNumber;
        }


        /// <summary>
        /// Changes and returns the same list: each import row is matched to a check by
        /// GetPaymentCheck, flagged NotFound when there is no single match, or else has its check
        /// number and prefix written, its batch id filled in and its batch marked POSTED.
        /// </summary>
        public List<ImportCheck> ImportChecks(List<ImportCheck> checks)
        {
            PaymentCheck check = null;
            foreach (ImportCheck importcheck in checks)
            {
                check = GetPaymentCheck(importcheck);
                if (check == null)
                {
                    importcheck.NotFound = true;
                }
                else 
                {
                    if (importcheck.PaymentDateValue != DateTime.MinValue)
                    {
                        // The payment date is written only when it is not MinValue; a null number
                        // or prefix is written as SQL NULL.
                        _dbContext.DataBase.ExecuteSqlCommand("Update Paymentcheck set checknumber=@checkNumber, CheckPreFix=@checkPrefix, paymentdate='" + importcheck.PaymentDateValue.ToString("MM/dd/yyyy") + "'  where id=" + check.Id.ToString(),
                            new SqlParameter("@checkNumber", (object)importcheck.CheckNumberSequence ?? DBNull.Value),
                            new SqlParameter("@checkPrefix", (object)importcheck.CheckNumberPrefix ?? DBNull.Value));
                    }
                    else
                    {
                        _dbContext.DataBase.ExecuteSqlCommand("Update Paymentcheck set checknumber=@checkNumber, CheckPreFix=@checkPrefix  where id=" + check.Id.ToString(),
                            new SqlParameter("@checkNumber", (object)importcheck.CheckNumberSequence ?? DBNull.Value),
                            new SqlParameter("@checkPrefix", (object)importcheck.CheckNumberPrefix ?? DBNull.Value));
                    }
                    
                    // Stored as text; a null batch id becomes "0".
                    importcheck.PaymentBatchID = check.PaymentBatchId.GetValueOrDefault().ToString();
                    //update payment check batch to posted
                    _dbContext.DataBase.ExecuteSqlCommand("Update PaymentBatch set status='POSTED' where status <>'POSTED' and id = " + check.PaymentBatchId.GetValueOrDefault().ToString());
                }
            }
            return checks;
        }

        /// <summary>
        /// Matches only checks with no check number yet (null or 0) and the given voucher number,
        /// narrowed to one batch when PaymentBatchIDValue is positive. Zero or several matches
        /// return null, and once ImportChecks writes a nonzero number the same voucher no longer
        /// matches.
        /// </summary>
        public PaymentCheck GetPaymentCheck(ImportCheck check)
        {
            string qrySql = "select * from PaymentCheck  WITH(NOLOCK) where isnull(checknumber,0)=0 and vouchernumber=" + check.VoucherNumberValue.ToString();            
            if (check.PaymentBatchIDValue > 0)
            {
                qrySql += " and paymentbatchid=" + check.PaymentBatchIDValue.ToString();
            }

            IEnumerable<PaymentCheck> result = _dbContext.DataBase.SqlQuery<PaymentCheck>(qrySql);
            List<PaymentCheck> checks = result.ToList();
            if ((checks != null) && (checks.Count == 1) && (checks[0].Id > 0))
            {
                return checks[0];
            }
            return null;
        }

        /// <summary>
        /// Requires amount, stripped check number and prefix to match, with a null prefix on either
        /// side compared as an empty string. A null number is sent as DBNull, and an equality
        /// against NULL matches no row; anything but exactly one row gives null.
        /// </summary>
        public PaymentCheck FindReconcileMatch(BankReconcile check)
        {
            string qrySql = String.Format("select * from PaymentCheck  WITH(NOLOCK) where amount={0} and checknumber = @checkNumber and isnull(checkprefix,'')=@checkPrefix",
                check.Amount);

            IEnumerable<PaymentCheck> result = _dbContext.DataBase.SqlQuery<PaymentCheck>(qrySql,
                new SqlParameter("@checkNumber", (object)check.CheckNumberLessPrefixAndLeadingZeros ?? DBNull.Value),
                new SqlParameter("@checkPrefix", check.CheckPrefix ?? ""));
            List<PaymentCheck> checks = result.ToList();
            if ((checks != null) && (checks.Count == 1) && (checks[0].Id > 0))
            {
                return checks[0];
            }
            return null;
        }

        /// <summary>
        /// Each pool juror appears once even if it has several checks in the batch.
        /// </summary>
        public List<PoolJuror> GetPoolJurorsForCheck(PaymentBatch batch)
        {
            string qrySql = string.Format("select * from PoolJuror  WITH(NOLOCK) where ID in (select distinct pooljurorid from paymentcheck where paymentbatchid={0})", batch.Id);
            IEnumerable<PoolJuror> result = _dbContext.DataBase.SqlQuery<PoolJuror>(qrySql);
            return result.ToList();
        }

        /// <summary>
        /// A row is included when either its current check or its UV check belongs to the batch.
        /// </summary>
        public List<PoolAttendanceJuror> GetPoolAttendanceJurorsForCheck(PaymentBatch batch)
        {
            string qrySql = string.Format("select * from PoolAttendanceJuror  WITH(NOLOCK) where PaymentCheckId in (select id from paymentcheck where paymentbatchid={0}) or UVPaymentCheckId in (select id from paymentcheck where paymentbatchid={1})", batch.Id, batch.Id);
            IEnumerable<PoolAttendanceJuror> result = _dbContext.DataBase.SqlQuery<PoolAttendanceJuror>(qrySql);
            return result.ToList();
        }

        public List<PanelAttendanceJuror> GetPanelAttendanceJurorsForCheck(PaymentBatch batch)
        {
            string qrySql = string.Format("select * from PanelAttendanceJuror  WITH(NOLOCK) where PaymentCheckId in (select id from paymentcheck where paymentbatchid={0}) or UVPaymentCheckId in (select id from paymentcheck where paymentbatchid={1})", batch.Id, batch.Id);
            IEnumerable<PanelAttendanceJuror> result = _dbContext.DataBase.SqlQuery<PanelAttendanceJuror>(qrySql);
            return result.ToList();
        }

        /// <summary>
        /// Overwrites the three per-day counts of one row with the object's values.
        /// </summary>
        public void UpdatePoolAttendanceJurorPerDayCounts(PoolAttendanceJuror paj)
        {
            string qrySql = String.Format("Update PoolAttendanceJuror set PerDay0 = {0}, PerDay15 = {1}, PerDay30 = {2} Where Id = {3}",
                                        paj.Perday0, paj.Perday15, paj.Perday30, paj.Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);
        }

        public void UpdatePanelAttendanceJurorPerDayCounts(PanelAttendanceJuror paj)
        {
            string qrySql = String.Format("Update PanelAttendanceJuror set PerDay0 = {0}, PerDay15 = {1}, PerDay30 = {2} Where Id = {3}",
                                        paj.Perday0, paj.Perday15, paj.Perday30, paj.Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);
        }

        /// <summary>
        /// Marks the check cashed and stores both dates as their default ToString text; a null
        /// ReconciledByUserId is stored as 0.
        /// </summary>
        public void SaveCheckReconcileInfo(PaymentCheck check)
        {
            string qrySql = String.Format("Update PaymentCheck set Cashed=1, ClearedDate = '{0}', ReconcileDate='{1}', ReconciledByUserId={2} Where Id = {3}",
                                        check.ClearedDate, check.ReconcileDate, check.ReconciledByUserId.GetValueOrDefault(), check.Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql);
        }

        /// <summary>
        /// Needs check.PoolJuror set; a null DebitCardID is written as an empty string.
        /// </summary>
        public void SaveDebitCardInfo(PaymentCheck check)
        {
            string qrySql = String.Format("Update PoolJuror set DebitCardID = @debitCardId Where Id = {0}",
                                        check.PoolJuror.Id);
            _dbContext.DataBase.ExecuteSqlCommand(qrySql, new SqlParameter("@debitCardId", check.PoolJuror.DebitCardID ?? ""));
        }

        /// <summary>
        /// Returns the cashier's close-outs on the whole calendar day of date, from midnight to
        /// 23:59:59; there can be none or several.
        /// </summary>
        public List<CloseOutItem> GetCloseOutId(long cashierId, DateTime date)
        {
            string qrySql = @"
                            SELECT Id, CashierUserId,  CloseOutDate, CloseoutSequence, CashierReconciled
                            FROM   CloseOut  WITH(NOLOCK) 
                            WHERE  CashierUserId = "
                                + cashierId.ToString() + @"    
                                   AND ( CloseOutDate>='" + date.ToString("MM/dd/yyyy 00:00:00") + "' AND CloseOutDate<='" + date.ToString("MM/dd/yyyy 23:59:59") + "' ) \r\n                         ";

            IEnumerable<CloseOutItem> result = _dbContext.DataBase.SqlQuery<CloseOutItem>(qrySql);
            return result.ToList();
        }

        /// <summary>
        /// Same day window as GetCloseOutId but for every cashier, returning full rows.
        /// </summary>
        public List<CloseOut> GetCloseOuts (DateTime date)
        {
            string qrySql = "select * from closeout  WITH(NOLOCK) where closeoutdate >='" + date.ToString("MM/dd/yyyy") + " 00:00:00' and closeoutdate <='" + date.ToString("MM/dd/yyyy") + " 23:59:59'";
            IEnumerable<CloseOut> result = _dbContext.DataBase.SqlQuery<CloseOut>(qrySql);
            return result.ToList();
        }

        /// <summary>
        /// Returns one row per payment check in the close-out's batches. PaymentType 1 is labelled
        /// CASH and any other value, null included, CHECK. ReferenceNumber is the juror of the
        /// batch's highest-id check, so every row of one batch shows the same name; CashierBy falls
        /// back to an empty string, while VoidUser stays null when nobody voided the check.
        /// </summary>
        public List<CloseOutPayment> GetCloseOutPayments(CloseOut closeout)
        {
            string qrySql = @"
                            select 
                             isnull(pc.Amount,0)  as PaymentAmount,                              
                               cast(isnull(p.PaymentType,0) as bigint) as PaymentTypeId,
                                case PaymentType when 1 then 'CASH' else 'CHECK' end as PaymentCategory,
                               case PaymentType when 1 then 'CASH' else 'CHECK' end as PaymentType,
                               '' as ReceiptNumber,
                               cast( p.Id  as bigint)as ReceiptId,
                               cast(isnull(p.PoolId,0) as bigint) as CaseId,
                               '' as CaseNumber,
                               p.BatchDate as CashierDate,
                               ISNULL(u.FullName,'') as CashierBy,
							   j.LastName +', ' + j.FirstName as ReferenceNumber
							   ,uv.FullName     as VoidUser
                               ,  pc.VoidDate  as VoidDate

                            from   PaymentBatch p   WITH(NOLOCK)                            
                             left outer join [User]   u   WITH(NOLOCK) on u.Id = p.CashierId
							 left outer join Juror j  WITH(NOLOCK) on j.Id = (select top 1 jurorid from PaymentCheck pc where pc.PaymentBatchId = p.Id and pc.Id=(select max(id) from PaymentCheck where PaymentBatchId=p.Id))
							 inner join PaymentCheck pc  WITH(NOLOCK) on p.Id = pc.PaymentBatchId
							 left outer join [User]   uv   WITH(NOLOCK) on uv.Id = pc.VoidByUserId

                            where CloseOutId = " + closeout.Id.ToString();

            IEnumerable<CloseOutPayment> result = _dbContext.DataBase.SqlQuery<CloseOutPayment>(qrySql);
            return result.ToList();
        }

    }
}
