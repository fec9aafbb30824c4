/*
 * Base model plus a flag for whether an email address is required.
 */
namespace Jury.Web.Models
{
	public class SubscriptionModel: BaseModel
	{
		public bool WebRequireEmailAddress { get; set; }
	}
}
