/*
 * Role contract: list, fetch by long id, add, modify, delete, and AndUpdateDBCopy variants of list
 * and modify, and Init.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IRoleService 
 { 
 
  List<Role> GetAll(); 
  List<Role> GetAllAndUpdateDBCopy(); 
  Role ModifyAndUpdateDBCopy(Role entity); 
  Role Modify(Role entity); 
  void Delete(Role entity); 
  Role Add(Role entity); 
  Role ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
