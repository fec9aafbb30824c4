/*
 * Serves juror questionnaires. LoadQuestionnaire and SubmitQuestionnaire both validate the logon.
 * They then pick the juror's assigned questionnaire, or the first cached one when none matches,
 * and apply the same resubmission rule: the WebResubmitQuestionnaire setting or the Lobby right
 * allows answers to be given again. On load, saved answers are then prefilled, and on submit they
 * are overwritten by reusing their Ids. Responses lists saved answers for users with the
 * ManageAttendance right.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;
using Jury.Web.Models.Questionnaire;
using Jury.Web.Models.Utilities;

namespace Jury.Web.Controllers
{
	[RoutePrefix("api/questionnaire")]
    [ClaimsAuthorize(Tab = (int)Models.Global.Tab.Questionnaire)]
    public class QuestionnaireController : ApiController
    {
        [Route("model")]
        public QuestionnaireModel GetModel()
        {
            var result = new QuestionnaireModel
            {
                Heading = JuryCache.Settings.WebQuestionnairePageHeading,
                Body = JuryCache.Settings.WebQuestionnairePageBody,
                WebQuestionnaireQuestionsHeading = JuryCache.Settings.WebQuestionnaireQuestionsHeading,
                WebQuestionnaireQuestionsBody = JuryCache.Settings.WebQuestionnaireQuestionsBody,
                WebRequireEmailAddress = JuryCache.Settings.WebRequireEmailAddress
            };

			// With several questionnaires the right one depends on the juror, so it is picked
			// later, in LoadQuestionnaire after logon.
			if (JuryCache.Questionnaires.Count == 1)
				result.Item = SetupQuestionnaire(JuryCache.Questionnaires.Values.FirstOrDefault());

            return result;
        }

        [HttpPost]
        [Route("loadQuestionnaire")]
		public QuestionnaireLoadModel LoadQuestionnaire(QuestionnaireLoadSubmitModel model)
		{
			var valid = Logon.ValidateLogon(model,HttpContext.Current.Request.UserHostAddress, false);
		    if (!valid.Success)
			    return new QuestionnaireLoadModel {message = valid.ErrorMessage};

			// A null QuestionnaireId becomes 0, and 0 or an Id not in the cache falls back to the
			// first questionnaire the dictionary enumerates.
			var qId = valid.JurorValidate.QuestionnaireId ?? 0;

			var questionnaires = JuryCache.Questionnaires;
		    var q = qId > 0 && questionnaires.ContainsKey(qId)
                ? questionnaires[qId] 
                : questionnaires.Values.FirstOrDefault();

		    if (q == null)
                return new QuestionnaireLoadModel { message = "Error: No questionnaire setup." };

            var result = new QuestionnaireLoadModel();
            // CheckResubmit can set the already-submitted message and still return true. In that
            // case the juror sees the notice together with the prefilled questionnaire.
            if (CheckResubmit(valid, q, result))
            	result.Item = SetupQuestionnaire(q, valid.JurorValidate.QuestionnaireResponses);

            return result;
        }

		/// <summary>
		/// Returns false only when the juror already has responses, the caller lacks the Lobby
		/// right, and WebResubmitQuestionnaire is off. In that case the message is prefixed with
		/// "Error: " and no questionnaire is loaded.
		/// </summary>
		private static bool CheckResubmit(ValidateResponse valid, Questionnaire q, QuestionnaireLoadModel result)
		{
            // has the juror submitted the questionnaire and are we blocking this resubmit for this status.
			if (valid.JurorValidate.QuestionnaireResponses.Count > 0 && !ClaimsAuthorize.ClaimValid(RightConstants.Lobby))
			{
                // ToTitleCase with the current thread culture turns "jane doe" into "Jane Doe",
                // but it leaves all-capital words such as "JANE" unchanged.
                TextInfo myTi = Thread.CurrentThread.CurrentCulture.TextInfo;
                
                result.message = JuryCache.Settings.WebQuestionnaireAlreadySubmittedMessage;

                var replaceValues = new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("{firstname}", myTi.ToTitleCase(valid.JurorValidate.Juror.FirstName)),
                    new Tuple<string, string>("{lastname}", myTi.ToTitleCase(valid.JurorValidate.Juror.LastName))
                };
                replaceValues.Add(new Tuple<string, string>("{jurorid}", valid.JurorValidate.Juror.Id.ToString()));
                
                // The placeholder gets the latest CreateDate among existing responses. The token
                // spelling must match the configured message text exactly.
                replaceValues.Add(new Tuple<string, string>("{previouslysubmiteddatetime}",
                    JuryCache.GetDateFormatLessDayOfWeek(
                        valid.JurorValidate.QuestionnaireResponses.Max(qr => qr.CreateDate)))
                );

                // Replace is ordinal and case-sensitive, and tokens missing from the message are
                // ignored.
                foreach (var tuple in replaceValues)
                {
                    result.message = result.message.Replace(tuple.Item1, tuple.Item2);
                }

                if (!JuryCache.Settings.WebResubmitQuestionnaire)
				{
					result.message = "Error: " + result.message;
					return false;
				}
			}

			return true;
		}

        [Route("responses")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.ManageAttendance })]
        public List<QuestionnaireItemResponse> Responses(QuestionnaireResponseSearchModel search)
        {
            return ServiceLocator.QuestionnaireManagementService.GetQuestionnaireResponses(search.panelid, search.jurorid, search.casenumber, search.poolid, JuryCache.Settings.OneStepSummoning)
                .ConvertAll(x =>
                    new QuestionnaireItemResponse
                    {
                        Name = x.Juror.FullName,
                        show = true,
                        Responses = x.Responses.ConvertAll(y =>
                            new QuestionModel
                            {
                                Question = y.QuestionnaireItem.Question,
                                Response = y.Response,
                                Date = RoundUp(y.CreateDate, TimeSpan.FromSeconds(10))
                            }
                        )
                    }
                );
        }

        /// <summary>
        /// Rounds up to the next multiple of d by adding d minus one tick before integer division.
        /// With d = 10 seconds, 12:00:03 becomes 12:00:10, and 12:00:10 stays as it is. The result
        /// is built from ticks, so its Kind is Unspecified.
        /// </summary>
        private static DateTime RoundUp(DateTime dt, TimeSpan d)
        {
            return new DateTime((dt.Ticks + d.Ticks - 1) / d.Ticks * d.Ticks);
        }

        private static QuestionnaireLoadItemModel SetupQuestionnaire(Questionnaire q, IEnumerable<QuestionnaireResponse> responses = null)
        {
            // This is the same resubmission rule as in SubmitQuestionnaire, so prefilling and
            // overwriting stay consistent.
            var resubmitQuestionnaire = JuryCache.Settings.WebResubmitQuestionnaire || ClaimsAuthorize.ClaimValid(RightConstants.Lobby);

            // Saved answers are prefilled only when resubmission is allowed. ToDictionary throws
            // if two saved responses share a QuestionnaireItemId.
            var savedResponses = resubmitQuestionnaire 
                    ? responses?.ToDictionary(r => r.QuestionnaireItemId)
                    : null;

			// Items with a null Order sort last as int.MaxValue. A ComboList of "Yes|No" becomes
			// ["Yes","No"], and a null ComboList gives a null Combo.
			return new QuestionnaireLoadItemModel
			{
				Id = q.Id,
				Description = q.Description,
				Questions = q.QuestionnaireItems.OrderBy(x => x.Order ?? int.MaxValue).Select(x => new QuestionModel
				{
					Id = x.Id,
					DataType = x.DataType,
					Question = x.Question,
					AlternateQuestion = x.AlternateQuestion,
					Combo = x.ComboList?.Split('|').ToList(),
					Required = x.Required ?? false,
                    Response = (savedResponses?.ContainsKey(x.Id) ?? false) 
                        ? savedResponses[x.Id].Response 
                        : null
				}).ToList()
			};
        }

        [HttpPost]
        public string SubmitQuestionnaire(QuestionnaireSubmitModel model)
        {
            var valid = Logon.ValidateLogon(model,HttpContext.Current.Request.UserHostAddress, !JuryCache.Settings.WebRequireEmailAddress);
            if (!valid.Success) return valid.ErrorMessage;

            // The appearance check is skipped by the setting or when no appearance date is set.
            // Otherwise the full DateTime is compared, so an appearance date of today at midnight
            // blocks submission from 00:00 onward.
            if (!JuryCache.Settings.WebSkipQuestionnaireAppearanceValidation)
            {
                if (valid.JurorValidate.AppearanceDate != null)
                {
                    if (valid.JurorValidate.AppearanceDate.GetValueOrDefault() < DateTime.Now)
                        return $"Error: Cannot submit a questionnaire after the appearance date has passed, {Reporting.FormatDate(valid.JurorValidate.AppearanceDate.Value)}";
                }
            }

            var resubmitQuestionnaire = JuryCache.Settings.WebResubmitQuestionnaire || ClaimsAuthorize.ClaimValid(RightConstants.Lobby);
            // A repeat submission is refused unless resubmission is allowed.
            if (valid.JurorValidate.QuestionnaireResponses.Count > 0 && !resubmitQuestionnaire)
				return "Error: Questionnaire has already been submitted";

            //if phone number was updated, update in juror table
            UpdatePhoneNumberAddress(model, valid);

			// The phone, address and subscription updates run before the required-answer check, so
			// they are saved even if the submission is then rejected.
			ExcusalRequestController.UpdateSubscription(model.phonenumber, model.notifylevel, valid);

            //look up questionnaire
            var qId = valid.JurorValidate.QuestionnaireId??0;
            var questionnaires = JuryCache.Questionnaires;
            // Finds the first required item whose submitted response is missing or only
            // whitespace. A required item absent from model.Questions counts as unanswered.
            var questionnaireItem = (qId > 0 && questionnaires.ContainsKey(qId)
                    ? questionnaires[qId]
                    : questionnaires.Values.FirstOrDefault()
                ).QuestionnaireItems
                .FirstOrDefault(x => 
                    (x.Required ?? false) && string.IsNullOrWhiteSpace(model.Questions.Find(y => y.Id == x.Id)?.Response)
                );

            // is the question required and not answered return error message
            if (questionnaireItem != null)
				return "Error: " + questionnaireItem.Question + " is required";

			// Builds one response per submitted question and links it to whichever of the pool
			// juror or panel juror is present.
			var newResponses = model.Questions.ConvertAll(x => new QuestionnaireResponse
			{
				QuestionnaireItemId = x.Id, 
                Response = x.Response, 
                PoolJurorId = valid.JurorValidate.PoolJuror?.Id, 
                PanelJurorId = valid.JurorValidate.PanelJuror?.Id
            });

            // Each new response takes the Id of the saved response for the same item. Items with
            // no saved response keep the default Id.
            if (resubmitQuestionnaire)
            {
                // look up of current questionnaire responses
                var currentResponses = valid.JurorValidate.QuestionnaireResponses.ToDictionary(qr => qr.QuestionnaireItemId);

                foreach (var response in newResponses)
                {
                    if (currentResponses.ContainsKey(response.QuestionnaireItemId))
                    {
                        response.Id = currentResponses[response.QuestionnaireItemId].Id;
                    }
                }                
            }    
            
			ServiceLocator.QuestionnaireManagementService.SaveQuestionnaireResponses(newResponses);

			return JuryCache.Settings.WebSubmitQuestionnaireMessage;
		}

        /// <summary>
        /// Runs only when the WebQuestionnairePhoneNumberAddress setting is on. It reloads the
        /// juror, captures the old address text, applies only the non-blank submitted values and
        /// saves. It adds an "Address Changed" history entry only when an address field received a
        /// non-blank value, even if that value equals the stored one.
        /// </summary>
        private void UpdatePhoneNumberAddress(QuestionnaireSubmitModel model, ValidateResponse valid)
        {
            if (JuryCache.Settings.WebQuestionnairePhoneNumberAddress)
            {
                var juror = ServiceLocator.JurorService.ById(valid.JurorId);
                // Formats the address as "1 Main St Apt 2\r\nSpringfield, IL 62701", and leaves
                // out the comma when State is empty.
                var oldAddress = $"{(juror.Address1 + " " + juror.Address2).NullSafeTrim()}\r\n{(juror.City + (juror.State.IsEmpty() ? "" : ", ") + juror.State.NullSafeTrim() + " " + juror.Zip).NullSafeTrim()}";

                UpdateIfNotNull(value => juror.Phone = value, model.phonenumber);
                UpdateIfNotNull(value => juror.WorkPhone = value, model.workphonenumber);
                // Unlike the other fields, PhoneNumberType is assigned unconditionally, including
                // a null value.
                juror.PhoneNumberType = model.phonenumbertype;

                var addressChanged = false;
                UpdateIfNotNull(value => juror.Address1 = value, model.address1, ref addressChanged);
                UpdateIfNotNull(value => juror.Address2 = value, model.address2, ref addressChanged);
                UpdateIfNotNull(value => juror.City = value, model.city, ref addressChanged);
                UpdateIfNotNull(value => juror.State = value, model.state, ref addressChanged);
                UpdateIfNotNull(value => juror.Zip = value, model.zip, ref addressChanged);

                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);

                if (addressChanged)
                {
                    var newAddress = $"{(juror.Address1 + " " + juror.Address2).NullSafeTrim()}\r\n{(juror.City + (juror.State.IsEmpty() ? "" : ", ") + juror.State.NullSafeTrim() + " " + juror.Zip).NullSafeTrim()}";
                    juror.AddHistory(0, "Address Changed", $"OLD Address:\r\n{oldAddress}\r\n\r\nNEW Address:\r\n{newAddress}", 0, 0, 0);
                    ServiceLocator.JurorManagementService.AddHistory(juror);
                }
            }
        }

	    /// <summary>
	    /// The flag is only ever set to true, never reset, so one variable collects changes across
	    /// the five address calls.
	    /// </summary>
	    private void UpdateIfNotNull(Action<string> update, string value, ref bool changed)
	    {
	        if (!string.IsNullOrWhiteSpace(value))
	        {
	            update(value);
	            changed = true;
	        }
        }
        private void UpdateIfNotNull(Action<string> update, string value)
	    {
	        if (!string.IsNullOrWhiteSpace(value))
	        {
	            update(value);
	        }
        }
    }
}
