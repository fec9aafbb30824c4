/*
 * PoolGroup contract: list, by-id lookup, add, modify and delete, plus AndUpdateDBCopy variants of
 * list and modify and an Init for the user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPoolGroupService 
 { 
 
  List<PoolGroup> GetAll(); 
  List<PoolGroup> GetAllAndUpdateDBCopy(); 
  PoolGroup ModifyAndUpdateDBCopy(PoolGroup entity); 
  PoolGroup Modify(PoolGroup entity); 
  void Delete(PoolGroup entity); 
  PoolGroup Add(PoolGroup entity); 
  PoolGroup ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
