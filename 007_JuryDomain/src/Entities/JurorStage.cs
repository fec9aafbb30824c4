/*
 * Holds one juror row staged from an import list, with change tracking, property access by name,
 * copying through JurorStageDTO and XML persistence. Rows are usually built by a CreateNew
 * overload from a parsed line of one of two import layouts. Each overload sets Active and the
 * trimmed values through the property setters. Every stored-column setter stores its value, sets
 * Dirty and raises PropertyChanged, so a freshly built stage, the destination of
 * UpdateDomainEntity, or a property set by SetPropByName reads as Dirty until ClearDirty runs.
 * UpdateDBCopy keeps a copy in DBSynch, and ToXML, SaveToXML and the two Load methods move the
 * object to and from XML text through the shared Serializer.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// The stored columns are exactly the properties UpdateDomainEntity copies. InstanceID,
    /// PreventChildDeletes, DBSynch, Dirty and ReallyDirty are in-memory bookkeeping that it leaves
    /// alone.
    /// </summary>
    public class JurorStage : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        /// <summary>
        /// Backing fields of the stored columns. Change them only through the properties: writing a
        /// field directly neither sets Dirty nor raises PropertyChanged.
        /// </summary>
        private long _id;
        private string _firstName;
        private string _middleName;
        private string _lastName;
        private string _suffix;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private DateTime? _dOB;
        private string _race;
        private string _gender;
        private string _dLNumber;
        private string _sSN;
        private long? _jurorStatusId;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool? _active;
        private DateTime? _dateLastSummoned;
        private DateTime? _dateLastServed;
        private DateTime? _reScheduleDate;
        private bool? _excusePermanently;
        private string _phone;
        private string _textingNumber;
        private string _email;
        private string _voterCrossRefNum;
        private string _dataSource;
        private long? _jurorId;
        private string _district;
        private DateTime? _dOD;
        private string _occupation;
        private string _identifiesAsHispanic;
        private string _workPhone;
        private int? _phoneNumberType;
        private string _residentialAddress1;
        private string _residentialAddress2;
        private string _residentialCity;
        private string _residentialState;
        private string _residentialZip;
        /// <summary>
        /// Set by every stored-column setter, and cleared only by ClearDirty or by assigning Dirty
        /// directly.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// Three-valued flag. ClearDirty resets it to null, and nothing else in this class assigns
        /// it.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Raised after the backing field and Dirty are updated, with the name string each setter
        /// passes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Each constructed object gets a new Guid, so instances can be told apart in memory even
        /// while Id is still 0. UpdateDomainEntity does not copy it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        /// <summary>
        /// Null on a new object until UpdateDBCopy runs; afterwards it holds the copy made by the
        /// last call.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JurorStage DBSynch { get; set; }

        /// <summary>
        /// Replaces any earlier snapshot with a copy of the current values. It does not touch Dirty
        /// or ReallyDirty on this object.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Round-trips through JurorStageDTO: this entity becomes a DTO and a new entity is built
        /// from it. The result therefore carries exactly what the DTO maps in both directions.
        /// </summary>
        public JurorStage Copy()
        {
            var dto = Jury.Domain.DTOs.JurorStageDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.JurorStageDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Returns "" for an unknown name, an indexed property, a null value or any exception. A
        /// caller cannot tell an empty value from a failure. Other values come from ToString, so
        /// Active true gives "True" and DOB is formatted in the current culture.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // GetProperty(string) matches public properties by exact, case-sensitive name, so
                // "firstname" finds nothing and yields "". An ambiguous match throws and ends in
                // the catch.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

                // A nullable such as DOB with no value comes back as null here, which becomes ""
                // below.
                object val = prop.GetValue(this, null);
                if (val == null) { return string.Empty; }
                return val.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// No conversion is done: the value must already be assignable to the property type, e.g. a
        /// long for Id. Passing the string "5" for Id throws inside SetValue, the catch swallows
        /// it, and Id stays unchanged. A successful set goes through the setter, so it marks Dirty
        /// and raises PropertyChanged.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return; }

                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets both flags without raising PropertyChanged and without touching DBSynch.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies every stored column, including Id, so the destination takes on the source's
        /// identity. Each assignment goes through a setter, so the destination ends Dirty and
        /// raises one PropertyChanged per column. InstanceID, PreventChildDeletes, DBSynch, Dirty
        /// and ReallyDirty of the destination stay as they were. A null source or destination
        /// throws at the first assignment.
        /// </summary>
        public static void UpdateDomainEntity(JurorStage source, JurorStage destination)
        {
            destination.Id = source.Id;
            destination.FirstName = source.FirstName;
            destination.MiddleName = source.MiddleName;
            destination.LastName = source.LastName;
            destination.Suffix = source.Suffix;
            destination.Address1 = source.Address1;
            destination.Address2 = source.Address2;
            destination.City = source.City;
            destination.State = source.State;
            destination.Zip = source.Zip;
            destination.DOB = source.DOB;
            destination.Race = source.Race;
            destination.Gender = source.Gender;
            destination.DLNumber = source.DLNumber;
            destination.SSN = source.SSN;
            destination.JurorStatusId = source.JurorStatusId;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Active = source.Active;
            destination.DateLastSummoned = source.DateLastSummoned;
            destination.DateLastServed = source.DateLastServed;
            destination.ReScheduleDate = source.ReScheduleDate;
            destination.ExcusePermanently = source.ExcusePermanently;
            destination.Phone = source.Phone;
            destination.TextingNumber = source.TextingNumber;
            destination.Email = source.Email;
            destination.VoterCrossRefNum = source.VoterCrossRefNum;
            destination.DataSource = source.DataSource;
            destination.JurorId = source.JurorId;
            destination.District = source.District;
            destination.DOD = source.DOD;
            destination.Occupation = source.Occupation;
            destination.IdentifiesAsHispanic = source.IdentifiesAsHispanic;
            destination.WorkPhone = source.WorkPhone;
            destination.PhoneNumberType = source.PhoneNumberType;
            destination.ResidentialAddress1 = source.ResidentialAddress1;
            destination.ResidentialAddress2 = source.ResidentialAddress2;
            destination.ResidentialCity = source.ResidentialCity;
            destination.ResidentialState = source.ResidentialState;
            destination.ResidentialZip = source.ResidentialZip;
        }

        /// <summary>
        /// Only InstanceID is set, and through an auto-property, so a new object starts with Dirty
        /// false. Id is 0 and every other column is null or default.
        /// </summary>
        public JurorStage()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// A staged juror from a line of the standard (FENRIZA 2) layout, values trimmed.
        /// </summary>
        public static JurorStage CreateNew(FENRIZAFormat2 line)
        {
            var stage = new JurorStage();
            // Active goes through its setter like every value below, so the returned stage is
            // already Dirty.
            stage.Active = true;
            stage.FirstName = line.FirstName.NullSafeTrim();
            stage.MiddleName = line.MiddleName.NullSafeTrim();
            stage.LastName = line.LastName.NullSafeTrim();
            stage.Suffix = line.Suffix.NullSafeTrim();
            // The layout's Address and Address2 become the mailing Address1 and Address2. The
            // Residential* values go to their own columns and are not merged with them.
            stage.Address1 = line.Address.NullSafeTrim();
            stage.Address2 = line.Address2.NullSafeTrim();
            stage.City = line.City.NullSafeTrim();
            stage.State = line.State.NullSafeTrim();
            stage.Zip = line.Zip.NullSafeTrim();
            stage.ResidentialAddress1 = line.ResidentialAddress.NullSafeTrim();
            stage.ResidentialAddress2 = line.ResidentialAddress2.NullSafeTrim();
            stage.ResidentialCity = line.ResidentialCity.NullSafeTrim();
            stage.ResidentialState = line.ResidentialState.NullSafeTrim();
            stage.ResidentialZip = line.ResidentialZip.NullSafeTrim();
            // DOB is copied as the line already holds it, with no trimming or parsing here.
            stage.DOB = line.DateofBirth;
            stage.Race = line.Race.NullSafeTrim();
            // The layout's Sex is stored as Gender.
            stage.Gender = line.Sex.NullSafeTrim();
            stage.DLNumber = line.DLNumber.NullSafeTrim();
            stage.SSN = line.SSN.NullSafeTrim();
            // VoterID fills VoterCrossRefNum; DataSource and District keep their names.
            stage.VoterCrossRefNum = line.VoterID.NullSafeTrim();
            stage.DataSource = line.DataSource.NullSafeTrim();
            stage.District = line.District.NullSafeTrim();
            stage.Phone = line.Phone.NullSafeTrim();
            stage.Email = line.EMail.NullSafeTrim();
            // Columns not mapped above keep their defaults and remain null: JurorStatusId,
            // JurorId, TextingNumber, WorkPhone, Occupation, DOD, IdentifiesAsHispanic,
            // PhoneNumberType and the summons and service dates.
            return stage;
        }

        /// <summary>
        /// A staged juror from a record of the 2025 driver's license list, values trimmed.
        /// </summary>
        public static JurorStage CreateNew(FloridaDLFormat2025 record)
        {
            var stage = new JurorStage();
            // As in the other overload, Active is set through its setter, so this stage also
            // starts Dirty.
            stage.Active = true;
            stage.FirstName = record.FirstName.NullSafeTrim();
            stage.MiddleName = record.MiddleName.NullSafeTrim();
            stage.LastName = record.LastName.NullSafeTrim();
            stage.Suffix = record.Suffix.NullSafeTrim();
            // Street, StateCode and Postal of the record map to Address1, State and Zip.
            stage.Address1 = record.Street.NullSafeTrim();
            stage.City = record.City.NullSafeTrim();
            stage.State = record.StateCode.NullSafeTrim();
            stage.Zip = record.Postal.NullSafeTrim();
            // DOB is taken from the record as already typed, without parsing here.
            stage.DOB = record.DateofBirth;
            stage.Race = record.Race.NullSafeTrim();
            stage.Gender = record.Sex.NullSafeTrim();
            stage.DLNumber = record.DLNumber.NullSafeTrim();
            stage.SSN = record.SSN.NullSafeTrim();
            // This record fills fewer columns than the other layout. Address2, the Residential*
            // fields, Phone, Email, VoterCrossRefNum, District and DataSource stay null.
            return stage;
        }

        #region Properties

        /// <summary>
        /// Every stored-column setter assigns and then calls OnPropertyChanged, even when the new
        /// value equals the old one. Assigning the same value still marks Dirty and raises the
        /// event.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName
        {
            get { return this._firstName; }
            set { this._firstName = value; this.OnPropertyChanged("FirstName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleName
        {
            get { return this._middleName; }
            set { this._middleName = value; this.OnPropertyChanged("MiddleName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName
        {
            get { return this._lastName; }
            set { this._lastName = value; this.OnPropertyChanged("LastName"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Suffix
        {
            get { return this._suffix; }
            set { this._suffix = value; this.OnPropertyChanged("Suffix"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address1
        {
            get { return this._address1; }
            set { this._address1 = value; this.OnPropertyChanged("Address1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2
        {
            get { return this._address2; }
            set { this._address2 = value; this.OnPropertyChanged("Address2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string City
        {
            get { return this._city; }
            set { this._city = value; this.OnPropertyChanged("City"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State
        {
            get { return this._state; }
            set { this._state = value; this.OnPropertyChanged("State"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Zip
        {
            get { return this._zip; }
            set { this._zip = value; this.OnPropertyChanged("Zip"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? DOB
        {
            get { return this._dOB; }
            set { this._dOB = value; this.OnPropertyChanged("DOB"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Race
        {
            get { return this._race; }
            set { this._race = value; this.OnPropertyChanged("Race"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Gender
        {
            get { return this._gender; }
            set { this._gender = value; this.OnPropertyChanged("Gender"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DLNumber
        {
            get { return this._dLNumber; }
            set { this._dLNumber = value; this.OnPropertyChanged("DLNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SSN
        {
            get { return this._sSN; }
            set { this._sSN = value; this.OnPropertyChanged("SSN"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorStatusId
        {
            get { return this._jurorStatusId; }
            set { this._jurorStatusId = value; this.OnPropertyChanged("JurorStatusId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set { this._createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? ModifyByUserId
        {
            get { return this._modifyByUserId; }
            set { this._modifyByUserId = value; this.OnPropertyChanged("ModifyByUserId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set { this._modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Active
        {
            get { return this._active; }
            set { this._active = value; this.OnPropertyChanged("Active"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? DateLastSummoned
        {
            get { return this._dateLastSummoned; }
            set { this._dateLastSummoned = value; this.OnPropertyChanged("DateLastSummoned"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? DateLastServed
        {
            get { return this._dateLastServed; }
            set { this._dateLastServed = value; this.OnPropertyChanged("DateLastServed"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ReScheduleDate
        {
            get { return this._reScheduleDate; }
            set { this._reScheduleDate = value; this.OnPropertyChanged("ReScheduleDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ExcusePermanently
        {
            get { return this._excusePermanently; }
            set { this._excusePermanently = value; this.OnPropertyChanged("ExcusePermanently"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Phone
        {
            get { return this._phone; }
            set { this._phone = value; this.OnPropertyChanged("Phone"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TextingNumber
        {
            get { return this._textingNumber; }
            set { this._textingNumber = value; this.OnPropertyChanged("TextingNumber"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email
        {
            get { return this._email; }
            set { this._email = value; this.OnPropertyChanged("Email"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VoterCrossRefNum
        {
            get { return this._voterCrossRefNum; }
            set { this._voterCrossRefNum = value; this.OnPropertyChanged("VoterCrossRefNum"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataSource
        {
            get { return this._dataSource; }
            set { this._dataSource = value; this.OnPropertyChanged("DataSource"); }
        }

        /// <summary>
        /// Separate from Id. Neither CreateNew overload sets it, so a freshly staged row has null
        /// here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorId
        {
            get { return this._jurorId; }
            set { this._jurorId = value; this.OnPropertyChanged("JurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string District
        {
            get { return this._district; }
            set { this._district = value; this.OnPropertyChanged("District"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? DOD
        {
            get { return this._dOD; }
            set { this._dOD = value; this.OnPropertyChanged("DOD"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Occupation
        {
            get { return this._occupation; }
            set { this._occupation = value; this.OnPropertyChanged("Occupation"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IdentifiesAsHispanic
        {
            get { return this._identifiesAsHispanic; }
            set { this._identifiesAsHispanic = value; this.OnPropertyChanged("IdentifiesAsHispanic"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkPhone
        {
            get { return this._workPhone; }
            set { this._workPhone = value; this.OnPropertyChanged("WorkPhone"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? PhoneNumberType
        {
            get { return this._phoneNumberType; }
            set { this._phoneNumberType = value; this.OnPropertyChanged("PhoneNumberType"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResidentialAddress1
        {
            get { return this._residentialAddress1; }
            set { this._residentialAddress1 = value; this.OnPropertyChanged("ResidentialAddress1"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResidentialAddress2
        {
            get { return this._residentialAddress2; }
            set { this._residentialAddress2 = value; this.OnPropertyChanged("ResidentialAddress2"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResidentialCity
        {
            get { return this._residentialCity; }
            set { this._residentialCity = value; this.OnPropertyChanged("ResidentialCity"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResidentialState
        {
            get { return this._residentialState; }
            set { this._residentialState = value; this.OnPropertyChanged("ResidentialState"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ResidentialZip
        {
            get { return this._residentialZip; }
            set { this._residentialZip = value; this.OnPropertyChanged("ResidentialZip"); }
        }

        /// <summary>
        /// Dirty and ReallyDirty have plain setters, so assigning them raises no PropertyChanged
        /// and does not set Dirty again. Like the stored columns, they carry DataMember attributes.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Dirty
        {
            get { return _dirty; }
            set { _dirty = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? ReallyDirty
        {
            get { return _reallyDirty; }
            set { _reallyDirty = value; }
        }
        #endregion

        /// <summary>
        /// Dirty is already true when handlers run. The name passed matches the property name, so a
        /// handler can read the new value back through GetPropByName.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // Passes the runtime type, so the serializer works from this object's actual class.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        /// <summary>
        /// The whole XML text is built before any file is touched. File.Copy with overwrite true
        /// then replaces any existing target, and the temp file is deleted afterwards.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        /// <summary>
        /// Returns whatever Serializer.DeserializeResponse builds from the text. That object is not
        /// created through CreateNew.
        /// </summary>
        public static JurorStage LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<JurorStage>(xml);
        }

        /// <summary>
        /// Reads the entire file into one string, then deserializes it the same way LoadXML does.
        /// </summary>
        public static JurorStage LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<JurorStage>(File.ReadAllText(file));
        }
    }
}
