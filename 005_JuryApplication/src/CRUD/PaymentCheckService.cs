/*
 * Payment check CRUD: reads pass to the repository, and Add, Modify, Delete and
 * ModifyAndUpdateDBCopy each end in one UnitofWork.Save. Init gives the same user id to the
 * repository.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;

namespace Jury.Application.CRUD
{
	#region PaymentCheck
	public class PaymentCheckService:IPaymentCheckService
	{
		private IPaymentCheckRepository _repository;
		private long _loggedinUserId;
		
		public PaymentCheckService(IPaymentCheckRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PaymentCheck> GetAll()
		{
			return _repository.GetAll();
		}
		/// <summary>
		/// Calls UpdateDBCopy on each check so that each copy matches what was just loaded.
		/// </summary>
		public List<PaymentCheck> GetAllAndUpdateDBCopy()
		{
			List<PaymentCheck> PaymentChecks = _repository.GetAll();
			PaymentChecks.ForEach(t => t.UpdateDBCopy());
			return PaymentChecks;
		}

		public PaymentCheck ModifyAndUpdateDBCopy(PaymentCheck entity)		
		{	
			// Saved before the write so the catch can undo DBSynch changes; null stays null.
			var tempDBSynch = entity.DBSynch?.Copy();
			// Id 0 marks a check that is not yet stored; a nonzero id, say 12, goes to Modify.
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			try
			{
				_repository.UnitofWork.Save();
				entity.UpdateDBCopy(); //for optimistic concurrency and to make sure dbcopy is last known DB copy.  
			}
			catch
			{
				entity.DBSynch = tempDBSynch;
				throw;
			}
			return entity;		
		}

		/// <summary>
		/// Makes the same add-or-modify choice, but DBSynch is neither snapshotted nor refreshed.
		/// </summary>
		public PaymentCheck Modify(PaymentCheck entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PaymentCheck entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public PaymentCheck Add(PaymentCheck entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PaymentCheck ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
