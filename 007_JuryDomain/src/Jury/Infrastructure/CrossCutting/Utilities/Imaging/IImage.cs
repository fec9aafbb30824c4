namespace Jury.Infrastructure.CrossCutting.Utilities.Imaging
{
    /// <summary>
    /// One page image of a scanned document (DocumentImage); pages are numbered from 1.
    /// </summary>
    public interface IImage
    {
        int? ImageSequence { get; set; }
    }
}
