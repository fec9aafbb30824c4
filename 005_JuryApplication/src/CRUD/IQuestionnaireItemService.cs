/*
 * QuestionnaireItem contract: reads via GetAll and ById, writes via Add, Modify and Delete; GetAll
 * and Modify also come as AndUpdateDBCopy variants, and Init takes the logged-in user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IQuestionnaireItemService 
 { 
 
  List<QuestionnaireItem> GetAll(); 
  List<QuestionnaireItem> GetAllAndUpdateDBCopy(); 
  QuestionnaireItem ModifyAndUpdateDBCopy(QuestionnaireItem entity); 
  QuestionnaireItem Modify(QuestionnaireItem entity); 
  void Delete(QuestionnaireItem entity); 
  QuestionnaireItem Add(QuestionnaireItem entity); 
  QuestionnaireItem ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
