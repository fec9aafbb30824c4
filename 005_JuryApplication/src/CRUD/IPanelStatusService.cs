/*
 * PanelStatus persistence contract offering list, by-id lookup, add, modify and delete, plus
 * GetAll and Modify variants suffixed AndUpdateDBCopy; Init receives the logged-in user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IPanelStatusService 
 { 
 
  List<PanelStatus> GetAll(); 
  List<PanelStatus> GetAllAndUpdateDBCopy(); 
  PanelStatus ModifyAndUpdateDBCopy(PanelStatus entity); 
  PanelStatus Modify(PanelStatus entity); 
  void Delete(PanelStatus entity); 
  PanelStatus Add(PanelStatus entity); 
  PanelStatus ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
