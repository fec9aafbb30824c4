/*
 * RoleRight contract: list, by-id lookup, add, modify and delete, plus AndUpdateDBCopy variants of
 * list and modify and Init taking a user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IRoleRightService 
 { 
 
  List<RoleRight> GetAll(); 
  List<RoleRight> GetAllAndUpdateDBCopy(); 
  RoleRight ModifyAndUpdateDBCopy(RoleRight entity); 
  RoleRight Modify(RoleRight entity); 
  void Delete(RoleRight entity); 
  RoleRight Add(RoleRight entity); 
  RoleRight ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
