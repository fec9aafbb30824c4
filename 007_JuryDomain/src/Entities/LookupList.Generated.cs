/*
 * Holds lookup-list rows as change-tracked entities. Each row has a ListName grouping, a ListValue
 * and optional description, string, integer, date, order and active values. The rows use the same
 * Dirty, DBSynch, reflection and XML plumbing as LogInfo, and copy through LookupListDTO.
 * LookupListRetriever wraps a list of these rows and answers queries against it: combo-box items
 * by list name, with inline pipe-separated lists as a fallback; whole rows by name, or by name and
 * value; and message text for TextMessages and EmailMessages values, taken from the Description of
 * matching rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using System.Runtime.Serialization;
using Jury.Infrastructure.CrossCutting;

namespace Jury.Domain.Entities
{
    #region Base Entity
	public partial class LookupList : INotifyPropertyChanged, ICoreLib
	{
		private Int64 _id;
		private string _listName;
		private string _listValue;
		private Int64 _createByUserId;
		private DateTime _createDate;
		private Int64? _modifyByUserId;
		private DateTime? _modifyDate;
		private string _description;
		private string _stringValue;
		private Int32? _integerValue;
		private DateTime? _dateValue;
		private Int32? _displayOrder;
		private Boolean? _active;
		private bool _dirty;
		private bool? _reallyDirty;

		/// <summary>
		/// Starts a row with Active set to true. Because that goes through the setter, the new row
		/// is already Dirty, and GetActiveComboItems will include it.
		/// </summary>
		public static LookupList CreateNew()
		{
			LookupList rtn = new LookupList();
			rtn.Active = true;
			return rtn;
		}

		/// <summary>
		/// Joins name and value; for example, ListName "STATES" and ListValue "OH" give "STATES -
		/// OH". A null part shows as empty text.
		/// </summary>
		public override string ToString()
		{
			return ListName + " - " + ListValue;
		}

		/// <summary>
		/// Only Id is reset to 0. Setting it marks the copy Dirty, and every other value comes from
		/// Copy as it is.
		/// </summary>
		public LookupList CopyWithoutIDs()
		{
			LookupList rtn = this.Copy();
			rtn.Id = 0;
			return rtn;
		}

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
		public LookupList DBSynch { get; set; }

		public void UpdateDBCopy()
		{
			this.DBSynch = this.Copy();
		}

		/// <summary>
		/// Round-trips through LookupListDTO, so the members kept depend on those conversions.
		/// </summary>
		public LookupList Copy()
		{
			DTOs.LookupListDTO dto = DTOs.LookupListDTO.GetDTOFromDomainEntity(this);
			return DTOs.LookupListDTO.GetDomainEntityFromDTO(dto);
		}
		/// <summary>
		/// Returns an empty string for an unknown case-sensitive name, an indexer, a null value or
		/// any reflection failure; otherwise it returns the value's ToString().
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
		/// Goes through the setter, so data properties become Dirty. Unknown names, indexers and
		/// exceptions such as a wrong value type are ignored.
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
		public string ToXML()
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
		}
		/// <summary>
		/// The temp file is copied over the target, replacing any existing file, and the temp
		/// file is then deleted.
		/// </summary>
		public void SaveToXML(string file)
		{
			string xml = this.ToXML();
			string tmpFile = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(tmpFile, xml);
			System.IO.File.Copy(tmpFile, file, true);
			System.IO.File.Delete(tmpFile);
		}
		public static LookupList LoadXML(string xml)
		{
			return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<LookupList>(xml);
		}
		public static LookupList LoadXMLFromFile(string file)
		{
			string xml = System.IO.File.ReadAllText(file);
			return LookupList.LoadXML(xml);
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
		/// Resets both flags without raising PropertyChanged.
		/// </summary>
		public void ClearDirty()
		{
			Dirty = false;
			ReallyDirty = null;
		}
		/// <summary>
		/// Copies the thirteen data fields through the destination's setters, marking it Dirty and
		/// raising PropertyChanged for each field. InstanceID, DBSynch and the flags are left
		/// alone. Both arguments must be non-null.
		/// </summary>
		public static void UpdateDomainEntity(LookupList source, LookupList destination)
		{
			destination.Id = source.Id;
			destination.ListName = source.ListName;
			destination.ListValue = source.ListValue;
			destination.CreateByUserId = source.CreateByUserId;
			destination.CreateDate = source.CreateDate;
			destination.ModifyByUserId = source.ModifyByUserId;
			destination.ModifyDate = source.ModifyDate;
			destination.Description = source.Description;
			destination.StringValue = source.StringValue;
			destination.IntegerValue = source.IntegerValue;
			destination.DateValue = source.DateValue;
			destination.DisplayOrder = source.DisplayOrder;
			destination.Active = source.Active;
		}
		/// <summary>
		/// Active stays null here. Use CreateNew for a row that GetActiveComboItems will return.
		/// </summary>
		public LookupList()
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
		public string ListName
		{
			get
			{
				return _listName;
			}
			set
			{
				_listName = value;
				OnPropertyChanged("ListName");
			}
		}
		[DataMember]
		public string ListValue
		{
			get
			{
				return _listValue;
			}
			set
			{
				_listValue = value;
				OnPropertyChanged("ListValue");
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
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
				OnPropertyChanged("Description");
			}
		}
		[DataMember]
		public string StringValue
		{
			get
			{
				return _stringValue;
			}
			set
			{
				_stringValue = value;
				OnPropertyChanged("StringValue");
			}
		}
		[DataMember]
		public Int32? IntegerValue
		{
			get
			{
				return _integerValue;
			}
			set
			{
				_integerValue = value;
				OnPropertyChanged("IntegerValue");
			}
		}
		[DataMember]
		public DateTime? DateValue
		{
			get
			{
				return _dateValue;
			}
			set
			{
				_dateValue = value;
				OnPropertyChanged("DateValue");
			}
		}
		/// <summary>
		/// GetActiveComboItems sorts a null DisplayOrder as 0.
		/// </summary>
		[DataMember]
		public Int32? DisplayOrder
		{
			get
			{
				return _displayOrder;
			}
			set
			{
				_displayOrder = value;
				OnPropertyChanged("DisplayOrder");
			}
		}
		/// <summary>
		/// Nullable. GetActiveComboItems keeps only rows where Active == true, so null is treated
		/// like false.
		/// </summary>
		[DataMember]
		public Boolean? Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
				OnPropertyChanged("Active");
			}
		}
		#endregion
		/// <summary>
		/// Marks the row Dirty before notifying listeners, so handlers already see Dirty as true.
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
    #region Base Retriever
#pragma warning disable 1591
    /// <summary>
    /// Holds the given list by reference, not a copy, so later additions to or removals from that
    /// list are seen by every query and by AllLists. All queries except the two message lookups
    /// need a non-null list.
    /// </summary>
    public class LookupListRetriever
    {
        private List<LookupList> _lists;
        public List<LookupList> AllLists { get { return _lists; } }

        public LookupListRetriever(List<LookupList> lists)
        {
            _lists = lists;
        }

        public List<string> GetComboItems(string listName)
        {
            // An empty name returns a new empty list without touching _lists.
            if (listName.IsEmpty())
            {
                return new List<string>();
            }
            // Case-insensitive alias: "{ComboList}{States}", trimmed, is looked up as the STATES
            // list instead of being parsed as an inline list.
            if (listName.NullSafeTrim().ToLower() == "{ComboList}{States}".ToLower())
            {
                listName = "STATES";
            }
            // Matches trimmed names case-insensitively and returns only the values, sorted by
            // ListValue, with Active and DisplayOrder ignored.
            var ffTypeDDs = from t in _lists
                            where t.ListName.NullSafeTrim().ToLower() == listName.NullSafeTrim().ToLower()
                            orderby t.ListValue
                            select t.ListValue;
            /**    ListName   ListValue
                    FFTypePubPriv  PUBLIC
                    FFTypePubPriv  PRIVATE
                    FFTypePubPriv  SCHOOL
                    FFTypePubPriv  TRIBAL
                **/
            List<string> rtn = new List<string>();
            foreach (string LV in ffTypeDDs)
            {
                rtn.Add(LV);
            }
            // && binds tighter than ||, so the inline parse runs when nothing matched and the name
            // starts with {combolist}, or whenever the name contains a pipe. In that second case
            // it replaces even matched rows. For example, "{ComboList}Yes|No" yields ["Yes","No"],
            // while "{ComboList}Foo" with no rows yields an empty list.
            if (rtn.Count == 0 && listName.NullSafeTrim().ToLower().StartsWith("{combolist}") || listName.Contains("|"))
            {
                rtn = GetDropDownList(listName);
            }
            return rtn;
        }

        /// <summary>
        /// Works like GetComboItems, but keeps only rows where Active == true and orders them by
        /// DisplayOrder, with null counted as 0, then by ListValue. For example, rows B(1), A(null)
        /// and C(0) come out as A, C, B.
        /// </summary>
        public List<string> GetActiveComboItems(string listName)
        {
            if (listName.IsEmpty() == true)
            {
                return new List<string>();
            }
            if (listName.NullSafeTrim().ToLower() == "{ComboList}{States}".ToLower())
            {
                listName = "STATES";
            }
            var ffTypeDDs = from t in _lists
                            where t.Active == true && t.ListName.NullSafeTrim().ToLower() == listName.NullSafeTrim().ToLower()
                            orderby t.DisplayOrder ?? 0, t.ListValue
                            select t.ListValue;
            List<string> rtn = new List<string>();
            foreach (string LV in ffTypeDDs)
            {
                rtn.Add(LV);
            }
            // Uses the same pipe fallback, so an inline list is returned without any Active
            // filtering.
            if (rtn.Count == 0 && listName.NullSafeTrim().ToLower().StartsWith("{combolist}") || listName.Contains("|"))
            {
                rtn = GetDropDownList(listName);
            }
            return rtn;
        }

        /// <summary>
        /// Compares untrimmed names case-insensitively and returns whole rows in list order. Two
        /// nulls compare equal, so a null listName returns the rows whose ListName is null.
        /// </summary>
        public List<LookupList> GetLookups(string listName)
        {
            var lst = from x in _lists
                      where string.Compare(listName, x.ListName, true) == 0
                      select x;
            return lst.ToList<LookupList>();
        }

        /// <summary>
        /// Returns the first row whose name and value both match case-insensitively, or null when
        /// none does.
        /// </summary>
        public LookupList GetByNameAndValue(string listname, string listvalue)
        {
            var lst = from x in _lists
                      where string.Compare(listname, x.ListName, true) == 0 && string.Compare(listvalue, x.ListValue, true) == 0
                      select x;
            return lst.FirstOrDefault();
        }

        /// <summary>
        /// Parses inline lists: it trims, removes every case-sensitive "{ComboList}", trims spaces
        /// and pipes from both ends, then splits on '|'. For example, " {ComboList}|Yes|No| "
        /// becomes "|Yes|No|", then "Yes|No", then ["Yes","No"]. Interior empty items stay ("A||B"
        /// gives "A", "", "B"), and a lowercase {combolist} stays in the first item. Text without a
        /// pipe gives an empty list, and an exception comes back as a one-item list holding its
        /// message.
        /// </summary>
        public List<string> GetDropDownList(string value)
        {
            try
            {
                List<string> rtn = new List<string>();
                if (string.IsNullOrEmpty(value) == true)
                {
                    return rtn;
                }
                if (value.Contains("|"))
                {
                    value = value.Trim().Replace("{ComboList}", "");
                    value = value.Trim(new char[] { ' ', '|' });
                    return value.Split('|').ToList();
                }
                return rtn;
            }
            catch (Exception e)
            {
                return new List<string> { e.Message };
            }
        }
        /// <summary>
        /// Get TextMessage Body By Type
        /// </summary>
        /// <param name="type">Notification Type</param>
        /// <returns></returns>
        public string GetTextMessage(TextMessages type)
        {
            // A missing list gives an empty string, but a missing row below gives null, so callers
            // see two different results.
            if (_lists == null)
            {
                return "";
            }
            // Matches rows whose ListName, after CompareValue, equals "text" and whose ListValue
            // matches the enum member's name in the same form. The first such row wins.
            var item = _lists.FirstOrDefault(t =>
                t.ListName.CompareValue() == "text" &&
                t.ListValue.CompareValue() == type.ToString().CompareValue());
            if (item == null)
            {
                return null;
            }

            return item.Description;
        }

        /// <summary>
        /// Get Email Subject And Body by ListValue
        /// </summary>
        /// <param name="type">Email Messages</param>
        /// <returns></returns>
        public string GetEmailMessage(EmailMessages type)
        {
            // Same lookup as GetTextMessage, using the "email" list name; the Description of the
            // first match is returned.
            if (_lists == null)
            {
                return "";
            }
            var item = _lists.FirstOrDefault(t =>
                t.ListName.CompareValue() == "email" &&
                t.ListValue.CompareValue() == type.ToString().CompareValue());
            if (item == null)
            {
                return null;
            }

            return item.Description;
        }
    }
	#pragma warning restore 1591
    #endregion
}
