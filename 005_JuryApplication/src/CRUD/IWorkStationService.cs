/*
 * WorkStation contract: GetAll and ById reads, Add, Modify and Delete writes, AndUpdateDBCopy
 * variants of GetAll and Modify, and Init taking a user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IWorkStationService 
 { 
 
  List<WorkStation> GetAll(); 
  List<WorkStation> GetAllAndUpdateDBCopy(); 
  WorkStation ModifyAndUpdateDBCopy(WorkStation entity); 
  WorkStation Modify(WorkStation entity); 
  void Delete(WorkStation entity); 
  WorkStation Add(WorkStation entity); 
  WorkStation ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
