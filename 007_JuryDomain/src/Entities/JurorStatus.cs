/*
 * Models a juror status record whose data setters mark the object Dirty and raise PropertyChanged,
 * so writes are tracked whether they come from callers, from UpdateDomainEntity, from reflection
 * or from the web-text setup. Copies are made by converting to JurorStatusDTO and back, and
 * UpdateDBCopy keeps one such copy in DBSynch as a snapshot. A static Items list is shared by
 * every instance. PopulateItemsForWeb fills the web display fields on the entries of Items by
 * exact Description match, and Items must be assigned before it runs. XML text and files are read
 * and written through the infrastructure Serializer.
 */
using Jury.Domain.DTOs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Jury.Domain.Entities
{
    public class JurorStatus : INotifyPropertyChanged, ICoreLib
    {
        /// <summary>
        /// Sets the eight flag defaults through their setters, so the returned object already has
        /// Dirty true. Description, Code, StatusType and the other text and number fields stay
        /// null, Id stays 0, and CreateDate keeps its default.
        /// </summary>
        public static JurorStatus CreateNew()
        {
            var tmp = new JurorStatus();
            tmp.Active = true;
            tmp.AvailableForService = false;
            tmp.PaidExcuse = false;
            tmp.Reschedule = false;
            tmp.ShowOnWeb = false;
            tmp.WebRequireExtraInfo = false;
            tmp.WebShowExcusePermanant = false;
            tmp.WebRequireDocument = false;

            return tmp;
        }

        /// <summary>
        /// This is recomputed on every read from the current ProgramControl. It is true only when
        /// ProgramControl's CompareValue() equals "failedtoappear".
        /// </summary>
        public bool IsFTA => ProgramControl.CompareValue() == "failedtoappear";

        /// <summary>
        /// Id is zeroed through its setter, so the copy comes back with Dirty true even when the
        /// source was clean. Every other field carried by Copy keeps the source's value.
        /// </summary>
        public JurorStatus CopyWithoutIDs()
        {
            var tmp = Copy();
            tmp.Id = 0;
            return tmp;
        }

        /// <summary>
        /// Static, so one list is shared across all JurorStatus instances. It is null until
        /// something assigns it, and PopulateItemsForWeb iterates it directly.
        /// </summary>
        public static List<JurorStatus> Items { get; set; }

        /// <summary>
        /// A fresh GUID is assigned in the constructor. Unlike Id, it does not go through
        /// OnPropertyChanged, and neither UpdateDomainEntity nor CopyWithoutIDs changes it.
        /// </summary>
        [DataMember]
        public Guid InstanceID { get; set; }

        /// <summary>
        /// A plain auto-property: writing it raises no event, leaves Dirty alone, and
        /// UpdateDomainEntity does not copy it.
        /// </summary>
        [DataMember]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Only InstanceID is set here and every flag stays null. CreateNew is the path that fills
        /// in the eight flag defaults.
        /// </summary>
        public JurorStatus()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Every data property from here down to WebRequireDocument follows one pattern: store the
        /// value in the backing field, then call OnPropertyChanged with the property's name, which
        /// sets Dirty and notifies listeners. The event fires even when the new value equals the
        /// old one.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                _id = value;
                OnPropertyChanged("Id");
            }
        }
        private long _id;

        [DataMember]
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }
        private string _description;

        /// <summary>
        /// Derived rather than stored, so it has no setter and raises no change event. It is true
        /// only when StatusType's CompareValue() equals "p".
        /// </summary>
        public bool DefaultPermanent => StatusType.CompareValue() == "p";

        [DataMember]
        public string ProgramControl
        {
            get { return _programControl; }
            set
            {
                _programControl = value;
                OnPropertyChanged("ProgramControl");
            }
        }
        private string _programControl;

        [DataMember]
        public bool? Active
        {
            get { return _active; }
            set
            {
                _active = value;
                OnPropertyChanged("Active");
            }
        }
        private bool? _active;

        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                _createByUserId = value;
                OnPropertyChanged("CreateByUserId");
            }
        }
        private long _createByUserId;

        /// <summary>
        /// CreateDate is non-nullable and holds DateTime.MinValue until assigned, whereas
        /// ModifyDate below is nullable and starts as null.
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                _createDate = value;
                OnPropertyChanged("CreateDate");
            }
        }
        private DateTime _createDate;

        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                _modifyByUserId = value;
                OnPropertyChanged("ModifyByUserId");
            }
        }
        private long? _modifyByUserId;

        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                _modifyDate = value;
                OnPropertyChanged("ModifyDate");
            }
        }
        private DateTime? _modifyDate;

        [DataMember]
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                OnPropertyChanged("Code");
            }
        }
        private string _code;

        [DataMember]
        public string StatusType
        {
            get { return _statusType; }
            set
            {
                _statusType = value;
                OnPropertyChanged("StatusType");
            }
        }
        private string _statusType;

        [DataMember]
        public int? Days
        {
            get { return _days; }
            set
            {
                _days = value;
                OnPropertyChanged("Days");
            }
        }
        private int? _days;

        [DataMember]
        public bool? AvailableForService
        {
            get { return _availableForService; }
            set
            {
                _availableForService = value;
                OnPropertyChanged("AvailableForService");
            }
        }
        private bool? _availableForService;

        [DataMember]
        public bool? PaidExcuse
        {
            get { return _paidExcuse; }
            set
            {
                _paidExcuse = value;
                OnPropertyChanged("PaidExcuse");
            }
        }
        private bool? _paidExcuse;

        [DataMember]
        public bool? Reschedule
        {
            get { return _reschedule; }
            set
            {
                _reschedule = value;
                OnPropertyChanged("Reschedule");
            }
        }
        private bool? _reschedule;

        [DataMember]
        public bool? ShowOnWeb
        {
            get { return _showOnWeb; }
            set
            {
                _showOnWeb = value;
                OnPropertyChanged("ShowOnWeb");
            }
        }
        private bool? _showOnWeb;

        [DataMember]
        public string WebGroupDescription
        {
            get { return _webGroupDescription; }
            set
            {
                _webGroupDescription = value;
                OnPropertyChanged("WebGroupDescription");
            }
        }
        private string _webGroupDescription;

        [DataMember]
        public string WebItemDescription
        {
            get { return _webItemDescription; }
            set
            {
                _webItemDescription = value;
                OnPropertyChanged("WebItemDescription");
            }
        }
        private string _webItemDescription;

        /// <summary>
        /// PopulateItemsForWeb writes 1 to 12 here for the descriptions it recognises. Other
        /// entries keep whatever value they had, possibly null.
        /// </summary>
        [DataMember]
        public int? WebSequenceOrder
        {
            get { return _webSequenceOrder; }
            set
            {
                _webSequenceOrder = value;
                OnPropertyChanged("WebSequenceOrder");
            }
        }
        private int? _webSequenceOrder;

        /// <summary>
        /// PopulateItemsForWeb sets this true for four descriptions and never sets it false, so a
        /// true value already present on any other entry remains.
        /// </summary>
        [DataMember]
        public bool? WebRequireExtraInfo
        {
            get { return _webRequireExtraInfo; }
            set
            {
                _webRequireExtraInfo = value;
                OnPropertyChanged("WebRequireExtraInfo");
            }
        }
        private bool? _webRequireExtraInfo;

        [DataMember]
        public bool? WebShowExcusePermanant
        {
            get { return _webShowExcusePermanant; }
            set
            {
                _webShowExcusePermanant = value;
                OnPropertyChanged("WebShowExcusePermanant");
            }
        }
        private bool? _webShowExcusePermanant;

        [DataMember]
        public string OMRLocation
        {
            get { return _oMRLocation; }
            set
            {
                _oMRLocation = value;
                OnPropertyChanged("OMRLocation");
            }
        }
        private string _oMRLocation;

        [DataMember]
        public string OMRPermanentOptionLocation
        {
            get { return _oMRPermanentOptionLocation; }
            set
            {
                _oMRPermanentOptionLocation = value;
                OnPropertyChanged("OMRPermanentOptionLocation");
            }
        }
        private string _oMRPermanentOptionLocation;

        [DataMember]
        public bool? WebRequireDocument
        {
            get { return _webRequireDocument; }
            set
            {
                _webRequireDocument = value;
                OnPropertyChanged("WebRequireDocument");
            }
        }
        private bool? _webRequireDocument;

        /// <summary>
        /// OnPropertyChanged sets this true on every notifying write. Its own setter raises no
        /// event, so assigning it cannot recurse. Only ClearDirty or a direct assignment turns it
        /// back to false.
        /// </summary>
        [DataMember]
        public bool Dirty
        {
            get { return _dirty; }
            set
            {
                _dirty = value;
            }
        }
        private bool _dirty;

        /// <summary>
        /// Its setter raises no change event and does not touch Dirty. ClearDirty returns it to
        /// null.
        /// </summary>
        [DataMember]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set
            {
                _reallyDirty = value;
            }
        }
        private bool? _reallyDirty;

        /// <summary>
        /// Holds the snapshot made by UpdateDBCopy. Assigning it raises no change event, and
        /// UpdateDomainEntity does not copy it.
        /// </summary>
        [DataMember]
        public JurorStatus DBSynch { get; set; }
        /// <summary>
        /// Replaces DBSynch with a new Copy of the current state. A second call overwrites the
        /// earlier snapshot reference.
        /// </summary>
        public void UpdateDBCopy() { DBSynch = Copy(); }
        /// <summary>
        /// Goes through JurorStatusDTO in both directions, so the result holds whatever that
        /// conversion maps. The returned object is built by GetDomainEntityFromDTO rather than
        /// through this instance's setters.
        /// </summary>
        public JurorStatus Copy()
        {
            var dto = JurorStatusDTO.GetDTOFromDomainEntity(this);
            return JurorStatusDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Looks up a public property by exact, case-sensitive name on the runtime type and returns
        /// its ToString(). For example, Days = 5 gives "5", Active = true gives "True", and asking
        /// for "days" gives "" because no property matches.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                var property = GetType().GetProperty(name);
                if (property == null) return string.Empty;
                var index = property.GetIndexParameters();
                // An indexer needs arguments, so calling GetValue with null would throw. Such
                // properties are treated like a missing name.
                if (index != null && index.Length > 0) return string.Empty;
                var result = property.GetValue(this, null);
                if (result == null) return string.Empty;
                return result.ToString();
            }
            catch
            {
                // Any failure from reflection or a getter, such as a name matching more than one
                // property, also ends as an empty string. Callers therefore get the same result as
                // for a null value.
                return string.Empty;
            }
        }
        /// <summary>
        /// Writes through the property's own setter, so setting a notifying property also sets
        /// Dirty and raises PropertyChanged. The value is passed as is: ("Days", 5) works, while
        /// ("Days", "5") makes SetValue throw and the write is dropped, as is any attempt on a
        /// read-only property such as IsFTA.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                var property = GetType().GetProperty(name);
                if (property == null) return;
                var index = property.GetIndexParameters();
                if (index != null && index.Length > 0) return;
                property.SetValue(this, value);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Neither setter calls OnPropertyChanged, so this raises no events. The next notifying
        /// write sets Dirty again.
        /// </summary>
        public void ClearDirty()
        {
            Dirty = false;
            ReallyDirty = null;
        }

        /// <summary>
        /// Copies the 23 data properties one by one through destination's setters, so destination
        /// ends Dirty and raises one PropertyChanged per property, even when a value is unchanged.
        /// InstanceID, PreventChildDeletes, ReallyDirty and DBSynch are not copied. Both arguments
        /// must be non-null.
        /// </summary>
        public static void UpdateDomainEntity(JurorStatus source, JurorStatus destination)
        {
            destination.Id = source.Id;
            destination.Description = source.Description;
            destination.ProgramControl = source.ProgramControl;
            destination.Active = source.Active;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Code = source.Code;
            destination.StatusType = source.StatusType;
            destination.Days = source.Days;
            destination.AvailableForService = source.AvailableForService;
            destination.PaidExcuse = source.PaidExcuse;
            destination.Reschedule = source.Reschedule;
            destination.ShowOnWeb = source.ShowOnWeb;
            destination.WebGroupDescription = source.WebGroupDescription;
            destination.WebItemDescription = source.WebItemDescription;
            destination.WebSequenceOrder = source.WebSequenceOrder;
            destination.WebRequireExtraInfo = source.WebRequireExtraInfo;
            destination.WebShowExcusePermanant = source.WebShowExcusePermanant;
            destination.OMRLocation = source.OMRLocation;
            destination.OMRPermanentOptionLocation = source.OMRPermanentOptionLocation;
            destination.WebRequireDocument = source.WebRequireDocument;
        }

        /// <summary>
        /// Throws NullReferenceException if Items is null. Each entry whose Description matches a
        /// case label is marked ShowOnWeb and given a web text, group and sequence number. Entries
        /// with no match, including a null Description, are left untouched, and two entries with
        /// the same Description receive identical values. All writes go through the setters, so
        /// each matched entry ends Dirty.
        /// </summary>
        public static void PopulateItemsForWeb()
        {
            foreach (var item in Items)
            {
                // A string switch compares exactly, so "Move" matches but "move" or "Move " does
                // not.
                switch (item.Description)
                {
                    // Sequence numbers follow the groups: Mandatory-Disqualified 1 to 4, Optional
                    // Exemption 5 to 10, Postponement 11, Extraordinary Request 12.
                    case "Convicted Felon":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Convicted Felon, civil rights not restored - Case number if known and/or State";
                        item.WebGroupDescription = "Mandatory-Disqualified";
                        item.WebSequenceOrder = 1;
                        break;
                    case "Prison":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Under prosecution for a crime - Case number if known and/or State (where and when)";
                        item.WebGroupDescription = "Mandatory-Disqualified";
                        item.WebSequenceOrder = 2;
                        break;
                    case "Served in the past 2 years":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Served as a juror in this county within the year immediately preceding the date of this summons.";
                        item.WebGroupDescription = "Mandatory-Disqualified";
                        item.WebSequenceOrder = 3;
                        break;
                    case "Move":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "No longer reside in Northvale District, please enter your new address:";
                        item.WebGroupDescription = "Mandatory-Disqualified";
                        item.WebSequenceOrder = 4;
                        // This is the first of four cases that also require extra input. The
                        // others are Military, Postponed to Certain Date and Excuse- other.
                        item.WebRequireExtraInfo = true;
                        break;
                    case "70 Years of Age or Older":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Person 70 years of age or older";
                        item.WebGroupDescription = "Optional Exemption";
                        item.WebSequenceOrder = 5;
                        break;
                    case "Health":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Physically unable - Doctor's note required";
                        item.WebGroupDescription = "Optional Exemption";
                        item.WebSequenceOrder = 6;
                        break;
                    case "Medical":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Expectant mother - Doctor's note required";
                        item.WebGroupDescription = "Optional Exemption";
                        item.WebSequenceOrder = 7;
                        break;
                    case "Military":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Active full time law enforcement officer (or auxiliary) or such entities of investigative personnel. Enter Department ID #:";
                        item.WebGroupDescription = "Optional Exemption";
                        item.WebSequenceOrder = 8;
                        item.WebRequireExtraInfo = true;
                        break;
                    case "Religion":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Caring for someone unable to care for self - Name of person, relationship to you, and nature of the person's illness or incapacity required";
                        item.WebGroupDescription = "Optional Exemption";
                        item.WebSequenceOrder = 9;
                        break;
                    case "Student":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "Full-time student with proof (copy of student ID card or class schedule)";
                        item.WebGroupDescription = "Optional Exemption";
                        item.WebSequenceOrder = 10;
                        break;
                    case "Postponed to Certain Date":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "If the date of your jury service is inconvenient, write a short statement in the box below indicating the reason you need to be postponed. In your statement you must request a specific Monday (that is not a holiday) within 6 months from the date you are scheduled to serve. Requested dates are usually accommodated.";
                        item.WebGroupDescription = "Postponement";
                        item.WebSequenceOrder = 11;
                        item.WebRequireExtraInfo = true;
                        break;
                    // The label has a space after the hyphen, so "Excuse-other" written without it
                    // matches no case.
                    case "Excuse- other":
                        item.ShowOnWeb = true;
                        item.WebItemDescription = "I wish to be excused from jury service due to the following extreme hardship (occupational or business reasons are not valid for excusal): ";
                        item.WebGroupDescription = "Extraordinary Request";
                        item.WebSequenceOrder = 12;
                        item.WebRequireExtraInfo = true;
                        break;
                }

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Dirty is set before listeners run, so a handler that reads Dirty already sees true. With
        /// no subscribers, only Dirty changes.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Serializes current JurorStatus object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public string ToXML()
        {
            // Passes GetType(), the runtime type, rather than typeof(JurorStatus).
            return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.SerializeResponse(this, this.GetType());
        }



        /// <summary>
        /// Write the current JurorStatus object into an XML file
        /// </summary>
        /// <param name="file">XML File name to write into</param>
        public void SaveToXML(string file)
        {
            // Serializing first means a serialization error throws before any file is created or
            // deleted.
            string xml = ToXML();

            // The XML is written to a temp file first and then moved, so the target only appears
            // once the full text is on disk. An existing target is deleted just before the move.
            var tempPath = Path.GetTempFileName();
            File.WriteAllText(tempPath, xml);
            // File.Delete raises no error for a missing path, so the first save to a new file
            // passes this step. The two-argument File.Move throws if the destination already
            // exists, which is why this step comes first.
            File.Delete(file);
            File.Move(tempPath, file);
            File.Delete(tempPath);
        }

        /// <summary>
        /// Reads an XML document into a JurorStatus object
        /// </summary>
        /// <param name="xml">string XML to be decoded</param>
        /// <returns>JurorStatus object</returns>
        public static JurorStatus LoadXML(string xml)
        {
            // Static, so it returns a new instance built by the serializer rather than filling an
            // existing one.
            return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<JurorStatus>(xml);
        }



        /// <summary>
        /// Load and decodes an XML file into a JurorStatus object
        /// </summary>
        /// <param name="file">XML file name to read from</param>
        /// <returns>JurorStatus object</returns>
        public static JurorStatus LoadXMLFromFile(string file)
        {
            // File.ReadAllText reads the whole file, detecting the encoding from a byte-order
            // mark, and the text then goes to the same deserializer that LoadXML uses.
            return Jury.Infrastructure.CrossCutting.Utilities.Serializer.Serializer.DeserializeResponse<JurorStatus>(File.ReadAllText(file));
        }
    }
}
