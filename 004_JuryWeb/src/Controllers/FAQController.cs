/*
 * Builds and edits the FAQ page from the lookup-list entries named "FAQ" held in JuryCache.
 * GetModel groups those entries case-insensitively by ListValue into groups of questions. The four
 * POST actions need the ManageWeb right. Each one changes entries through LookupListService and
 * then calls JuryCache.RefreshLookups, so the next GetModel reads the edited data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using Jury.Web.Models;

namespace Jury.Web.Controllers
{
	[RoutePrefix("api/faq")]
    [ClaimsAuthorize(Tab = (int)Models.Global.HomeTab.FAQ)]
	public class FAQController : ApiController
	{
		[Route("model")]
		public FAQModel GetModel()
		{
            // Sorting before grouping keeps each group's items in DisplayOrder, because LINQ to
            // Objects GroupBy keeps source order within a group. A null order counts as 0. Keys
            // are upper-cased, so "Parking" and "PARKING" merge into one group named "PARKING".
            var groups = JuryCache.Lookups.GetLookups("FAQ")
                .OrderBy(x => x.DisplayOrder.GetValueOrDefault())
                .GroupBy(x => x.ListValue.ToUpper())
                .Select(x => new FAQGroup
                {
                    OriginalName = x.Key,
                    DisplayOrder = x.Min(y => y.DisplayOrder.GetValueOrDefault()),
                    Name = x.Key,
                    Items = x.Select(y =>
                        new FAQGroupItem
                        {
                            Id = y.Id,
                            Answer = y.StringValue,
                            Question = y.Description,
                            DisplayOrder = y.DisplayOrder.GetValueOrDefault(),
                            OriginalDisplayOrder = y.DisplayOrder.GetValueOrDefault(),
                            OriginalQuestion = y.Description
                        }
                    ).ToList()
                }).ToList();

			return new FAQModel
			{
                Heading = JuryCache.Settings.WebFAQPageHeading,
                Body = JuryCache.Settings.WebFAQPageBody,
                Groups = groups
            };
        }

        [Route("saveFAQQuestion")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.ManageWeb })]
        public void SaveFAQQuestion(FAQGroupItem item)
        {
            // Finds the cached entry by Id and edits that object. An Id with no match does
            // nothing.
            var f = JuryCache.Lookups.GetLookups("FAQ").FirstOrDefault(x => x.Id == item.Id);
            if (f != null)
            {
                f.Description = item.Question;
                f.DisplayOrder = item.DisplayOrder;
                // Only the question text and order are written; the answer (StringValue) keeps its
                // stored value.
                ServiceLocator.LookupListService.Modify(f);

                JuryCache.RefreshLookups();
            }
        }

        [Route("saveFAQGroup")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.ManageWeb })]
        public void SaveFAQGroup(FAQGroup item)
        {
            // The comparison ignores case because GetModel sends the upper-cased key as
            // OriginalName, so an exact match would miss mixed-case entries.
            var fs = JuryCache.Lookups.GetLookups("FAQ")
                .Where(x => string.Equals(x.ListValue, item.OriginalName, StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (fs.Count > 0)
            {
                foreach (var f in fs)
                {
                    // Each entry is renamed one by one. Renaming to the name of another group
                    // merges the two groups on the next GetModel.
                    f.ListValue = item.Name;
                    ServiceLocator.LookupListService.Modify(f);
                }
                JuryCache.RefreshLookups();
            }
        }

        [Route("RemoveFAQ")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.ManageWeb })]
        public void RemoveFAQ(FAQGroupItem item)
        {
            var f = JuryCache.Lookups.GetLookups("FAQ").FirstOrDefault(x => x.Id == item.Id);
            if (f != null)
            {
                ServiceLocator.LookupListService.Delete(f);
                JuryCache.RefreshLookups();
            }
        }

        [Route("addFAQQuestion")]
        [HttpPost]
        [ClaimsAuthorize(Rights = new[] { RightConstants.ManageWeb })]
        public void AddFAQQuestion(FAQNewItem item)
        {
            // Only the list name, group and question are set. The answer and display order are
            // left unset, and GetModel treats a null order as 0.
            ServiceLocator.LookupListService.Add(new LookupList
            {
                ListName = "FAQ",
                ListValue = item.group,
                Description = item.question
            });
            JuryCache.RefreshLookups();
        }
    }
}
