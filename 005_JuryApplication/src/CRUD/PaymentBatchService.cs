/*
 * Payment batch service over a repository whose writes save immediately. ModifyAndUpdateDBCopy
 * chooses add or modify from the id and refreshes the stored copy after a save. A failed save
 * restores the earlier DBSynch and clears the batch reference on new checks before rethrowing.
 */
using System.Collections.Generic;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using System.Linq;

namespace Jury.Application.CRUD
{
	#region PaymentBatch
	public class PaymentBatchService:IPaymentBatchService
	{
		private IPaymentBatchRepository _repository;
		private long _loggedinUserId;
		
		public PaymentBatchService(IPaymentBatchRepository repository)
		{
			_repository=repository;
		}
		
		public void Init(long loggedinUserId)
		{
			_loggedinUserId = loggedinUserId;
			_repository.Init(loggedinUserId);
		}
		
		public List<PaymentBatch> GetAll()
		{
			return _repository.GetAll();
		}
		/// <summary>
		/// Each loaded batch gets UpdateDBCopy so that its copy matches what was just read.
		/// </summary>
		public List<PaymentBatch> GetAllAndUpdateDBCopy()
		{
			List<PaymentBatch> PaymentBatches = _repository.GetAll();
			PaymentBatches.ForEach(t => t.UpdateDBCopy());
			return PaymentBatches;
		}

		public PaymentBatch ModifyAndUpdateDBCopy(PaymentBatch entity)		
		{	
			// Taken before the save so the catch has the pre-save state to put back.
			var tempDBSynch = entity.DBSynch?.Copy();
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
				// A new check (Id 0) with PaymentBatchId 3 gets PaymentBatch set to null; a check
				// that is already saved, or that has PaymentBatchId 0, is untouched.
				entity.PaymentChecks.Where(t => t.Id == 0 && t.PaymentBatchId > 0 ).ToList().ForEach(t=>t.PaymentBatch=null);
				throw;
			}
			return entity;		
		}

		public PaymentBatch Modify(PaymentBatch entity)
		{	
			if (entity.Id == 0)
				_repository.Add(entity);
			else
				_repository.Modify(entity);
			_repository.UnitofWork.Save();
			return entity;
		}

		public void Delete(PaymentBatch entity)
		{
			_repository.Delete(entity);
			_repository.UnitofWork.Save();
		}

		public PaymentBatch Add(PaymentBatch entity)
		{	
			_repository.Add(entity);
			_repository.UnitofWork.Save();
			return entity;
		}
		
		public PaymentBatch ById(long Id)
		{	
			return _repository.ById(Id);
		}
	}
	#endregion
}
