/*
 * VersionInfo contract: list, by-id lookup, add, modify and delete, plus AndUpdateDBCopy variants
 * of list and modify and Init for a user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IVersionInfoService 
 { 
 
  List<VersionInfo> GetAll(); 
  List<VersionInfo> GetAllAndUpdateDBCopy(); 
  VersionInfo ModifyAndUpdateDBCopy(VersionInfo entity); 
  VersionInfo Modify(VersionInfo entity); 
  void Delete(VersionInfo entity); 
  VersionInfo Add(VersionInfo entity); 
  VersionInfo ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
