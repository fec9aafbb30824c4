/*
 * ZipCode contract: list, fetch by id, add, modify and delete, plus AndUpdateDBCopy variants of
 * list and modify and Init.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IZipCodeService 
 { 
 
  List<ZipCode> GetAll(); 
  List<ZipCode> GetAllAndUpdateDBCopy(); 
  ZipCode ModifyAndUpdateDBCopy(ZipCode entity); 
  ZipCode Modify(ZipCode entity); 
  void Delete(ZipCode entity); 
  ZipCode Add(ZipCode entity); 
  ZipCode ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
