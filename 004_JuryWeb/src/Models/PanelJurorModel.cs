/*
 * Finds a panel juror by panel and juror number, by driver's license number or by juror id, then
 * passes it to VerifyName. VerifyName returns the record only if the given names match the juror.
 */
using System;
using System.Web;
using Jury.Domain.Entities;
using Jury.ServiceAgent;

namespace Jury.Web.Models
{
	public class PanelJurorModel
	{
		public static PanelJuror GetJurorIdByName(long PanelId, long jurorNumber, string fname, string lname)
		{
			PanelJuror panelJuror = ServiceLocator.PanelManagementService.GetPanelJurorByPanelAndJurorNumber(PanelId, jurorNumber);
			return VerifyName(fname, lname, panelJuror);
		}
		public static PanelJuror GetJurorIdByDLNumber(string dlNumber, string fname, string lname)
		{
			PanelJuror panelJuror = ServiceLocator.PanelManagementService.GetPanelJurorByDLNumber(dlNumber);
			return VerifyName(fname, lname, panelJuror);
		}
		public static PanelJuror GetJurorIdByName(long jurorId, string fname, string lname)
		{
			PanelJuror panelJuror = ServiceLocator.PanelManagementService.GetPanelJurorByJurorId(jurorId);
			return VerifyName(fname, lname, panelJuror);
		}
		/// <summary>
		/// Loads the juror, the panel and the pool onto the record. It returns the record only when
		/// both names match, ignoring case; a missing name counts as an empty one.
		/// </summary>
		private static PanelJuror VerifyName(string fname, string lname, PanelJuror panelJuror)
		{
			// A missing record, or a JurorId that is not above 0, returns null with no further
			// lookups.
			if (panelJuror != null && panelJuror.JurorId > 0)
			{
				var juror = ServiceLocator.JurorService.ById(Convert.ToInt64(panelJuror.JurorId));
				panelJuror.Juror = juror;
				var panel = ServiceLocator.PanelService.ById(Convert.ToInt64(panelJuror.PanelId));
				panelJuror.Panel = panel;
				// The pool is fetched only when the panel was found, so Panel may be null and Pool
				// unset on a returned record.
				if (panel != null)
				{
					var pool = ServiceLocator.PoolService.ById(Convert.ToInt64(panel.PoolId));
					panelJuror.Panel.Pool = pool;
				}
				if (juror != null && juror.Id > 0)
				{
					// Example: a null fname against an empty juror.FirstName compares as equal.
					if ((fname ?? "").Equals(juror.FirstName, StringComparison.CurrentCultureIgnoreCase) && (lname ?? "").Equals(juror.LastName, StringComparison.CurrentCultureIgnoreCase))
					{
						return panelJuror;
					}
				}
			}

			return null;
		}
	}
}
