/*
 * Setting contract: list, fetch by id, add, modify and delete, plus AndUpdateDBCopy variants of
 * list and modify and Init.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface ISettingService 
 { 
 
  List<Setting> GetAll(); 
  List<Setting> GetAllAndUpdateDBCopy(); 
  Setting ModifyAndUpdateDBCopy(Setting entity); 
  Setting Modify(Setting entity); 
  void Delete(Setting entity); 
  Setting Add(Setting entity); 
  Setting ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
