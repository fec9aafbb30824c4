/*
 * Holds reporting-group display data. ReportingModel lists flat group items, each with a pool, an
 * appearance date, a note, a type, an address and number ranges. The other classes nest these
 * items by date, then by pool, then by required note.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Jury.Web.Models
{
	public class ReportingModel: BaseModel
	{
		public bool WebRequireEmailAddress { get; set; }
		public bool ShowReportingGroups { get; set; }
		public List<ReportingGroupItemModel> ReportingGroups { get; set; }
	}
	public class ReportingGroupItemModel
	{
		public long PoolId { get; set; }
		public DateTime AppearanceDate { get; set; }
		public List<ReportingGroupItemNumberModel> Numbers { get; set; }
		public string RequiredNote { get; set; }
		public Domain.Entities.ReportingRequiredType Type { get; set; }
		public string Address1 { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string Zip { get; set; }
	}
	public class ReportingGroupItemNumberModel
	{
		/// <summary>
		/// A single range of numbers, running from StartNumber to EndNumber.
		/// </summary>
		public int StartNumber { get; set; }
		public int EndNumber { get; set; }
	}
	public class ReportingGroupPoolModel
	{
		public long PoolId { get; set; }
		public List<ReportingGroupTypeModel> Items { get; set; }
	}
	/// <summary>
	/// Outer level of the nesting: a date whose items are per-pool groups, each split by required
	/// note.
	/// </summary>
	public class ReportingGroupDateModel
	{
		public DateTime AppearanceDate { get; set; }
		public List<ReportingGroupPoolModel> Items { get; set; }
	}
	public class ReportingGroupTypeModel
	{
		public string RequiredNote { get; set; }
		public List<ReportingGroupItemModel> Items { get; set; }
	}
}
