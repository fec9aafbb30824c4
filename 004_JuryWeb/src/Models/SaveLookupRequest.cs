/*
 * Request data for saving a lookup: id, string value, list name, list value and description.
 */
namespace Jury.Web.Models
{
	public class SaveLookupRequest
	{
		public long Id { get; set; }
		public string StringValue { get; set; }
		public string ListName { get; set; }
		public string ListValue { get; set; }
		public string Description { get; set; }
	}
}
