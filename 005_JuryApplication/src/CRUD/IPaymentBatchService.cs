/*
 * PaymentBatch contract with eight members: list all, find by long id, add, modify, delete, the
 * two AndUpdateDBCopy variants, and Init with the logged-in user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPaymentBatchService 
 { 
 
  List<PaymentBatch> GetAll(); 
  List<PaymentBatch> GetAllAndUpdateDBCopy(); 
  PaymentBatch ModifyAndUpdateDBCopy(PaymentBatch entity); 
  PaymentBatch Modify(PaymentBatch entity); 
  void Delete(PaymentBatch entity); 
  PaymentBatch Add(PaymentBatch entity); 
  PaymentBatch ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
