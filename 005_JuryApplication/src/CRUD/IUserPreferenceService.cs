/*
 * UserPreference contract: list, by-id lookup, add, modify and delete; GetAll and Modify also have
 * AndUpdateDBCopy variants, and Init takes the logged-in user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IUserPreferenceService 
 { 
 
  List<UserPreference> GetAll(); 
  List<UserPreference> GetAllAndUpdateDBCopy(); 
  UserPreference ModifyAndUpdateDBCopy(UserPreference entity); 
  UserPreference Modify(UserPreference entity); 
  void Delete(UserPreference entity); 
  UserPreference Add(UserPreference entity); 
  UserPreference ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
