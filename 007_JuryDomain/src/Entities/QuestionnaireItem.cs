/*
 * Holds one questionnaire question as an editable entity that tracks its own changes and can be
 * copied and stored as XML. Each stored-column setter goes through OnPropertyChanged, which sets
 * Dirty and notifies listeners; ClearDirty is the only member here that resets it. Copy builds a
 * new instance from a QuestionnaireItemDTO made from this one, and UpdateDBCopy and CopyWithoutIDs
 * both build on that copy. Properties can also be read and written by name through reflection, and
 * ToXML, SaveToXML and the two loaders move the item to and from XML through the shared
 * Serializer.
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
    public class QuestionnaireItem : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private long _questionnaireId;
        private string _question;
        private string _dataType;
        private DateTime _createDate;
        private long _createByUserId;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private bool? _required;
        private int? _order;
        private string _comboList;
        private string _alternateQuestion;
        /// <summary>
        /// Set to true by every column setter through OnPropertyChanged; assigning Dirty itself
        /// raises no event.
        /// </summary>
        private bool _dirty;
        /// <summary>
        /// Within this class, only ClearDirty assigns this field, and it resets it to null.
        /// </summary>
        private bool? _reallyDirty;
        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid InstanceID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PreventChildDeletes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public QuestionnaireItem DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            // Replaces any earlier snapshot with a fresh result of Copy.
            DBSynch = this.Copy();
        }

        public QuestionnaireItem Copy()
        {
            var dto = Jury.Domain.DTOs.QuestionnaireItemDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.QuestionnaireItemDTO.GetDomainEntityFromDTO(dto);
        }

        /// <summary>
        /// Returns an empty string for an unknown name, an indexed property, a null value or any
        /// exception; otherwise the value's ToString, so Order 3 gives "3" and Required null gives
        /// "".
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                // Type.GetProperty matches the name case-sensitively by default, so "order" finds
                // nothing and yields an empty string.
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null) { return string.Empty; }
                ParameterInfo[] param = prop.GetIndexParameters();

                // should not have a parameter.
                if (param != null && param.Count() > 0)
                { return string.Empty; }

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
        /// The value is assigned as given, with no conversion: passing the string "3" for Order
        /// makes SetValue throw, the empty catch swallows it, and Order stays unchanged.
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

                // The public setter runs, so a stored column set this way also becomes Dirty and
                // raises PropertyChanged.
                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        public void ClearDirty()
        {
            // The Dirty setter raises no event, so listeners are not told the flags were cleared.
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the column values through the public setters, so destination becomes Dirty and
        /// raises PropertyChanged once per property. InstanceID, DBSynch, Questionnaire and both
        /// dirty flags are not copied. A null source or destination throws NullReferenceException.
        /// </summary>
        public static void UpdateDomainEntity(QuestionnaireItem source, QuestionnaireItem destination)
        {
            destination.Id = source.Id;
            destination.QuestionnaireId = source.QuestionnaireId;
            destination.Question = source.Question;
            destination.DataType = source.DataType;
            destination.CreateDate = source.CreateDate;
            destination.CreateByUserId = source.CreateByUserId;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.Required = source.Required;
            destination.Order = source.Order;
            destination.ComboList = source.ComboList;
            destination.AlternateQuestion = source.AlternateQuestion;
        }

        public QuestionnaireItem()
        {
            // Gives each new instance its own Guid, so two items loaded with the same Id still
            // differ by InstanceID.
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// Resets only Id; the link to its parent and the other values stay.
        /// </summary>
        public QuestionnaireItem CopyWithoutIDs()
        {
            var clone = Copy();
            // Id's setter goes through OnPropertyChanged, so the returned clone is marked Dirty.
            clone.Id = 0;
            return clone;
        }

        /// <summary>
        /// The parent questionnaire (by QuestionnaireId). Left out of the XML so the graph has no
        /// cycle.
        /// </summary>
        [IgnoreDataMember]
        public virtual Questionnaire Questionnaire { get; set; }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QuestionnaireId
        {
            get { return this._questionnaireId; }
            set { this._questionnaireId = value; this.OnPropertyChanged("QuestionnaireId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Question
        {
            get { return this._question; }
            set { this._question = value; this.OnPropertyChanged("Question"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DataType
        {
            get { return this._dataType; }
            set { this._dataType = value; this.OnPropertyChanged("DataType"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CreateByUserId
        {
            get { return this._createByUserId; }
            set { this._createByUserId = value; this.OnPropertyChanged("CreateByUserId"); }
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
        public bool? Required
        {
            get { return this._required; }
            set { this._required = value; this.OnPropertyChanged("Required"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Order
        {
            get { return this._order; }
            set { this._order = value; this.OnPropertyChanged("Order"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComboList
        {
            get { return this._comboList; }
            set { this._comboList = value; this.OnPropertyChanged("ComboList"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateQuestion
        {
            get { return this._alternateQuestion; }
            set { this._alternateQuestion = value; this.OnPropertyChanged("AlternateQuestion"); }
        }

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

        private void OnPropertyChanged(string propertyName)
        {
            // Dirty is set before the event is raised, so handlers already see it, and it is set
            // even when nobody is subscribed.
            Dirty = true;
            if (PropertyChanged != null)
            {
                // PropertyChangedEventArgs carries the property name string passed by each setter.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            // Passing GetType() serializes the runtime type, so an instance of a derived class is
            // written as that class.
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // The XML is written to a new temp file first and then copied over the target. The
            // overwrite flag replaces an existing file, and the temp file is deleted once the copy
            // succeeds.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static QuestionnaireItem LoadXML(string xml)
        {
            // Parses an XML string such as the one ToXML produces.
            return Serializer.DeserializeResponse<QuestionnaireItem>(xml);
        }

        public static QuestionnaireItem LoadXMLFromFile(string file)
        {
            // Reads the whole file as text, then parses it the same way as LoadXML.
            return Serializer.DeserializeResponse<QuestionnaireItem>(File.ReadAllText(file));
        }
    }
}
