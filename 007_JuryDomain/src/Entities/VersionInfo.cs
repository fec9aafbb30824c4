/*
 * Holds a record of a DBVersion string and a WindowsVersion string with audit fields, and tracks
 * edits through a Dirty flag. Each data setter routes through OnPropertyChanged, which marks the
 * record dirty and raises PropertyChanged, and ClearDirty resets that state. Copy round-trips
 * through VersionInfoDTO to produce a separate instance, which UpdateDBCopy stores in DBSynch. The
 * reflection-based GetPropByName and SetPropByName give name-based access, and the XML methods
 * give serialized access.
 */
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jury.Domain.Entities
{
    public class VersionInfo : INotifyPropertyChanged, ICoreLib
    {
        #region [ Fields ]

        private long _id;
        private string _dBVersion;
        private long _createByUserId;
        private System.DateTime _createDate;
        private long? _modifyByUserId;
        private System.DateTime? _modifyDate;
        private string _windowsVersion;
        private bool _dirty;
        /// <summary>
        /// Only ClearDirty touches _reallyDirty in this class, resetting it to null.
        /// </summary>
        private bool? _reallyDirty;

        #endregion [ Fields ]

        #region [ Events ]

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion [ Events ]

        #region [ Properties ]

        /// <summary>
        /// Set to a new Guid by the constructor and not carried over by UpdateDomainEntity.
        /// </summary>
        [DataMember(Name = "InstanceID")]
        public System.Guid InstanceID { get; set; }

        [DataMember(Name = "PreventChildDeletes")]
        public bool PreventChildDeletes { get; set; }

        [DataMember(Name = "DBSynch")]
        public VersionInfo DBSynch { get; set; }

        /// <summary>
        /// Overwrites any previous DBSynch snapshot with a fresh Copy.
        /// </summary>
        public void UpdateDBCopy() { this.DBSynch = this.Copy(); }

        /// <summary>
        /// The members carried into the copy depend entirely on VersionInfoDTO's two conversions.
        /// </summary>
        public VersionInfo Copy()
        {
            var o = Domain.DTOs.VersionInfoDTO.GetDTOFromDomainEntity(this);
            return Domain.DTOs.VersionInfoDTO.GetDomainEntityFromDTO(o);
        }

        /// <summary>
        /// Any failure yields an empty string: an unknown name, an indexed property, a null value,
        /// or an exception from the lookup or the getter. Otherwise DBVersion "3.1" comes back as
        /// "3.1" and Id 7 as "7".
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                System.Reflection.PropertyInfo prop = this.GetType().GetProperty(name);

                if (prop == null)
                    return string.Empty;

                if (prop.GetIndexParameters().Length > 0 && prop.GetIndexParameters().Length > 0)
                    return string.Empty;

                var value = prop.GetValue(this, null);

                if (value == null)
                    return string.Empty;

                return value.ToString();
            }
            catch { return string.Empty; }
        }

        /// <summary>
        /// No error reaches the caller: unknown names and indexed properties return early, and a
        /// value SetValue rejects, such as a long passed for WindowsVersion, is swallowed.
        /// </summary>
        public void SetPropByName(string name, object value)
        {
            try
            {
                System.Reflection.PropertyInfo prop = this.GetType().GetProperty(name);

                if (prop == null)
                    return;

                if (prop.GetIndexParameters().Length > 0 && prop.GetIndexParameters().Length > 0)
                    return;

                // Assigning through the property means tracked properties mark Dirty.
                prop.SetValue(this, value);
            }
            catch { }
        }

        /// <summary>
        /// Clears both change flags; any later tracked assignment sets Dirty again.
        /// </summary>
        public void ClearDirty()
        {
            Dirty = false;
            ReallyDirty = null;
        }

        /// <summary>
        /// Copies the seven stored values field by field; the destination's InstanceID, DBSynch and
        /// flags stay as they were. Every setter call leaves the destination Dirty, even when the
        /// values already matched.
        /// </summary>
        public static void UpdateDomainEntity(VersionInfo source, VersionInfo destination)
        {
            destination.Id = source.Id;
            destination.DBVersion = source.DBVersion;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.WindowsVersion = source.WindowsVersion;
        }

        public VersionInfo()
        {
            this.InstanceID = System.Guid.NewGuid();
        }

        [DataMember(Name = "Id")]
        public long Id
        {
            get { return _id; }
            set { _id = value; this.OnPropertyChanged("Id"); }
        }

        [DataMember(Name = "DBVersion")]
        public string DBVersion
        {
            get { return _dBVersion; }
            set { _dBVersion = value; this.OnPropertyChanged("DBVersion"); }
        }

        [DataMember(Name = "CreateByUserId")]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set { _createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
        }

        [DataMember(Name = "CreateDate")]
        public System.DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [DataMember(Name = "ModifyByUserId")]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set { _modifyByUserId = value; this.OnPropertyChanged("ModifyByUserId"); }
        }

        [DataMember(Name = "ModifyDate")]
        public System.DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set { _modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
        }

        [DataMember(Name = "WindowsVersion")]
        public string WindowsVersion
        {
            get { return _windowsVersion; }
            set { _windowsVersion = value; this.OnPropertyChanged("WindowsVersion"); }
        }

        /// <summary>
        /// These setters skip OnPropertyChanged, so changing the flags neither raises
        /// PropertyChanged nor re-marks the record.
        /// </summary>
        [DataMember(Name = "Dirty")]
        public bool Dirty { get => _dirty; set => _dirty = value; }
        [DataMember(Name = "ReallyDirty")]
        public bool? ReallyDirty { get => _reallyDirty; set => _reallyDirty = value; }

        #endregion [ Properties ]

        #region [ Event Methods ]

        /// <summary>
        /// No equality check happens before this call, so re-assigning an unchanged value still
        /// marks the record dirty; Dirty is set before subscribers are notified.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            Dirty = true;
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion [ Event Methods ]

        #region [ Serializers ]

        public string ToXML()
        {
            // Serializes using the runtime type from GetType.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            var newFile = ToXML();

            // The XML is written to a temp file and then copied to the target path, replacing a
            // file already there.
            string tempFile = System.IO.Path.GetTempFileName();

            System.IO.File.WriteAllText(tempFile, newFile);

            System.IO.File.Copy(tempFile, file, true);

            System.IO.File.Delete(tempFile);
        }
        public static VersionInfo LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<VersionInfo>(xml);
        }
        /// <summary>
        /// Reads the file as one string and deserializes it just like LoadXML.
        /// </summary>
        public static VersionInfo LoadXMLFromFile(string file)
        {
            string xmlText = System.IO.File.ReadAllText(file);

            return Serializer.DeserializeResponse<VersionInfo>(xmlText);
        }

        #endregion [ Serializers ]
    }
}
