/*
 * Input for Logon.Validate. Messages starts empty and cannot be replaced, only filled and cleared,
 * and it gathers validation errors that later checks read.
 */
using System.Collections.Generic;
using System.Web;

namespace Jury.Web.Models
{
	public class ValidateRequest
	{
		public long JurorId { get; set; }
		public long PoolId { get; set; }
		public long JurorNumber { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string DriversLicenseNumber { get; set; }
		public long PanelId { get; set; }
		public bool OneStepForPanel { get; set; }
		public List<string> Messages { get; } = new List<string>();
	}
}
