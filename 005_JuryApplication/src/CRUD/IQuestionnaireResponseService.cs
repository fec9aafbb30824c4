/*
 * QuestionnaireResponse contract: GetAll and ById reads; Add, Modify and Delete writes, where Add
 * and Modify hand back a QuestionnaireResponse; AndUpdateDBCopy variants of GetAll and Modify; and
 * Init with the logged-in user id.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IQuestionnaireResponseService 
 { 
 
  List<QuestionnaireResponse> GetAll(); 
  List<QuestionnaireResponse> GetAllAndUpdateDBCopy(); 
  QuestionnaireResponse ModifyAndUpdateDBCopy(QuestionnaireResponse entity); 
  QuestionnaireResponse Modify(QuestionnaireResponse entity); 
  void Delete(QuestionnaireResponse entity); 
  QuestionnaireResponse Add(QuestionnaireResponse entity); 
  QuestionnaireResponse ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
