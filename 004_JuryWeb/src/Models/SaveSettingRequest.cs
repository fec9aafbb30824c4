/*
 * Request data for a setting: key, value and an optional order.
 */
namespace Jury.Web.Models
{
	public class SaveSettingRequest
	{
		public string SettingKey { get; set; }
		public string SettingValue { get; set; }
		public int? SettingOrder { get; set; }
	}
}
