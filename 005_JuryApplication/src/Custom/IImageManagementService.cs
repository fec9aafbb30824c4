/*
 * Image contract: read bytes for a DocumentImage or any IImage, save the images of a Juror or a
 * Document, and replace an image from a byte array or a file path. It also turns a Document or an
 * IImages set into PDF or multi-page TIFF bytes, and reads or saves raw files. Init takes the user
 * id and a service endpoint string.
 */
using Jury.Domain.Entities;
using Jury.Infrastructure.CrossCutting.Utilities.Imaging;

namespace Jury.Application.Custom
{
    public interface IImageManagementService
    {
        byte[] GetImage(DocumentImage image);
        byte[] GetImage(IImage image);
        void SaveDocumentImages(Juror juror);
        void SaveDocumentImages(Document doc);

        void UpdateImage(DocumentImage docImage, byte[] bytes);
        void UpdateImage(DocumentImage docImage, string file);
        void UpdateImage(IImage docImage, byte[] bytes);
        void UpdateImage(IImage docImage, string file);

        void Init(long loggedinUserId, string serviceEndPoint);

        byte[] GetPDF(Infrastructure.CrossCutting.Utilities.Imaging.IImages doc);
        byte[] GetPDF(Document doc);
        byte[] GetMultiPageTiff(Infrastructure.CrossCutting.Utilities.Imaging.IImages doc);
        byte[] GetMultiPageTiff(Document doc);

        /// <summary>
        /// SaveFile takes a share name besides the file name, while GetFile takes the file name
        /// alone.
        /// </summary>
        byte[] GetFile(string file);
        void SaveFile(string share, string file, byte[] ba);
    }
}
