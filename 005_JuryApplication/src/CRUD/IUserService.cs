/*
 * User contract: list, fetch by long id, add, modify and delete, with AndUpdateDBCopy variants of
 * list and modify, and Init.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IUserService 
 { 
 
  List<User> GetAll(); 
  List<User> GetAllAndUpdateDBCopy(); 
  User ModifyAndUpdateDBCopy(User entity); 
  User Modify(User entity); 
  void Delete(User entity); 
  User Add(User entity); 
  User ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
