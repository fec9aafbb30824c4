/*
 * ReportParameter contract: list all, fetch by long id, add, modify and delete, plus
 * AndUpdateDBCopy variants of list and modify, and Init for the logged-in user.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IReportParameterService 
 { 
 
  List<ReportParameter> GetAll(); 
  List<ReportParameter> GetAllAndUpdateDBCopy(); 
  ReportParameter ModifyAndUpdateDBCopy(ReportParameter entity); 
  ReportParameter Modify(ReportParameter entity); 
  void Delete(ReportParameter entity); 
  ReportParameter Add(ReportParameter entity); 
  ReportParameter ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
