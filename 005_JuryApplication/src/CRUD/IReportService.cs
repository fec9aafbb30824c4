/*
 * Report contract: list, by-id lookup, add, modify, delete, AndUpdateDBCopy variants of list and
 * modify, and Init with a user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IReportService 
 { 
 
  List<Report> GetAll(); 
  List<Report> GetAllAndUpdateDBCopy(); 
  Report ModifyAndUpdateDBCopy(Report entity); 
  Report Modify(Report entity); 
  void Delete(Report entity); 
  Report Add(Report entity); 
  Report ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
