/*
 * Pool contract: list, by-id lookup, add, modify and delete, with AndUpdateDBCopy variants of list
 * and modify, and Init.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPoolService 
 { 
 
  List<Pool> GetAll(); 
  List<Pool> GetAllAndUpdateDBCopy(); 
  Pool ModifyAndUpdateDBCopy(Pool entity); 
  Pool Modify(Pool entity); 
  void Delete(Pool entity); 
  Pool Add(Pool entity); 
  Pool ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
