/*
 * RoleUser contract: list, by-id lookup, add, modify and delete, plus AndUpdateDBCopy variants of
 * list and modify and an Init for the user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IRoleUserService 
 { 
 
  List<RoleUser> GetAll(); 
  List<RoleUser> GetAllAndUpdateDBCopy(); 
  RoleUser ModifyAndUpdateDBCopy(RoleUser entity); 
  RoleUser Modify(RoleUser entity); 
  void Delete(RoleUser entity); 
  RoleUser Add(RoleUser entity); 
  RoleUser ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
