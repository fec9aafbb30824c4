/*
 * Serves the reporting page. Its model carries the cached heading, body and flags, plus reporting
 * groups when the setting allows; these are built from all pool rows and collapsed into ranges of
 * consecutive numbers. A status request first validates the caller's logon together with the
 * client IP address. It then returns either the error message or a status text from the pool or
 * panel helper, chosen by the one-step summoning setting. The class-level claim check for the
 * Reporting tab covers both actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;
using Jury.Web.Models.Global;

namespace Jury.Web.Controllers
{
    [ClaimsAuthorize(Tab = (int)Tab.Reporting)]
    [RoutePrefix("api/reporting")]
    public class RegistrationController : ApiController
    {
        [Route("model")]
        public ReportingModel GetModel()
        {
            // Stays null when reporting groups are hidden, and the model passes that null through.
            List<ReportingGroupItemModel> groups = null;

            if (JuryCache.Settings.WebShowReportingGroups)
            {
                var reportingGroups = ServiceLocator.VenireService.GetReportingGroupsAll();
                // Rows that share pool, appearance date, group number and note form one item. The
                // type and address come from the first row of each set.
                var groupsByDate = reportingGroups.GroupBy(group => new { group.PoolId, group.AppearanceDate, group.GroupNumber, group.RequiredNote });

                groups = groupsByDate.Select(group => new ReportingGroupItemModel {
                        PoolId = group.Key.PoolId,
                        AppearanceDate = group.Key.AppearanceDate,
                        Numbers = group
                            .Select((num, i) => new { StartNumber = num.StartNumber, Diff = num.StartNumber - i })
                            .GroupBy(n => n.Diff)
                            .SelectMany(num => {
                                // A run of two or more becomes a single range from its first to
                                // its last number. A lone number is emitted with no end number.
                                if (num.Count() > 1)
                                {
                                    return new List<ReportingGroupItemNumberModel>
                                    {
                                        new ReportingGroupItemNumberModel
                                        {
                                            StartNumber = num.First().StartNumber,
                                            EndNumber = num.Last().StartNumber
                                        }
                                    };
                                }

                                return num.Select(n => new ReportingGroupItemNumberModel
                                {
                                    StartNumber = n.StartNumber
                                });
                            })
                            .ToList(),
                        RequiredNote = group.Key.RequiredNote,
                        Type = group.ElementAt(0).RequiredType,
                        Address1 = group.ElementAt(0).Address1,
                        Address2 = group.ElementAt(0).Address2,
                        City = group.ElementAt(0).City,
                        State = group.ElementAt(0).State,
                        Zip = group.ElementAt(0).Zip
                    })
                    .ToList();
            }

            var model = new ReportingModel
            {
                Heading = JuryCache.Settings.WebReportingPageHeading,
                Body = JuryCache.Settings.WebReportingPageBody,
                ReportingGroups = groups,
                WebRequireEmailAddress = JuryCache.Settings.WebRequireEmailAddress,
                ShowReportingGroups = JuryCache.Settings.WebShowReportingGroups
            };

            return model;
        }

        [Route("getReportingStatus")]
        [HttpPost]
        public string GetReportingStatus(ReportingSubmitModel request)
        {
            // Failure stops here with the validator's message, so neither status helper runs for
            // an invalid logon.
            var valid = Logon.ValidateLogon(request, System.Web.HttpContext.Current.Request.UserHostAddress, false);
            if (!valid.Success)
            {
                return valid.ErrorMessage;
            }

            if (JuryCache.Settings.OneStepSummoning)
            {
                return ReportingPoolStatus(valid);
            }
            else
            {
                return ReportingPanelStatus(valid);
            }
        }

        private static string ReportingPanelStatus(ValidateResponse valid)
        {
            return Models.Utilities.Reporting.GetReportingStatusForPanel(valid);
        }

        private static string ReportingPoolStatus(ValidateResponse valid)
        {
            return Models.Utilities.Reporting.GetReportingStatusForPool(valid);
        }

    }
}
