using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using LibTiff = BitMiracle.LibTiff.Classic;

namespace Jury.Infrastructure.CrossCutting.Utilities.ImageManipulation
{
    /// <summary>
    /// Page handling of document images. A document page is stored as a single-page TIFF; an
    /// import may be a multi-page TIFF or a single BMP, GIF, JPEG or PNG image. Pages are written
    /// as RGB TIFF (LZW) keeping their resolution.
    /// </summary>
    public static class Tiff
    {
        /// <summary>
        /// One single-page TIFF per page of the image, in page order.
        /// </summary>
        public static List<byte[]> ToSinglePages(byte[] image)
        {
            var result = new List<byte[]>();
            foreach (var page in ReadPages(image))
            {
                using (page)
                {
                    result.Add(WritePages(new[] { page }));
                }
            }
            return result;
        }

        /// <summary>
        /// One multi-page TIFF of all the pages of the given images, in list order.
        /// </summary>
        public static byte[] FromSinglePagesToMultiPage(List<byte[]> images)
        {
            var pages = images.SelectMany(ReadPages).ToList();
            try
            {
                return WritePages(pages);
            }
            finally
            {
                pages.ForEach(t => t.Dispose());
            }
        }

        /// <summary>
        /// Decodes every page (frame) of an image.
        /// </summary>
        internal static List<Bitmap> ReadPages(byte[] image)
        {
            var pages = new List<Bitmap>();
            using (var stream = new MemoryStream(image))
            using (var source = Image.FromStream(stream))
            {
                int count = source.FrameDimensionsList.Contains(FrameDimension.Page.Guid) ? source.GetFrameCount(FrameDimension.Page) : 1;
                for (int i = 0; i < count; i++)
                {
                    if (count > 1) source.SelectActiveFrame(FrameDimension.Page, i);
                    var page = new Bitmap(source);
                    // An image that states no resolution is taken as 96 dpi.
                    page.SetResolution(source.HorizontalResolution > 0 ? source.HorizontalResolution : 96,
                        source.VerticalResolution > 0 ? source.VerticalResolution : 96);
                    pages.Add(page);
                }
            }
            return pages;
        }

        /// <summary>
        /// Writes the pages as one TIFF, a page per directory.
        /// </summary>
        internal static byte[] WritePages(IList<Bitmap> pages)
        {
            var stream = new MemoryStream();
            using (var tiff = LibTiff.Tiff.ClientOpen("page", "w", stream, new LibTiff.TiffStream()))
            {
                for (int p = 0; p < pages.Count; p++)
                {
                    var page = pages[p];
                    int width = page.Width, height = page.Height;
                    tiff.SetField(LibTiff.TiffTag.IMAGEWIDTH, width);
                    tiff.SetField(LibTiff.TiffTag.IMAGELENGTH, height);
                    tiff.SetField(LibTiff.TiffTag.SAMPLESPERPIXEL, 3);
                    tiff.SetField(LibTiff.TiffTag.BITSPERSAMPLE, 8);
                    tiff.SetField(LibTiff.TiffTag.PHOTOMETRIC, LibTiff.Photometric.RGB);
                    tiff.SetField(LibTiff.TiffTag.PLANARCONFIG, LibTiff.PlanarConfig.CONTIG);
                    tiff.SetField(LibTiff.TiffTag.COMPRESSION, LibTiff.Compression.LZW);
                    tiff.SetField(LibTiff.TiffTag.ROWSPERSTRIP, tiff.DefaultStripSize(0));
                    tiff.SetField(LibTiff.TiffTag.XRESOLUTION, page.HorizontalResolution);
                    tiff.SetField(LibTiff.TiffTag.YRESOLUTION, page.VerticalResolution);
                    tiff.SetField(LibTiff.TiffTag.RESOLUTIONUNIT, LibTiff.ResUnit.INCH);
                    if (pages.Count > 1)
                    {
                        tiff.SetField(LibTiff.TiffTag.SUBFILETYPE, LibTiff.FileType.PAGE);
                        tiff.SetField(LibTiff.TiffTag.PAGENUMBER, p, pages.Count);
                    }

                    var data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                    try
                    {
                        var row = new byte[data.Stride];
                        for (int y = 0; y < height; y++)
                        {
                            Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, data.Stride);
                            // The bitmap holds blue, green, red; TIFF RGB wants red first.
                            for (int x = 0; x < width * 3; x += 3)
                            {
                                byte blue = row[x];
                                row[x] = row[x + 2];
                                row[x + 2] = blue;
                            }
                            tiff.WriteScanline(row, y);
                        }
                    }
                    finally
                    {
                        page.UnlockBits(data);
                    }
                    tiff.WriteDirectory();
                }
            }
            return stream.ToArray();
        }
    }
}
