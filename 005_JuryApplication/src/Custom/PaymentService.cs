/*
 * Runs juror payment work: it searches payment batches and checks, and in ProcessPaymentBatch it
 * chooses a branch by the batch's operation to fetch or calculate attendance fees, save, delete,
 * void or unvoid payments, assign check numbers or fund debit cards, writing attendance links and
 * juror history as it goes. Init must run before other calls, because it stores the user id used
 * on every history entry and passes that id to each collaborator; a batch can override the id
 * through BatchOperationUserId. Every operation except fetching attendance fees runs inside one
 * TransactionScope. Cash batches are tied to a cashier closeout that GetCloseOutId finds or
 * creates. The closeout methods total system cash and checks and record reconciliation, and
 * Reconcile marks bank-cleared checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Application.CRUD;
using static Jury.Domain.Entities.Setting;
using Jury.Infrastructure.DebitCard;


namespace Jury.Application.Custom
{
    /// <summary>
    /// Holds per-instance state (the current user id and lazily loaded GL numbers, settings and
    /// debit-card repository), so one instance serves one user's session rather than being shared
    /// across users.
    /// </summary>
    public class PaymentService : IPaymentService
    {
        /// <summary>
        /// Collaborators injected by the constructor; each of them is given the user id in Init.
        /// </summary>
        private IPaymentServiceRepository _paymentServiceRepository;
        
        private IPaymentBatchService _paymentBatchService;
        private IPoolAttendanceJurorService _poolAttendanceJurorService;
        private IPanelAttendanceJurorService _panelAttendanceJurorService;

        private IJurorService _jurorService;

        private ISequenceNumberRepository _sequenceNumberRepository;
        private IFeeCalculationService _feeCalculationService;
        private IJurorManagementServiceRepository _jurorManagementServiceRepository;

        private IGLNumberRepository _glNumberRepository;
        private ICloseOutRepository _closeoutRepository;
        private ISettingRepository _settingRepository;
        private IPoolAttendanceRepository _poolAttendanceRepository;
        private IPanelAttendanceRepository _panelAttendanceRepository;
        
        
        /// <summary>
        /// User id written into history entries, cashier ids and void and reconcile stamps. Init
        /// sets it, and ProcessPaymentBatch can overwrite it; the overwrite stays in place for
        /// later calls on this instance.
        /// </summary>
        private long _loggedinUserId;

        /// <summary>
        /// Only stores the dependencies; none of them receives a user id until Init is called.
        /// </summary>
        public PaymentService(
            IPaymentServiceRepository paymentServiceRepository, 
            IPaymentBatchService paymentBatchService, 
            IPoolAttendanceJurorService poolAttendanceJurorService,
            IPanelAttendanceJurorService panelAttendanceJurorService,
            IJurorService jurorService,
            ISequenceNumberRepository sequenceNumberRepository,
            IFeeCalculationService feeCalculationService,
            IJurorManagementServiceRepository jurorManagementServiceRepository,
            IGLNumberRepository glNumberRepository,
            ICloseOutRepository closeoutRepository,
            ISettingRepository settingRepository,
            IPoolAttendanceRepository poolAttendanceRepository,
            IPanelAttendanceRepository panelAttendanceRepository
            )
        {
            _paymentServiceRepository = paymentServiceRepository;
            _paymentBatchService = paymentBatchService;
            _poolAttendanceJurorService = poolAttendanceJurorService;
            _panelAttendanceJurorService = panelAttendanceJurorService;
            _jurorService = jurorService;
            _sequenceNumberRepository = sequenceNumberRepository;
            _feeCalculationService = feeCalculationService;
            _jurorManagementServiceRepository = jurorManagementServiceRepository;
            _glNumberRepository = glNumberRepository;
            _closeoutRepository = closeoutRepository;
            _settingRepository = settingRepository;
            _poolAttendanceRepository = poolAttendanceRepository;
            _panelAttendanceRepository = panelAttendanceRepository;
        }

        /// <summary>
        /// Must be called before any other method so that history and audit fields carry the right
        /// user.
        /// </summary>
        public void Init(long loggedinUserId)
        {
            _loggedinUserId = loggedinUserId;
            _paymentServiceRepository.Init(loggedinUserId);
            
            _paymentBatchService.Init(loggedinUserId);
            _poolAttendanceJurorService.Init(loggedinUserId);
            _panelAttendanceJurorService.Init(loggedinUserId);
            _jurorService.Init(loggedinUserId);
            _sequenceNumberRepository.Init(loggedinUserId);
            _feeCalculationService.Init(loggedinUserId);
            _jurorManagementServiceRepository.Init(loggedinUserId);
            _glNumberRepository.Init(loggedinUserId);
            _closeoutRepository.Init(loggedinUserId);
            _settingRepository.Init(loggedinUserId);
            _poolAttendanceRepository.Init(loggedinUserId);
            _panelAttendanceRepository.Init(loggedinUserId);
        }

        /// <summary>
        /// Loaded from the repository on first access and then reused for the life of this
        /// instance, so GL numbers added later are not seen. Used to look up donation organisations
        /// by id.
        /// </summary>
        private List<GLNumber> _glnumbers;
        public List<GLNumber> GLNumbers
        {
            get
            {
                if (_glnumbers == null)
                {
                    _glnumbers = _glNumberRepository.GetAll();
                }

                return _glnumbers;
            }
        }

        /// <summary>
        /// When GetMaxNumbers is set, no search runs: the result is a one-element list holding a
        /// placeholder batch that carries only the highest check number and the highest voucher
        /// number.
        /// </summary>
        public List<PaymentBatch> SearchPaymentBatches(PaymentBatchSearchFilter filter)
        {
            if (filter.GetMaxNumbers)
            {
                List<PaymentBatch> list = new List<PaymentBatch>();

                PaymentBatch batch = new PaymentBatch();
                batch.MaxCheckNumberFromSearch = _paymentServiceRepository.GetMaxCheckNumber();
                batch.MaxVoucherNumberFromSearch = _paymentServiceRepository.GetMaxVoucherNumber();

                list.Add(batch);
                return list;
            }
            else
            {
                return _paymentServiceRepository.SearchPaymentBatches(filter);
            }
        }

        public List<PaymentCheck> SearchPaymentChecks(PaymentBatchSearchFilter filter)
        {
            return _paymentServiceRepository.SearchPaymentChecks(filter);
        }


        /// <summary>
        /// Returns the same batch object it was given, after changing it; callers read results such
        /// as statuses, voided amounts and FailedUVCheck from it.
        /// </summary>
        public PaymentBatch ProcessPaymentBatch(PaymentBatch paymentBatch)
        {

            // A positive batch operation user replaces the stored user for this call and for every
            // later call on this instance.
            if (paymentBatch.BatchOperationUserId > 0)
            {
                _loggedinUserId = paymentBatch.BatchOperationUserId;
            }

            // Read-only path that runs outside the transaction and returns early. It loads the
            // attendance-juror rows for the batch and attaches each one, with its attendance
            // record, to the CommonAttendances of the matching check's pool juror.
            if (paymentBatch.PaymentBatchOperation == PaymentBatchOperation.FetchAttendanceFees)
            {
                paymentBatch.PoolAttendanceJurorsToUpdate = _paymentServiceRepository.GetPoolAttendanceJurorsForCheck(paymentBatch);
                paymentBatch.PanelAttendanceJurorsToUpdate = _paymentServiceRepository.GetPanelAttendanceJurorsForCheck(paymentBatch);

                PaymentCheck tempCheck = null;

                // Pool jurors are fetched in one call and then matched to checks in memory by
                // PoolJurorId. Each check's juror is loaded separately through the juror service.
                List<PoolJuror> jurors = _paymentServiceRepository.GetPoolJurorsForCheck(paymentBatch);

                Dictionary<long, PoolAttendance> poolAttendances = new Dictionary<long, PoolAttendance>();
                Dictionary<long, PanelAttendance> panelAttendances = new Dictionary<long, PanelAttendance>();
                foreach (PaymentCheck check in paymentBatch.PaymentChecks)
                {
                    check.PoolJuror = jurors.FirstOrDefault(t => t.Id == check.PoolJurorId.GetValueOrDefault());
                    check.PoolJuror.Juror = _jurorService.ById(check.JurorId.GetValueOrDefault());
                }

                // Each row joins its current check, or the check it was voided from when
                // PaymentCheckId is 0. For example, a row with no PaymentCheckId and
                // UVPaymentCheckId 42 is added to check 42.
                foreach (PoolAttendanceJuror paj in paymentBatch.PoolAttendanceJurorsToUpdate)
                {
                    if (paj.PaymentCheckId.GetValueOrDefault() == 0)
                    {
                        tempCheck = paymentBatch.PaymentChecks.FirstOrDefault(t => t.Id == paj.UVPaymentCheckId.GetValueOrDefault());
                    }
                    else
                    {
                        tempCheck = paymentBatch.PaymentChecks.FirstOrDefault(t => t.Id == paj.PaymentCheckId.GetValueOrDefault());
                    }

                    // Works as a cache: each distinct attendance id is loaded once, so 30 juror
                    // rows on the same pool attendance cost one ById call rather than 30.
                    if (!poolAttendances.Any(t => t.Key == paj.PoolAttendanceId.GetValueOrDefault()))
                    {
                        poolAttendances.Add(paj.PoolAttendanceId.GetValueOrDefault(), _poolAttendanceRepository.ById(paj.PoolAttendanceId.GetValueOrDefault()));
                    }

                    tempCheck.PoolJuror.CommonAttendances.Add(new CommonAttendance(paj, poolAttendances.FirstOrDefault(t => t.Key == paj.PoolAttendanceId.GetValueOrDefault()).Value));

                }


                // Same matching and caching as the pool loop, with panel attendance rows added to
                // the same CommonAttendances list.
                foreach (PanelAttendanceJuror paj in paymentBatch.PanelAttendanceJurorsToUpdate)
                {
                    if (paj.PaymentCheckId.GetValueOrDefault() == 0)
                    {
                        tempCheck = paymentBatch.PaymentChecks.FirstOrDefault(t => t.Id == paj.UVPaymentCheckId.GetValueOrDefault());
                    }
                    else
                    {
                        tempCheck = paymentBatch.PaymentChecks.FirstOrDefault(t => t.Id == paj.PaymentCheckId.GetValueOrDefault());
                    }

                    if (!panelAttendances.Any(t => t.Key == paj.PanelAttendanceId.GetValueOrDefault()))
                    {
                        panelAttendances.Add(paj.PanelAttendanceId.GetValueOrDefault(), _panelAttendanceRepository.ById(paj.PanelAttendanceId.GetValueOrDefault()));
                    }

                    tempCheck.PoolJuror.CommonAttendances.Add(new CommonAttendance(paj, panelAttendances.FirstOrDefault(t => t.Key == paj.PanelAttendanceId.GetValueOrDefault()).Value));

                }

                return paymentBatch;
            }


            // Required joins an ambient transaction if there is one, and otherwise starts a new
            // one. The timeout is 15 minutes. If any branch throws, Complete is never reached and
            // the enlisted work is rolled back when the scope is disposed.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
            {
                switch (paymentBatch.PaymentBatchOperation)
                {
                    case PaymentBatchOperation.CalculateAttendanceFees:
                        // A single counter runs across both lists, and progress is raised on every
                        // 50th item. For example, 40 pool and 80 panel rows give a total of 120,
                        // with messages at items 50 and 100.
                        int attCount = paymentBatch.PoolAttendanceJurorsToUpdate.Count + paymentBatch.PanelAttendanceJurorsToUpdate.Count;
                        int attCount2 = 0;

                        foreach (PoolAttendanceJuror paj in paymentBatch.PoolAttendanceJurorsToUpdate)
                        {
                            attCount2++;
                            if (attCount2 % 50 == 0)
                            {
                                paymentBatch.RaiseMessage($"Stage 7 - Item {attCount2} of {attCount}");
                            }

                            _paymentServiceRepository.UpdatePoolAttendanceJurorPerDayCounts(paj);
                        }

                        foreach (PanelAttendanceJuror paj in paymentBatch.PanelAttendanceJurorsToUpdate)
                        {
                            attCount2++;
                            if (attCount2 % 50 == 0)
                            {
                                paymentBatch.RaiseMessage($"Stage 7 - Item {attCount2} of {attCount}");
                            }

                            _paymentServiceRepository.UpdatePanelAttendanceJurorPerDayCounts(paj);
                        }
                        break;
                    case PaymentBatchOperation.SavePayments:

                        // The cashier becomes the current user before the batch is saved; the cash
                        // branch below uses this cashier id to pick the closeout.
                        paymentBatch.CashierID = _loggedinUserId;

                        // Order matters here: the batch is saved and the fee calculation
                        // refreshed, then check ids are copied onto the attendance records, and
                        // only then are those records saved.
                        _paymentBatchService.Modify(paymentBatch);
                        _feeCalculationService.Refresh();

                        paymentBatch.UpdateCheckIdsOnAttendanceRecords();

                        foreach (PoolAttendanceJuror paj in paymentBatch.PoolAttendanceJurorsToUpdate)
                        {
                            _poolAttendanceJurorService.Modify(paj);
                        }

                        foreach (PanelAttendanceJuror paj in paymentBatch.PanelAttendanceJurorsToUpdate)
                        {
                            _panelAttendanceJurorService.Modify(paj);
                        }

                        foreach (PaymentCheck check in paymentBatch.PaymentChecks)
                        {
                            // Each check takes the batch's cash flag. A cash check is dated with
                            // the batch date; a non-cash check keeps its existing payment date.
                            check.IsCash = paymentBatch.IsCash;

                            if (paymentBatch.IsCash)
                            {
                                check.PaymentDate = paymentBatch.BatchDate;
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, "Cash Payment", check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                            }
                            else
                            {
                                // For a donating juror, the history text names the organisation
                                // when DonatePayToId matches a GL number with a positive id;
                                // otherwise it says only " - Donate Pay".
                                if (check.PoolJuror.DonatePay == true)
                                {
                                    GLNumber donateToOrg = null;
                                    if (check.PoolJuror.DonatePayToId > 0)
                                    {
                                        donateToOrg = GLNumbers.FirstOrDefault(t => t.Id == check.PoolJuror.DonatePayToId.GetValueOrDefault());
                                    }

                                    if (donateToOrg?.Id > 0)
                                    {
                                        check.PoolJuror.Juror.AddHistory(_loggedinUserId, check.WordingForCheckIssues(Settings.UseAltCheckhistoryWording), check.Info + $" - Donate Pay to {donateToOrg.DonationName}", check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                                    }
                                    else
                                    {
                                        check.PoolJuror.Juror.AddHistory(_loggedinUserId, check.WordingForCheckIssues(Settings.UseAltCheckhistoryWording), check.Info + " - Donate Pay", check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                                    }

                                }
                                else
                                {
                                    check.PoolJuror.Juror.AddHistory(_loggedinUserId, check.WordingForCheckIssues(Settings.UseAltCheckhistoryWording), check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                                }
                            }

                            _jurorManagementServiceRepository.AddHistory(check.PoolJuror.Juror);
                        }

                        // A cash batch is marked CASH and linked to the cashier's open closeout
                        // for the batch date, which is created if none is open. The batch is saved
                        // a second time so that its status and CloseOutId are stored.
                        if (paymentBatch.IsCash)
                        {
                            paymentBatch.Status = "CASH";
                            long closeoutId = 0;
                            CloseOut curr = null;
                            closeoutId = GetCloseOutId(paymentBatch.CashierID.GetValueOrDefault(), paymentBatch.BatchDate.GetValueOrDefault());
                            // The closeout id is narrowed to int for the lookup.
                            curr = _closeoutRepository.ById((int)closeoutId);

                            paymentBatch.CloseOutId = curr.Id;

                            // The batch location is copied to the closeout only when the closeout
                            // has none and the batch has one, so an existing closeout location is
                            // never replaced.
                            if (curr.Location.IsEmpty() && !paymentBatch.Location.IsEmpty())
                            {
                                curr.Location = paymentBatch.Location;
                                _closeoutRepository.Modify(curr);
                            }

                            _paymentBatchService.Modify(paymentBatch);
                        }

                        break;

                    // Clears the check links on the attendance records, saves those records,
                    // writes a Removed history entry for each check's juror, and deletes the batch
                    // last.
                    case PaymentBatchOperation.DeletePayments:

                        paymentBatch.ClearCheckIdsOnAttendanceRecords(false);

                        foreach (PoolAttendanceJuror paj in paymentBatch.PoolAttendanceJurorsToUpdate)
                        {
                            _poolAttendanceJurorService.Modify(paj);
                        }

                        foreach (PanelAttendanceJuror paj in paymentBatch.PanelAttendanceJurorsToUpdate)
                        {
                            _panelAttendanceJurorService.Modify(paj);
                        }

                        foreach (PaymentCheck check in paymentBatch.PaymentChecks)
                        {
                            check.IsCash = paymentBatch.IsCash;
                            if (paymentBatch.IsCash)
                            {
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, "CASH Removed", check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                            }
                            else
                            {
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, "Check Removed", check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                            }

                            _jurorService.Modify(check.PoolJuror.Juror);
                            _jurorManagementServiceRepository.AddHistory(check.PoolJuror.Juror);

                        }

                        _paymentBatchService.Delete(paymentBatch);
                        break;
                    // Void works only on checks marked IsSelectedForVoid. The amount is moved into
                    // UVAmount and zeroed so that an unvoid can restore it; for example, Amount 45
                    // becomes UVAmount 45 and Amount 0. A check whose amount is already 0 skips
                    // this step but still gets a history entry.
                    case PaymentBatchOperation.VoidChecks:
                        DateTime now = DateTime.Now;

                        int totalChecks = paymentBatch.PaymentChecks.Count(t => t.IsSelectedForVoid);
                        int curCheck = 1;

                        foreach (PaymentCheck check in paymentBatch.PaymentChecks.Where(t => t.IsSelectedForVoid))
                        {
                            paymentBatch.RaiseMessage($"Voiding {curCheck} of {totalChecks}...");

                            check.IsCash = paymentBatch.IsCash;

                            if (check.Amount > 0)
                            {
                                // A check for a juror who has a debit card id is defunded before
                                // its amount is zeroed; the result of the defund call is not
                                // checked.
                                if (!check.PoolJuror.DebitCardID.IsEmpty())
                                {
                                    DefundDebitCard(check);
                                }

                                check.UVAmount = check.Amount;
                                check.Amount = 0;
                                check.VoidDate = now;
                                check.VoidByUserId = _loggedinUserId;

                                // Records how many attendance records point at this check at void
                                // time; UnvoidChecks compares against this number.
                                check.UVAttendanceCountCheck = _paymentServiceRepository.GetCheckCountOnAttendanceRecords(check.Id);
                            }

                            curCheck++;

                        }

                        // The batch is saved with the voided amounts before the attendance check
                        // ids are cleared in void mode and the attendance records are saved.
                        _paymentBatchService.Modify(paymentBatch);
                        paymentBatch.ClearCheckIdsOnAttendanceRecords(true);

                        foreach (PoolAttendanceJuror paj in paymentBatch.PoolAttendanceJurorsToUpdate)
                        {
                            _poolAttendanceJurorService.Modify(paj);
                        }

                        foreach (PanelAttendanceJuror paj in paymentBatch.PanelAttendanceJurorsToUpdate)
                        {
                            _panelAttendanceJurorService.Modify(paj);
                        }

                        foreach (PaymentCheck check in paymentBatch.PaymentChecks.Where(t => t.IsSelectedForVoid))
                        {
                            check.IsCash = paymentBatch.IsCash;
                            if (paymentBatch.IsCash)
                            {
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, "CASH Voided", check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                            }
                            else
                            {
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, check.WordingForVoids(Settings.UseAltCheckhistoryWording), check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                            }

                            _jurorManagementServiceRepository.AddHistory(check.PoolJuror.Juror);

                        }

                        break;

                    // A check fails its unvoid when it had a positive attendance count at void
                    // time and the current count differs. For example, 3 at void time and 2 now
                    // sets FailedUVCheck. A stored count of 0 never fails. A failed check is not
                    // refunded to its debit card.
                    case PaymentBatchOperation.UnvoidChecks:

                        foreach (PaymentCheck check in paymentBatch.PaymentChecks.Where(t => t.IsSelectedForVoid))
                        {
                            check.FailedUVCheck = false;

                            if (check.UVAttendanceCountCheck > 0 && check.UVAttendanceCountCheck != _paymentServiceRepository.GetRegularUVCheckCountOnAttendanceRecords(check.Id))
                            {
                                check.FailedUVCheck = true;
                            }

                            if (check.FailedUVCheck != true && !check.PoolJuror.DebitCardID.IsEmpty())
                            {
                                FundDebitCard(check);
                            }
                        }

                        // The attendance records are re-linked before the batch and the records
                        // are saved; history is written only for selected checks that ShouldUnVoid
                        // allows.
                        paymentBatch.UnVoidCheckIdsOnAttendanceRecords();
                        _paymentBatchService.Modify(paymentBatch);

                        foreach (PoolAttendanceJuror paj in paymentBatch.PoolAttendanceJurorsToUpdate)
                        {
                            _poolAttendanceJurorService.Modify(paj);
                        }

                        foreach (PanelAttendanceJuror paj in paymentBatch.PanelAttendanceJurorsToUpdate)
                        {
                            _panelAttendanceJurorService.Modify(paj);
                        }

                        foreach (PaymentCheck check in paymentBatch.PaymentChecks.Where(t => t.IsSelectedForVoid && t.ShouldUnVoid))
                        {
                            check.IsCash = paymentBatch.IsCash;
                            if (paymentBatch.IsCash)
                            {
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, "CASH Un-Voided", check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                            }
                            else
                            {
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, check.WordingForUnVoids(Settings.UseAltCheckhistoryWording), check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                            }

                            _jurorManagementServiceRepository.AddHistory(check.PoolJuror.Juror);
                        }

                        break;

                    // Uses the first sequence whose code, trimmed and lower-cased, is
                    // "checknumber". If there is none, the exception leaves the scope without
                    // Complete, so nothing in this operation is kept.
                    case PaymentBatchOperation.AssignCheckIdentifiers:

                        List<SequenceNumber> sequences = _sequenceNumberRepository.GetAll().ToList();

                        SequenceNumber sequenceItem = null;

                        foreach (SequenceNumber item in sequences)
                        {
                            if (item.Code.NullSafeTrim().ToLower() == "checknumber")
                            {
                                sequenceItem = item;
                                break;
                            }
                        }

                        if (sequenceItem != null)
                        {
                            DateTime now1 = DateTime.Now;
                            // Only non-voided checks are numbered. The sequence row is saved after
                            // each number is taken, so each number is written inside the
                            // transaction as soon as it is handed out.
                            foreach (PaymentCheck check in paymentBatch.PaymentChecks.Where(t => !t.IsVoided))
                            {
                                check.IsCash = paymentBatch.IsCash;
                                check.CheckNumber = sequenceItem.GetAndAdvanceSequenceNumber();
                                check.PaymentDate = now1;
                                _sequenceNumberRepository.Modify(sequenceItem);
                                _sequenceNumberRepository.UnitofWork.Save();
                            }


                            // The history loop covers every check in the batch, voided ones
                            // included, before the batch is marked POSTED.
                            foreach (PaymentCheck check in paymentBatch.PaymentChecks)
                            {
                                check.IsCash = paymentBatch.IsCash;
                                check.PoolJuror.Juror.AddHistory(_loggedinUserId, "Check # Assigned", check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                                _jurorManagementServiceRepository.AddHistory(check.PoolJuror.Juror);

                            }

                            paymentBatch.Status = "POSTED";
                            _paymentBatchService.Modify(paymentBatch);

                        }
                        else
                        {
                            throw new Exception("CheckNumber Sequence Not Found");
                        }

                        break;
                    // Only non-voided checks are funded. A check is skipped when it already has a
                    // ProcessResult that does not start with "error:", so a rerun retries failed
                    // checks and leaves funded ones alone.
                    case PaymentBatchOperation.FundDebitCards:

                        DateTime now2 = DateTime.Now;

                        int totalChecks2 = paymentBatch.PaymentChecks.Count(t => !t.IsVoided);
                        int curCheck2 = 1;


                        foreach (PaymentCheck check in paymentBatch.PaymentChecks.Where(t => !t.IsVoided))
                        {
                            paymentBatch.RaiseMessage($"Funding {curCheck2} of {totalChecks2}...");

                            // Taken before funding because funding may give the juror a card id;
                            // the card details are saved only when the juror had no card before
                            // and has one afterwards.
                            bool isNew = check.PoolJuror.DebitCardID.IsEmpty();

                            if (check.ProcessResult.IsEmpty() || check.ProcessResult.NullSafeTrimToLower().StartsWith("error:"))
                            {
                                if (FundDebitCard(check))
                                {
                                    check.IsCash = paymentBatch.IsCash;
                                    check.PaymentDate = now2;

                                    if (isNew && !check.PoolJuror.DebitCardID.IsEmpty())
                                    {
                                        _paymentServiceRepository.SaveDebitCardInfo(check);
                                    }

                                    check.PoolJuror.Juror.AddHistory(_loggedinUserId, "Debit Card Funded", check.Info, check.PoolJurorId.GetValueOrDefault(), paymentBatch.Id);
                                    _jurorManagementServiceRepository.AddHistory(check.PoolJuror.Juror);
                                }
                            }

                            curCheck2++;
                        }

                        // The batch is marked DEBITCARD even when some checks failed to fund;
                        // those checks keep their error result and can be retried.
                        paymentBatch.Status = "DEBITCARD";
                        _paymentBatchService.Modify(paymentBatch);

                        break;

                    // Unclaimed-funds payment: only the first check in the batch is used. Its
                    // history entry goes to the unclaimed-funds juror with pool juror id 0. The
                    // check ids are then updated, and one history entry is written for each
                    // unclaimed check.
                    case PaymentBatchOperation.SaveUCFPayments:
                        _paymentBatchService.Modify(paymentBatch);

                        PaymentCheck ucfCheck = paymentBatch.PaymentChecks[0];
                        paymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror.AddHistory
                            (
                                _loggedinUserId,
                                ucfCheck.WordingForCheckIssues(Settings.UseAltCheckhistoryWording),
                                ucfCheck.Info, 0, paymentBatch.Id
                            );

                        _jurorManagementServiceRepository.AddHistory(paymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror);

                        _paymentServiceRepository.UpdateCheckIDsforUCFCheck(paymentBatch);

                        //1.24.32 moved below the Update CheckID on check call because the count
                        // was coming back as 0 when it was called before the check count was updated 
                        foreach (UnclaimedCheck ucheck in paymentBatch.UnclaimedChecksParm.UnclaimedChecks)
                        {
                            History u = History.AddHistory(_loggedinUserId,
                                                                        ucheck.WordingForVoids(Settings.UseAltCheckhistoryWording),
                                                                        ucheck.InfoAndPrefix
                                                                        , ucheck.PoolJurorId,
                                                                        paymentBatch.Id, ucheck.JurorId);

                            _jurorManagementServiceRepository.AddHistory(u);
                        }
                        break;

                    // Voids the single unclaimed-funds check using the same amount shift and
                    // attendance count as a regular void. The repository void is run, and history
                    // goes to the unclaimed-funds juror and to each unclaimed check, the latter
                    // using the un-void wording.
                    case PaymentBatchOperation.VoidUCFChecks:

                        PaymentCheck voidUCFCheck = paymentBatch.PaymentChecks[0];

                        if (voidUCFCheck.Amount > 0)
                        {
                            voidUCFCheck.UVAmount = voidUCFCheck.Amount;
                            voidUCFCheck.Amount = 0;
                            voidUCFCheck.VoidDate = DateTime.Now;
                            voidUCFCheck.VoidByUserId = _loggedinUserId;

                            voidUCFCheck.UVAttendanceCountCheck = _paymentServiceRepository.GetCheckCountOnAttendanceRecords(voidUCFCheck.Id);



                        }

                        _paymentBatchService.Modify(paymentBatch);
                        _paymentServiceRepository.VoidUCFCheck(paymentBatch);

                        paymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror.AddHistory(_loggedinUserId,
                            voidUCFCheck.WordingForVoids(Settings.UseAltCheckhistoryWording),
                            voidUCFCheck.Info, 0, paymentBatch.Id);

                        _jurorManagementServiceRepository.AddHistory(paymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror);

                        foreach (UnclaimedCheck ucheck in paymentBatch.UnclaimedChecksParm.UnclaimedChecks)
                        {
                            History u = History.AddHistory(_loggedinUserId,
                                                                        ucheck.WordingForUnVoids(Settings.UseAltCheckhistoryWording),
                                                                        ucheck.InfoAndPrefix
                                                                        , ucheck.PoolJurorId,
                                                                        paymentBatch.Id, ucheck.JurorId);

                            _jurorManagementServiceRepository.AddHistory(u);
                        }

                        break;

                    // Unvoids only when the current unclaimed-funds attendance count equals the
                    // count stored at void time; for example, stored 5 and current 5 restores
                    // Amount from UVAmount. On a mismatch nothing is saved and no history is
                    // written.
                    case PaymentBatchOperation.UnvoidUCFChecks:

                        PaymentCheck unVoidUCFCheck = paymentBatch.PaymentChecks[0];

                        long updatedUCFCheckAttendanceCount = _paymentServiceRepository.GetUCFCheckCountOnAttendanceRecords(unVoidUCFCheck.Id);
                        if (updatedUCFCheckAttendanceCount == unVoidUCFCheck.UVAttendanceCountCheck.GetValueOrDefault())
                        {
                            unVoidUCFCheck.Amount = unVoidUCFCheck.UVAmount;

                            unVoidUCFCheck.UVAmount = 0;
                            unVoidUCFCheck.VoidDate = null;
                            unVoidUCFCheck.VoidByUserId = 0;

                            _paymentBatchService.Modify(paymentBatch);
                            _paymentServiceRepository.UnVoidUCFCheck(paymentBatch);

                            paymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror.AddHistory(_loggedinUserId,
                                unVoidUCFCheck.WordingForUnVoids(Settings.UseAltCheckhistoryWording),
                                unVoidUCFCheck.Info, 0, paymentBatch.Id);

                            _jurorManagementServiceRepository.AddHistory(paymentBatch.UnclaimedChecksParm.UnClaimedFundsJuror);

                            foreach (UnclaimedCheck ucheck in paymentBatch.UnclaimedChecksParm.UnclaimedChecks)
                            {
                                History u = History.AddHistory(_loggedinUserId,
                                                                            ucheck.WordingForVoids(Settings.UseAltCheckhistoryWording),
                                                                            ucheck.InfoAndPrefix
                                                                            , ucheck.PoolJurorId,
                                                                            paymentBatch.Id, ucheck.JurorId);

                                _jurorManagementServiceRepository.AddHistory(u);
                            }

                        }

                        break;
                }

                // Commits all work in this operation; it is reached only when the chosen branch
                // finished without throwing.
                scope.Complete();
            }

            return paymentBatch;
        }

        /// <summary>
        /// On success the check number is set to 1 and the funded-status change is raised on the
        /// check; on failure the check is left unchanged here and false is returned.
        /// </summary>
        private bool FundDebitCard(PaymentCheck check)
        {
            if (DebitCardRepository.FundDebitCard(check, Settings))
            {
                check.CheckNumber = 1;

                check.OnDebitCardFundedStatusChanged();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Passes through the repository's result together with the cached settings.
        /// </summary>
        private bool DefundDebitCard(PaymentCheck check)
        {
            if (DebitCardRepository.DefundDebitCard(check, Settings))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private IDebitCardRepository _debitCardRepository;
        /// <summary>
        /// Created on first use as a RapidDebitCardRepository and then reused; this dependency is
        /// not injected through the constructor.
        /// </summary>
        private IDebitCardRepository DebitCardRepository
        {
            get
            {
                if (_debitCardRepository == null)
                {
                    _debitCardRepository = new RapidDebitCardRepository();
                }

                return _debitCardRepository;
            }
        }

        private Retriever _retriever;
        /// <summary>
        /// Built once from every setting row and cached, so settings changed later are not seen by
        /// this instance.
        /// </summary>
        public Retriever Settings
        {
            get
            {
                if (_retriever == null)
                {
                    _retriever = new Retriever(_settingRepository.GetAll());
                }

                return _retriever;
            }
        }

        public List<UnclaimedCheck> SearchUnclaimedChecks(UnclaimedChecksFilter filter)
        {
            return _paymentServiceRepository.SearchUnclaimedChecks(filter);
        }

        public List<ImportCheck> ImportChecks(List<ImportCheck> checks)
        {
            return _paymentServiceRepository.ImportChecks(checks);
        }

        /// <summary>
        /// Returns the cashier's open closeout for the date, or creates one. Rows are scanned from
        /// the highest sequence down, rows with no sequence last, and the first one not
        /// cashier-reconciled wins.
        /// </summary>
        public long GetCloseOutId(long cashierId, DateTime date)
        {
            List<CloseOutItem> closeoutItems = _paymentServiceRepository.GetCloseOutId(cashierId, date);
            long id = 0;
            //If we have a closeout run and still in user mode get the max closeout sequence that is open
            foreach (CloseOutItem item in closeoutItems.OrderByDescending(t => t.CloseoutSequence))
            {
                if (item.CashierReconciled == false)
                {
                    id = item.Id;
                    break;
                }
            }

            if (id == 0)
            {
                // The next sequence is the highest existing sequence plus one: sequences 0 and 1,
                // both reconciled, give 2, and no rows give -1 + 1 = 0.
                int nextSeqNum = -1; //Start with -1 in our seedie
                foreach (CloseOutItem item in closeoutItems.Where(t => t.CloseoutSequence.HasValue).OrderByDescending(t => t.CloseoutSequence.Value))
                {
                    nextSeqNum = item.CloseoutSequence.Value;
                    break;
                }
                nextSeqNum += 1;

                CloseOut curr = CloseOut.CreateNew();
                curr.CashierUserId = cashierId;
                curr.CloseoutDate = date;
                curr.CloseoutSequence = nextSeqNum;

                // Saved straight away so that the new closeout has an id to return.
                _closeoutRepository.Add(curr);
                _closeoutRepository.UnitofWork.Save();

                id = curr.Id;
            }

            return id;
        }

        /// <summary>
        /// UpdateDBCopy is called on each closeout before the list is returned.
        /// </summary>
        public List<CloseOut> GetCloseOuts(DateTime date)
        {
            List<CloseOut> list = _paymentServiceRepository.GetCloseOuts(date);
            list.ForEach(t => t.UpdateDBCopy());
            return list;
        }

        /// <summary>
        /// This fetch also writes: the system totals are recalculated and the closeout is saved
        /// before the result is returned.
        /// </summary>
        public CloseOutReturn GetCloseOutPayments(CloseOut closeout)
        {
            CloseOutReturn r = new CloseOutReturn();

            r.CloseOutPayments = _paymentServiceRepository.GetCloseOutPayments(closeout);
            r.CloseOut = SetSystemPaymentsForCloseout(closeout, r.CloseOutPayments);
            return r;
        }

        /// <summary>
        /// Fetches the payments through GetCloseOutPayments, which already recalculates and saves
        /// once, so the totals are computed and saved twice.
        /// </summary>
        public CloseOut SetSystemPaymentsForCloseout(CloseOut closeout)
        {
            return SetSystemPaymentsForCloseout(closeout, GetCloseOutPayments(closeout).CloseOutPayments);
        }

        /// <summary>
        /// Both totals are reset and then summed by trimmed, case-insensitive category; any other
        /// category is ignored, and a null list leaves both totals at 0. For example, cash 20,
        /// check 30 and "Cash " 5 give SystemCash 25 and SystemChecks 30.
        /// </summary>
        public CloseOut SetSystemPaymentsForCloseout(CloseOut closeout, List<CloseOutPayment> payments)
        {
            closeout.SystemChecks = 0;
            closeout.SystemCash = 0;

            if (payments != null)
            {
                foreach (CloseOutPayment payment in payments)
                {
                    if (payment.PaymentCategory.NullSafeTrim().ToLower() == "cash")
                    {
                        closeout.SystemCash += payment.PaymentAmount;
                    }
                    else if (payment.PaymentCategory.NullSafeTrim().ToLower() == "check")
                    {
                        closeout.SystemChecks += payment.PaymentAmount;
                    }
                }
            }

            closeout.UpdateTotals();

            _closeoutRepository.Modify(closeout);
            _closeoutRepository.UnitofWork.Save();

            return closeout;
        }


        public CloseOut SetCloseoutReconciled(CloseOut closeout, bool reconciled, bool isSupervisor)
        {
            // The timestamp comes from the repository's current time, not from the local clock.
            DateTime cashierNow = _closeoutRepository.GetCurrentDateTime();

            // A supervisor reconcile also marks the cashier as reconciled, using the supervisor
            // date as the cashier date when the cashier had none.
            if (isSupervisor)
            {
                DateTime? prevSupervisorReconiledDate = closeout.SupervisorReconciledDate;

                closeout.SupervisorReconciled = reconciled;
                closeout.SupervisorUserId = reconciled == false ? (long?)null : _loggedinUserId;
                closeout.SupervisorReconciledDate = reconciled == false ? (DateTime?)null : cashierNow;

                if (reconciled == true)
                {
                    if (closeout.CashierReconciledDate == null)
                    {
                        closeout.CashierReconciledDate = closeout.SupervisorReconciledDate;
                    }

                    closeout.CashierReconciled = true;
                }
                else
                {
                    // remove CashierReconciled if the Cashier has not reconciled, but we are un-reconciling the supervisor
                    if (closeout.CashierReconciledDate == prevSupervisorReconiledDate)
                    {
                        closeout.CashierReconciledDate = null;
                        closeout.CashierReconciled = false;
                    }
                }
            }
            else
            {
                closeout.CashierReconciled = reconciled;
                closeout.CashierReconciledDate = reconciled == false ? (DateTime?)null : cashierNow;
            }

            // A closeout with id 0 is treated as new and added; otherwise it is updated.
            if (closeout.Id == 0)
            {
                _closeoutRepository.Add(closeout);
            }
            else
            {
                _closeoutRepository.Modify(closeout);
            }

            _closeoutRepository.UnitofWork.Save();

            // Only the supervisor path recalculates and saves the system totals after reconciling.
            if (isSupervisor)
            {
                return SetSystemPaymentsForCloseout(closeout);
            }
            else
            {
                return closeout;
            }
        }

        /// <summary>
        /// Each bank row is matched to a payment check. A match that is not yet cashed is marked
        /// cashed and cleared on the bank's clearance date, or on the current time when that date
        /// is unset. Unmatched rows are returned unchanged.
        /// </summary>
        public List<BankReconcile> Reconcile(List<BankReconcile> checks)
        {
            DateTime now = DateTime.Now;
            foreach (BankReconcile check in checks)
            {
                PaymentCheck match = _paymentServiceRepository.FindReconcileMatch(check);
                if (match != null && match.Id > 0)
                {
                    bool currCleared = match.Cashed == true;
                    //if not cleared update
                    if (!currCleared)
                    {
                        match.Cashed = true;
                        match.ReconciledByUserId = check.ReconcileUserId;
                        match.ReconcileDate = DateTime.Now;
                        if (check.ClearanceDate > DateTime.MinValue)
                        {
                            match.ClearedDate = check.ClearanceDate;
                        }
                        else
                        {
                            match.ClearedDate = now;
                        }

                        _paymentServiceRepository.SaveCheckReconcileInfo(match);
                    }

                    // These flags are set on every matched row. PreviouslyReconcilled tells the
                    // caller that the check was already cleared before this run.
                    check.Found = true;
                    check.PaymentBatchID = match.PaymentBatchId.GetValueOrDefault();
                    check.PreviouslyReconcilled = currCleared;

                    // History is written only for checks cleared in this run, so reprocessing the
                    // same bank file adds no duplicate entries.
                    if (!currCleared)
                    {
                        History history = null;
                        if (match.Cashed.GetValueOrDefault())
                        {
                            history = History.AddHistory(_loggedinUserId, "Check Was Cleared", match.Info, match.PoolJurorId.GetValueOrDefault(), match.PaymentBatchId.GetValueOrDefault(), match.JurorId.GetValueOrDefault());
                        }
                        else
                        {
                            history = History.AddHistory(_loggedinUserId, "Check Was Un-Cleared", match.Info, match.PoolJurorId.GetValueOrDefault(), match.PaymentBatchId.GetValueOrDefault(), match.JurorId.GetValueOrDefault());
                        }

                        _jurorManagementServiceRepository.AddHistory(history);
                    }
                    //if cleared do nothing
                }
            } //end foreach bank reconiclation

            return checks;
        }

    }
}
