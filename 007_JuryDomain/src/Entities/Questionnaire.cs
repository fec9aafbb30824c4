/*
 * Holds a questionnaire record and its QuestionnaireItems collection, which the constructor starts
 * empty. Data property setters mark the questionnaire Dirty and raise PropertyChanged, and
 * ClearDirty resets the flags on the questionnaire and then on each item. Copy sends the entity
 * through QuestionnaireDTO and back, UpdateDBCopy stores that copy in DBSynch, and CopyWithoutIDs
 * zeroes the ids of the clone and its items. The remaining members read and write properties by
 * name, derive a file-name form of Name, and serialize the object to and from XML.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    public class Questionnaire : INotifyPropertyChanged, ICoreLib
    {
        #region Member Variables
        private long _id;
        private string _name;
        private string _description;
        private DateTime _createDate;
        private DateTime? _modifyDate;
        private long _createByUserId;
        private long? _modifyByUserId;
        private bool _dirty;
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
        public Questionnaire DBSynch { get; set; }

        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        public Questionnaire Copy()
        {
            // The copy is built in two steps, from entity to QuestionnaireDTO and back, so items
            // reach the clone only if those conversions carry them.
            var dto = Jury.Domain.DTOs.QuestionnaireDTO.GetDTOFromDomainEntity(this);
            return Jury.Domain.DTOs.QuestionnaireDTO.GetDomainEntityFromDTO(dto);
        }

        public string GetPropByName(string name)
        {
            try
            {
                // Matching is exact and case-sensitive; on a new questionnaire
                // GetPropByName("Selected") gives "False", while "selected" gives "".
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

                // FileSafeDescription has no setter, so setting it throws inside SetValue and the
                // empty catch hides it. Setting "Selected" works but leaves Dirty unchanged,
                // because that setter skips OnPropertyChanged.
                prop.SetValue(this, value);
            }
            catch
            {
            }
        }

        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;

            // QuestionnaireItems must not be null here; the constructor supplies an empty
            // collection, so a fresh questionnaire clears only itself.
            foreach (QuestionnaireItem item in this.QuestionnaireItems)
            {
                item.ClearDirty();
            }
        }

        public static void UpdateDomainEntity(Questionnaire source, Questionnaire destination)
        {
            // Only the scalar fields are copied, each through its setter, so destination ends
            // Dirty. Its QuestionnaireItems, SkipSaveQuestionnaireItems, InstanceID and DBSynch
            // are left as they were.
            destination.Id = source.Id;
            destination.Name = source.Name;
            destination.Description = source.Description;
            destination.CreateDate = source.CreateDate;
            destination.ModifyDate = source.ModifyDate;
            destination.CreateByUserId = source.CreateByUserId;
            destination.ModifyByUserId = source.ModifyByUserId;
        }

        public Questionnaire()
        {
            InstanceID = Guid.NewGuid();
            // Starting with an empty collection lets ClearDirty and CopyWithoutIDs loop over the
            // items without a null check.
            this.QuestionnaireItems = new ObservableCollection<QuestionnaireItem>();
        }

        /// <summary>
        /// Id 0 lets the copy be stored as a new row; its items become new rows of the copy too.
        /// </summary>
        public Questionnaire CopyWithoutIDs()
        {
            var clone = Copy();
            clone.Id = 0;
            // The loop walks the clone's items as Copy returned them, never the source's
            // collection.
            foreach (var child in clone.QuestionnaireItems)
            {
                child.Id = 0;
                // Zeroing QuestionnaireId as well as Id keeps each item matched to the clone's Id
                // of 0.
                child.QuestionnaireId = 0;
            }
            return clone;
        }

        private bool _selected;
        /// <summary>
        /// Ticked in a pick list. Not stored; raises PropertyChanged without setting Dirty.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Selected"));
            }
        }

        /// <summary>
        /// The export file's name: Name with each character Windows forbids in file names made an
        /// underscore, as FeeDTO makes it for fees.
        /// </summary>
        public string FileSafeDescription
        {
            // A null Name becomes "" before FeeDTO sees it, so a nameless questionnaire gets
            // FeeDTO's result for an empty code instead of failing.
            get { return new DTOs.FeeDTO { Code = this.Name ?? "" }.FileSafeDescription; }
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            // No old-to-new comparison is made, so assigning Id its current value still sets Dirty
            // and raises PropertyChanged; every data property below works the same way.
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get { return this._name; }
            set { this._name = value; this.OnPropertyChanged("Name"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CreateDate
        {
            get { return this._createDate; }
            set { this._createDate = value; this.OnPropertyChanged("CreateDate"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime? ModifyDate
        {
            get { return this._modifyDate; }
            set { this._modifyDate = value; this.OnPropertyChanged("ModifyDate"); }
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
        public virtual ObservableCollection<QuestionnaireItem> QuestionnaireItems { get; set; }

        /// <summary>
        /// Serialized with the object, but no member of this class reads it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSaveQuestionnaireItems { get; set; }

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
            // Dirty is set before the event fires, so handlers already see the object as changed;
            // with no subscribers only Dirty is set.
            Dirty = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType());
        }

        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            // The XML is written to a new temp file and then copied over file with overwrite on,
            // so the target is untouched if writing fails; the temp file is deleted afterwards.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static Questionnaire LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Questionnaire>(xml);
        }

        public static Questionnaire LoadXMLFromFile(string file)
        {
            // The whole file is read as text before deserializing, so a missing file throws there
            // and Serializer is never called.
            return Serializer.DeserializeResponse<Questionnaire>(File.ReadAllText(file));
        }
    }
}
