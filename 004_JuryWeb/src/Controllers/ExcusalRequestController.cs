/*
 * Supports the excusal request page. GetModel turns the juror statuses marked for the web into
 * groups of selectable reasons, along with page text and date limits from settings.
 * SubmitExcusalRequest checks the logon, saves any subscription changes and passes the request to
 * ExcusalRequest.BuildRequest. It then turns that call's result string into an HTML message.
 * UpdateSubscription is internal static and writes notification preferences onto the juror from a
 * validated logon.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;
using Jury.Web.Models.Utilities;

namespace Jury.Web.Controllers
{
    [RoutePrefix("api/excusalRequest")]
    [ClaimsAuthorize(Tab = (int)Models.Global.ExcusalTab.ExcusalRequest)]
    public class ExcusalRequestController : ApiController
    {
        [Route("model")]
        public ExcusalRequestModel GetModel()
        {
            // Statuses are ordered by WebSequenceOrder, with a missing value counted as 0, and
            // grouped by WebGroupDescription. A group needs a file if any of its items needs a
            // document. Within a group, items that share a WebItemDescription collapse to the
            // first one, whose flags win.
            var response = JurorStatus.Items.Where(t => t.ShowOnWeb.GetValueOrDefault()).OrderBy(t => t.WebSequenceOrder.GetValueOrDefault())
                .GroupBy(x => x.WebGroupDescription).Select(x => new ExcusalRequestGroupModel
                {
                    WebGroupDescription = x.Key,
                    FileRequired = x.Any(z => z.WebRequireDocument.GetValueOrDefault()),
                    Items =
                        x.Select(
                                y => new ExcusalRequestItemModel
                                {
                                    ProgramControl = y.ProgramControl,
                                    WebItemDescription = y.WebItemDescription,
                                    WebRequireExtraInfo = y.WebRequireExtraInfo.GetValueOrDefault(),
                                    DateField = y.Reschedule.GetValueOrDefault(),
                                    ShowPerm = y.WebShowExcusePermanant.GetValueOrDefault()
                                })
                            .GroupBy(y => y.WebItemDescription).Select(y => y.First()).ToList()
                }).ToList();

            return new ExcusalRequestModel
            {
                Heading = JuryCache.Settings.WebExecusalRequestPageHeading,
                Body = JuryCache.Settings.WebExecusalRequestPageBody,
                WebExecusalRequestPageSubmit = JuryCache.Settings.WebExecusalRequestPageSubmit,
                WebExecusalRequestPageUpload = JuryCache.Settings.WebExecusalRequestPageUpload,
                WebRequireEmailAddress = JuryCache.Settings.WebRequireEmailAddress,
                Groups = response,
                AllowedDeferredDays = WebSettings.DeferredDays,
                BlackOutDates = WebSettings.BlackOutDates,
                PostponeStartDate = WebSettings.PostponeStartDate,
                PostponeEndDate = WebSettings.PostponeEndDate,
                WebExcuseSwearLabel = JuryCache.Settings.WebExcuseSwearLabel
            };
        }

        [Route("submitExcusalRequest")]
        [HttpPost]
        public string SubmitExcusalRequest(ExcusalRequestSubmitModel model)
        {
            // Whether an email address is part of the check follows the negation of the
            // WebRequireEmailAddress setting.
            var response = Logon.ValidateLogon(model, HttpContext.Current.Request.UserHostAddress, !JuryCache.Settings.WebRequireEmailAddress);
            if (!response.Success)
            {
                return response.ErrorMessage;
            }
            // Runs before the request is built, so subscription changes are saved even when
            // BuildRequest returns an error.
            UpdateSubscription(model.phonenumber, model.notifylevel, response);
            var result = ExcusalRequest.BuildRequest(model, response.JurorValidate);
            // A result that starts with "Error" is returned as it is. One that starts with
            // "postpone" has every "postpone" removed and is shown after the postponed text. Any
            // other result has its newlines replaced by <br/>.
            if (result.StartsWith("Error"))
            {
                return result;
            }
            if (!result.StartsWith("postpone"))
            {
                return "Successfully submitted the request <br/><br/>" + result.Replace(System.Environment.NewLine, "<br/>");
            }
            return "Successfully postponed to <br/><br/>" + result.Replace("postpone", "");
        }

        internal static void UpdateSubscription(string phoneNumber, int? notifyLevel, ValidateResponse valid)
        {
            // A value of 0 skips the update. A value of 1 or 3 saves both the texting number and
            // the notification level; any other nonzero value saves only the level.
            var setting = JuryCache.Settings.WebNotificationOption;
            if (setting != 0)
            {
                // Uses the juror object held in the validation response instead of loading it
                // again.
                var juror = valid.JurorValidate.PoolJuror.Juror;
                if (setting == 1 || setting == 3)
                {
                    juror.TextingNumber = phoneNumber;
                }
                juror.NotificationLevel = notifyLevel;

                ServiceLocator.JurorService.ModifyAndUpdateDBCopy(juror);
            }
        }
    }
}
