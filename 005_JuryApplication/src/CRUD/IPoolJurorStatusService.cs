/*
 * PoolJurorStatus contract: GetAll and ById to read, Add, Modify and Delete to write,
 * AndUpdateDBCopy variants of GetAll and Modify, and Init taking a user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPoolJurorStatusService 
 { 
 
  List<PoolJurorStatus> GetAll(); 
  List<PoolJurorStatus> GetAllAndUpdateDBCopy(); 
  PoolJurorStatus ModifyAndUpdateDBCopy(PoolJurorStatus entity); 
  PoolJurorStatus Modify(PoolJurorStatus entity); 
  void Delete(PoolJurorStatus entity); 
  PoolJurorStatus Add(PoolJurorStatus entity); 
  PoolJurorStatus ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
