/*
 * PanelType contract: GetAll, ById, Add, Modify and Delete, with list and modify also offered as
 * AndUpdateDBCopy variants, and Init taking a user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPanelTypeService 
 { 
 
  List<PanelType> GetAll(); 
  List<PanelType> GetAllAndUpdateDBCopy(); 
  PanelType ModifyAndUpdateDBCopy(PanelType entity); 
  PanelType Modify(PanelType entity); 
  void Delete(PanelType entity); 
  PanelType Add(PanelType entity); 
  PanelType ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
