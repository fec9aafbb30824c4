/*
 * SequenceNumber contract: reads via GetAll and ById, writes via Add, Modify and Delete, with
 * AndUpdateDBCopy variants of GetAll and Modify and Init taking the logged-in user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface ISequenceNumberService 
 { 
 
  List<SequenceNumber> GetAll(); 
  List<SequenceNumber> GetAllAndUpdateDBCopy(); 
  SequenceNumber ModifyAndUpdateDBCopy(SequenceNumber entity); 
  SequenceNumber Modify(SequenceNumber entity); 
  void Delete(SequenceNumber entity); 
  SequenceNumber Add(SequenceNumber entity); 
  SequenceNumber ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
