/*
 * Contract to fund or defund a debit card for one payment check using a settings Retriever; each
 * returns a bool.
 */
using Jury.Domain.Entities;
using static Jury.Domain.Entities.Setting;
using Jury.Domain.UnitofWork;

namespace Jury.Domain.Repositories
{
  public interface IDebitCardRepository
  {
    bool FundDebitCard(PaymentCheck check, Retriever settings);
    bool DefundDebitCard(PaymentCheck check, Retriever settings);
  }
}
