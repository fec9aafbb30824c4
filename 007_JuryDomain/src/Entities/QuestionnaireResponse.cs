/*
 * Holds one questionnaire response with its item, juror links and audit fields, and tracks whether
 * it has been changed. Every data setter goes through OnPropertyChanged, which sets Dirty and
 * raises PropertyChanged; ClearDirty resets the flags. Copy builds a separate instance by
 * converting to QuestionnaireResponseDTO and back, and UpdateDBCopy keeps such a snapshot in
 * DBSynch. GetPropByName and SetPropByName reach properties by name through reflection and swallow
 * failures. The serializer methods round-trip the entity as XML.
 */
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jury.Domain.Entities
{
    public class QuestionnaireResponse : INotifyPropertyChanged, ICoreLib
    {
        #region [ Fields ]

        private long _id;
        private long _questionnaireItemId;
        private string _response;
        private System.DateTime _createDate;
        private long _createByUserId;
        private long? _modifyByUserId;
        private System.DateTime? _modifyDate;
        private long? _poolJurorId;
        private long? _panelJurorId;
        private bool _dirty;
        /// <summary>
        /// Within this class it is only reset to null, by ClearDirty.
        /// </summary>
        private bool? _reallyDirty;

        #endregion [ Fields ]

        #region [ Events ]

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #endregion [ Events ]

        #region [ Properties ]

        /// <summary>
        /// A fresh Guid is assigned in the constructor; UpdateDomainEntity does not copy it, so two
        /// entities with equal data keep distinct InstanceIDs.
        /// </summary>
        [DataMember(Name = "InstanceID")]
        public System.Guid InstanceID { get; set; }

        [DataMember(Name = "PreventChildDeletes")]
        public bool PreventChildDeletes { get; set; }

        [DataMember(Name = "DBSynch")]
        public QuestionnaireResponse DBSynch { get; set; }

        /// <summary>
        /// Replaces DBSynch with the result of Copy taken at this moment.
        /// </summary>
        public void UpdateDBCopy() { this.DBSynch = this.Copy(); }

        /// <summary>
        /// Which members the copy carries is decided by the two DTO conversions, not here.
        /// </summary>
        public QuestionnaireResponse Copy()
        {
            var o = Domain.DTOs.QuestionnaireResponseDTO.GetDTOFromDomainEntity(this);
            return Domain.DTOs.QuestionnaireResponseDTO.GetDomainEntityFromDTO(o);
        }

        /// <summary>
        /// Returns an empty string when the name matches no public instance property, the property
        /// is indexed, its value is null, or the lookup or read throws (for example an ambiguous
        /// name); otherwise the value's ToString, e.g. "42" for Id 42.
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
        /// Fails silently: a missing or indexed property, or a value of the wrong type, leaves the
        /// entity unchanged. Passing the string "5" for Id makes SetValue throw, and that exception
        /// is swallowed.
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

                // Going through the property setter means tracked properties fire
                // OnPropertyChanged and set Dirty.
                prop.SetValue(this, value);
            }
            catch { }
        }

        /// <summary>
        /// Resets both flags; the next tracked setter call marks the entity dirty again.
        /// </summary>
        public void ClearDirty()
        {
            Dirty = false;
            ReallyDirty = null;
        }

        /// <summary>
        /// Copies the nine stored values; the destination's InstanceID, DBSynch, navigation
        /// properties, skip flags and dirty flags are left alone. Each assignment goes through a
        /// setter, so the destination ends with Dirty true even if nothing differed.
        /// </summary>
        public static void UpdateDomainEntity(QuestionnaireResponse source, QuestionnaireResponse destination)
        {
            destination.Id = source.Id;
            destination.QuestionnaireItemId = source.QuestionnaireItemId;
            destination.Response = source.Response;
            destination.CreateDate = source.CreateDate;
            destination.CreateByUserId = source.CreateByUserId;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.PoolJurorId = source.PoolJurorId;
            destination.PanelJurorId = source.PanelJurorId;
        }

        public QuestionnaireResponse()
        {
            this.InstanceID = System.Guid.NewGuid();
        }

        [DataMember(Name = "Id")]
        public long Id
        {
            get { return _id; }
            set { _id = value; this.OnPropertyChanged("Id"); }
        }

        [DataMember(Name = "QuestionnaireItemId")]
        public long QuestionnaireItemId
        {
            get { return _questionnaireItemId; }
            set { _questionnaireItemId = value; this.OnPropertyChanged("QuestionnaireItemId"); }
        }

        [DataMember(Name = "Response")]
        public string Response
        {
            get { return _response; }
            set { _response = value; this.OnPropertyChanged("Response"); }
        }

        [DataMember(Name = "CreateDate")]
        public System.DateTime CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [DataMember(Name = "CreateByUserId")]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set { _createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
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

        [DataMember(Name = "PoolJurorId")]
        public long? PoolJurorId
        {
            get { return _poolJurorId; }
            set { _poolJurorId = value; this.OnPropertyChanged("PoolJurorId"); }
        }

        [DataMember(Name = "PanelJurorId")]
        public long? PanelJurorId
        {
            get { return _panelJurorId; }
            set { _panelJurorId = value; this.OnPropertyChanged("PanelJurorId"); }
        }

        [IgnoreDataMember]
        [DataMember(Name = "QuestionnaireItem")]
        public virtual QuestionnaireItem QuestionnaireItem { get; set; }

        [IgnoreDataMember]
        [DataMember(Name = "PanelJuror")]
        public virtual PanelJuror PanelJuror { get; set; }

        [DataMember(Name = "SkipSaveQuestionnaireItem")]
        public bool SkipSaveQuestionnaireItem { get; set; }

        [DataMember(Name = "SkipSavePanelJuror")]
        public bool SkipSavePanelJuror { get; set; }
        /// <summary>
        /// Dirty and ReallyDirty use plain setters, so changing them raises no PropertyChanged and
        /// does not re-mark the entity.
        /// </summary>
        [DataMember(Name = "Dirty")]

        public bool Dirty { get => _dirty; set => _dirty = value; }
        [DataMember(Name = "ReallyDirty")]
        public bool? ReallyDirty { get => _reallyDirty; set => _reallyDirty = value; }

        #endregion [ Properties ]

        #region [ Event Methods ]

        /// <summary>
        /// Setters call this without comparing old and new values, so assigning the same value
        /// still sets Dirty. Dirty is set before handlers run, so they already see it as true.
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
            // GetType gives the runtime type, so a derived class is serialized as itself.
            return Serializer.SerializeResponse(this, this.GetType());
        }
        public void SaveToXML(string file)
        {
            var newFile = ToXML();

            // The XML is written to a temp file first and then copied to the target path,
            // replacing any existing file.
            string tempFile = System.IO.Path.GetTempFileName();

            System.IO.File.WriteAllText(tempFile, newFile);

            System.IO.File.Copy(tempFile, file, true);

            System.IO.File.Delete(tempFile);
        }
        public static QuestionnaireResponse LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<QuestionnaireResponse>(xml);
        }
        /// <summary>
        /// Reads the whole file as text and deserializes it the same way as LoadXML.
        /// </summary>
        public static QuestionnaireResponse LoadXMLFromFile(string file)
        {
            string xmlText = System.IO.File.ReadAllText(file);

            return Serializer.DeserializeResponse<QuestionnaireResponse>(xmlText);
        }

        #endregion [ Serializers ]
    }
}
