/*
 * Holds one log record as a change-tracked entity. Each data property setter stores its value and
 * then calls OnPropertyChanged, which sets Dirty and raises PropertyChanged with the property
 * name. Copy round-trips the entity through the LogInfoDTO conversion methods, and UpdateDBCopy
 * keeps such a copy in DBSynch as a snapshot for comparison. GetPropByName and SetPropByName reach
 * properties by name through reflection and ignore any failure. The XML members go through the
 * shared Serializer to strings and files, and UpdateDomainEntity pushes field values into another
 * instance through its setters.
 */
using System;
using System.Linq;
using System.ComponentModel;

using System.Runtime.Serialization;
using Jury.Infrastructure.CrossCutting;

namespace Jury.Domain.Entities
{
    #region Base Entity
	public partial class LogInfo : INotifyPropertyChanged, ICoreLib
	{
		private Int64 _id;
		private DateTime? _logTime;
		private string _logCategory;
		private string _logMessage;
		private string _logType;
		private string _logStack;
		private string _logSource;
		private Int64 _createByUserId;
		private DateTime _createDate;
		private Int64? _modifyByUserId;
		private DateTime? _modifyDate;
		private string _workstationName;
		/// <summary>
		/// Change flags. _dirty is set true by every data property setter and cleared by
		/// ClearDirty. In the code shown, _reallyDirty is only reset to null, by ClearDirty.
		/// </summary>
		private bool _dirty;
		private bool? _reallyDirty;

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Internal property. Use only in comparison statements to detect copy vs original.
		/// Used to make better object Copies.
		/// </summary>
		[DataMember]
		public Guid InstanceID { get; set; }
		[DataMember]
		public bool PreventChildDeletes { get; set; }
		/// <summary>
		/// Object that will hold a copy of the DB version of the class for comparison purposes.
		/// </summary>
		[DataMember]
		public LogInfo DBSynch { get; set; }

		/// <summary>
		/// Takes a fresh Copy on each call and overwrites any earlier DBSynch snapshot.
		/// </summary>
		public void UpdateDBCopy()
		{
			this.DBSynch = this.Copy();
		}

		/// <summary>
		/// Builds the copy by converting to a LogInfoDTO and back, so which members the copy keeps
		/// depends on those two conversions.
		/// </summary>
		public LogInfo Copy()
		{
			DTOs.LogInfoDTO dto = DTOs.LogInfoDTO.GetDTOFromDomainEntity(this);
			return DTOs.LogInfoDTO.GetDomainEntityFromDTO(dto);
		}
		/// <summary>
		/// Returns the property's value as text. It returns an empty string when no public property
		/// has that case-sensitive name, when the property is an indexer, when the value is null,
		/// or when reflection throws. For example, "Id" on a new instance gives "0".
		/// </summary>
		public string GetPropByName(string name)
		{
			try
			{
				System.Reflection.PropertyInfo prop = this.GetType().GetProperty(name);
				if (prop == null)
				{
				return "";
				}
				if ((prop.GetIndexParameters() != null) && (prop.GetIndexParameters().Count() > 0))
				{
				return "";
				}
				var propvalue = prop.GetValue(this, null);
				if (propvalue == null)
				{
				return "";
				}
				return propvalue.ToString();
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Sets the value through the property's setter, so a data property also becomes Dirty and
		/// raises PropertyChanged. Unknown names, indexers and any exception, such as a value of
		/// the wrong type, are ignored silently.
		/// </summary>
		public void SetPropByName(string name, object value)
		{
			try
			{
				System.Reflection.PropertyInfo prop = this.GetType().GetProperty(name);
				if (prop == null)
				{
					return;
				}
				if ((prop.GetIndexParameters() != null) && (prop.GetIndexParameters().Count() > 0))
				{
					return;
				}
				prop.SetValue(this, value);
			}
			catch
			{
				//Don't set value
				return;
			}
		}

		#endregion
		#region XML Code
		/// <summary>
		/// Passes the runtime type, not typeof(LogInfo), to the serializer.
		/// </summary>
		public string ToXML()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}
		/// <summary>
		/// File.Copy overwrites the target file if it already exists. The temp file is deleted
		/// afterwards even on failure, and File.Delete does not throw on a missing file.
		/// </summary>
		public void SaveToXML(string file)
		{
			// The XML is built before any file is touched, so a serialization failure leaves the
			// target as it was.
			string xml = this.ToXML();
			string tmpFile = System.IO.Path.GetTempFileName();
			try
			{
				System.IO.File.WriteAllText(tmpFile, xml);
				System.IO.File.Copy(tmpFile, file, true);
			}
			finally
			{
				System.IO.File.Delete(tmpFile);
			}
		}
		/// <summary>
		/// Parses XML of the kind ToXML produces, using the same Serializer.
		/// </summary>
		public static LogInfo LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<LogInfo>(xml);
		}
		public static LogInfo LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return LogInfo.LoadXML(xml);
		}
		#endregion
		[DataMember]
		public bool Dirty
		{
			get
			{
				return _dirty;
			}
			set
			{
				_dirty = value;
			}
		}
		[DataMember]
		public bool? ReallyDirty
		{
			get
			{
				return _reallyDirty;
			}
			set
			{
				_reallyDirty = value;
			}
		}
		/// <summary>
		/// Resets both flags without raising PropertyChanged. Any later data setter call sets Dirty
		/// true again.
		/// </summary>
		public void ClearDirty()
		{
			Dirty = false;
			ReallyDirty = null;
		}
		/// <summary>
		/// Copies the twelve data fields through the destination's setters, so destination ends
		/// Dirty and raises one PropertyChanged per field even when a value is unchanged.
		/// InstanceID, DBSynch, PreventChildDeletes and the dirty flags are not copied. Both
		/// arguments must be non-null.
		/// </summary>
		public static void UpdateDomainEntity(LogInfo source, LogInfo destination)
		{
			destination.Id = source.Id;
			destination.LogTime = source.LogTime;
			destination.LogCategory = source.LogCategory;
			destination.LogMessage = source.LogMessage;
			destination.LogType = source.LogType;
			destination.LogStack = source.LogStack;
			destination.LogSource = source.LogSource;
			destination.CreateByUserId = source.CreateByUserId;
			destination.CreateDate = source.CreateDate;
			destination.ModifyByUserId = source.ModifyByUserId;
			destination.ModifyDate = source.ModifyDate;
			destination.WorkstationName = source.WorkstationName;
		}
		/// <summary>
		/// Gives each new instance its own InstanceID. Construction does not mark Dirty, because
		/// only this non-tracked property is set.
		/// </summary>
		public LogInfo()
		{
			this.InstanceID = Guid.NewGuid();
		}

		#region Properties
		[DataMember]
		public Int64 Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
				OnPropertyChanged("Id");
			}
		}
		[DataMember]
		public DateTime? LogTime
		{
			get
			{
				return _logTime;
			}
			set
			{
				_logTime = value;
				OnPropertyChanged("LogTime");
			}
		}
		[DataMember]
		public string LogCategory
		{
			get
			{
				return _logCategory;
			}
			set
			{
				_logCategory = value;
				OnPropertyChanged("LogCategory");
			}
		}
		[DataMember]
		public string LogMessage
		{
			get
			{
				return _logMessage;
			}
			set
			{
				_logMessage = value;
				OnPropertyChanged("LogMessage");
			}
		}
		[DataMember]
		public string LogType
		{
			get
			{
				return _logType;
			}
			set
			{
				_logType = value;
				OnPropertyChanged("LogType");
			}
		}
		[DataMember]
		public string LogStack
		{
			get
			{
				return _logStack;
			}
			set
			{
				_logStack = value;
				OnPropertyChanged("LogStack");
			}
		}
		[DataMember]
		public string LogSource
		{
			get
			{
				return _logSource;
			}
			set
			{
				_logSource = value;
				OnPropertyChanged("LogSource");
			}
		}
		[DataMember]
		public Int64 CreateByUserId
		{
			get
			{
				return _createByUserId;
			}
			set
			{
				_createByUserId = value;
				OnPropertyChanged("CreateByUserId");
			}
		}
		[DataMember]
		public DateTime CreateDate
		{
			get
			{
				return _createDate;
			}
			set
			{
				_createDate = value;
				OnPropertyChanged("CreateDate");
			}
		}
		[DataMember]
		public Int64? ModifyByUserId
		{
			get
			{
				return _modifyByUserId;
			}
			set
			{
				_modifyByUserId = value;
				OnPropertyChanged("ModifyByUserId");
			}
		}
		[DataMember]
		public DateTime? ModifyDate
		{
			get
			{
				return _modifyDate;
			}
			set
			{
				_modifyDate = value;
				OnPropertyChanged("ModifyDate");
			}
		}
		[DataMember]
		public string WorkstationName
		{
			get
			{
				return _workstationName;
			}
			set
			{
				_workstationName = value;
				OnPropertyChanged("WorkstationName");
			}
		}
		#endregion
		/// <summary>
		/// Shared by all data setters. It marks the entity Dirty before notifying listeners, so
		/// handlers already see Dirty as true.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			Dirty = true;
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

	}
    #endregion
}
