using System;
using System.Collections.ObjectModel;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// A document filed for a juror (or a pool juror or payment batch), made of one or more scanned images.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class Document : INotifyPropertyChanged, ICoreLib, IImages
    {
        #region Member Variables
        private long _id;
        private long? _jurorId;
        private string _description;
        private int? _sequence;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private long? _poolJurorId;
        private long? _documentTypeId;
        private long? _paymentBatchId;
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
        public Document DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Deep copy through the DTO: the stored columns and the DocumentImages items (as new objects).
        /// </summary>
        public Document Copy()
        {
            var dto = Jury.Domain.DTOs.DocumentDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.DocumentDTO.GetDomainEntityFromDTO(dto);

            return clone;
        }

        /// <summary>
        /// An empty string means unknown name, indexer, null value, or a failure while reading.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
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
        /// The value is assigned as given, with no type conversion; a failure leaves the property
        /// unchanged.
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

                prop.SetValue(this,value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ReallyDirty goes back to null, its unset state, not to false.
        /// </summary>
        public void ClearDirty()
        {
            this.Dirty = false;
            this.ReallyDirty = null;
        }

        /// <summary>
        /// Copies the stored columns only; collections, InstanceID, DBSynch and the flags stay as they are.
        /// </summary>
        public static void UpdateDomainEntity(Document source, Document destination)
        {
            destination.Id = source.Id;
            destination.JurorId = source.JurorId;
            destination.Description = source.Description;
            destination.Sequence = source.Sequence;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
            destination.PoolJurorId = source.PoolJurorId;
            destination.DocumentTypeId = source.DocumentTypeId;
            destination.PaymentBatchId = source.PaymentBatchId;
        }

        public Document()
        {
            InstanceID = Guid.NewGuid();
            DocumentImages = new ObservableCollection<DocumentImage>();
        }

        /// <summary>
        /// The images as the image viewer and the page tools see them (IImages).
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public IEnumerable<IImage> Images
        {
            get { return this.DocumentImages; }
        }

        /// <summary>
        /// Adds an empty image after the last one: ImageSequence runs from 1 in the order images
        /// are added. The caller fills it, e.g. through SetImageBytes.
        /// </summary>
        public DocumentImage CreateNewImage()
        {
            var image = new DocumentImage();
            image.DocumentId = this.Id;
            image.ImageSequence = this.DocumentImages.Count + 1;
            this.DocumentImages.Add(image);
            return image;
        }

        IImage IImages.CreateNewImage()
        {
            return this.CreateNewImage();
        }

        /// <summary>
        /// Adds an empty image in the place of the given one; it and every later image move one
        /// place on. Inserting pages one after another before the same image keeps their order.
        /// With no image given, the new one goes after the last.
        /// </summary>
        public IImage InsertNewImage(IImage image)
        {
            if (image == null) return this.CreateNewImage();

            int sequence = image.ImageSequence.GetValueOrDefault();
            foreach (var later in this.DocumentImages.Where(t => t.ImageSequence >= sequence))
            {
                later.ImageSequence++;
            }
            var inserted = new DocumentImage();
            inserted.DocumentId = this.Id;
            inserted.ImageSequence = sequence;
            this.DocumentImages.Add(inserted);
            return inserted;
        }

        /// <summary>
        /// Takes the image out of the document and closes the gap in the numbering; the save
        /// deletes its row.
        /// </summary>
        public void RemoveImage(IImage image)
        {
            var removed = image as DocumentImage;
            if (removed == null || !this.DocumentImages.Remove(removed)) return;

            foreach (var later in this.DocumentImages.Where(t => t.ImageSequence > removed.ImageSequence))
            {
                later.ImageSequence--;
            }
        }

        public void RemoveAllImages()
        {
            this.DocumentImages.Clear();
        }

        /// <summary>
        /// Swaps the image with the next one; the last image stays where it is.
        /// </summary>
        public void MoveUp(IImage image)
        {
            SwapWith(image, 1);
        }

        /// <summary>
        /// Swaps the image with the previous one; the first image stays where it is.
        /// </summary>
        public void MoveDown(IImage image)
        {
            SwapWith(image, -1);
        }

        private void SwapWith(IImage image, int step)
        {
            if (image == null) return;
            int sequence = image.ImageSequence.GetValueOrDefault();
            var other = this.DocumentImages.FirstOrDefault(t => t.ImageSequence == sequence + step);
            if (other == null) return;
            other.ImageSequence = sequence;
            image.ImageSequence = sequence + step;
        }

        /// <summary>
        /// The pool of the document's pool juror, set by the screens that link the document to a
        /// pool. Not a stored column, and setting it does not mark the document Dirty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PoolId { get; set; }

        /// <summary>
        /// Tells bindings that the document's links changed: PoolId, which raises nothing when
        /// set, PoolJurorId and PaymentBatchId.
        /// </summary>
        public void OnPoolJurorIdChanged()
        {
            if (PropertyChanged == null) return;
            PropertyChanged(this, new PropertyChangedEventArgs("PoolId"));
            PropertyChanged(this, new PropertyChangedEventArgs("PoolJurorId"));
            PropertyChanged(this, new PropertyChangedEventArgs("PaymentBatchId"));
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? JurorId
        {
            get { return this._jurorId; }
            set { this._jurorId = value; this.OnPropertyChanged("JurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return this._description; }
            set { this._description = value; this.OnPropertyChanged("Description"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Sequence
        {
            get { return this._sequence; }
            set { this._sequence = value; this.OnPropertyChanged("Sequence"); }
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
        public long? PoolJurorId
        {
            get { return this._poolJurorId; }
            set { this._poolJurorId = value; this.OnPropertyChanged("PoolJurorId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? DocumentTypeId
        {
            get { return this._documentTypeId; }
            set { this._documentTypeId = value; this.OnPropertyChanged("DocumentTypeId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? PaymentBatchId
        {
            get { return this._paymentBatchId; }
            set { this._paymentBatchId = value; this.OnPropertyChanged("PaymentBatchId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual ObservableCollection<DocumentImage> DocumentImages { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SkipSaveDocumentImages { get; set; }

        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public virtual Juror Juror { get; set; }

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
            // Dirty is set before the event, so handlers already see it.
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

        /// <summary>
        /// Writes to a temp file, then copies it over the target, replacing a file already there.
        /// </summary>
        public void SaveToXML(string file)
        {
            string xml = this.ToXML();

            string path = Path.GetTempFileName();
            File.WriteAllText(path, xml);
            File.Copy(path, file, true);
            File.Delete(path);
        }

        public static Document LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<Document>(xml);
        }

        public static Document LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<Document>(File.ReadAllText(file));
        }
    }
}
