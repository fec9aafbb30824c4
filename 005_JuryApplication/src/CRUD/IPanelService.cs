/*
 * Panel persistence contract: list, look up by long id, add, modify and delete Panels, with
 * AndUpdateDBCopy variants of list and modify.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPanelService 
 { 
 
  List<Panel> GetAll(); 
  List<Panel> GetAllAndUpdateDBCopy(); 
  Panel ModifyAndUpdateDBCopy(Panel entity); 
  Panel Modify(Panel entity); 
  void Delete(Panel entity); 
  Panel Add(Panel entity); 
  Panel ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
