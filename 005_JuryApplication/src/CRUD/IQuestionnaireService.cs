/*
 * Questionnaire contract: list, by-id lookup, add, modify and delete, with Add and Modify
 * returning a Questionnaire, plus AndUpdateDBCopy variants and Init.
 */
using System.Collections.Generic; 
using Jury.Domain.Entities; 


namespace Jury.Application.CRUD { 
 public interface IQuestionnaireService 
 { 
 
  List<Questionnaire> GetAll(); 
  List<Questionnaire> GetAllAndUpdateDBCopy(); 
  Questionnaire ModifyAndUpdateDBCopy(Questionnaire entity); 
  Questionnaire Modify(Questionnaire entity); 
  void Delete(Questionnaire entity); 
  Questionnaire Add(Questionnaire entity); 
  Questionnaire ById(long Id); 
  void Init(long loggedinUserId); 

 }
}
