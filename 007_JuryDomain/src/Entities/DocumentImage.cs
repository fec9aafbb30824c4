using System;
using System.IO;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;

using Jury.Infrastructure.CrossCutting.Utilities.Serializer;

namespace Jury.Domain.Entities
{
    /// <summary>
    /// One scanned image (page or file) of a document: where it is stored or its bytes, and its visibility.
    /// Every property setter that raises PropertyChanged also sets Dirty; only ClearDirty resets it.
    /// </summary>
    public class DocumentImage : INotifyPropertyChanged, ICoreLib, IImage
    {
        #region Member Variables
        private long _id;
        private long _documentId;
        private string _imageType;
        private int? _imageSequence;
        private string _imageShare;
        private string _imagePath;
        private string _imageExtension;
        private byte[] _imageBytes;
        private int? _security;
        private bool? _hideFromWeb;
        private bool? _deleted;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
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
        public DocumentImage DBSynch { get; set; }

        /// <summary>
        /// The snapshot is a separate instance, taken through the DTO.
        /// </summary>
        public void UpdateDBCopy()
        {
            DBSynch = this.Copy();
        }

        /// <summary>
        /// Copy through the DTO: the stored columns only.
        /// </summary>
        public DocumentImage Copy()
        {
            var dto = Jury.Domain.DTOs.DocumentImageDTO.GetDTOFromDomainEntity(this);

            var clone = Jury.Domain.DTOs.DocumentImageDTO.GetDomainEntityFromDTO(dto);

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
        public static void UpdateDomainEntity(DocumentImage source, DocumentImage destination)
        {
            destination.Id = source.Id;
            destination.DocumentId = source.DocumentId;
            destination.ImageType = source.ImageType;
            destination.ImageSequence = source.ImageSequence;
            destination.ImageShare = source.ImageShare;
            destination.ImagePath = source.ImagePath;
            destination.ImageExtension = source.ImageExtension;
            destination.ImageBytes = source.ImageBytes;
            destination.Security = source.Security;
            destination.HideFromWeb = source.HideFromWeb;
            destination.Deleted = source.Deleted;
            destination.CreateByUserId = source.CreateByUserId;
            destination.CreateDate = source.CreateDate;
            destination.ModifyByUserId = source.ModifyByUserId;
            destination.ModifyDate = source.ModifyDate;
        }

        public DocumentImage()
        {
            InstanceID = Guid.NewGuid();
        }

        /// <summary>
        /// The image bytes held in memory: the ones just set, or the ones already read from the
        /// share or the database. The image service writes them to the share when images are not
        /// kept in the database. Not a stored column.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] TempImageBytes { get; set; }

        /// <summary>
        /// Set when new bytes are given and cleared by the image service once they are saved. Not
        /// a stored column.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsImageDirty { get; set; }

        /// <summary>
        /// Takes new bytes for this image. When the settings keep images in the database they go
        /// into ImageBytes (the stored column) as well; otherwise ImageBytes is cleared, so the
        /// bytes in memory are the ones read until the image service has written them to the share.
        /// </summary>
        public void SetImageBytes(byte[] bytes, DocumentImageSaveProps saveProps)
        {
            this.TempImageBytes = bytes;
            this.ImageBytes = saveProps.StoreDocumentImagesInBlob ? bytes : null;
            this.IsImageDirty = true;
        }

        #region Properties

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get { return this._id; }
            set { this._id = value; this.OnPropertyChanged("Id"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DocumentId
        {
            get { return this._documentId; }
            set { this._documentId = value; this.OnPropertyChanged("DocumentId"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageType
        {
            get { return this._imageType; }
            set { this._imageType = value; this.OnPropertyChanged("ImageType"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? ImageSequence
        {
            get { return this._imageSequence; }
            set { this._imageSequence = value; this.OnPropertyChanged("ImageSequence"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageShare
        {
            get { return this._imageShare; }
            set { this._imageShare = value; this.OnPropertyChanged("ImageShare"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImagePath
        {
            get { return this._imagePath; }
            set { this._imagePath = value; this.OnPropertyChanged("ImagePath"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageExtension
        {
            get { return this._imageExtension; }
            set { this._imageExtension = value; this.OnPropertyChanged("ImageExtension"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] ImageBytes
        {
            get { return this._imageBytes; }
            set { this._imageBytes = value; this.OnPropertyChanged("ImageBytes"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Security
        {
            get { return this._security; }
            set { this._security = value; this.OnPropertyChanged("Security"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? HideFromWeb
        {
            get { return this._hideFromWeb; }
            set { this._hideFromWeb = value; this.OnPropertyChanged("HideFromWeb"); }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool? Deleted
        {
            get { return this._deleted; }
            set { this._deleted = value; this.OnPropertyChanged("Deleted"); }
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

        [System.Runtime.Serialization.IgnoreDataMemberAttribute()]
        [System.Xml.Serialization.XmlIgnore]
        public virtual Document Document { get; set; }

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

        public static DocumentImage LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<DocumentImage>(xml);
        }

        public static DocumentImage LoadXMLFromFile(string file)
        {
            return Serializer.DeserializeResponse<DocumentImage>(File.ReadAllText(file));
        }
    }
}
