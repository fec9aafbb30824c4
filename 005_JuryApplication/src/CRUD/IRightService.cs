/*
 * Right contract: list, fetch by id, add, modify and delete, with AndUpdateDBCopy variants of list
 * and modify, and Init.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IRightService 
 { 
 
  List<Right> GetAll(); 
  List<Right> GetAllAndUpdateDBCopy(); 
  Right ModifyAndUpdateDBCopy(Right entity); 
  Right Modify(Right entity); 
  void Delete(Right entity); 
  Right Add(Right entity); 
  Right ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
