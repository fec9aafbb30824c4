/*
 * Turns a juror's excuse state into a display message. Both public methods return a fixed error
 * text for null input and then check an excused flag. After that they look at the juror's newest
 * excuse-queue note for that pool juror. A queued note gives a pending message, a denied one goes
 * through GetDeniedLookup, and any other case ends as NOT Excused.
 */
using Jury.Domain.Entities;
using Jury.ServiceAgent;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Jury.Web.Models
{
	public class JurorModel
	{
		private static Juror GetJurorById(long? jurorId)
		{
			// A null id converts to 0 before the lookup.
			return ServiceLocator.JurorService.ById(Convert.ToUInt32(jurorId));
		}
		public static string GetJurorExcuseStatusByPanel(PanelJuror panelJuror)
		{
			if (panelJuror == null)
			{
				//This should never happen but just cover, because its a dependency, it could.
				return "Error: Null Juror Record, cannot determine status.";
			}
			var panelJurorStatus = ServiceLocator.PanelJurorStatusService.ById(Convert.ToInt64(panelJuror.PanelJurorStatusId));
			if (panelJurorStatus != null && panelJurorStatus.Excused == true)
			{
				return "Excused.";
			}
			var juror = GetJurorById(panelJuror.JurorId);
			if (juror != null)
			{
				panelJuror.Juror = juror;
				var panel = ServiceLocator.PanelService.ById(Convert.ToInt64(panelJuror.PanelId));
				var pool = ServiceLocator.PoolService.ById(Convert.ToInt64(panel.PoolId));
				// The pool juror is matched by juror id, with null ids compared as 0.
				var poolJuror = pool.PoolJurors.FirstOrDefault(t => t.JurorId.GetValueOrDefault() == panelJuror.JurorId.GetValueOrDefault());
				poolJuror.Juror = juror;
				poolJuror.PoolStartDate = panel.StartDate;
				poolJuror.PoolEndDate = panel.EndDate;
				if (poolJuror.IsExcused)
				{
					return "Excused - Submitted Excuse was Approved.";
				}
				// Notes are ordered by descending Id, so the most recent matching note decides the
				// status.
				var note = juror.Notes.OrderByDescending(t => t.Id).FirstOrDefault(t => t.ExcuseQueue == true && t.PoolJurorId.GetValueOrDefault() == poolJuror.Id);
				if (note != null)
				{
					switch (note.ExcuseStatusState)
					{
						case ExcuseStatusType.Queue:
							return "Currently NOT Excused, however, Submitted Excuse in queue to be reviewed.";
						case ExcuseStatusType.Denied:
							return GetDeniedLookup(note);
					}
				}
			}
			return "NOT Excused";
		}
		public static string GetJurorExcuseStatus(JurorValidate jurorValidate)
		{
			if (jurorValidate == null)
			{
				//This should never happen but just cover, because its a dependency, it could.
				return "Error: Null Juror Record, cannot determine status.";
			}
			if (jurorValidate.PoolJuror.Excused == true)
			{
				Juror stillInDatabase = GetJurorById(jurorValidate.JurorId);
				// The regex removes a parenthesised pair of slash-separated dates joined by " - "
				// that follows text starting with POSTPONED, and keeps everything before the
				// parenthesis. The description is shown only if the juror is still found by id.
				return stillInDatabase != null ? "Excused - " + Regex.Replace(jurorValidate.PoolJuror.ExcuseDescription, @"(POSTPONED.*)\([0-9]+/[0-9]+/[0-9]+ \- [0-9]+/[0-9]+/[0-9]+\)", "$1") : "Excused";
			}
			var juror = GetJurorById(jurorValidate.JurorId);
			if (juror != null)
			{
				var note = juror.Notes.OrderByDescending(t => t.Id).FirstOrDefault(t => t.ExcuseQueue == true && t.PoolJurorId.GetValueOrDefault() == jurorValidate.PoolJuror.Id);
				if (note != null)
				{
					switch (note.ExcuseStatusState)
					{
						case ExcuseStatusType.Queue:
							return "Excusal Pending Review";
						case ExcuseStatusType.Denied:
							return GetDeniedLookup(note);
					}
				}
			}
			return "NOT Excused";
		}
		private static string GetDeniedLookup(Note note)
		{
			var denied = JuryCache.Lookups.GetByNameAndValue("WebReportingStatus", "ExcuseDenied");
			// The lookup description is used when it is not blank, otherwise a default text. A
			// non-blank note comment is added on a new line.
			string excuseReason = !string.IsNullOrWhiteSpace(denied?.Description) ? denied.Description : "NOT Excused - Submitted Excuse was Denied";
			if (!string.IsNullOrWhiteSpace(note.Comment))
			{
				excuseReason += Environment.NewLine + note.Comment;
			}
			return excuseReason;
		}
	}
}
