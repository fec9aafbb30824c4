/*
 * Adds LogInfo factory methods for an exception (category ERROR) or an informational message
 * (category INFO); each stamps local time and the machine name. Also defines FilterLogInfo, a
 * plain holder of log query criteria built by CreateFilter.
 */
using System;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.OSVersion;
namespace Jury.Domain.Entities
{
	public partial class LogInfo
	{
		/// <summary>
		/// Error logging
		/// </summary>
		public static LogInfo CreateNew(Exception ex, long loggedInUserID)
		{
			LogInfo rtn = new LogInfo();
			rtn.LogTime = DateTime.Now;
			rtn.WorkstationName = OSVersionInfo.ComputerName();
			rtn.CreateByUserId = loggedInUserID;
			rtn.ModifyByUserId = loggedInUserID;
			rtn.LogCategory = "ERROR";
			// With a null exception, only time, workstation, user ids and category are set.
			// Otherwise Left caps the message at 5000 and the source and type at 255, and the
			// stack is kept whole.
			if (ex != null)
			{
				rtn.LogMessage = ex.Message.Left(5000);
				rtn.LogSource = ex.Source.Left(255);
				rtn.LogStack = ex.StackTrace;
				rtn.LogType = ex.GetType().FullName.Left(255);
			}
			return rtn;
		}
		/// <summary>
		/// Info logging
		/// </summary>
		public static LogInfo CreateNew(string message)
		{
			// Info entries leave CreateByUserId at 0 and ModifyByUserId null, and store empty
			// strings rather than null for stack and type.
			LogInfo rtn = new LogInfo();
			rtn.LogTime = DateTime.Now;
			rtn.WorkstationName = OSVersionInfo.ComputerName();
			rtn.LogCategory = "INFO";
			rtn.LogMessage = message.Left(5000);
			rtn.LogSource = "";
			rtn.LogStack = "";
			rtn.LogType = "";
			return rtn;
		}
		/// <summary>
		/// Info logging
		/// </summary>
		public static LogInfo CreateNew(string message, string source)
		{
			LogInfo rtn = new LogInfo();
			rtn.LogTime = DateTime.Now;
			rtn.WorkstationName = OSVersionInfo.ComputerName();
			rtn.LogCategory = "INFO";
			rtn.LogMessage = message.Left(5000);
			rtn.LogSource = source;
			rtn.LogStack = "";
			rtn.LogType = "";
			return rtn;
		}
	}
	public class FilterLogInfo
	{
		/// <summary>
		/// The defaults give an empty workstation name, a starting Id of 0 and a Top of 1.
		/// </summary>
		public static FilterLogInfo CreateFilter(string logSource, string workstationName = "", long startingID = 0, int top = 1)
		{
			return new FilterLogInfo()
			{
				LogSource = logSource,
				WorkStationName = workstationName,
				StartingId = startingID,
				Top = top,
			};
		}

		public string WorkStationName { get; set; }

		public Int64 StartingId { get; set; }

		public string LogSource { get; set; }

		public Int32 Top { get; set; }
	}
}
