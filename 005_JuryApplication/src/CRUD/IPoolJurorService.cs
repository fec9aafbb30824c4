/*
 * PoolJuror contract: list, fetch by long id, add, modify, delete, the AndUpdateDBCopy list and
 * modify variants, and Init with the logged-in user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPoolJurorService 
 { 
 
  List<PoolJuror> GetAll(); 
  List<PoolJuror> GetAllAndUpdateDBCopy(); 
  PoolJuror ModifyAndUpdateDBCopy(PoolJuror entity); 
  PoolJuror Modify(PoolJuror entity); 
  void Delete(PoolJuror entity); 
  PoolJuror Add(PoolJuror entity); 
  PoolJuror ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
