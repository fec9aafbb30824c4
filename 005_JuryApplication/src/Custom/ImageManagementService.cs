/*
 * Reads and stores document image bytes, either directly through the image management repository
 * or, when Init supplies a non-empty endpoint, through a remote image service proxy that is
 * created on first use. Both reads and writes retry failures with a delay before giving up.
 * GetImage serves bytes from the in-memory TempImageBytes cache, from ImageBytes loaded with the
 * record, or from a file at share plus relative path. SaveImage persists dirty images through the
 * document image repository and, unless settings select blob storage, writes the bytes to a file
 * share under a generated path before committing. Save properties are read from all settings once
 * and cached in _diProps.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using Jury.Domain.Entities;
using Jury.Domain.Repositories;
using Jury.Infrastructure.CrossCutting.Utilities;
using Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation;
using Jury.Infrastructure.CrossCutting.Utilities.Logging;
using Jury.Infrastructure.CrossCutting.Utilities.Serializer;
using Jury.Infrastructure.CrossCutting.Utilities.TimeDelay;
using Jury.Application.CRUD;
using Jury.Application.ImageServiceProxy;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;

namespace Jury.Application.Custom
{
    public class ImageManagementService : IImageManagementService
    {

        IImageManagementRepository _imageManagementRepository;
        ISettingRepository _settingRepository;
        IDocumentImageRepository _documentImageRepository;
        /// <summary>
        /// Built lazily by GetFile or SaveFile and reused for every later call; it is not cleared
        /// when a call fails.
        /// </summary>
        IFileAccess  _imageSvc;
        long _loggedinUserId;
        /// <summary>
        /// Filled on first need by UpdateImage, GetSaveProps or SaveImage, so settings are read at
        /// most once per instance.
        /// </summary>
        DocumentImageSaveProps _diProps;
        /// <summary>
        /// Empty sends file access straight to the repository; any other value routes it through
        /// the image service proxy.
        /// </summary>
        string _imageservice_endpoint_address = "";

      

        public ImageManagementService(Domain.Repositories.IImageManagementRepository imageManagementRepository, Domain.Repositories.ISettingRepository settingRepository, Domain.Repositories.IDocumentImageRepository documentImageRepository)
        {
            _imageManagementRepository = imageManagementRepository;
            _settingRepository = settingRepository;
            _documentImageRepository = documentImageRepository;
        }
        /// <summary>
        /// Only the image management repository receives the endpoint; the setting and document
        /// image repositories get just the user id.
        /// </summary>
        public void Init(long loggedinUserId, string serviceEndPoint)
        {
            _loggedinUserId = loggedinUserId;
            _imageservice_endpoint_address = serviceEndPoint;
            _imageManagementRepository.Init(loggedinUserId, serviceEndPoint);
            _settingRepository.Init(loggedinUserId);
            _documentImageRepository.Init(loggedinUserId);

        }
       
        public byte[] GetImage(Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImage image)
        {
            // Direct cast, so an IImage that is not a DocumentImage throws InvalidCastException
            // here.
            return GetImage((DocumentImage)image);
        }

        public byte[] GetImage(DocumentImage docImage)
        {
            // A null, empty or whitespace-only path means the image has no file yet, so bytes come
            // from memory instead of a share.
            if ((docImage.ImagePath ?? "").Trim() == string.Empty)
            {
                if (docImage.ImageBytes == null)
                    //when image is just being loaded bytes come from form
                    return docImage.TempImageBytes;
                else
                    //when image is evaluated it comes from stored proc
                {
                    // Copying into TempImageBytes matters because SaveImage writes TempImageBytes,
                    // not ImageBytes.
                    docImage.TempImageBytes = docImage.ImageBytes;
                    return docImage.TempImageBytes;
                }
            }
            var imageShare = docImage.ImageShare ?? "" ;
            // The share is read only when nothing is cached; after that, every call returns the
            // cached array without file access.
            if (docImage.TempImageBytes == null)
            {
                // Joins share and path with one backslash, e.g. share \\host\imgs and path 7_A.tif
                // give \\host\imgs\7_A.tif; an empty share leaves the path as is.
                if (!imageShare.EndsWith("\\") && imageShare != "")
                    imageShare = imageShare + "\\";
                docImage.TempImageBytes = GetFile(imageShare + docImage.ImagePath);

            }
            return docImage.TempImageBytes;
        }

        /// <summary>
        /// Makes up to DefaultNumberofRetries + 1 attempts, waiting between them, and only logs
        /// once the last attempt has failed.
        /// </summary>
        public byte[] GetFile(String file)
        {
            TraceLogging.LogInfo("GetFile - " + file);
            int count = 0;
            while (true)
            {
                try
                {
                    if (_imageservice_endpoint_address.IsEmpty())
                    {
                        return _imageManagementRepository.GetFile(file);
                    }
                    else
                    {
                        if (_imageSvc == null)
                        {
                            _imageSvc = ImageProxyHelper.GetImageService(_imageservice_endpoint_address);
                        }
                        return _imageSvc.GetFile(file);
                    }
                }
                catch (Exception ex)
                {
                    if (count < TimeDelay.DefaultNumberofRetries)
                    {
                        count = count + 1;
                        // The delay is chosen by attempt number: 1 after the first failure, 2
                        // after the second, and so on.
                        TimeDelay.ProcessTimeDelay(count);
                        continue;
                    }
                    TraceLogging.LogInfo("GetFile - " + file + " Exception=" + ex.ToString());
                    // The original exception is kept as the inner exception, and its message is
                    // prefixed with the method name.
                    throw new Exception("GetFile: " + ex.Message, ex);
                }
            }
        }

        public void SaveFile(String share, String file, byte[] ba)
        {
            int count = 0;
            while (true)
            {
                try
                {
                    if (_imageservice_endpoint_address.IsEmpty())
                    {
                        _imageManagementRepository.SaveFile(share, file, ba);
                        return;
                    }
                    // A service failure is not retried at once; the repository save is tried
                    // instead, and only if that also throws does the outer catch count a retry and
                    // repeat both steps.
                    try
                    {
                        //saving via service
                        if (_imageSvc == null)
                        {
                            _imageSvc = ImageProxyHelper.GetImageService(_imageservice_endpoint_address);
                        }
                        _imageSvc.SaveFile(share, file, ba);
                    }
                    catch
                    {
                        //if it fails (e.g. running in test or share is regular windows file share) attempt to save locally 
                        //will still throw an error back to calling code
                        _imageManagementRepository.SaveFile(share, file, ba);
                    }
                    return;
                }
                catch (Exception ex)
                {
                    if (count < TimeDelay.DefaultNumberofRetries)
                    {
                        count = count + 1;
                        TimeDelay.ProcessTimeDelay(count);
                        continue;
                    }
                    TraceLogging.LogInfo("SaveFile - " + share + file + " Exception=" + ex.ToString());
                    throw new Exception("SaveFile: " + ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Every image in every document goes through SaveImage, and each image commits its own
        /// unit of work.
        /// </summary>
        public void SaveDocumentImages(Juror juror)
        {
            foreach (var doc in juror.Documents)
                SaveDocumentImages(doc);
        }

        public void SaveDocumentImages(Document doc)
        {
            foreach (var docImage in doc.DocumentImages)
                SaveImage(docImage);
        }

          
        /// <summary>
        /// Save props are loaded before the call because SetImageBytes takes them together with the
        /// bytes.
        /// </summary>
        public void UpdateImage(DocumentImage docImage, byte[] bytes)
        {
            //To address timing issue related to setting IsImageDirty = true before setting ImageBytes code was changed to move IsImageDirty here
            if (_diProps == null)
                _diProps = new DocumentImageSaveProps(_settingRepository.GetAll());
            docImage.SetImageBytes(bytes, _diProps);
        }
        public void UpdateImage(DocumentImage docImage, string file)
        {
            // A missing file is ignored and the image keeps its current bytes.
            if (File.Exists(file))
            {
                UpdateImage(docImage,File.ReadAllBytes(file));
            }
        }
        public void UpdateImage(Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImage docImage, byte[] bytes)
        {
            // Uses as, so an IImage of another type reaches the DocumentImage overload as null.
            UpdateImage(docImage as DocumentImage, bytes);
        }
        public void UpdateImage(Jury.Infrastructure.CrossCutting.Utilities.Imaging.IImage docImage, string file)
        {
            UpdateImage(docImage as DocumentImage, file);
        }
        public DocumentImageSaveProps GetSaveProps()
        {
            if (_diProps == null)
                _diProps = new DocumentImageSaveProps(_settingRepository.GetAll());
            return _diProps;
        }

        /// <summary>
        /// Runs in this order: load props, skip clean images, add or modify the record, write the
        /// file if needed, commit, then clear the dirty flag.
        /// </summary>
        private void SaveImage(DocumentImage docImage)
        {
            if (_diProps == null)
                _diProps = new DocumentImageSaveProps(_settingRepository.GetAll());

            if (!docImage.IsImageDirty)
            {
                TraceLogging.LogInfo("SaveImage - Image Not Dirty - Not Saved " + docImage);
                return;
            }
            // Id 0 marks a record not yet in the database.
            if (docImage.Id == 0)
            {
                _documentImageRepository.Add(docImage);
            }
            else
            {
                _documentImageRepository.Modify(docImage);
            }
            // With blob storage on, only the repository save and commit happen; no file is written
            // and ImagePath is left unchanged.
            if (!_diProps.StoreDocumentImagesInBlob)
            {
                string suffix = "";
                // For Id 42 and ImageType " F ", the file name becomes 42_F.tif.
                suffix = "_" + (docImage.ImageType).NullSafeTrim();
                docImage.ImageShare = _diProps.GetDocumentImagesShare();

                string path = _diProps.GetDocumentImagesPath();
                DateTime now = DateTime.Now;
                // Case-number layout puts files under path + CaseNumber + backslash, e.g.
                // ...\C1\42_F.tif.
                if (_diProps.UseCaseNumberLayout())
                {
                    path = path + _diProps.CaseNumber + "\\";
                    // The file name is built from Id, so a zero Id after Add stops the save with
                    // an exception before anything is written or committed.
                    if (docImage.Id == 0)
                        throw new Exception("Cannot save image, Id is zero");
                    path = path + docImage.Id.ToString() + suffix + ".tif";
                }
                else
                {
                    //to allow partitioning the share that holds images, the path is extended by year then month then day of saving
                    path = path + now.Year.ToString() + "\\";
                    // Month and day are not zero-padded, so month 3 gives folder 3, not 03.
                    path = path + now.Month.ToString() + "\\";
                    path = path + now.Day.ToString() + "\\";
                    if (docImage.Id == 0)
                        throw new Exception("Cannot save image, Id is zero");
                    //filename is record's Id in DB plus image type suffix
                    path = path + docImage.Id.ToString() + suffix + ".tif";
                }
                TraceLogging.LogInfo("SaveImage " + docImage);
                // With no bytes in memory, no file is written, yet the record is still committed
                // and its dirty flag cleared.
                if (docImage.TempImageBytes == null)
                {
                    TraceLogging.LogInfo("SaveImage - TempImageBytes = NULL " + docImage);
                }
                else
                {
                    SaveFile(_diProps.GetDocumentImagesShare(), path, docImage.TempImageBytes);
                    if (docImage.TempImageBytes == null)
                    {
                        TraceLogging.LogInfo("SaveImage - TempImageBytes = NULL 2nd check " + docImage);
                    }
                    else
                    {
                        // ImagePath is stored relative to the share and set only after SaveFile
                        // returns, so a failed write leaves the old path.
                        docImage.ImagePath = path;
                    }
                }
            }
            // Reached only when SaveFile did not throw; otherwise the commit is skipped and the
            // image stays dirty.
            _documentImageRepository.UnitofWork.Save();
            docImage.IsImageDirty = false;
        }


        public byte[] GetMultiPageTiff(IImages doc)
        {
            // Uses as, so an IImages that is not a Document returns null.
            return GetMultiPageTiff(doc as Document);
        }
        public byte[] GetMultiPageTiff(Document doc)
        {
            if (doc == null)
                return null;

            //pull images one by one into list
            byte[][] ImageArray = GetDocumentPages(doc);
            // GetDocumentPages returns null for a document with no images.
            if (ImageArray == null)
                return null;

            return Tiff.FromSinglePagesToMultiPage(ImageArray.ToList());

        }

        public byte[] GetPDF(IImages doc)
        {
            return GetPDF(doc as Document);
        }

        public byte[] GetPDF(Document doc)
        {
            if (doc == null)
                return null;
            //pull images one by one into list
            byte[][] ImageArray = GetDocumentPages(doc);
            // A document with no images passes null to Convert.
            return ConvertTifToPDF.Convert(ImageArray);
        }
        public byte[][] GetDocumentPages(IImages ImageCollection)
        {
            if (ImageCollection == null || ImageCollection.Images.Count() == 0)
                return null;
            byte[][] ImageArray = new byte[ImageCollection.Images.Count()][];

            // Sequence numbers are expected to run 1 through Count; for three images with
            // sequences 1, 2 and 3, the pages fill slots 0, 1 and 2 in sequence order, whatever
            // order the collection is in.
            for (int i = 1; i <= ImageCollection.Images.Count(); i++)
            {
                var TempImage = ImageCollection.Images.Where(t => t.ImageSequence == i).FirstOrDefault();
                byte[] ImageBytes = GetImage(TempImage);
                ImageArray[i - 1] = ImageBytes; //asigning stream array value to indexed array
            }
            return ImageArray;
        }
    }
}
