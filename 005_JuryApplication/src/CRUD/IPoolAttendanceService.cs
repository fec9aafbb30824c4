/*
 * PoolAttendance contract: reads through GetAll and ById, writes through Add, Modify and Delete;
 * GetAll and Modify each have an AndUpdateDBCopy counterpart with the same return type.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPoolAttendanceService 
 { 
 
  List<PoolAttendance> GetAll(); 
  List<PoolAttendance> GetAllAndUpdateDBCopy(); 
  PoolAttendance ModifyAndUpdateDBCopy(PoolAttendance entity); 
  PoolAttendance Modify(PoolAttendance entity); 
  void Delete(PoolAttendance entity); 
  PoolAttendance Add(PoolAttendance entity); 
  PoolAttendance ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
