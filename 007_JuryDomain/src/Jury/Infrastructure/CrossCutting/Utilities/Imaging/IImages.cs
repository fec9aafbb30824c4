using System.Collections.Generic;

namespace Jury.Infrastructure.CrossCutting.Utilities.Imaging
{
    /// <summary>
    /// A scanned document with its page images (Document).
    /// </summary>
    public interface IImages
    {
        IEnumerable<IImage> Images { get; }
    }
}
