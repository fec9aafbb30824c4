/*
 * Result of a login check: a success flag, an error text and the matched JurorValidate. The id
 * properties read through JurorValidate and return 0 when it or the needed record is null;
 * Attendance returns false in that case.
 */
using System.Web;

namespace Jury.Web.Models
{
	public class ValidateResponse
	{
		public bool Success { get; set; }
		public string ErrorMessage { get; set; }
		public JurorValidate JurorValidate { get; set; }
		public long JurorId
		{
			get
			{
				return JurorValidate?.JurorId ?? 0;
			}
		}
		public long PoolId
		{
			get
			{
				return JurorValidate?.PoolJuror?.PoolId ?? 0;
			}
		}
		public long PanelId
		{
			get
			{
				return JurorValidate?.PanelJuror?.PanelId ?? 0;
			}
		}
		public bool Attendance
		{
			get
			{
				return JurorValidate?.Attendance ?? false;
			}
		}
		public ValidateResponse(bool success, string errormessage, JurorValidate pv = null)
		{
			Success = success;
			ErrorMessage = errormessage;
			JurorValidate = pv;
		}
	}
}
