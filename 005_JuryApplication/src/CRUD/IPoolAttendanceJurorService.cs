/*
 * PoolAttendanceJuror contract: GetAll and ById reads, Add, Modify and Delete writes,
 * AndUpdateDBCopy variants of GetAll and Modify, and Init taking the logged-in user's long id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPoolAttendanceJurorService 
 { 
 
  List<PoolAttendanceJuror> GetAll(); 
  List<PoolAttendanceJuror> GetAllAndUpdateDBCopy(); 
  PoolAttendanceJuror ModifyAndUpdateDBCopy(PoolAttendanceJuror entity); 
  PoolAttendanceJuror Modify(PoolAttendanceJuror entity); 
  void Delete(PoolAttendanceJuror entity); 
  PoolAttendanceJuror Add(PoolAttendanceJuror entity); 
  PoolAttendanceJuror ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
