/*
 * PoolType contract: list, fetch by id, add, modify, delete, plus AndUpdateDBCopy variants of list
 * and modify and Init for the user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPoolTypeService 
 { 
 
  List<PoolType> GetAll(); 
  List<PoolType> GetAllAndUpdateDBCopy(); 
  PoolType ModifyAndUpdateDBCopy(PoolType entity); 
  PoolType Modify(PoolType entity); 
  void Delete(PoolType entity); 
  PoolType Add(PoolType entity); 
  PoolType ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
