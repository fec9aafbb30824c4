namespace Jury.Infrastructure.CrossCutting.Utilities.Imaging
{
    /// <summary>
    /// One page image of a scanned document (DocumentImage); pages are numbered from 1.
    /// </summary>
    public interface IImage
    {
        int? ImageSequence { get; set; }

        /// <summary>Set when the juror web portal should not show this page.</summary>
        bool? HideFromWeb { get; set; }

        /// <summary>Takes new bytes for this page, stored as the save properties say.</summary>
        void SetImageBytes(byte[] bytes, DocumentImageSaveProps saveProps);
    }
}
