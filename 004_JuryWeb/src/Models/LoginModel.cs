/*
 * Extends BaseModel with a single string property, SystemStopMessage, and nothing else.
 */
namespace Jury.Web.Models
{
	public class LoginModel : BaseModel
	{
		public string SystemStopMessage { get; set; }
	}
}
