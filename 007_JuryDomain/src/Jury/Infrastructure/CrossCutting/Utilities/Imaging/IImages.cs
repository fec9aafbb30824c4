using System.Collections.Generic;

namespace Jury.Infrastructure.CrossCutting.Utilities.Imaging
{
    /// <summary>
    /// A scanned document with its page images (Document). The page tools keep ImageSequence
    /// running 1, 2, 3, ... without gaps.
    /// </summary>
    public interface IImages
    {
        IEnumerable<IImage> Images { get; }

        /// <summary>Adds an empty page after the last one.</summary>
        IImage CreateNewImage();

        /// <summary>Adds an empty page in the place of the given one, which moves one later.</summary>
        IImage InsertNewImage(IImage image);

        void RemoveImage(IImage image);

        void RemoveAllImages();

        /// <summary>Swaps the page with the one after it.</summary>
        void MoveUp(IImage image);

        /// <summary>Swaps the page with the one before it.</summary>
        void MoveDown(IImage image);
    }
}
