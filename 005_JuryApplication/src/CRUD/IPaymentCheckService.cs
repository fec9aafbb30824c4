/*
 * PaymentCheck contract of the same eight-member form: list, by-id fetch, add, modify, delete,
 * AndUpdateDBCopy list and modify variants, and Init for the logged-in user.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPaymentCheckService 
 { 
 
  List<PaymentCheck> GetAll(); 
  List<PaymentCheck> GetAllAndUpdateDBCopy(); 
  PaymentCheck ModifyAndUpdateDBCopy(PaymentCheck entity); 
  PaymentCheck Modify(PaymentCheck entity); 
  void Delete(PaymentCheck entity); 
  PaymentCheck Add(PaymentCheck entity); 
  PaymentCheck ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
